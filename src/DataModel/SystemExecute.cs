/*
 * Holds one row checked at system start. A key code selects the entry, TargetDate records the run
 * date, and two integer version numbers sit beside the usual entry and update stamps. The class
 * stores values only and compares no versions itself.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// システム起動確認データモデル
    /// </summary>
    public class SystemExecute
    {
        private int m_PrimaryCode = 0;
        /// <summary>
        /// キーコード（CommonDefine.ExePrimaryCode のキー）
        /// </summary>
        public int PrimaryCode
        {
            get { return this.m_PrimaryCode; }
            set { this.m_PrimaryCode = value; }
        }
        /// <summary>
        /// DateTime.MinValue means no run date has been recorded.
        /// </summary>
        private DateTime m_TargetDate = DateTime.MinValue;
        /// <summary>
        /// 実行日
        /// </summary>
        public DateTime TargetDate
        {
            get { return this.m_TargetDate; }
            set { this.m_TargetDate = value; }
        }
        /// <summary>
        /// Versions are single ints, so they compare in numeric order: 12 sorts after 9, whereas as
        /// text "12" would sort before "9".
        /// </summary>
        private int m_SystemVersion = 0;
        /// <summary>
        /// システムバージョン
        /// </summary>
        public int SystemVersion
        {
            get { return this.m_SystemVersion; }
            set { this.m_SystemVersion = value; }
        }
        private int m_UpDateCopyVersion = 0;
        /// <summary>
        /// アップデートコピーバージョン
        /// </summary>
        public int UpDateCopyVersion
        {
            get { return this.m_UpDateCopyVersion; }
            set { this.m_UpDateCopyVersion = value; }
        }
        /// <summary>
        /// Both stamps take DateTime.Now at construction and keep it until overwritten.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        /// <summary>
        /// 登録日時
        /// </summary>
        public DateTime EntryDate
        {
            get { return this.m_EntryDate; }
            set { this.m_EntryDate = value; }
        }
        private DateTime m_UpdateDate = DateTime.Now;
        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateDate
        {
            get { return this.m_UpdateDate; }
            set { this.m_UpdateDate = value; }
        }
    }
}
