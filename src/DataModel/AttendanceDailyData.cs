/*
 * Holds one day's attendance entry for a person as plain get/set properties over private fields,
 * with no validation or computation. Dates start at the construction moment or at
 * DateTime.MinValue, numbers start at zero and text starts as an empty string.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 勤怠日次集計データクラス
    /// </summary>
    public class AttendanceDailyData
    {
        /// <summary>勤怠種別定義クラス</summary>
        /// <remarks>
        /// コンボボックス等の選択表示に使用
        /// </remarks>
        public enum WorkKindFlgDef
        {
            /// <summary>
            /// Members are numbered implicitly from zero in declaration order, so Normal is 0,
            /// OverTime 2, PaidHolidays 6 and Holiday 11. Inserting a member in the middle
            /// renumbers every member after it.
            /// </summary>
            Normal = 0,
            OutEarly,
            OverTime,
            Late,
            LeaveEarly,
            GoOut,
            PaidHolidays,
            Absence,
            TransferHoliday,
            HolidayWork,
            CompensatoryHoliday,
            Holiday
        };
        private int m_PersonCode;
        /// <summary>
        /// Takes the full current date and time when the object is built, not midnight, so a
        /// comparison by date alone has to drop the time part.
        /// </summary>
        private DateTime m_AttendanceDate = DateTime.Now;
        private int m_SeqNo;
        private int m_ConstructionCode;
        private string m_ActionResult = string.Empty;
        /// <summary>
        /// Start and completion times stay at DateTime.MinValue until set, so an unset value
        /// compares earlier than any real time.
        /// </summary>
        private DateTime m_StartTime = DateTime.MinValue;
        private DateTime m_CompTime = DateTime.MinValue;
        private decimal m_DayTimes;
        private decimal m_Overtime;
        private decimal m_OvertimeWA;
        private string m_WorkingComment = string.Empty;
        /// <summary>
        /// Plain int with no check against WorkKindFlgDef. Reading it as the enum needs a cast, and
        /// a value outside 0 to 11 casts without error.
        /// </summary>
        private int m_WorkKindFlg;
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int PersonCode { get => m_PersonCode; set => m_PersonCode = value; }
        public DateTime AttendanceDate { get => m_AttendanceDate; set => m_AttendanceDate = value; }
        public int SeqNo { get => m_SeqNo; set => m_SeqNo = value; }
        public int ConstructionCode { get => m_ConstructionCode; set => m_ConstructionCode = value; }
        public string ActionResult { get => m_ActionResult; set => m_ActionResult = value; }
        public DateTime StartTime { get => m_StartTime; set => m_StartTime = value; }
        public DateTime CompTime { get => m_CompTime; set => m_CompTime = value; }
        public decimal DayTimes { get => m_DayTimes; set => m_DayTimes = value; }
        public decimal Overtime { get => m_Overtime; set => m_Overtime = value; }
        public decimal OvertimeWA { get => m_OvertimeWA; set => m_OvertimeWA = value; }
        public string WorkingComment { get => m_WorkingComment; set => m_WorkingComment = value; }
        public int WorkKindFlg { get => m_WorkKindFlg; set => m_WorkKindFlg = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }

    }
}
