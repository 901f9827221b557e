/*
 * Holds one link row that pairs an attendance notice with a single day and a sequence number. The
 * notice is keyed by the same PersonCode, AttendanceNo, AttendanceMonth and OrderNo fields as
 * AttendanceNotice. The class is a plain property bag with no logic.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 出勤通知リンクモデルクラス
    /// </summary>
    public class AttendanceNoticeLink
    {
        #region Enum



        #endregion

        #region フィールド

        private int m_PersonCode;

        private int m_AttendanceNo;

        private int m_AttendanceMonth;

        private int m_OrderNo;

        /// <summary>
        /// Starts at DateTime.MinValue rather than the current time, so an unassigned day can be
        /// recognised by that value.
        /// </summary>
        private DateTime m_DailyDate = DateTime.MinValue;

        /// <summary>
        /// Defaults to 0; nothing here assigns it or checks it.
        /// </summary>
        private int m_SeqNo;

        /// <summary>
        /// Set to the local time at construction, not at save.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int PersonCode
        {
            get { return m_PersonCode; }
            set { m_PersonCode = value; }
        }

        public int AttendanceNo
        {
            get { return m_AttendanceNo; }
            set { m_AttendanceNo = value; }
        }

        public int AttendanceMonth
        {
            get { return m_AttendanceMonth; }
            set { m_AttendanceMonth = value; }
        }

        public int OrderNo
        {
            get { return m_OrderNo; }
            set { m_OrderNo = value; }
        }

        public DateTime DailyDate
        {
            get { return m_DailyDate; }
            set { m_DailyDate = value; }
        }

        public int SeqNo
        {
            get { return m_SeqNo; }
            set { m_SeqNo = value; }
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
