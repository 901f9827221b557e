/*
 * Plain holder for one worker's action-schedule entry on one date. Each property stores and
 * returns its value with no checks, so nothing keeps TargetDate in step with the separate
 * TargetYear, TargetMonth and TargetDay.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 行動予定データモデル
    /// </summary>
    public class ActionScheduleData
    {
        /// <summary>
        /// Stays DateTime.MinValue until a caller assigns it.
        /// </summary>
        private DateTime m_TargetDate = DateTime.MinValue;
        /// <summary>
        /// 対象年月日
        /// </summary>
        public DateTime TargetDate
        {
            get { return this.m_TargetDate; }
            set { this.m_TargetDate = value; }
        }
        private int m_PersonCode = 0;
        /// <summary>
        /// 作業者コード
        /// </summary>
        public int PersonCode
        {
            get { return this.m_PersonCode; }
            set { this.m_PersonCode = value; }
        }
        private string m_ActionSchedule = string.Empty;
        /// <summary>
        /// 行動予定
        /// </summary>
        public string ActionSchedule
        {
            get { return this.m_ActionSchedule; }
            set { this.m_ActionSchedule = value; }
        }
        /// <summary>
        /// Year, month and day default to 0, which is not a valid date part, until they are
        /// assigned.
        /// </summary>
        private int m_TargetYear = 0;
        /// <summary>
        /// 年
        /// </summary>
        public int TargetYear
        {
            get { return this.m_TargetYear; }
            set { this.m_TargetYear = value; }
        }
        private int m_TargetMonth = 0;
        /// <summary>
        /// 月
        /// </summary>
        public int TargetMonth
        {
            get { return this.m_TargetMonth; }
            set { this.m_TargetMonth = value; }
        }
        private int m_TargetDay = 0;
        /// <summary>
        /// 日
        /// </summary>
        public int TargetDay
        {
            get { return this.m_TargetDay; }
            set { this.m_TargetDay = value; }
        }
        /// <summary>
        /// Set to the local time at which the object is constructed, not the time it is saved.
        /// UpdateDate behaves the same way, so a new object has both set to almost the same moment.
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
