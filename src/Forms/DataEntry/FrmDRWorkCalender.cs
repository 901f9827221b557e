/*
 * Lets the logged-in employee pick a future day in a month calendar for one kind of attendance
 * notice, and hands that choice on to the next screen. On load, the ExceNo value set by the caller
 * decides which notice selector is shown. The month combo is filled with the current and next two
 * months plus every month already present in attendancenotice. SetCalender then builds a
 * seven-column grid and paints red each day that is in the holiday calendar or marked off in the
 * user's working-time record. Double-clicking a day runs DaySelectCheck and CheckYasumi, which
 * read that red colour back; SubProcessExecute then saves the month and notice code for a return
 * visit and queues the next process before the form closes. The m_CloseingProcessOn flag decides
 * whether closing steps back in the ClsExcute process stack.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using ProcessManagement.DB;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;
using System.Reflection;
using log4net.Config;
using log4net;


namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// The caller must assign ExceNo before the form is shown, because the Load handler reads it
    /// once to choose the selector. With the default 0, no selector is shown, CheckYasumi lets any
    /// day through and SubProcessExecute sends notice code 0.
    /// </summary>
    public class FrmDRWorkCalender : Form
    {
        /// <summary>
        /// ログに関する宣言
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Notice kind, 1 to 9. It drives the visible selector, the holiday rule in CheckYasumi and
        /// the notice code in SubProcessExecute. Kind 5 only affects the holiday rule.
        /// </summary>
        private int m_ExceNo = 0;
        /// <summary>
        /// Heading labels indexed by DayOfWeek value (Sunday = 0). The same index is the grid
        /// column, and the labels are rebuilt on every redraw.
        /// </summary>
        private Label[] m_LblWeek = new Label[7];
        /// <summary>
        /// Day labels indexed by day of month minus one. Thirty-one slots cover the longest month;
        /// in shorter months the tail stays null after Array.Clear.
        /// </summary>
        private Label[] m_Labels = new Label[31];
        /// <summary>
        /// While true, closing the form calls ClsExcute.BackProcess. SubProcessExecute clears it so
        /// that closing after a valid day choice leaves the queued next process in place.
        /// </summary>
        private bool m_CloseingProcessOn = true;
        /// <summary>
        /// Employee record of the logged-in user, refilled by SetPersonalData. Its WorkingCode
        /// selects the working-time record.
        /// </summary>
        private PersonInChargeMaster m_ManDataRec = new PersonInChargeMaster();
        /// <summary>
        /// Working-time pattern whose per-weekday values decide which weekdays CreateDayLabel
        /// paints as days off.
        /// </summary>
        private WorkingTime m_WorkingDataRec = new WorkingTime();
        /// <summary>
        /// Break records for the working-time pattern, cleared and reloaded on each redraw.
        /// </summary>
        private List<WorkingTimeBreak> m_WBreakDataRec = new List<WorkingTimeBreak>();
        /// <summary>
        /// Person code copied from the login data at each redraw and used as the key for the
        /// employee lookup.
        /// </summary>
        private int m_PersonCode = 0;
        /// <summary>
        /// Combo index captured when the combo gains focus; it stays -1 until then.
        /// </summary>
        private int m_comboBox1_index = -1;
        /// <summary>
        /// The open help window, or null. A non-null value stops a second help window from opening.
        /// </summary>
        private FrmHelp helpfrm = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Calendar grid. Row 0 holds the weekday headings, odd rows are 5-pixel spacers, and even
        /// rows 2 to 12 hold up to six weeks.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Month selector. Its SelectedValue is an int of the form year * 100 + month, and every
        /// date built in this form comes from it.
        /// </summary>
        private ComboBoxEX comboBox1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The four group boxes share one location, so only one may be visible. groupBoxEx1 shows a
        /// fixed caption, and the other three each hold a pair of radio buttons.
        /// </summary>
        private GroupBoxEx groupBoxEx1;
        private System.Windows.Forms.Label lblNotice;
        private GroupBoxEx groupBoxEx2;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private GroupBoxEx groupBoxEx3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private GroupBoxEx groupBoxEx4;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;

        /// <summary>
        /// Read only in the Load handler. Changing it after Load does not update the selector, but
        /// it still changes the checks and codes used on double-click.
        /// </summary>
        public int ExceNo
        {
            get
            {
                return m_ExceNo;
            }
            set
            {
                m_ExceNo = value;
            }
        }

        public FrmDRWorkCalender()
        {
            InitializeComponent();
        }
        /// <summary>
        /// SetInitStyle and SetYMSelecter run before the combo handlers are wired, so filling and
        /// preselecting the combo does not trigger an early redraw. SetCalender needs the combo's
        /// SelectedValue and so must follow SetYMSelecter.
        /// </summary>
        private void FrmDRWorkCalender_Load(object sender, EventArgs e)
        {
            SetInitStyle();
            SetYMSelecter();
            SetCalender();
            SetEvent(true);
        }

        /// <summary>
        /// フォームイベント設定
        /// </summary>
        /// <param name="bSet"></param>
        private void SetEvent(bool bSet = true)
        {
            try
            {
                // Passing true attaches the combo handlers and false detaches them. The -= lines
                // remove the handlers that the += lines added, because delegates built from the
                // same target and method compare equal. SetCalender uses this pair to bracket its
                // rebuild.
                if(bSet == true)
                {
                    comboBox1.TextChanged += new System.EventHandler(comboBox1_TextChanged);
                    comboBox1.Enter += new System.EventHandler(comboBox1_Enter);
                }
                else
                {
                    comboBox1.TextChanged -= new System.EventHandler(comboBox1_TextChanged);
                    comboBox1.Enter -= new System.EventHandler(comboBox1_Enter);                    
                }
            }
            catch (Exception errException)
            {
                // Failures are logged with the calling method's name and otherwise ignored.
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
        }

        /// <summary>
        /// 年月指定コンボボックスセット
        /// </summary>
        private void SetYMSelecter()
        {
            // Builds the month list, binds it to comboBox1 and preselects a month. The database
            // accessor is closed in finally on every path.
            IOAttendanceNotice clsAT = new IOAttendanceNotice();
            try
            {
                List<KeyValuePair<int, string>> YMList = new List<KeyValuePair<int, string>>();

                //　当月から2か月後までを初期設定
                for (int jj = 2; jj >= 0; jj--)
                {
                    // jj counts down 2, 1, 0, so the list starts with the month two ahead and ends
                    // with the current month.
                    DateTime dtX = DateTime.Now.AddMonths(jj);
                    // The yyyyMM text converted to an int gives year * 100 + month, the same key
                    // format that AttendanceMonth values are treated as below.
                    int nValue = CommonMotions.cnvInt(dtX.ToString("yyyyMM"));
                    YMList.Add(new KeyValuePair<int, string>(nValue, string.Format("{0}年{1:00}月", dtX.Year, dtX.Month)));
                }

                //　データベースから取得
                StringBuilder strSql = new StringBuilder();
                // Fetches every month that already has an attendance notice, newest first, so past
                // months with notices can still be chosen.
                strSql.Append("Select Distinct AttendanceMonth From attendancenotice Order By AttendanceMonth Desc");

                System.Collections.ArrayList bufRecData = new System.Collections.ArrayList();
                // If the query fails, the method returns before the combo is rebound and before
                // any month is preselected.
                if (clsAT.ExecuteReader(strSql.ToString(), ref bufRecData, true) == false)
                {
                    return;
                }

                foreach (object[] bufData in bufRecData)
                {
                    int nAttendanceMonth = CommonMotions.cnvInt(bufData[0]);
                    // Adds a month only if it is not already listed. A month that is both upcoming
                    // and has notices therefore appears once, in its upcoming position.
                    if (YMList.Cast<KeyValuePair<int, string>>().Where(x => x.Key == nAttendanceMonth).Count() <= 0)
                    {
                        // Splits the key back into a year (integer division by 100) and a
                        // two-digit month (remainder) for the display text.
                        YMList.Add(new KeyValuePair<int, string>(nAttendanceMonth, 
                            string.Format("{0}年{1:00}月", (CommonMotions.cnvTruncate(nAttendanceMonth / 100)), nAttendanceMonth % 100)));
                    }
                }

                // The data source, items and text are reset before binding, so repeated calls do
                // not mix old and new entries.
                comboBox1.DataSource = null;

                comboBox1.Items.Clear();
                comboBox1.Text = "";
                ComboBoxAction.InitDataSetCombBox(comboBox1, YMList, true);

                //　過去入力された年月を初期値に設定
                int nAttendanceMonth20 = CommonMotions.cnvInt(System.DateTime.Now.ToString("yyyyMM"));
                // Slot 0 of this process's saved parameters holds the month that SubProcessExecute
                // stored before moving on. Returning to this screen therefore reopens that month;
                // otherwise the current month is selected.
                int nPoint = ClsExcute.GetNowProcessPoint();
                if (ClsExcute.ProcControlPara[nPoint].IntSaveParameter.Count > 0)
                {
                    nAttendanceMonth20 = ClsExcute.ProcControlPara[nPoint].IntSaveParameter[0];
                }
                comboBox1.SelectedValue = nAttendanceMonth20;
            }
            catch (Exception errException)
            {
                // On any failure the combo may be left partly set up; the error is only logged.
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
            finally
            {
                clsAT.close();
                clsAT = null;
            }
        }
        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void SetInitStyle()
        {
            // Shows the selector that matches m_ExceNo and restores the radio choice saved on the
            // last visit.
            try
            {
                // Every selector is hidden first, so at most one of the overlapping group boxes
                // ends up visible.
                groupBoxEx1.Visible = false;
                groupBoxEx2.Visible = false;
                groupBoxEx3.Visible = false;
                groupBoxEx4.Visible = false;

                int nPoint = ClsExcute.GetNowProcessPoint();
                int nNoticeCode = 0;
                // Slot 1 holds the notice code saved by SubProcessExecute. Count > 1 protects
                // against a list that holds only the month.
                if (ClsExcute.ProcControlPara[nPoint].IntSaveParameter.Count > 1)
                {
                    nNoticeCode = ClsExcute.ProcControlPara[nPoint].IntSaveParameter[1];
                }

                // Paired kinds share one selector, and its left button is the default. A saved
                // code equal to the second kind of the pair (7, 2 or 4) checks the right button
                // instead. For example, ExceNo 6 with saved code 7 shows the paid-leave/absence
                // pair with absence checked.
                switch (m_ExceNo)
                {
                    case 6:         //有休
                    case 7:         //欠勤
                        groupBoxEx2.Visible = true;
                        radioButton1.Checked = true;
                        if (nNoticeCode > 0)
                        {
                            if (nNoticeCode == 7)
                            {
                                radioButton2.Checked = true;
                            }
                        }
                        break;
                    case 1:          //早出
                    case 2:          //残業
                        groupBoxEx3.Visible = true;
                        radioButton3.Checked = true;
                        if (nNoticeCode > 0)
                        {
                            if (nNoticeCode == 2)
                            {
                                radioButton4.Checked = true;
                            }
                        }
                        break;
                    case 3:          //遅刻
                    case 4:         //早退
                        groupBoxEx4.Visible = true;
                        radioButton5.Checked = true;
                        if (nNoticeCode > 0)
                        {
                            if (nNoticeCode == 4)
                            {
                                radioButton6.Checked = true;
                            }
                        }
                        break;
                    // Kinds 9 and 8 involve no choice, so only a caption is shown. Any other kind
                    // shows nothing.
                    case 9:          //休日出勤
                        groupBoxEx1.Visible = true;
                        lblNotice.Text = "休　日　出　勤　届";
                        break;
                    case 8:         //振替休日
                        groupBoxEx1.Visible = true;
                        lblNotice.Text = "振　替　休　日　届";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
        }
        /// <summary>
        /// カレンダーを作成する
        /// </summary>
        private void SetCalender()
        {
            // Rebuilds the whole grid for the month in comboBox1, from the headings through the
            // holiday colouring.
            IOMHolidayCalender clsMH = new IOMHolidayCalender();

            // Combo events are detached during the rebuild and reattached in finally, so they
            // cannot re-enter SetCalender. SuspendLayout holds off relayout while the labels are
            // added one by one.
            SetEvent(false);
            tableLayoutPanel1.SuspendLayout();

            try
            {
                // Removes the headings and day labels of the previous month, and clears the arrays
                // to match.
                tableLayoutPanel1.Controls.Clear();
                Array.Clear(m_Labels, 0, m_Labels.Length);

                //　個人情報取得
                m_PersonCode = CommonMotions.LoginUserData.PersonCode;
                SetPersonalData();

                CreateWeekLabel();

                // Month key from the combo. Dividing by 100 gives the year and the remainder gives
                // the month used for the first day.
                int nAttendanceMonth20 = CommonMotions.cnvInt(comboBox1.SelectedValue);

                //　対象月初日取得
                DateTime dtFirstDate = new DateTime(CommonMotions.cnvTruncate(nAttendanceMonth20/100), nAttendanceMonth20%100, 1);

                //　対象月末日取得
                DateTime dtEndDate = DateTimeUtil.EndOfMonth(dtFirstDate);

                // nStartDay is always 1, because dtFirstDate is built with day 1.
                int nStartDay = dtFirstDate.Day;
                int nEndDay = dtEndDate.Day;

                //　SQL文作成
                StringBuilder bufSQL = new StringBuilder();
                bufSQL.Append(" Where");
                // The holiday query covers the first through the last day of the month inclusive,
                // ordered by date.
                bufSQL.AppendFormat(" DATE('{0}') <= Date(Holiday)", dtFirstDate.ToShortDateString());
                bufSQL.AppendFormat(" And Date(Holiday) <= DATE('{0}')", dtEndDate.ToShortDateString());
                bufSQL.Append(" Order By Holiday");


                List<HolidayCalenderMaster> buflistHC = new List<HolidayCalenderMaster>();
                // On a failed query only the weekday headings are shown. The finally block still
                // closes the accessor, reattaches the events and resumes layout.
                if (clsMH.SelectAction(bufSQL.ToString(), ref buflistHC, true) == false)
                {
                    return;
                }

                // Days start in row 2, because row 0 holds the headings and row 1 is a spacer.
                int nRowCnt = 2;
                int nColCnt = 0;
                // Example: in a 30-day month whose day 1 is a Wednesday, day 1 goes to column 3
                // row 2, Sunday the 5th to column 0 row 4, and Friday the 30th to column 5 row 10.
                // A 31-day month starting on a Saturday reaches row 12, the last of the 13 rows.
                for (int ii = nStartDay; ii <= nEndDay; ii++)
                {
                    DateTime dtDispDate = dtFirstDate.AddDays(ii - 1);
                    // The column and row are passed by ref, so the row carries over from one day
                    // to the next.
                    CnvDayOfTheWeekToPoint(dtDispDate, ref nColCnt, ref nRowCnt);
                    CreateDayLabel(nColCnt, nRowCnt, dtDispDate, buflistHC);
                }
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
            finally
            {
                clsMH.close();
                clsMH = null;

                SetEvent(true);
                tableLayoutPanel1.ResumeLayout();
            }
        }
        /// <summary>
        /// 日付から曜日を求め配置位置を算出
        /// </summary>
        /// <param name="dtSetDate"></param>
        /// <param name="ColCnt"></param>
        /// <param name="RowCnt"></param>
        private void CnvDayOfTheWeekToPoint(DateTime dtSetDate,ref int ColCnt, ref int RowCnt)
        {
            try
            {
                DayOfWeek dowX = dtSetDate.DayOfWeek;
                // The column equals the DayOfWeek value, Sunday 0 to Saturday 6, which matches the
                // heading columns.
                ColCnt = (int)dowX;

                switch (dowX)
                {
                    case DayOfWeek.Sunday:
                        // Each Sunday starts a new week two rows down, skipping a spacer row. When
                        // day 1 is a Sunday, it stays in the starting row. No other weekday
                        // changes the row.
                        if (dtSetDate.Day > 1)
                        {
                            RowCnt += 2;
                        }
                        break;
                    case DayOfWeek.Monday:
                        break;
                    case DayOfWeek.Tuesday:
                        break;
                    case DayOfWeek.Wednesday:
                        break;
                    case DayOfWeek.Thursday:
                        break;
                    case DayOfWeek.Friday:
                        break;
                    case DayOfWeek.Saturday:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception errException)
            {
                // On an exception the column may already be set while the row is left unchanged.
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
        }

        /// <summary>
        /// 曜日見出しラベルを作成
        /// </summary>
        private void CreateWeekLabel()
        {
            try
            {
                Array.Clear(m_LblWeek, 0, m_LblWeek.Length);

                // The loop runs 0 to 6, so the array index, grid column and DayOfWeek value all
                // coincide.
                for (int ii = 0; ii <= (int)DayOfWeek.Saturday; ii++)
                {
                    m_LblWeek[ii] = new Label();
                    Label lblTemp = m_LblWeek[ii];

                    // Anchoring to all four sides stretches the label over its grid cell. The
                    // cell, not Location or Size, decides where the label is placed.
                    lblTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
                    lblTemp.Location = new System.Drawing.Point(3, 33);
                    lblTemp.Name = string.Format("lblWeek{0}", ii);
                    lblTemp.Size = new System.Drawing.Size(130, 30);
                    lblTemp.TabIndex = 0;
                    switch ((DayOfWeek)ii)
                    {
                        case DayOfWeek.Sunday:
                            lblTemp.Text = "日曜日";
                            break;
                        case DayOfWeek.Monday:
                            lblTemp.Text = "月曜日";
                            break;
                        case DayOfWeek.Tuesday:
                            lblTemp.Text = "火曜日";
                            break;
                        case DayOfWeek.Wednesday:
                            lblTemp.Text = "水曜日";
                            break;
                        case DayOfWeek.Thursday:
                            lblTemp.Text = "木曜日";
                            break;
                        case DayOfWeek.Friday:
                            lblTemp.Text = "金曜日";
                            break;
                        case DayOfWeek.Saturday:
                            lblTemp.Text = "土曜日";
                            break;
                        default:
                            break;
                    }
                    lblTemp.TextAlign = ContentAlignment.MiddleCenter;
                    lblTemp.BackColor = Color.White;
                    lblTemp.ForeColor = Color.Black;
                    // All headings go in row 0.
                    tableLayoutPanel1.Controls.Add(m_LblWeek[ii], ii, 0);
                }
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
        }

        /// <summary>
        /// 社員登録情報取得
        /// </summary>
        /// <returns></returns>
        private bool SetPersonalData()
        {
            // Loads the employee, that employee's working-time pattern and its break records into
            // the fields. The three accessors are closed in finally on every path.
            IOMPersonInCharge clsMP = new IOMPersonInCharge();
            IOMWorkingTime clsWT = new IOMWorkingTime();
            IOMWorkingTimeBreak clsWTB = new IOMWorkingTimeBreak();

            try
            {
                //　個人情報
                StringBuilder bufSQL = new StringBuilder();
                // The primary-key condition is built from the person code copied in SetCalender.
                bufSQL.Append(clsMP.CreatePrimarykeyString(m_PersonCode));
                if (clsMP.SelectAction(bufSQL.ToString(), ref m_ManDataRec, true) == false)
                {
                    return false;
                }

                //　勤務状態取得
                bufSQL.Clear();
                // The employee's WorkingCode keys the working-time lookup. If either lookup fails,
                // the method returns false and the break records stay cleared.
                bufSQL.Append(clsWT.CreatePrimarykeyString(m_ManDataRec.WorkingCode));
                if (clsWT.SelectAction(bufSQL.ToString(), ref m_WorkingDataRec, true) == false)
                {
                    return false;
                }

                //　休憩時間取得
                m_WBreakDataRec.Clear();
                // The break lookup reuses the working-time primary-key condition text, and its
                // result is not checked.
                clsWTB.SelectAction(bufSQL.ToString(), ref m_WBreakDataRec, true);
 
                return true;
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
                return false;
            }
            finally
            {
                clsMP.close();
                clsMP = null;

                clsWT.close();
                clsWT = null;
                
                clsWTB.close();
                clsWTB = null;
            }
        }

        /// <summary>
        /// ラベルを作成し、特日についてはフォント色及び背景色を変更する
        /// </summary>
        /// <param name="PoX"></param>
        /// <param name="PoY"></param>
        /// <param name="dtSetDate"></param>
        /// <param name="hcList"></param>
        private void CreateDayLabel(int PoX, int PoY, DateTime dtSetDate,List<HolidayCalenderMaster> hcList)
        {
            try
            {
                // Day of month minus one indexes m_Labels. For example, the 15th uses slot 14 and
                // gets the name lblDay14.
                int DayCol = dtSetDate.Day - 1;
                m_Labels[DayCol] = new Label();
                Label lblTemp = m_Labels[DayCol];
                lblTemp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                    | System.Windows.Forms.AnchorStyles.Left)
                                    | System.Windows.Forms.AnchorStyles.Right)));
                lblTemp.Location = new System.Drawing.Point(3, 33);
                lblTemp.Name = string.Format("lblDay{0}", DayCol);
                lblTemp.Size = new System.Drawing.Size(134, 59);
                lblTemp.TabIndex = 0;

                // The text is the day number followed by 日. DaySelectCheck and SubProcessExecute
                // strip that character to recover the day, so this format must stay in step with
                // them.
                lblTemp.Text = string.Format("{0}日", DayCol + 1);
                lblTemp.TextAlign = ContentAlignment.MiddleCenter;
                // Every newly created label gets the handler. Labels are rebuilt on each redraw,
                // so no label carries a handler from an earlier month.
                lblTemp.DoubleClick += new System.EventHandler(LabelDays_DoubleClick);

                // HolidayFlg counts the holiday-calendar entries on this date, plus one if the
                // working-time pattern marks this weekday off. Any positive count makes the day a
                // holiday.
                int HolidayFlg = hcList.Where(x => x.Holiday.Date == dtSetDate.Date).Count();
                if (CommonMotions.MasterHolidayCheck(dtSetDate, m_WorkingDataRec) == true)
                {
                    HolidayFlg += 1;
                }
                if (HolidayFlg > 0)
                {
                    // The red background is the holiday marker that CheckYasumi tests later, so
                    // this colour also acts as state.
                    lblTemp.BackColor = Color.Red;
                    lblTemp.ForeColor = Color.White;
                }
                else
                {
                    lblTemp.BackColor = Color.White;
                    lblTemp.ForeColor = Color.Black;
                }
                // The label goes into column PoX and row PoY, as computed by
                // CnvDayOfTheWeekToPoint.
                tableLayoutPanel1.Controls.Add(m_Labels[DayCol], PoX, PoY);
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
        }

        /// <summary>
        /// 個人登録 勤務状態情報から対象日まずは祝日を判定
        /// </summary>
        /// <param name="DispDate"></param>
        /// <returns></returns>
        private bool MasterHolidayCheck(DateTime DispDate)
        {
            try
            {
                // Looks up the weekday's value in the working-time record. 0 means a working day;
                // any other value counts as a day off, including the -1 start value.
                DayOfWeek dowX = DispDate.DayOfWeek;
                int HolidayCheck = -1;
                switch (dowX)
                {
                    case DayOfWeek.Sunday:
                        HolidayCheck = m_WorkingDataRec.SunValue;
                        break;
                    case DayOfWeek.Monday:
                        HolidayCheck = m_WorkingDataRec.MonValue;
                        break;
                    case DayOfWeek.Tuesday:
                        HolidayCheck = m_WorkingDataRec.TueValue;
                        break;
                    case DayOfWeek.Wednesday:
                        HolidayCheck = m_WorkingDataRec.WedValue;
                        break;
                    case DayOfWeek.Thursday:
                        HolidayCheck = m_WorkingDataRec.ThuValue;
                        break;
                    case DayOfWeek.Friday:
                        HolidayCheck = m_WorkingDataRec.FriValue;
                        break;
                    case DayOfWeek.Saturday:
                        HolidayCheck = m_WorkingDataRec.SatValue;
                        break;
                    default:
                        break;
                }
                if (HolidayCheck == 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
                return false;
            }
        }

        /// <summary>
        /// 日付を選択 ラベルのダブルクリック事項共通
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool DaySelectCheck(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a Label makes the cast throw, and the catch turns that into
                // false. A null sender passes the cast and is stopped by the null check.
                Label lblTemp = (Label)sender;
                if (lblTemp == null)
                {
                    return false;
                }
                if (lblTemp.Text.Length < 1)
                {
                    return false;
                }

                //　ラベルのテキストから日付算出
                int nTgDay = CommonMotions.cnvInt(lblTemp.Text.Replace("日", ""));
                // Rebuilds the full date from the combo's month key and the day number taken from
                // the label text.
                int nAttendanceMonth20 = CommonMotions.cnvInt(comboBox1.SelectedValue);
                DateTime dtTgDate = new DateTime(CommonMotions.cnvTruncate(nAttendanceMonth20 / 100), nAttendanceMonth20 % 100, nTgDay);

                // Only dates after today are accepted; today itself is rejected too.
                if (dtTgDate <= DateTime.Today.Date)
                {
                    MessageBox.Show("本日以前の届は作成できません。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //　休みチェック
                if (CheckYasumi(sender) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
                return false;
            }
        }

        /// <summary>
        /// 休み判定  
        /// (料金コード＝有給休暇届・欠勤届・遅刻届・早退届、または勤務コード＝早出・残業⇒休日 → 休日は申請できない)
        /// (料金コード＝休日出勤・振内休⇒休日以外 → 休日以外（出勤日）は選択できない）
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private bool CheckYasumi(object sender)
        {
            try
            {
                Label lblTemp = (Label)sender;
                if (lblTemp == null)
                {
                    return false;
                }
                if (lblTemp.Text.Length < 1)
                {
                    return false;
                }
                int HolidayFlg = 0;  //　0 = 出勤日、1=休日 

                // Holiday state is read from the label colour set in CreateDayLabel rather than
                // computed again.
                if (lblTemp.BackColor == Color.Red)
                {
                    HolidayFlg =1;  //　休日
                }

                // Kinds 1 to 7 may only fall on working days, and kinds 8 and 9 only on holidays.
                // Any other ExceNo skips the check.
                switch (m_ExceNo)
                {
                    case 6:
                    case 7:
                    case 3:
                    case 4:
                    case 1:
                    case 2:
                    case 5:
                        if (HolidayFlg == 1) //　休日
                        {
                            MessageBox.Show("休日は選択できません。", "日付選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        break;
                    case 9:
                    case 8:
                        if (HolidayFlg == 0) //　出勤日
                        {
                            MessageBox.Show("出勤日は選択できません。", "日付選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        break;
                    default:
                        break;
                }
                return true;
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
                return false;
            }
        }

        /// <summary>
        /// 次フォーム起動情報設定処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool SubProcessExecute(object sender, EventArgs e)
        {
            // Works out the notice code and order number for the chosen day, saves the return
            // state and queues the next process's parameters.
            IOAttendanceNotice clsAT = new IOAttendanceNotice();
            try
            {
                Label lblTemp = (Label)sender;
                if (lblTemp == null)
                {
                    return false;
                }
                if (lblTemp.Text.Length < 1)
                {
                    return false;
                }

                //　対象者取得
                int nPersonCode = CommonMotions.LoginUserData.PersonCode;

                // The notice code follows the shown selector: a checked left button gives the
                // first code of the pair (6, 1 or 3), otherwise the second (7, 2 or 4). Kinds 8
                // and 9 map to themselves, and any other kind leaves 0.
                int nNoticeCode = 0;
                switch (m_ExceNo)
                {
                    case 6:         //有休
                    case 7:         //欠勤
                        if (radioButton1.Checked)
                        {
                            nNoticeCode = 6;
                        }
                        else
                        {
                            nNoticeCode = 7;
                        }
                        break;
                    case 1:          //早出
                    case 2:          //残業
                        if (radioButton3.Checked)
                        {
                            nNoticeCode = 1;
                        }
                        else
                        {
                            nNoticeCode = 2;
                        }
                        break;
                    case 3:          //遅刻
                    case 4:         //早退
                        if (radioButton5.Checked)
                        {
                            nNoticeCode = 3;
                        }
                        else
                        {
                            nNoticeCode = 4;
                        }
                        break;
                    case 9:          //休日出勤
                        nNoticeCode = 9;
                        break;
                    case 8:         //振替休日
                        nNoticeCode = 8;
                        break;

                    default:
                        break;
                }

                int nSelectDay = CommonMotions.cnvInt(lblTemp.Text.Replace("日", ""));
                int nAttendanceMonth20 = CommonMotions.cnvInt(comboBox1.SelectedValue);

                // Same date reconstruction as DaySelectCheck: year and month from the combo key,
                // day from the label.
                DateTime dtTgDate = new DateTime(CommonMotions.cnvTruncate(nAttendanceMonth20 / 100), nAttendanceMonth20 % 100, nSelectDay);
                int nOrderNo = 0;

                StringBuilder bufSQL = new StringBuilder();
                // Looks for a notice with this person, code and month whose FromDate is the chosen
                // day. Its OrderNo is reused so the next screen opens that notice; otherwise a new
                // order number is requested.
                bufSQL.Append(clsAT.CreatePrimarykeyString(nPersonCode,nNoticeCode, nAttendanceMonth20, 0));
                bufSQL.AppendFormat(" And DATE(FromDate) = DATE('{0}')", dtTgDate.ToShortDateString());

                List<AttendanceNotice> buflistAT = new List<AttendanceNotice>();
                // The result is not checked. If the query fails, the list stays empty and a new
                // order number is taken.
                clsAT.SelectAction(bufSQL.ToString(), ref buflistAT, true);
                if (buflistAT.Count > 0)
                {
                    nOrderNo = buflistAT[0].OrderNo;
                }
                else
                {
                    nOrderNo = clsAT.CreateNewOrderNo(nPersonCode, nNoticeCode, nAttendanceMonth20, true) ;
                }
               
                //　勤務データ作成画面の処理番号取得
                int nPoint = ClsExcute.GetNowProcessPoint();

                //　終了時のスタック画面検索情報初期化
                ClsExcute.ClearSaveParameter(nPoint);
                //　検索情報登録
                ClsExcute.ProcControlPara[nPoint].IntSaveParameter.Add(CommonMotions.cnvInt(comboBox1.SelectedValue));
                // ClearSaveParameter runs before these Adds, so the month lands in slot 0 and the
                // notice code in slot 1. Those are the positions SetYMSelecter and SetInitStyle
                // read when this screen is reopened.
                ClsExcute.ProcControlPara[nPoint].IntSaveParameter.Add(nNoticeCode);

                //　呼出画面の処理番号取得
                nPoint = ClsExcute.NextProcess(52);

                // Parameters for process 52, by position: 18, person code, notice code, department
                // code, order number. The chosen date goes in the separate date list.
                ClsExcute.ProcControlPara[nPoint].IntExecParameter.Add(18);
                ClsExcute.ProcControlPara[nPoint].IntExecParameter.Add(nPersonCode);
                ClsExcute.ProcControlPara[nPoint].IntExecParameter.Add(nNoticeCode);
                ClsExcute.ProcControlPara[nPoint].IntExecParameter.Add(CommonMotions.LoginUserData.DepartmentCode);
                ClsExcute.ProcControlPara[nPoint].IntExecParameter.Add(nOrderNo);
                ClsExcute.ProcControlPara[nPoint].DateExecParameter.Add(dtTgDate);

                // The flag is cleared only after all parameters are queued. When
                // LabelDays_DoubleClick then closes the form, FormClosing does not call
                // BackProcess.
                m_CloseingProcessOn = false;

                return true;
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
                return false;
            }
            finally
            {
                clsAT.close();
                clsAT = null;
            }
        }


        /// <summary>
        /// フォーム終了時、スタック画面検索情報初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDRWorkCalender_FormEnd(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the window's own close box. With the flag still true,
            // the process stack steps back.
            if (m_CloseingProcessOn == true)
            {
                ClsExcute.BackProcess();
            }
        }

        /// <summary>
        /// 閉じるボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Forces the back step for this button, whatever the flag held before.
            m_CloseingProcessOn = true;
            this.Close();
        }
        /// <summary>
        /// フォーム終了ボタン処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, System.EventArgs e)
        {
            // The button is hidden in the layout. If clicked, it closes with the current flag,
            // which is true unless a day has been chosen.
            this.Close();
        }
        /// <summary>
        /// コンボボックスGotFocus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox1_Enter(object sender, EventArgs e)
        {
            this.m_comboBox1_index = comboBox1.SelectedIndex;
        }


        /// <summary>
        /// コンボボックスの値変更でカレンダー作成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // Every month change redraws the whole calendar.
            SetCalender();
        }
        /// <summary>
        /// ラベルのダブルクリックで届程が開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabelDays_DoubleClick(object sender, EventArgs e)
        {
            //　日付けチェック
            if (DaySelectCheck(sender, e) == false)
            {
                // A rejected day leaves the form open; the checks have already shown their own
                // messages.
                return;
            }
            //　次プロセスに値を渡す
            if (SubProcessExecute(sender, e) == false)
            {
                // If queuing fails, the form stays open and the flag stays true.
                return;
            }

            // Closing here runs FormClosing with the flag cleared, so the queued next process
            // takes over.
            this.Close();
        }

        /// <summary>
        /// ヘルプ画面遷移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window at a time; further clicks do nothing until it closes.
                if (helpfrm != null)
                {
                    return;
                }

                // ProcessNo 52 and SubExecNo pass this screen and its notice kind to the help
                // window. The FormClosed handler clears helpfrm so help can be opened again.
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = 52;
                helpfrm.SubExecNo = m_ExceNo;
                helpfrm.Show(this);

            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
                // Discards the half-built help window so the next click can try again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプ画面終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and clearing the field re-enables the help button; Activate then
                // returns focus to this form.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception errException)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), errException.Message);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components when disposing is true, then lets the base form release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面レイアウト設定
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxEx1 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.lblNotice = new System.Windows.Forms.Label();
            this.groupBoxEx4 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.groupBoxEx3 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.groupBoxEx2 = new ProcessManagement.Forms.CustomControls.GroupBoxEx();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.comboBox1 = new ProcessManagement.Forms.CustomControls.ComboBoxEX();
            this.groupBoxEx1.SuspendLayout();
            this.groupBoxEx4.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            this.groupBoxEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(302, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "勤　怠　届　提　出　日　選　択";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnEnd
            // 
            this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(872, 570);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 101;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(744, 570);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 99;
            this.btnDataEntry.Text = "届出作成";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Visible = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(973, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 141;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 140);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 13;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(980, 420);
            this.tableLayoutPanel1.TabIndex = 144;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.SandyBrown;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(15, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 27);
            this.label2.TabIndex = 145;
            this.label2.Text = "対象年月";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.BackColor = System.Drawing.Color.White;
            this.groupBoxEx1.BorderColor = System.Drawing.Color.Red;
            this.groupBoxEx1.Controls.Add(this.lblNotice);
            this.groupBoxEx1.ForeColor = System.Drawing.Color.White;
            this.groupBoxEx1.Location = new System.Drawing.Point(302, 45);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(400, 40);
            this.groupBoxEx1.TabIndex = 147;
            this.groupBoxEx1.TabStop = false;
            // 
            // lblNotice
            // 
            this.lblNotice.BackColor = System.Drawing.Color.White;
            this.lblNotice.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNotice.ForeColor = System.Drawing.Color.Black;
            this.lblNotice.Location = new System.Drawing.Point(50, 6);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(300, 28);
            this.lblNotice.TabIndex = 0;
            this.lblNotice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxEx4
            // 
            this.groupBoxEx4.BackColor = System.Drawing.Color.White;
            this.groupBoxEx4.BorderColor = System.Drawing.Color.Red;
            this.groupBoxEx4.Controls.Add(this.radioButton6);
            this.groupBoxEx4.Controls.Add(this.radioButton5);
            this.groupBoxEx4.ForeColor = System.Drawing.Color.White;
            this.groupBoxEx4.Location = new System.Drawing.Point(302, 45);
            this.groupBoxEx4.Name = "groupBoxEx4";
            this.groupBoxEx4.Size = new System.Drawing.Size(400, 40);
            this.groupBoxEx4.TabIndex = 150;
            this.groupBoxEx4.TabStop = false;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton6.ForeColor = System.Drawing.Color.Black;
            this.radioButton6.Location = new System.Drawing.Point(208, 8);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(132, 23);
            this.radioButton6.TabIndex = 0;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "早　退　届";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton5.ForeColor = System.Drawing.Color.Black;
            this.radioButton5.Location = new System.Drawing.Point(60, 8);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(132, 23);
            this.radioButton5.TabIndex = 0;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "遅　刻　届";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // groupBoxEx3
            // 
            this.groupBoxEx3.BackColor = System.Drawing.Color.White;
            this.groupBoxEx3.BorderColor = System.Drawing.Color.Red;
            this.groupBoxEx3.Controls.Add(this.radioButton4);
            this.groupBoxEx3.Controls.Add(this.radioButton3);
            this.groupBoxEx3.ForeColor = System.Drawing.Color.White;
            this.groupBoxEx3.Location = new System.Drawing.Point(302, 45);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(400, 40);
            this.groupBoxEx3.TabIndex = 149;
            this.groupBoxEx3.TabStop = false;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton4.ForeColor = System.Drawing.Color.Black;
            this.radioButton4.Location = new System.Drawing.Point(208, 8);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(132, 23);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "残　業　届";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton3.ForeColor = System.Drawing.Color.Black;
            this.radioButton3.Location = new System.Drawing.Point(60, 8);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(132, 23);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "早　出　届";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // groupBoxEx2
            // 
            this.groupBoxEx2.BackColor = System.Drawing.Color.White;
            this.groupBoxEx2.BorderColor = System.Drawing.Color.Red;
            this.groupBoxEx2.Controls.Add(this.radioButton2);
            this.groupBoxEx2.Controls.Add(this.radioButton1);
            this.groupBoxEx2.ForeColor = System.Drawing.Color.White;
            this.groupBoxEx2.Location = new System.Drawing.Point(302, 45);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(400, 40);
            this.groupBoxEx2.TabIndex = 148;
            this.groupBoxEx2.TabStop = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton2.ForeColor = System.Drawing.Color.Black;
            this.radioButton2.Location = new System.Drawing.Point(208, 8);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(132, 23);
            this.radioButton2.TabIndex = 0;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "欠　勤　届";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("ＭＳ 明朝", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.radioButton1.ForeColor = System.Drawing.Color.Black;
            this.radioButton1.Location = new System.Drawing.Point(60, 8);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(132, 23);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "有給休暇届";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBox1.Font = new System.Drawing.Font("ＭＳ 明朝", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(143, 99);
            this.comboBox1.MaxDropDownItems = 12;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(160, 29);
            this.comboBox1.TabIndex = 146;
            // 
            // FrmDRWorkCalender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1004, 607);
            this.Controls.Add(this.groupBoxEx1);
            this.Controls.Add(this.groupBoxEx4);
            this.Controls.Add(this.groupBoxEx3);
            this.Controls.Add(this.groupBoxEx2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDRWorkCalender";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDRWorkCalender_FormEnd);
            this.Load += new System.EventHandler(this.FrmDRWorkCalender_Load);
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx4.ResumeLayout(false);
            this.groupBoxEx4.PerformLayout();
            this.groupBoxEx3.ResumeLayout(false);
            this.groupBoxEx3.PerformLayout();
            this.groupBoxEx2.ResumeLayout(false);
            this.groupBoxEx2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
