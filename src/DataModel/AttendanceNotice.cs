/*
 * Carries one attendance notice as plain get/set properties: a reason code, a date range, a
 * period, a transfer day, text fields and approval fields, plus two enums for the reason and
 * paid-leave type codes. The class stores every value as given. It checks no ranges, does not tie
 * HolidayReason to HR01Def, and does not compare FromDate with ToDate.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 出勤通知モデルクラス
    /// </summary>
    public class AttendanceNotice
    {
        #region Enum
        /// <summary>
        /// 休暇理由コード定義
        /// </summary>
        public enum HR01Def
        {
            /// <summary>
            /// Codes start at 1, so the int default 0 of a new notice's HolidayReason matches no
            /// defined reason.
            /// </summary>
            PaidHolidays = 1, // 有給休暇
            KeioVacation = 2, // 慶弔休暇
            SpecialHoliday = 3,// 特別休日
            BeAbsent = 4 // 欠勤
        }

        /// <summary>
        /// 有給休暇タイプコード定義
        /// </summary>
        public enum HR02Def
        {
            /// <summary>
            /// None is 0, the value an unset int field holds, so a zero code reads as None when
            /// cast to this enum.
            /// </summary>
            None = 0,
            GatHoliday = 1,// 年間固定休
        }

        #endregion

        #region フィールド

        private int m_PersonCode;

        private int m_AttendanceNo;

        private int m_AttendanceMonth;

        private int m_OrderNo;

        private int m_DepartmentCode;

        private int m_HolidayReason;

        private DateTime m_FromDate = DateTime.Now;

        private DateTime m_ToDate = DateTime.Now;

        /// <summary>
        /// A float, so the period can hold a fraction such as 0.5; nothing here derives it from
        /// FromDate and ToDate.
        /// </summary>
        private float m_NoticePeriod;

        /// <summary>
        /// Unlike the other dates this one starts at DateTime.MinValue, so comparing with MinValue
        /// tells a never-set transfer day from a real one.
        /// </summary>
        private DateTime m_TransferDay = DateTime.MinValue;

        private string m_Reason = string.Empty;

        private string m_Note = string.Empty;

        /// <summary>
        /// Kept as an int, not a DateTime, and starts at 0 like ApprovalNo.
        /// </summary>
        private int m_ApprovalDate = 0; 

        private int m_ApprovalNo = 0; 

        /// <summary>
        /// Starts at 0; the class only stores the flag and does not hide or skip anything based on
        /// it.
        /// </summary>
        private int m_DeleteFlg = 0; 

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

        public int DepartmentCode 
        {
            get { return m_DepartmentCode; }
            set { m_DepartmentCode = value; }
        }

        public int HolidayReason
        {
            get { return m_HolidayReason; }
            set { m_HolidayReason = value; }
        }

        public DateTime FromDate
        {
            get { return m_FromDate; }
            set { m_FromDate = value; }
        }

        public DateTime ToDate
        {
            get { return m_ToDate; }
            set { m_ToDate = value; }
        }

        public float NoticePeriod
        {
            get { return m_NoticePeriod; }
            set { m_NoticePeriod = value; }
        }

        public DateTime TransferDay 
        {
            get { return m_TransferDay; }
            set { m_TransferDay = value; }
        }

        public string Reason
        {
            get { return m_Reason; }
            set { m_Reason = value; }
        }

        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; }
        }

        public int ApprovalDate
        {
            get { return m_ApprovalDate; }
            set { m_ApprovalDate = value; }
        }

        public int ApprovalNo
        {
            get { return m_ApprovalNo; }
            set { m_ApprovalNo = value; }
        }

        public int DeleteFlg
        {
            get { return m_DeleteFlg; }
            set { m_DeleteFlg = value; }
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
