/*
 * Stores three integers, SecCode, ExecCode and EditFlg, with entry and update timestamps, as plain
 * mutable properties.
 */
using System;

namespace ProcessManagement.DataModel
{
    public class ProcessExcute
    {
        private int m_SecCode;
        private int m_ExecCode;
        /// <summary>
        /// Ordinary int with no enum or range check, defaulting to 0 on a new instance.
        /// </summary>
        private int m_EditFlg;

        /// <summary>
        /// Both dates take the clock time when the object is constructed.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int SecCode
        {
            get { return m_SecCode; }
            set { m_SecCode = value; }
        }

        public int ExecCode
        {
            get { return m_ExecCode; }
            set { m_ExecCode = value; }
        }

        public int EditFlg
        {
            get { return m_EditFlg; }
            set { m_EditFlg = value; }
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

    }
}
