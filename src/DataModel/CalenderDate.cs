/*
 * Fills a twelve-month calendar of WinForms Label controls. CalenderDate holds a title label and a
 * MonthryDate for each month, and each MonthryDate holds 7 weekday labels and 42 day cells in 6
 * rows of 7. Callers store Label objects in these arrays and set TargetYear, and optionally
 * Sat_Off_Week, before calling CreateNewCalender. That method blanks the day cells through
 * ClearCalender, then walks 12 months from the start date given by
 * CommonMotions.GetOpeningEndDate, writing each day number into its cell and colouring it. Errors
 * go to the log4net logger instead of being thrown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

using log4net;
using ProcessManagement.Common;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// Holds one month's labels: 7 weekday titles and 42 day cells. That is enough for 6 rows of 7,
    /// so the index Day + Week * 7 used by CalenderDate reaches at most 5 * 7 + 6 = 41.
    /// </summary>
    public class MonthryDate
    {
        #region フィールド
        // 曜日タイトルフィールド
        private Label[] m_lblWeekTitle = new Label[7];

        // コントロールフィールド
        private Label[] m_lblDayData = new Label[42];
        #endregion


        #region プロパティ
        public Label[] lblWeekTitle
        {
            get { return m_lblWeekTitle; }
            set { m_lblWeekTitle = value; }
        }

        public Label[] lblDayData
        {
            get { return m_lblDayData; }
            set { m_lblDayData = value; }
        }
        #endregion

        /// <summary>
        /// Array.Initialize runs only value-type constructors, so every Label slot here stays null
        /// until a caller stores a control in it.
        /// </summary>
        public MonthryDate()
        {
            m_lblWeekTitle.Initialize();
            m_lblDayData.Initialize();
        }
    }

    public class CalenderDate
    {
        #region フィールド
        // 対象年フィールド
        private int m_TargetYear = 0;

        // 月度タイトルフィールド
        private Label[] m_lblMonthTitle = new Label[12];

        // コントロールフィールド
        private MonthryDate[] m_MonthryData = new MonthryDate[12];

        // Optional土日出勤カレンダー(第？週)用配列(6週)
        private int[] m_Sat_Off_Week = new int[6];
        #endregion

        #region プロパティ
        /// <summary>
        /// CreateNewCalender loops lblMonthTitle.Length times and uses the same counter to index
        /// MonthryData, so MonthryData must be at least as long as any replacement array.
        /// </summary>
        public Label[] lblMonthTitle
        {
            get { return m_lblMonthTitle; }
            set { m_lblMonthTitle = value; }
        }

        public MonthryDate[] MonthryData
        {
            get { return m_MonthryData; }
            set { m_MonthryData = value; }
        }

        public int TargetYear
        {
            get { return m_TargetYear; }
            set { m_TargetYear = value; }
        }

        /// <summary>
        /// Holds week numbers whose Saturdays CreateNewCalender colours like Sundays. It starts as
        /// six zeros, so until it is filled a Saturday matches only when NthWeek returns 0.
        /// </summary>
        public int[] Sat_Off_Week
        {
            get { return m_Sat_Off_Week; }
            set { m_Sat_Off_Week = value; }
        }
        #endregion

        #region static変数宣言
        /// <summary>
        /// ログ出力インスタンス
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region コンストラクタ
        /// <summary>
        /// ClearCalender skips null months and null labels, so here, before any controls are
        /// stored, it changes nothing.
        /// </summary>
        public CalenderDate()
        {
            ClearCalender();
        }
        #endregion 

        #region パブリック関数
        /// <summary>
        /// カレンダー新規表示処理
        /// </summary>
        public void CreateNewCalender()
        {
            try
            {
                // 年月度の初期化
                ClearCalender();

                int iYear = m_TargetYear;

                // dtStart gives the first of the 12 months shown; dtEnd, compared later as a
                // yyyyMMdd number, is the last date any cell may show.
                DateTime dtStart = CommonMotions.GetOpeningEndDate(iYear, true);
                DateTime dtEnd = CommonMotions.GetOpeningEndDate(iYear, false);

                int iEnd = CommonMotions.cnvInt(dtEnd.ToString("yyyyMM"));

                string strYear = string.Empty;
                string strMonth = string.Empty;

                // １２ヶ月分処理
                for (int cnt = 0; cnt < lblMonthTitle.Length; cnt++)
                {
                    strYear = dtStart.AddMonths(cnt).Year.ToString();
                    strMonth = dtStart.AddMonths(cnt).Month.ToString("00");

                    CommonMotions.cnvInt(strYear);
                    CommonMotions.cnvInt(strMonth);

                    lblMonthTitle[cnt].Text = string.Format("{0}年{1}月", strYear, strMonth);

                    // Gives the column for the first day in row 0, taken from the weekday of
                    // dtStart moved cnt months on (Sunday 0 to Saturday 6). A Wednesday gives 3,
                    // so row 0 shows days 1 to 4 in cells 3 to 6.
                    int iDayOfWeek = (int)dtStart.AddMonths(cnt).DayOfWeek;
                    int iDaysInMonth = System.DateTime.DaysInMonth(
                        CommonMotions.cnvInt(strYear),
                        CommonMotions.cnvInt(strMonth));

                    // The NthWeek value of the month's last day sets how many 7-cell rows are
                    // filled.
                    int iWeek = CommonMotions.NthWeek(CommonMotions.cnvDate(strYear + "/" + strMonth + "/" + iDaysInMonth.ToString("00")));

                    int iCount = 1;

                    // 週　繰り返し
                    for (int Week = 0; Week < iWeek; Week++)
                    {
                        // 曜日
                        if (Week != 0)
                        {
                            // Only row 0 starts at an offset; every later row starts at column 0,
                            // Sunday.
                            iDayOfWeek = 0;
                        }

                        for (int Day = iDayOfWeek; Day < 7; Day++)
                        {
                            // Stops filling once the day counter passes the month length; the
                            // remaining cells stay blank.
                            if (iCount > iDaysInMonth) break;

                            // Packs the date as yyyyMMdd (month 3, day 15 adds 315 to year *
                            // 10000), so it compares numerically with dtEnd formatted the same
                            // way.
                            int iDate = CommonMotions.cnvInt(strYear) * 10000 +
                                CommonMotions.cnvInt(strMonth) * 100 + iCount;

                            // This break leaves only the day loop; each later row meets the same
                            // test at its first day, so every date after dtEnd stays blank.
                            if (CommonMotions.cnvInt(dtEnd.ToString("yyyyMMdd")) < iDate)
                            {
                                break;
                            }

                            // 画面表示
                            MonthryData[cnt].lblDayData[Day + (Week * 7)].Text = iCount.ToString();

                            DateTime dt = CommonMotions.cnvDate(strYear + "/" + strMonth + "/" + iCount.ToString("00"));

                            DayOfWeek dow = dt.DayOfWeek;

                            Color fcCol = Color.Black;
                            Color bcCol = Color.White;

                            // Sundays are white on red, Saturdays are white on red only when their
                            // week is listed in m_Sat_Off_Week, and all other days are black on
                            // white.
                            if (dow == DayOfWeek.Sunday)			// 日曜日
                            {
                                fcCol = Color.White;
                                bcCol = Color.Red;
                            }
                            else if (dow == DayOfWeek.Saturday)
                            {
                                int iOffWeek = CommonMotions.NthWeek(dt);
                                if (Array.IndexOf(m_Sat_Off_Week, iOffWeek) >= 0)
                                {
                                    fcCol = Color.White;
                                    bcCol = Color.Red;
                                }
                            }
                            else
                            {
                                fcCol = Color.Black;
                                bcCol = Color.White;
                            }

                            MonthryData[cnt].lblDayData[Day + (Week * 7)].ForeColor = fcCol;
                            MonthryData[cnt].lblDayData[Day + (Week * 7)].BackColor = bcCol;

                            iCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a label slot that is still null, is logged and
                // swallowed. The caller gets no error, and the calendar may stay partly filled.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region プライベート関数
        /// <summary>
        /// カレンダーを初期化する
        /// </summary>
        private void ClearCalender()
        {
            try
            {
                // Day cells are blanked and given the default colours so no earlier year's
                // values remain.
                m_lblMonthTitle.Initialize();
                m_MonthryData.Initialize();
                foreach (MonthryDate md in m_MonthryData)
                {
                    if (md == null || md.lblDayData == null) continue;
                    foreach (Label lbl in md.lblDayData)
                    {
                        if (lbl == null) continue;
                        lbl.Text = string.Empty;
                        lbl.ForeColor = Color.Black;
                        lbl.BackColor = Color.White;
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        #endregion
    }
}
