/*
 * Holds one construction-site entry of an attendance notice as plain get/set properties over
 * private fields, with no checks or logic. Its PersonCode, AttendanceNo, AttendanceMonth and
 * OrderNo are the same four int fields that AttendanceNotice and AttendanceNoticeLink carry.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 出勤予定通知現場モデルクラス
    /// </summary>
    public class AttNoticeConstrction
    {
        #region Enum

        #endregion

        #region フィールド

        private int m_PersonCode;

        private int m_AttendanceNo;

        private int m_AttendanceMonth;

        private int m_OrderNo;

        private int m_ConstructionCode;

        /// <summary>
        /// Starts as an empty string, so a new instance can be read without a null check; the
        /// setter still accepts null.
        /// </summary>
        private string m_ConstructionName = string.Empty;

        /// <summary>
        /// Both timestamps take the local clock time when the object is constructed, so a row read
        /// back from storage keeps that time unless the loader sets them.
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

        public int ConstructionCode
        {
            get { return m_ConstructionCode; }
            set { m_ConstructionCode = value; }
        }

        public string ConstructionName
        {
            get { return m_ConstructionName; }
            set { m_ConstructionName = value; }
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
