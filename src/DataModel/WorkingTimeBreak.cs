/*
 * Holds one break period of a working-hours pattern, with timestamps: the WorkingCode it shares
 * with WorkingTime, a BreakNo, and start and end times.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 就業時間休憩モデルクラス
    /// </summary>
    public class WorkingTimeBreak
    {
        #region フィールド

        private int m_WorkingCode;

        /// <summary>
        /// Defaults to 0; nothing here numbers breaks or checks that they do not overlap.
        /// </summary>
        private int m_BreakNo;

        /// <summary>
        /// Both times start at DateTime.MinValue, and no check keeps StartTime before CompTime.
        /// </summary>
        private DateTime m_StartTime = DateTime.MinValue;

        private DateTime m_CompTime = DateTime.MinValue;

        /// <summary>
        /// Both timestamps are set to the local time at construction.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;

        private DateTime m_UpdateDate = DateTime.Now;

        #endregion

        #region プロパティ

        public int WorkingCode
        {
            get { return m_WorkingCode; }
            set { m_WorkingCode = value; }
        }

        public int BreakNo
        {
            get { return m_BreakNo; }
            set { m_BreakNo = value; }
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
