/*
 * Counts days between two dates: an inclusive elapsed count, a holiday count read from the holiday
 * master table, a working-day count that subtracts the second from the first, and a conversion of
 * days into months. CalcOperatingDaysCount runs the database count before its own arithmetic.
 * Every method logs any exception and returns 0 instead of throwing, so a 0 can also mean failure.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

using log4net;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Common
{
    /// <summary>
    /// カレンダー表示Formでの処理サポートクラス
    /// </summary>
    public static class ClsCalendar
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 稼働日数計算
        /// <summary>
        /// 稼働日数計算（休日登録あり）
        /// </summary>
        /// <param name="Startdate">計算開始日</param>
        /// <param name="Complatedate">計算終了日</param>
        /// <returns>計算結果</returns>
        public static int CalcOperatingDaysCount(DateTime Startdate, DateTime Complatedate)
        {
            try
            {
                //期間中の休日数を求める
                int iHolidayCount = CalcHoliDaysCount(Startdate, Complatedate);
                //期間中の休みを含んだ稼働日数を求める
                TimeSpan ts = Complatedate.Date - Startdate.Date;

                // The span is inclusive. An end 9 days after the start gives TotalDays 9 and so 10
                // days, and with 3 holidays in range the result is 7. An end one day before the
                // start gives 0, because the holiday query then matches nothing.
                return (int)(ts.TotalDays + 1) - iHolidayCount;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }
        #endregion

        #region 休日計算
        /// <summary>
        /// 休日計算処理
        /// </summary>
        /// <param name="Startdate">計算開始日</param>
        /// <param name="Complatedate">計算終了日</param>
        /// <returns>計算結果</returns>
        public static int CalcHoliDaysCount(DateTime Startdate, DateTime Complatedate)
        {
            IOMHolidayCalender ioHoliDay = new IOMHolidayCalender();
            try
            {
                //休日を計算する
                string selectWhereCmd = "SELECT COUNT(*) FROM HOLIDAYCALENDERMASTER";
                // InvariantCulture keeps the slashes literal, so the text has the shape that the
                // '%Y/%m/%d' pattern given to STR_TO_DATE expects.
                selectWhereCmd += String.Format(" WHERE STR_TO_DATE('{0}','%Y/%m/%d') <= DATE(HOLIDAY)", Startdate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
                // Both bounds are inclusive, and DATE(HOLIDAY) drops any time part. Every matching
                // row counts, duplicates included.
                selectWhereCmd += String.Format(" AND DATE(HOLIDAY) <= STR_TO_DATE('{0}','%Y/%m/%d')", Complatedate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));

                //SELECT文の実行
                ArrayList ESArry = new ArrayList();
                if (!ioHoliDay.ExecuteReader(selectWhereCmd, ref ESArry, true))
                {
                    return 0;   //基底クラスでエラーダイアログが表示されているので、追加での表示はしない
                }

                //該当なし
                if (ESArry.Count == 0)
                {
                    return 0;
                }

                // COUNT(*) yields one row, so the first column of the first row holds the total.
                return CommonMotions.cnvInt(((object[])ESArry[0])[0]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                // Runs on every exit path, including the early returns.
                ioHoliDay.close();
                ioHoliDay = null;
            }
        }
        #endregion

        #region 経過日数計算
        /// <summary>
        /// 経過日数を求める
        /// </summary>
        /// <param name="Startdate">計算開始日</param>
        /// <param name="Complatedate">計算終了日</param>
        /// <returns>計算結果</returns>
        public static int CalcPassedDaysCount(DateTime Startdate, DateTime Complatedate)
        {
            try
            {
                // Truncating both ends to midnight makes the span a whole number of days, whatever
                // the time of day.
                DateTime dt = Startdate.Date;
                TimeSpan ts = Complatedate.Date - dt;
                // Equal dates give 0 + 1 = 1, and unlike CalcOperatingDaysCount no holidays are
                // removed.
                return ts.Days + 1;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }
        #endregion

        #region 日数から月を求める
        /// <summary>
        /// 日数から月を求める
        /// </summary>
        /// <param name="DateCount">日数</param>
        /// <returns>計算結果</returns>
        public static double cnvMonthFromDays(int DateCount)
        {
            try
            {
                // If this division throws, it is logged and the caller gets 0.
                return DateCount / CommonDefine.s_ManHourUnitMonth;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }
        #endregion
    }
}
