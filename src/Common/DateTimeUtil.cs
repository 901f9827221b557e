/*
 * Provides DateTime extension helpers for month boundaries, splitting a date from its time, and
 * fiscal years, plus static calculations of elapsed months, elapsed years and week of month. One
 * static fiscal start month, exposed through StartMonth, is shared across the process and used by
 * FiscalYear whenever no month is passed. The elapsed-month and week calculations catch any
 * exception, log it and return 0, so a 0 result can mean either a real value or a failure.
 */
using System;

using ProcessManagement.Common;
using System.Globalization;

namespace ProcessManagement.Common
{
    /// <summary>
    /// 日付 Utilityクラス DateTime util
    /// </summary>
    public static class DateTimeUtil
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 会計年度の開始月変数
        /// </summary>
        private static int m_FiscalYearStartMonth = 8;

        /// <summary>
        /// 会計年度の開始月
        /// </summary>
        public static int StartMonth
        {
            get { return m_FiscalYearStartMonth; }
            // Changing this affects every later FiscalYear call that omits startingMonth, and
            // there is no range check: a value of 13 makes every date fall into the previous year.
            set { m_FiscalYearStartMonth = value; }
        }

        /// <summary>
        /// 指定日付の月の日数を取得する
        /// </summary>
        /// <param name="dt">日付</param>
        /// <returns>月の日数</returns>
        public static int DaysInMonth(this DateTime dt)
        {
            // Example: any day in February 2024 gives 29.
            return DateTime.DaysInMonth( dt.Year, dt.Month );
        }


        /// <summary>
        /// 月初日取得
        /// </summary>
        /// <param name="dt">日付</param>
        /// <returns>日付（YYYY/MM/01）</returns>
        public static DateTime BeginOfMonth(this DateTime dt)
        {
            // Subtracting Day-1 days keeps the time of day, so 2024-03-15 10:30 gives 2024-03-01
            // 10:30. EndOfMonth, by contrast, returns midnight.
            return dt.AddDays(((dt.Day - 1) * -1));
        }

        /// <summary>
        /// 月末日取得
        /// </summary>
        /// <param name="dt">日付</param>
        /// <returns>日付（YYYY/MM/末日）</returns>
        public static DateTime EndOfMonth(this DateTime dt)
        {
            // The time part is dropped and Kind becomes Unspecified, so 2024-02-10 15:00 gives
            // 2024-02-29 00:00.
            return new DateTime(dt.Year, dt.Month, dt.DaysInMonth());
        }

        /// <summary>
        /// 日付のみ取り出す（時間は00:00:00）
        /// </summary>
        /// <param name="dt">日付</param>
        /// <returns>日付（YYYY/MM/DD 00:00:00）</returns>
        public static DateTime StripTime(this DateTime dt)
        {
            // Only year, month and day are passed, so milliseconds and Kind are not carried over.
            return new DateTime(dt.Year, dt.Month, dt.Day);
        }

        /// <summary>
        /// 時刻のみ取り出す（年月日は引数で設定、デフォルトは初期時）
        /// </summary>
        /// <param name="dt">日付</param>
        /// <param name="base_date">New時間</param>
        /// <returns>日付（YYYY/MM/DD XX:XX:XX）</returns>
        public static DateTime StripDate(this DateTime dt, DateTime? base_date = null)
        {
            // With no base date the time is placed on 0001-01-01, so results taken from different
            // days compare by time of day alone.
            base_date = base_date ?? DateTime.MinValue;
            // Milliseconds are dropped.
            return new DateTime(base_date.Value.Year, base_date.Value.Month, base_date.Value.Day, dt.Hour, dt.Minute, dt.Second);
        }

        /// <summary>
        /// FiscalYearを取得
        /// </summary>
        /// <param name="dt">日付</param>
        /// <param name="startingMonth">開始月</param>
        /// <returns>会計年度</returns>
        public static int FiscalYear(this DateTime dt, int? startingMonth = null)
        {
            // Months before the start month belong to the previous fiscal year. With the default
            // start of 8, 2024-07-15 gives 2023 and 2024-08-01 gives 2024.
            if (dt.Month < (startingMonth ?? m_FiscalYearStartMonth))
                return dt.Year - 1;
            return dt.Year;
        }

        /// <summary>
        /// 2つの日付を比較して経過月数を算出（日で調整をかける）
        /// 月をまたぐ場合は、切り捨て
        /// </summary>
        /// <param name="baseDay">今の日</param>
        /// <param name="day">過去の日</param>
        /// <returns>経過月数</returns>
        public static int GetElapsedMonths(DateTime baseDay, DateTime day)
        {
            try
            {
                // 逆転してたらエラー
                if(day < baseDay)
                {
                    // A day earlier than baseDay is rejected here; the catch below turns this into
                    // a logged 0.
                    throw new System.ArgumentException();
                }
                // This is the raw calendar month difference: 2023-11-20 to 2024-02-10 gives 12 +
                // (2 - 11) = 3.
                int diff = (day.Year - baseDay.Year) * 12 + (day.Month - baseDay.Month);
                // Once day's day-of-month has reached baseDay's, the full difference counts.
                if (baseDay.Day <= day.Day)
                {
                    return diff;
                }
                // If day is the last day of its month and baseDay's day-of-month is at least as
                // large, the month counts as complete. So 2023-01-31 to 2023-02-28 gives 1 rather
                // than 0.
                if (day.Day == System.DateTime.DaysInMonth(day.Year, day.Month) && day.Day <= baseDay.Day)
                {
                    return diff;
                }
                // Otherwise the last partial month is dropped: 2023-01-15 to 2023-03-10 gives 2 -
                // 1 = 1.
                return diff - 1;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // 0 is returned both for reversed dates and for any other failure.
                return 0;
            }
        }

        /// <summary>
        /// 2つの日付を比較して経過年数を算出
        /// 年をまたぐ場合は、切り捨て
        /// </summary>
        /// <param name="baseDay">今の日</param>
        /// <param name="day">過去の日</param>
        /// <returns>経過年数</returns>
        public static int GetElapsedYears(DateTime baseDay, DateTime day)
        {
            // Integer division truncates, so 23 months gives 1 year; a failure inside
            // GetElapsedMonths also yields 0.
            return GetElapsedMonths(baseDay, day) / 12;
        }

        /// <summary>
        /// 何週目かを取得する
        /// </summary>
        /// <param name="TargetDay">対象日</param>
        /// <returns>週数</returns>
        public static int GetWeekOfMounth(DateTime TargetDay)
        {
            try
            {
                // Week numbers come from the current culture's calendar, week rule and first day
                // of week, so the result can differ between machines and cultures.
                var dTFormatInfo = DateTimeFormatInfo.CurrentInfo;

                // 月の始めの日付を取得
                DateTime oneMonph = new DateTime(TargetDay.Year, TargetDay.Month, 1);

                // 月初の週番号
                int oneMonthWeekNum = dTFormatInfo.Calendar.GetWeekOfYear(oneMonph, dTFormatInfo.CalendarWeekRule, dTFormatInfo.FirstDayOfWeek);

                // 対象日の週番号
                int targetWeekNum = dTFormatInfo.Calendar.GetWeekOfYear(TargetDay, dTFormatInfo.CalendarWeekRule, dTFormatInfo.FirstDayOfWeek);

                // 差分によって何週目か判定する
                int diff = targetWeekNum - oneMonthWeekNum;

                // The count is zero-based: a date in the same week as the 1st gives 0, and a date
                // in the following week gives 1.
                return diff;
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return 0;
            }
        }
    }
}
