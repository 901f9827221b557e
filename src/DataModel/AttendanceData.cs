/*
 * Carries one person's attendance totals for a period as plain properties: a day count plus one
 * double of hours for each kind of work. Every WorkKindFlgDef member except Holiday has a ...Times
 * field with a matching name, but the class has no methods and computes nothing from daily
 * records.
 */
using System;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 勤怠集計データクラス
    /// </summary>
    public class AttendanceData
    {
        private int m_PersonCode;
        /// <summary>
        /// AttendanceMonth and OrderDate are bare ints rather than DateTime, so no calendar check
        /// applies and any value, including 0 on a new object, is kept.
        /// </summary>
        private int m_AttendanceMonth;
        private int m_LastDays;
        private int m_AttendDayCount;
        /// <summary>
        /// Hours are double here but decimal in AttendanceDailyData, so copying a daily value in
        /// needs an explicit cast. Sums of doubles can also carry binary rounding, so adding 0.1
        /// ten times need not give exactly 1.0.
        /// </summary>
        private double m_NormalTimes;
        private double m_OutEarlyTimes;
        private double m_OverTimes;
        private double m_HolidayWorkTimes;
        private double m_TransferHolidayTimes;
        private double m_CompensatoryHolidayTimes;
        private double m_PaidHolidaysTimes;
        private double m_AbsenceTimes;
        private double m_LateTimes;
        private double m_LeaveEarlyTimes;
        private double m_GoOutTimes;
        private int m_OrderDate;
        private int m_OrderNo;
        /// <summary>
        /// EntryDate and UpdateDate each read DateTime.Now separately during construction, so on a
        /// new object they can differ by a few ticks.
        /// </summary>
        private DateTime m_EntryDate = DateTime.Now;
        private DateTime m_UpdateDate = DateTime.Now;

        public int PersonCode { get => m_PersonCode; set => m_PersonCode = value; }
        public int AttendanceMonth { get => m_AttendanceMonth; set => m_AttendanceMonth = value; }
        public int LastDays { get => m_LastDays; set => m_LastDays = value; }
        public int AttendDayCount { get => m_AttendDayCount; set => m_AttendDayCount = value; }
        public double NormalTimes { get => m_NormalTimes; set => m_NormalTimes = value; }
        public double OutEarlyTimes { get => m_OutEarlyTimes; set => m_OutEarlyTimes = value; }
        public double OverTimes { get => m_OverTimes; set => m_OverTimes = value; }
        public double HolidayWorkTimes { get => m_HolidayWorkTimes; set => m_HolidayWorkTimes = value; }
        public double TransferHolidayTimes { get => m_TransferHolidayTimes; set => m_TransferHolidayTimes = value; }
        public double CompensatoryHolidayTimes { get => m_CompensatoryHolidayTimes; set => m_CompensatoryHolidayTimes = value; }
        public double PaidHolidaysTimes { get => m_PaidHolidaysTimes; set => m_PaidHolidaysTimes = value; }
        public double AbsenceTimes { get => m_AbsenceTimes; set => m_AbsenceTimes = value; }
        public double LateTimes { get => m_LateTimes; set => m_LateTimes = value; }
        public double LeaveEarlyTimes { get => m_LeaveEarlyTimes; set => m_LeaveEarlyTimes = value; }
        public double GoOutTimes { get => m_GoOutTimes; set => m_GoOutTimes = value; }
        public int OrderDate { get => m_OrderDate; set => m_OrderDate = value; }
        public int OrderNo { get => m_OrderNo; set => m_OrderNo = value; }
        /// <summary>作成年月日</summary>
        public DateTime EntryDate { get => m_EntryDate; set => m_EntryDate = value; }
        /// <summary>更新年月日</summary>
        public DateTime UpdateDate { get => m_UpdateDate; set => m_UpdateDate = value; }

    }
}
