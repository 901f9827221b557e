/*
 * Defines one working-hours pattern: a code, a display order and a name, start, end and
 * overtime-start times, a calendar option, one int per weekday, a delete flag and a note. Two
 * enums give names to the weekday values and the calendar option, but the fields are plain ints
 * and accept any number. WorkingTimeBreak carries the same WorkingCode field for break periods.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 就業時間モデルクラス
    /// </summary>
    public class WorkingTime
    {
        #region Enum
        /// <summary>
        /// 曜日定義
        /// </summary>
        public enum DayOfTheWeekDef
        {
            /// <summary>
            /// Normal is 0, the default of each of the seven day fields, so every day of a new
            /// pattern reads as Normal until it is set to BreakDay.
            /// </summary>
            Normal = 0,
            BreakDay = 1
        }

        /// <summary>
        /// カレンダーオプション定義
        /// </summary>
        public enum OnCalenderDef
        {
            /// <summary>
            /// Starts at 1, so the int default 0 of OnCalender matches neither option.
            /// </summary>
            Default = 1,
            Optional = 2
        }

        #endregion

        #region フィールド

        private int m_WorkingCode;

        /// <summary>
        /// Only stored here; no ordering or uniqueness is applied.
        /// </summary>
        private int m_DisplayOrder;

        private string m_WorkingName = string.Empty;

        /// <summary>
        /// Times are full DateTime values that start at MinValue; the class does not check that
        /// StartTime comes before CompTime, or where OverStartTime lies.
        /// </summary>
        private DateTime m_StartTime = DateTime.MinValue;

        private DateTime m_CompTime = DateTime.MinValue;

        private DateTime m_OverStartTime = DateTime.MinValue;

        private int m_OnCalender;

        /// <summary>
        /// One int per weekday, Monday to Sunday, each able to hold a DayOfTheWeekDef value but
        /// accepted without a range check.
        /// </summary>
        private int m_MonValue;

        private int m_TueValue;

        private int m_WedValue;

        private int m_ThuValue;

        private int m_FriValue;

        private int m_SatValue;

        private int m_SunValue;

        /// <summary>
        /// Starts at 0 and is only stored.
        /// </summary>
        private int m_DeleteFlg;

        private string m_Note = string.Empty;

        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int WorkingCode
        {
            get { return m_WorkingCode; }
            set { m_WorkingCode = value; }
        }

        public int DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }

        public string WorkingName
        {
            get { return m_WorkingName; }
            set { m_WorkingName = value; }
        }

        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        public DateTime CompTime
        {
            get { return m_CompTime; }
            set { m_CompTime = value; }
        }

        public DateTime OverStartTime
        {
            get { return m_OverStartTime; }
            set { m_OverStartTime = value; }
        }

        public int OnCalender
        {
            get { return m_OnCalender; }
            set { m_OnCalender = value; }
        }

        public int MonValue
        {
            get { return m_MonValue; }
            set { m_MonValue = value; }
        }

        public int TueValue
        {
            get { return m_TueValue; }
            set { m_TueValue = value; }
        }

        public int WedValue
        {
            get { return m_WedValue; }
            set { m_WedValue = value; }
        }

        public int ThuValue
        {
            get { return m_ThuValue; }
            set { m_ThuValue = value; }
        }

        public int FriValue
        {
            get { return m_FriValue; }
            set { m_FriValue = value; }
        }

        public int SatValue
        {
            get { return m_SatValue; }
            set { m_SatValue = value; }
        }

        public int SunValue
        {
            get { return m_SunValue; }
            set { m_SunValue = value; }
        }

        public int DeleteFlg
        {
            get { return m_DeleteFlg; }
            set { m_DeleteFlg = value; }
        }

        public string Note
        {
            get { return m_Note; }
            set { m_Note = value; }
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
