/*
 * Maps a process number and a help page number to a help file path, as plain get/set properties
 * with timestamps.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// ヘルプページモデルクラス
    /// </summary>
    public class HelpPage
    {
        #region フィールド

        private int m_ProcessNo;

        private int m_HelpPageNo;

        /// <summary>
        /// Empty by default and never null unless a caller sets null; the class does not check that
        /// the path exists or is well formed.
        /// </summary>
        private string m_HelpFilePath = string.Empty;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int ProcessNo
        {
            get { return m_ProcessNo; }
            set { m_ProcessNo = value; }
        }

        public int HelpPageNo
        {
            get { return m_HelpPageNo; }
            set { m_HelpPageNo = value; }
        }

        public string HelpFilePath
        {
            get { return m_HelpFilePath; }
            set { m_HelpFilePath = value; }
        }

        public DateTime EntryDate
        {
            get { return m_EntryDate; }
            set { m_EntryDate = value; }
        }

        public DateTime UpdateDate
        {
            get { return m_UpdateDate; }
            set { m_UpdateDate = value; }
        }

        #endregion

    }
}
