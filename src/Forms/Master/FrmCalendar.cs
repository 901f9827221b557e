/*
 * Lets the user view, edit, register, delete and print one business year's company holidays as
 * twelve month grids of day labels, where a red back colour marks a holiday. On load, SetnumUDYear
 * fixes the selectable year range, InitCreatePage builds the 7×7 label grids, and DisplayCalender
 * fills them from CalenderDate and the holiday table, then recounts working days and holidays.
 * Double-clicking a day flips it between red and white and sets the unsaved-changes flag that
 * FormClosing checks. Registering replaces the period's holiday rows in one transaction. Printing
 * runs PrintMain on a background thread that fills an Excel template and reports back to the UI
 * thread through Invoke.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.Forms.DataEntry;

using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;


namespace ProcessManagement.Forms.Master
{
    /// <summary>
    /// カレンダー（登録・印刷）
    /// </summary>
    public class FrmCalendar : Form
    {
        /// <summary>log4netログを使用する</summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>workerThread variable.</summary>
        private Thread workerThread = null;

        /// <summary>
        /// Delegate types the worker thread in PrintMain hands to this.Invoke so that the progress
        /// bar, the completion handling and the cancel handling run on the UI thread, the only
        /// thread allowed to touch the form's controls.
        /// </summary>
        private delegate void SetProgressValueDelegate(int num);
        private delegate void ThreadCompletedDelegate();
        private delegate void ThreadCanceledDelegate();

        /// <summary>
        /// Created at the start of PrintMain and set back to null in its finally block, so they are
        /// non-null only while a print run is in progress.
        /// </summary>
        private SetProgressValueDelegate m_progressDlg = null;
        private ThreadCompletedDelegate m_completeDlg = null;
        private ThreadCanceledDelegate m_canceledDlg = null;

        /// <summary>
        /// Name of the worksheet PrintPage selects in the opened template book; the template must
        /// contain a sheet with exactly this name.
        /// </summary>
        private static readonly string s_SheetName = "営業カレンダー";

        private const string s_LastRowString = "※別紙{0}付け提出見積もりによる";

        private UsedExcel m_UsedExcel = null;
        /// <summary>
        /// Written by btnCancel_Click on the UI thread and read by the worker thread in PrintPage
        /// and PrintMain; volatile keeps the worker from using a cached value. PrintProcess resets
        /// it to false before each run.
        /// </summary>
        private volatile bool m_Canceled = false;    // 途中キャンセル
        /// <summary>
        /// m_ProcessCount is the progress bar maximum, set to 14 by PrintProcess; m_ProgressCount
        /// is the running step, raised twice in PrintMain and once per written month in PrintPage.
        /// </summary>
        private int m_ProcessCount = 0;
        private int m_ProgressCount = 0;
        /// <summary>
        /// Result code of the last print run, written by the worker thread and read by
        /// ThreadCompleted to choose between the success path and an error message box.
        /// </summary>
        private CommonDefine.RetunAnswer m_rtAns = CommonDefine.RetunAnswer.Answer0;

        // 参考にした印刷終了時に現れるダイアログの結果
        private DialogResult m_PrintresRet = DialogResult.Cancel;

        /// <summary>
        /// Unsaved-changes flag: set by a double-click that changes a day's colour, cleared after a
        /// year is loaded, after registering and after deleting, and checked in
        /// FrmCalendar_FormClosing.
        /// </summary>
        private bool m_bChengeAns = false;

        // 編集ロック
        private bool m_EditLock = false;
        /// <summary>
        /// The buttons and the double-click handlers are adjusted from this value only in
        /// FrmCalendar_Load, so it must be set before the form is shown; lblDayData_DoubleClick
        /// also checks it on every call.
        /// </summary>
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        /// <summary>印刷用選択リスト</summary>
        private List<int> m_PrintList = new List<int>();

        /// <summary>ロード時データ処理中フラグ</summary>
        private bool m_initDataLoad = true;

        /// <summary>カレンダー表示データ</summary>
        private CalenderDate m_CalendPage = new CalenderDate();

        /// <summary>1ヶ月分のテーブルレイアウトパネル</summary>
        private TableLayoutPanel[] m_MonthTableLayout = new TableLayoutPanel[12];

        /// <summary>
        /// The open help window, or null; btnHelp_Click uses it to keep a second window from
        /// opening, and FrmHelp_FormClosed clears it.
        /// </summary>
        private FrmHelp helpfrm = null;

        #region インスタンス生成
        //=========================================================================================
        //  機　能：コンストラクタ
        //=========================================================================================
        public FrmCalendar()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント処理
        //=========================================================================================
        //  機　能：ロード時処理
        //=========================================================================================
        private void FrmCalendar_Load(object sender, EventArgs e)
        {
            // 各種テーブルの初期化
            SetnumUDYear();
            // The order matters: SetnumUDYear sets the year before DisplayCalender reads
            // numUDYear.Value, and InitCreatePage creates the day labels that DisplayCalender
            // writes into.
            InitCreatePage();
            DisplayCalender();

            // データロックの判定
            if (m_EditLock)
            {
                // ExecReadOnly hides the edit and print buttons and detaches the double-click
                // handler from every day label, so a locked form can only be viewed and closed.
                ExecReadOnly();
            }

            // データロード
            m_bChengeAns = false;

            // From here on, changes in numUDYear redraw the calendar through
            // numUDYear_ValueChanged.
            m_initDataLoad = false;
        }

        //=========================================================================================
        //  機　能：閉じる前の最終処理
        //=========================================================================================
        private void FrmCalendar_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The user is asked only when a day was toggled since the last load, registration or
            // delete; answering No cancels the close and leaves ClsExcute.BackProcess uncalled.
            if (m_bChengeAns)
            {
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // 起動済みのプロセスの終了
            ClsExcute.BackProcess();
        }

        //=========================================================================================
        //  機　能：[内容登録]ボタン押下処理
        //  引　数：なし
        //  戻り値：なし
        //=========================================================================================
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            //項目のチェック
            if (!DispFeildCheck())
            {
                return;
            }

            // 登録確認メッセージ
            if (MessageBox.Show("会社休日を更新します、よろしいでしょうか？", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            //会社休日処理
            if (!HolidayCalenderEntry())
            {
                // On failure HolidayCalenderEntry has already shown its own error box or logged
                // the exception, and the form stays open with the change flag still set.
                return;
            }
            // Cleared before Close so that FrmCalendar_FormClosing does not ask about unsaved
            // changes for data that was just stored.
            m_bChengeAns = false;

            // 更新終了メッセージ表示
            CommonMotions.EntryEndMessage("会社休日データ");

            Close();
        }

        //=========================================================================================
        //  機　能：[削　除]ボタン押下処理
        //  引　数：なし
        //  戻り値：なし
        //=========================================================================================
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            IOMHolidayCalender oIOMCalender = new IOMHolidayCalender();

            try
            {

                // 削除確認メッセージ
                if (MessageBox.Show("表示中のデータを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) != DialogResult.Yes)
                {
                    return;
                }

                // 削除する
                string strWhere = string.Format(" Where BusinessYear = {0}", numUDYear.Value);
                // Deletes rows by their BusinessYear column, whereas HolidayCalenderEntry deletes
                // by the Holiday date range of the period; when DeleteAction returns false the
                // form simply stays open.
                if (!oIOMCalender.DeleteAction(strWhere, true))
                {
                    return;
                }

                // Cleared before Close so that the closing prompt is skipped after a delete.
                m_bChengeAns = false;

                // 更新終了メッセージ表示
                CommonMotions.RemoveEndMessage("会社休日データ");

                Close();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                // The connection is closed on every path: declined confirmation, failed delete,
                // success, or a logged exception.
                oIOMCalender.close();
                oIOMCalender = null;
            }
        }

        //=========================================================================================
        //  機　能：[終　了]ボタン押下処理
        //  引　数：なし
        //  戻り値：なし
        //=========================================================================================
        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        //=========================================================================================
        //  機　能：曜日の表示とダブルクリック時の処理
        //=========================================================================================
        private void lblDayData_DoubleClick(object sender, EventArgs e)
        {
            // 編集ロックされているときは何も処理しない
            if (m_EditLock)
            {
                return;
            }

            // This handler is attached only to the day labels created in InitCreatePage, so the
            // sender is a Label.
            Label objectTemp = (Label)sender;

            // Grid cells outside the month have empty text and cannot be toggled.
            if (objectTemp.Text.Length < 1)
            {
                return;
            }

            // 休日⇔土日の切換え
            if (objectTemp.BackColor == Color.Red)
            {
                objectTemp.BackColor = Color.White;
                objectTemp.ForeColor = Color.Black;
                m_bChengeAns = true;
            }
            else if (objectTemp.BackColor == Color.White)
            {
                objectTemp.BackColor = Color.Red;
                objectTemp.ForeColor = Color.White;
                m_bChengeAns = true;
            }

            // カウントの再計算
            CountHoliday();
        }

        //=========================================================================================
        //  機　能：年度が変更された時の処理
        //=========================================================================================
        private void numUDYear_ValueChanged(object sender, EventArgs e)
        {
            // ロード時はそのままリターン
            if (m_initDataLoad)
            {
                // SetnumUDYear assigns numUDYear.Value during load, which raises this event before
                // the grids exist; FrmCalendar_Load draws the calendar itself afterwards.
                return;
            }

            // Redrawing reloads the stored holidays for the new year and clears m_bChengeAns, so
            // toggles made for the previous year are dropped without a prompt.
            DisplayCalender();
        }

        //=========================================================================================
        //  機　能：[印　刷]ボタン押下処理
        //=========================================================================================
        private void btnPrint_Click(object sender, EventArgs e)
        {
            this.PrintProcess();
        }

        //=========================================================================================
        //  機　能：[印刷中止]ボタン押下処理
        //=========================================================================================
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // 印刷中止
            m_Canceled = true;
        }

        /// <summary>
        /// ヘルプボタンイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // While a help window is open, a further click does nothing.
                if (helpfrm != null)
                {
                    return;
                }

                // ヘルプ画面起動
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new FormClosedEventHandler(this.FrmHelp_FormClosed);
                // ProcessNo tells FrmHelp which screen's help to show.
                helpfrm.ProcessNo = 115;

                helpfrm.Show(this);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);

                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// Disposes the closed help window and clears helpfrm so the next click can open a new one,
        /// then gives focus back to this form.
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                helpfrm.Dispose();
                helpfrm = null;

                System.GC.Collect();

                Activate();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        #endregion

        #region 印刷処理
        //=========================================================================================
        //　機　能：印刷progress状態表示
        //=========================================================================================
        private void SetProgressValue(int num)
        {
            // Runs on the UI thread through m_progressDlg; Update repaints the bar at once instead
            // of waiting for the message loop.
            PrintProgress.Value = num;
            PrintProgress.Update();
        }

        //=========================================================================================
        //　機　能：印刷終了
        //=========================================================================================
        private void ThreadCompleted()
        {
            // Invoked from the finally block of PrintMain on every run, including cancelled and
            // failed ones, so this is where the progress bar is hidden and the normal buttons come
            // back.
            try
            {
                PrintProgress.Visible = false;

                this.PrintButtonVisbleControl(false);

                // Answer0 covers both a finished print and a cancelled one, since PrintPage
                // returns Answer0 on cancel; in that case the save message appears only when
                // m_PrintresRet is No.
                if (m_rtAns == CommonDefine.RetunAnswer.Answer0)
                {
                    if (m_PrintresRet == DialogResult.No)
                    {
                        // 保存が完了しました。
                        MessageBox.Show("保存が終了しました。", "終　了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }

                string errMessage = "";
                // Only Answer1 has a text; any other code, such as Answer5 from a failed
                // ExcelBookOpen, falls to default and shows the error box with an empty message.
                switch (m_rtAns)
                {
                    case CommonDefine.RetunAnswer.Answer1:
                        errMessage = "システムエラー";
                        break;

                    default:
                        break;
                }

                MessageBox.Show(errMessage, "印刷エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                m_rtAns = CommonDefine.RetunAnswer.Answer1;
            }
        }

        //=========================================================================================
        //　機　能：印刷中止
        //=========================================================================================
        private void ThreadCanceled()
        {
            // Invoked from PrintPage as soon as the cancel flag is seen; ThreadCompleted is still
            // invoked afterwards from the finally block of PrintMain.
            this.PrintButtonVisbleControl(false);
        }

        //=========================================================================================
        //  機　能：印刷処理
        //  引　数：なし
        //  戻り値：なし
        //=========================================================================================
        public void PrintMain()
        {
            // Runs on the background thread started by PrintProcess: opens the Excel template, has
            // PrintPage fill the sheet, and prints it unless the user cancelled. The three
            // delegates wrap methods that touch controls; the worker passes them to this.Invoke,
            // which runs them on the UI thread and waits until they finish.
            m_progressDlg = new SetProgressValueDelegate(SetProgressValue);
            m_completeDlg = new ThreadCompletedDelegate(ThreadCompleted);
            m_canceledDlg = new ThreadCanceledDelegate(ThreadCanceled);

            try
            {
                m_UsedExcel = new UsedExcel();

                // Progress starts at 0; the two steps in this method move it to 1 and 2, and
                // PrintPage adds one per month and finally sets it to m_ProcessCount, the maximum
                // set in PrintProcess.
                m_ProgressCount = 0;

                // 印刷開始
                this.Invoke(m_progressDlg, new object[] { ++m_ProgressCount });

                // 指定のテンプレートファイル名
                string sExcelFileName = Environment.CurrentDirectory + CommonDefine.s_ExcelOriginalFileName;

                // エクセルファイルを開く
                if (!m_UsedExcel.ExcelBookOpen(sExcelFileName))
                {
                    // A template that cannot be opened ends the run with Answer5; the finally
                    // block still runs ThreadCompleted and closes the wrapper.
                    m_rtAns = CommonDefine.RetunAnswer.Answer5;
                    return;
                }

                this.Invoke(m_progressDlg, new object[] { ++m_ProgressCount });
                // ページ印刷
                List<string> strParaList = new List<string>();
                CommonDefine.RetunAnswer nReturn = this.PrintPage(ref strParaList);
                // A non-zero answer from PrintPage becomes the result of the run and skips
                // printing.
                if (nReturn != CommonDefine.RetunAnswer.Answer0)
                {
                    m_rtAns = nReturn;
                    return;
                }

                // 途中で印刷中止が押されたら残りの印刷はない
                if (m_Canceled)
                {
                    // PrintPage has already invoked ThreadCanceled by now, so the sheet is filled
                    // up to the cancelled month but never sent to the printer, and m_rtAns keeps
                    // its previous value.
                    return;
                }

                // 印刷実行
                m_UsedExcel.ExcelSheetPrint();

                m_rtAns = CommonDefine.RetunAnswer.Answer0;

                return;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                m_rtAns = CommonDefine.RetunAnswer.Answer1;
                return;
            }
            finally
            {
                // Invoke has its own try so that a failure there is only logged and the Excel book
                // below is still closed.
                try
                {
                    this.Invoke(m_completeDlg);
                }
                catch (Exception err)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                }

                if (m_UsedExcel != null)
                {
                    // Reached on every path, including a failed open, because m_UsedExcel is
                    // created before the open attempt.
                    m_UsedExcel.ExcelBookClose();
                }
                m_UsedExcel = null;


                m_progressDlg = null;
                m_completeDlg = null;
                m_canceledDlg = null;

                System.GC.Collect();
            }

        }


        //=========================================================================================
        //  機　能：カレンダー印刷処理
        //  引　数：パラメータリスト
        //  戻り値：正常＜０＞／異常＜１＞
        //=========================================================================================
        private CommonDefine.RetunAnswer PrintPage(ref List<string> strParaList)
        {
            // Writes the months into four bands of three blocks, each block 8 columns wide and 8
            // rows tall, with m counting months in display order. Example: A = 1 and B = 2 give nX
            // = 16 and nY = 12, so the title goes to column number 16 at row 12, the weekday
            // titles to row 13 and the six week rows to rows 14 to 19. Returns Answer0 on success
            // or cancel and Answer1 after a logged exception.
            try
            {
                // Sheetの取得
                m_UsedExcel.ExcelSheetGet(FrmCalendar.s_SheetName, true, "");

                string strColValue = string.Empty;

                int nX = 0;
                int nY = 0;
                int m = 0;

                int MonthryMax = m_CalendPage.lblMonthTitle.Length;

                for (int A = 0; A < 4; A++)
                {

                    if (m > MonthryMax)
                    {
                        break;
                    }

                    for (int B = 0; B < 3; B++)
                    {


                        string strMonth = m_CalendPage.lblMonthTitle[m].Text;

                        // An empty month title ends the current band of three without advancing m,
                        // so the next band starts again from the same month.
                        if (strMonth.Length == 0)
                        {
                            break;
                        }

                        nX = B * 8;
                        nY = A * 8 + 4;

                        // 月の見出し
                        strColValue = CommonMotions.cnvNumberToAlphaCharacter(nX);
                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString(strColValue, nY), strMonth, "");

                        // データ部設定
                        int nRow_Count = 0;
                        int nYobi_Count = m_CalendPage.MonthryData[m].lblDayData.Length;

                        // Row 0 of the grid carries the weekday titles; rows 1 to 6 consume day
                        // labels 0 to 41 in order through nRow_Count. Example: label 9 is read at
                        // Row 2, Col 2 and lands in sheet row nY + 3, column number nX + 2.
                        for (int Row = 0; Row < 7; Row++)
                        {
                            for (int Col = 0; Col < 7; Col++)
                            {

                                if (Row == 0)
                                {
                                    string strWeek = m_CalendPage.MonthryData[m].lblWeekTitle[Col].Text;
                                    if (strWeek.Length >= 1)
                                    {
                                        strColValue = CommonMotions.cnvNumberToAlphaCharacter(nX + Col);
                                        m_UsedExcel.ExcelCellSet(m_UsedExcel.CreateCellString(strColValue, nY + 1), strWeek, "");
                                    }
                                }
                                else
                                {
                                    string strData = m_CalendPage.MonthryData[m].lblDayData[nRow_Count].Text;
                                    // FromCel keeps the index of the label just read, because
                                    // nRow_Count is advanced before the colour check below.
                                    int FromCel = nRow_Count;
                                    nRow_Count++;
                                    if (strData.Length != 0)
                                    {
                                        strColValue = CommonMotions.cnvNumberToAlphaCharacter(nX + Col);

                                        string strCell = m_UsedExcel.CreateCellString(strColValue, nY + 1 + Row);

                                        m_UsedExcel.ExcelCellSet(strCell, strData, "");

                                        // Only red days get white-on-red cell colours, matching
                                        // how the screen marks holidays; empty grid cells are left
                                        // untouched in the sheet.
                                        if (m_CalendPage.MonthryData[m].lblDayData[FromCel].BackColor == Color.Red)
                                        {
                                            m_UsedExcel.ExcelCellColorSet(strCell, strCell, Color.White, Color.Red);
                                        }
                                    }
                                }
                            }
                        }

                        // 途中で印刷中止が押されたら残りの印刷はない
                        if (m_Canceled)
                        {
                            // Cancellation is checked once per month, after that month's cells are
                            // written; ThreadCanceled restores the buttons, and Answer0 is
                            // returned so PrintMain treats it as no error.
                            this.Invoke(m_canceledDlg);
                            return CommonDefine.RetunAnswer.Answer0;
                        }

                        // 印刷中
                        this.Invoke(m_progressDlg, new object[] { ++m_ProgressCount });


                        // m advances only after a month has been written, so it always indexes the
                        // next month to print.
                        m++;

                    }// X,Yループ

                }// 行ループ

                // カウント書き
                m_UsedExcel.ExcelCellSet("D36", lblWorkingDays.Text, "");
                // D36 receives the working-day total and D37 the holiday total, copied as the
                // on-screen text; afterwards the progress bar is set to its maximum.
                m_UsedExcel.ExcelCellSet("D37", lblHolidyas.Text, "");

                // 印刷完了位置をセット
                this.Invoke(m_progressDlg, new object[] { m_ProcessCount });

                return CommonDefine.RetunAnswer.Answer0;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return CommonDefine.RetunAnswer.Answer1;
            }
        }
        #endregion

        #region FormDesigner制御
        //=========================================================================================
        //  機　能：初期化
        //  引　数：なし
        //  戻り値：なし
        //=========================================================================================
        private void InitCreatePage()
        {
            // Binds the twelve designer month labels to m_CalendPage, then creates for each month
            // one weekday-title label per column and 42 day labels and places them in a new panel
            // inside tableLayoutPanel1. Must run once, before any DisplayCalender call, since
            // every other method indexes these arrays. An exception is logged and leaves the grid
            // partly built.
            try
            {
                // テーブルレイアウトと月のラベルを結び付ける
                m_CalendPage.lblMonthTitle[0] = lblMonth01;
                m_CalendPage.lblMonthTitle[1] = lblMonth02;
                m_CalendPage.lblMonthTitle[2] = lblMonth03;
                m_CalendPage.lblMonthTitle[3] = lblMonth04;
                m_CalendPage.lblMonthTitle[4] = lblMonth05;
                m_CalendPage.lblMonthTitle[5] = lblMonth06;
                m_CalendPage.lblMonthTitle[6] = lblMonth07;
                m_CalendPage.lblMonthTitle[7] = lblMonth08;
                m_CalendPage.lblMonthTitle[8] = lblMonth09;
                m_CalendPage.lblMonthTitle[9] = lblMonth10;
                m_CalendPage.lblMonthTitle[10] = lblMonth11;
                m_CalendPage.lblMonthTitle[11] = lblMonth12;

                int Max = m_CalendPage.lblMonthTitle.Length;

                for (int A = 0; A < Max; A++)
                {
                    m_MonthTableLayout[A] = new TableLayoutPanel();

                    // 月毎は７列×７行
                    m_CalendPage.MonthryData[A] = new MonthryDate();

                    // 月のテーブルを作成
                    int X = 7;
                    int Y = 7;
                    for (int Row = 0; Row < X; Row++)
                    {
                        for (int Col = 0; Col < Y; Col++)
                        {
                            if (Row == 0)
                            {
                                // ラベルのインスタンス生成
                                m_CalendPage.MonthryData[A].lblWeekTitle[Col] = new System.Windows.Forms.Label();
                                // Weekday titles come from CommonDefine.DayOfTheWeekString in
                                // column order, so column Col of every month shows the same
                                // weekday title.
                                m_CalendPage.MonthryData[A].lblWeekTitle[Col].Text = CommonDefine.DayOfTheWeekString[Col];
                                m_CalendPage.MonthryData[A].lblWeekTitle[Col].TextAlign = ContentAlignment.MiddleCenter;
                            }
                            else
                            {
                                int C = Row - 1;
                                // ラベルのインスタンス生成
                                m_CalendPage.MonthryData[A].lblDayData[Col + (C * 7)] = new System.Windows.Forms.Label();
                                m_CalendPage.MonthryData[A].lblDayData[Col + (C * 7)].TextAlign = ContentAlignment.MiddleRight;
                                // ダブルクリックイベント追加
                                m_CalendPage.MonthryData[A].lblDayData[Col + (C * 7)].DoubleClick += new EventHandler(this.lblDayData_DoubleClick);
                            }
                        }
                    }
                }

                //***********************
                // 設定
                //***********************

                int Count = m_MonthTableLayout.Length;
                for (int C = 0; C < Count; C++)
                {
                    m_MonthTableLayout[C].BackColor = Color.White;

                    m_MonthTableLayout[C].ColumnCount = 7;
                    // Seven columns of 40 pixels, one per weekday.
                    m_MonthTableLayout[C].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[C].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[C].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[C].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[C].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[C].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
                    m_MonthTableLayout[C].ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));

                    for (int Row = 0; Row < 7; Row++)
                    {
                        for (int Col = 0; Col < 7; Col++)
                        {
                            if (Row == 0)
                            {
                                m_MonthTableLayout[C].Controls.Add(m_CalendPage.MonthryData[C].lblWeekTitle[Col], Col, Row);
                            }
                            else
                            {
                                int nRow = Row - 1;
                                // Same index formula as when the labels were created, so grid cell
                                // (Col, Row) holds lblDayData[Col + (Row - 1) * 7].
                                m_MonthTableLayout[C].Controls.Add(m_CalendPage.MonthryData[C].lblDayData[Col + (nRow * 7)], Col, Row);
                            }
                        }
                    }


                    // 位置の場所を月のラベルを利用し微調整
                    m_MonthTableLayout[C].Location = new System.Drawing.Point(m_CalendPage.lblMonthTitle[0].Location.X, m_CalendPage.lblMonthTitle[0].Location.Y + 23);

                    m_MonthTableLayout[C].Name = "MonthTableLayout" + C.ToString("00");
                    m_MonthTableLayout[C].RowCount = 7;
                    m_MonthTableLayout[C].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[C].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[C].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[C].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[C].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[C].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[C].RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                    m_MonthTableLayout[C].Size = new System.Drawing.Size(278, 138);
                    m_MonthTableLayout[C].TabIndex = 8;

                    int iXPoint = 0;
                    int iYPoint = 0;

                    // ポイントをゲット
                    this.GetMonthTabTableLayoutPoint(C, ref iXPoint, ref iYPoint);
                    // The outer panel holds the month titles in rows 0, 2 and 4 (set in
                    // InitializeComponent), so each month panel goes into row 1, 3 or 5 directly
                    // below its title.
                    this.tableLayoutPanel1.Controls.Add(m_MonthTableLayout[C], iXPoint, iYPoint);
                }

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return;
            }

        }

        /// <summary>
        /// テーブルレイアウトと月のラベルの位置を決める
        /// </summary>
        /// <param name="Count">処理回数0~11</param>
        /// <param name="iXPoint">X軸へ戻すもの</param>
        /// <param name="iYPoint">y軸へ戻すもの</param>
        private void GetMonthTabTableLayoutPoint(int Count, ref int iXPoint, ref int iYPoint)
        {
            // Maps month index 0 to 11 to a cell of tableLayoutPanel1: column Count % 4, and row
            // 1, 3 or 5 for Count / 4 equal to 0, 1 or 2. Example: Count 6 gives column 2, row 3,
            // just under lblMonth07 at column 2, row 2. Any other Count leaves both ref values
            // unchanged.
            switch (Count)
            {
                default:
                    break;
                case 0:
                    iXPoint = 0;
                    iYPoint = 1;
                    break;
                case 1:
                    iXPoint = 1;
                    iYPoint = 1;
                    break;
                case 2:
                    iXPoint = 2;
                    iYPoint = 1;
                    break;
                case 3:
                    iXPoint = 3;
                    iYPoint = 1;
                    break;
                case 4:
                    iXPoint = 0;
                    iYPoint = 3;
                    break;
                case 5:
                    iXPoint = 1;
                    iYPoint = 3;
                    break;
                case 6:
                    iXPoint = 2;
                    iYPoint = 3;
                    break;
                case 7:
                    iXPoint = 3;
                    iYPoint = 3;
                    break;
                case 8:
                    iXPoint = 0;
                    iYPoint = 5;
                    break;
                case 9:
                    iXPoint = 1;
                    iYPoint = 5;
                    break;
                case 10:
                    iXPoint = 2;
                    iYPoint = 5;
                    break;
                case 11:
                    iXPoint = 3;
                    iYPoint = 5;
                    break;

            }
        }

        /// <summary>
        /// 画面表示項目のクリア
        /// </summary>
        private void ClearCalender()
        {
            // Empties the titles, day texts and totals and paints every day white; foreground
            // colours are left as they are. CreateNewCalender calls this before the new year is
            // generated.
            try
            {
                tableLayoutPanel1.SuspendLayout();

                for (int Month = 0; Month < m_CalendPage.lblMonthTitle.Length; Month++)
                {
                    m_CalendPage.lblMonthTitle[Month].Text = "";
                    for (int Day = 0; Day < m_CalendPage.MonthryData[Month].lblDayData.Length; Day++)
                    {
                        m_CalendPage.MonthryData[Month].lblDayData[Day].Text = "";
                        m_CalendPage.MonthryData[Month].lblDayData[Day].BackColor = Color.White;
                    }
                }

                lblWorkingDays.Text = "";
                lblHolidyas.Text = "";
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }

        }


        /// <summary>
        /// 当該年度のカレンダーの表示を行う
        /// </summary>
        private void DisplayCalender()
        {
            // CreateNewCalender clears and regenerates the labels for the year in numUDYear,
            // CalenderDataLoad recolours the stored holidays, CountHoliday refreshes the totals,
            // and the change flag is reset because nothing has been edited yet.
            try
            {
                // 初期化
                this.CreateNewCalender();

                // 休日データ読み込み
                this.CalenderDataLoad();

                this.CountHoliday();

                m_bChengeAns = false;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }

        }

        /// <summary>
        /// 年度分のカレンダーを生成する
        /// </summary>
        private void CreateNewCalender()
        {
            try
            {
                // クリア
                this.ClearCalender();

                int TargetYear = (int)numUDYear.Value;

                // 画面Suspend
                tableLayoutPanel1.SuspendLayout();

                // TargetYear and Sat_Off_Week are set on m_CalendPage before its CreateNewCalender
                // runs and fills the titles and day labels; layout stays suspended around it so
                // each label is not laid out one by one.
                m_CalendPage.TargetYear = TargetYear;
                // 土曜休みにチェック
                m_CalendPage.Sat_Off_Week = new int[2] { 2 ,4 };

                // 画面描写
                m_CalendPage.CreateNewCalender();

                // 画面Resum
                tableLayoutPanel1.ResumeLayout();

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// カレンダーデータの読込を行う
        /// </summary>
        private void CalenderDataLoad()
        {
            // Reads the holidays inside the business period of the selected year and paints them
            // red. The period bounds come from CommonMotions.GetOpeningEndDate and are written
            // into the SQL with ToShortDateString, so the text follows the current culture's short
            // date format. If the query fails or returns no rows, the labels keep the colours
            // CreateNewCalender gave them.
            IOMHolidayCalender oIOMHoliday = new IOMHolidayCalender();

            try
            {
                // 営業対象年度を取得
                int TargetYear = (int)numUDYear.Value;

                // 営業期間の開始日・終了日
                DateTime dtTargetStart = CommonMotions.GetOpeningEndDate(TargetYear, true);
                DateTime dtTargetEnd   = CommonMotions.GetOpeningEndDate(TargetYear, false);

                // 検索条件・ソートキー
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" Where");
                strSql.AppendFormat(" DATE('{0}') <= Date(Holiday)", dtTargetStart.ToShortDateString());
                strSql.AppendFormat(" And Date(Holiday) <= DATE('{0}')", dtTargetEnd.ToShortDateString());
                strSql.Append(" Order By Holiday");

                // データ検索
                List<HolidayCalenderMaster> oHolidayData = new List<HolidayCalenderMaster>();
                if (!oIOMHoliday.SelectAction(strSql.ToString(), ref oHolidayData, true))
                {
                    return;
                }

                if (oHolidayData.Count < 1)
                {
                    return;
                }
                
                // 対象年月の最大日数分回す
                int Max = m_CalendPage.lblMonthTitle.Length;
                for (int i = 0; i < Max; i++)
                {

                    int nNenTukiVal;
                    // 月データが存在する時
                    if (m_CalendPage.lblMonthTitle[i].Text.Length != 0)
                    {
                        // The title with its 年 and 月 characters removed is read as a number; a
                        // title in yyyy年MM月 form yields yyyyMM, the same shape as
                        // Holiday.ToString("yyyyMM") in the search on the next line.
                        nNenTukiVal = CommonMotions.cnvInt((m_CalendPage.lblMonthTitle[i].Text.Replace("年", "")).Replace("月", ""));
                        HolidayCalenderMaster objHolidayCalender = oHolidayData.Find(x => CommonMotions.cnvInt(x.Holiday.ToString("yyyyMM")) == nNenTukiVal);
                        // A month with no stored holiday is skipped and keeps its generated
                        // colours; a month with at least one is first reset to black on white, so
                        // afterwards only its stored holidays are red.
                        if (objHolidayCalender != null)
                        {
                            int ymdMax = m_CalendPage.MonthryData[i].lblDayData.Length;
                            for (int j = 0; j < ymdMax; j++)
                            {

                                m_CalendPage.MonthryData[i].lblDayData[j].ForeColor = Color.Black;
                                m_CalendPage.MonthryData[i].lblDayData[j].BackColor = Color.White;

                                if (m_CalendPage.MonthryData[i].lblDayData[j].Text.Length != 0)
                                {
                                    int day = CommonMotions.cnvInt(m_CalendPage.MonthryData[i].lblDayData[j].Text);

                                    // The month key shifted by two digits plus the day gives a
                                    // yyyyMMdd number, compared with Holiday.ToString("yyyyMMdd");
                                    // the label text must hold just the day number for this to
                                    // match.
                                    int FindYMD  = nNenTukiVal * 100 + day;

                                    // 休日を設定する
                                    objHolidayCalender = oHolidayData.Find(x => CommonMotions.cnvInt(x.Holiday.ToString("yyyyMMdd")) == FindYMD);
                                    if (objHolidayCalender != null)
                                    {
                                        m_CalendPage.MonthryData[i].lblDayData[j].ForeColor = Color.White;
                                        m_CalendPage.MonthryData[i].lblDayData[j].BackColor = Color.Red;
                                    }

                                }
                            }
                        }
                    }
                }

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return;
            }
            finally
            {
                oIOMHoliday.close();
                oIOMHoliday = null;
            }
        }

        /// <summary>
        /// 稼働日と休日を計算する
        /// </summary>
        private void CountHoliday()
        {
            // Each day label with text adds to Count, and those with a red back colour also add to
            // HolidayCount; working days are the difference. Example: 365 filled days with 120 red
            // give 245 working days and 120 holidays. Called after loading and after each
            // double-click.
            try
            {
                int Count = 0;
                int HolidayCount = 0;

                // 対象年月の最大日数分回す
                int Max = m_CalendPage.lblMonthTitle.Length;
                for (int i = 0; i < Max; i++)
                {

                    // 月データが存在する時
                    if (m_CalendPage.lblMonthTitle[i].Text.Length != 0)
                    {
                        int nNenTukiVal = CommonMotions.cnvInt((m_CalendPage.lblMonthTitle[i].Text.Replace("年", "")).Replace("月", ""));
                        int ymdMax = m_CalendPage.MonthryData[i].lblDayData.Length;
                        for (int j = 0; j < ymdMax; j++)
                        {
                            if (m_CalendPage.MonthryData[i].lblDayData[j].Text.Length != 0)
                            {
                                if (m_CalendPage.MonthryData[i].lblDayData[j].BackColor == Color.Red)
                                    HolidayCount++;

                                Count++;
                            }
                        }
                    }
                }

                lblWorkingDays.Text = (Count - HolidayCount).ToString();
                lblHolidyas.Text = (HolidayCount).ToString();

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 会社休日登録処理
        /// </summary>
        private bool HolidayCalenderEntry()
        {
            // Replaces the stored holidays of the selected business period with the days on
            // screen, inside one transaction: delete every row whose Holiday date lies within the
            // period, then insert one HolidayCalenderMaster per non-white day. Returns true after
            // commit, false after a rollback and error box when InsertAction fails, or false after
            // a logged exception.
            IOMHolidayCalender oIOMHoliday = new IOMHolidayCalender();

            try
            {
                // トランザクションの開始
                oIOMHoliday.connect();
                oIOMHoliday.beginTran();

                // 対象年度を取得
                int TargetYear = (int)numUDYear.Value;

                // 対象年度期間開始時の年月日時間の取得
                DateTime oStartDate = CommonMotions.GetOpeningEndDate(TargetYear, true);
                DateTime oEndDate = CommonMotions.GetOpeningEndDate(TargetYear, false);

                // 削除処理に所定の営業期間を付加する
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append(" Where");
                strWhere.AppendFormat(" DATE('{0}') <= Date(Holiday)", oStartDate.ToShortDateString());
                strWhere.AppendFormat(" And Date(Holiday) <= DATE('{0}')", oEndDate.ToShortDateString());
                // Runs after beginTran, on the same IOMHolidayCalender object as the insert,
                // commit and rollback below.
                oIOMHoliday.DeleteAction(strWhere.ToString(), false);

                List<HolidayCalenderMaster> oHolidayData = new List<HolidayCalenderMaster>();

                // 対象年月の最大日数分回す
                int Max = m_CalendPage.lblMonthTitle.Length;
                for (int i = 0; i < Max; i++)
                {

                    // 月データが存在する時
                    if (m_CalendPage.lblMonthTitle[i].Text.Length != 0)
                    {
                        int nNenTukiVal = CommonMotions.cnvInt((m_CalendPage.lblMonthTitle[i].Text.Replace("年", "")).Replace("月", ""));
                        // The year-month key is split by integer arithmetic: yyyyMM / 100 gives
                        // the year and yyyyMM % 100 the month.
                        int nYear = CommonMotions.cnvTruncate(nNenTukiVal / 100);
                        int nMonth = CommonMotions.cnvTruncate(nNenTukiVal % 100);

                        int ymdMax = m_CalendPage.MonthryData[i].lblDayData.Length;
                        for (int j = 0; j < ymdMax; j++)
                        {
                            if (m_CalendPage.MonthryData[i].lblDayData[j].Text.Length != 0)
                            {
                                // Any back colour other than white is stored as a holiday, not
                                // only red.
                                if ((m_CalendPage.MonthryData[i].lblDayData[j].BackColor != Color.White))
                                {
                                    int day = CommonMotions.cnvInt(m_CalendPage.MonthryData[i].lblDayData[j].Text);

                                    DateTime oHoliday = new DateTime(nYear, nMonth, day);

                                    HolidayCalenderMaster oHolidayClass = new HolidayCalenderMaster();

                                    // BusinessYear is taken from the spinner value, the column
                                    // btnDataDelete_Click matches when deleting.
                                    oHolidayClass.BusinessYear = CommonMotions.cnvInt(numUDYear.Value);
                                    oHolidayClass.Holiday = oHoliday;
                                    oHolidayClass.TargetMonth = nMonth;
                                    oHolidayClass.TargetDay = day;

                                    oHolidayData.Add(oHolidayClass);
                                }

                            }
                        }
                    }
                }

                // On failure the transaction is rolled back and the user is told;
                // btnDataEntry_Click then keeps the form open.
                if (!oIOMHoliday.InsertAction(oHolidayData, false))
                {
                    // ロールバック
                    oIOMHoliday.rollback();

                    MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // 正常終了
                oIOMHoliday.commit();

                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return false;
            }
            finally
            {
                oIOMHoliday.close();
                oIOMHoliday = null;
            }

        }


        /// <summary>
        /// 画面上のデータをチェックする
        /// </summary>
        /// <returns>整合性がとれている［true］／とれていない［false］</returns>
        private bool DispFeildCheck()
        {
            try
            {

                // データの不整合無し
                return true;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                return false;
            }
        }

        /// <summary>
        /// 年度を設定する
        /// </summary>
        private void SetnumUDYear()
        {
            // Chooses the title texts by period type and sets the range and value of numUDYear.
            // The query counts holidays per business period of the flagged kind, ordered by
            // PeriodYear, so the first row holds the lowest and the last row the highest period
            // with data; the range is then widened to include the current period nYear. Assigning
            // Value here raises ValueChanged, which the load flag turns into a no-op.
            IOMHolidayCalender oIOMHoliday = new IOMHolidayCalender();

            try
            {
                if (CommonMotions.BasePeriodYear())
                {
                    lblYearTitile.Text = CommonDefine.Type1YearString[0];
                    lblYearTitile2.Text = CommonDefine.Type1YearString[1];
                }
                else
                {
                    lblYearTitile.Text = CommonDefine.Type2YearString[0];
                    lblYearTitile2.Text = CommonDefine.Type2YearString[1];
                }

                // 現年度を取得
                int nYear = CommonMotions.GetPeriodYear();

                //***********************************
                // 年度の最大・最小を簡易検索する
                //***********************************
                StringBuilder strSql = new StringBuilder();
                strSql.Append("Select");
                strSql.Append(" A.PeriodYear");
                strSql.Append(", A.PeriodFlag");
                strSql.Append(", Count(*)");
                strSql.Append(" From");
                strSql.Append(" bizperiodhistory As A");
                strSql.Append(", HOLIDAYCALENDERMASTER As B");
                strSql.Append(" Where");
                // Only periods whose PeriodFlag equals SystemMasterData.ConstructionNoBase are
                // joined with the holidays falling between their BeginDate and CompleteDate.
                strSql.AppendFormat(" A.PeriodFlag = {0}", CommonMotions.SystemMasterData.ConstructionNoBase);
                strSql.Append(" And(A.BeginDate <= B.Holiday");
                strSql.Append(" And B.Holiday <= A.CompleteDate)");
                strSql.Append(" Group By A.PeriodYear");
                strSql.Append(" Order By A.PeriodYear");

                // 検索結果
                ArrayList dtList = new ArrayList();

                // 検索最小・最大 
                int MaxYear = 0;
                int MinYear = 0;

                if (oIOMHoliday.ExecuteReader(strSql.ToString(), ref dtList, true) && dtList.Count != 0)
                {
                    GetMaxMinYear(dtList, ref MaxYear, ref MinYear);

                    // Example: rows for periods 10 to 12 with current period 13 give Min 10 and
                    // Max 13; with no rows, both become 13.
                    if (MaxYear < nYear)
                    {
                        MaxYear = nYear;
                    }
                    if (MinYear > nYear)
                    {
                        MinYear = nYear;
                    }
                }
                else
                {
                    MaxYear = nYear;
                    MinYear = nYear;
                }

                // Max is compared with the calendar year of the clock; when it is not greater, one
                // more period is allowed so that the next one can be prepared. Example: Max 13
                // with a current calendar year above 13 becomes 14.
                if (MaxYear <= DateTime.Now.Year)
                {
                    MaxYear = MaxYear + 1;
                }

                // Minimum and Maximum are set before Value because NumericUpDown throws when Value
                // falls outside them.
                numUDYear.Minimum = MinYear;
                numUDYear.Maximum = MaxYear;
                numUDYear.Value = nYear;

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                oIOMHoliday.close();
                oIOMHoliday = null;
            }
        }

        /// <summary>
        /// 検索結果から年度のMAX＆MINを探す
        /// </summary>
        /// <param name="arList">検索結果</param>
        /// <param name="Max">最大値</param>
        /// <param name="Min">最小値</param>
        private void GetMaxMinYear(ArrayList arList, ref int Max, ref int Min)
        {
            try
            {
                // Relies on the ascending Order By: the first row gives Min and the last row gives
                // Max, each from column 0 (PeriodYear) of the object[] row. An empty list throws
                // here and is logged, leaving both values unchanged.
                object[] oTemp = (object[])arList[0];
                Min = CommonMotions.cnvInt(oTemp[0]);
                oTemp = (object[])arList[arList.Count - 1];
                Max = CommonMotions.cnvInt(oTemp[0]);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 依頼伺い編集モード用の処理
        /// </summary>
        private void ExecReadOnly()
        {
            // Hides the print, register, delete and cancel buttons, keeps the end button, and
            // removes the double-click handler from every day label; removing through a new
            // delegate works because delegates to the same method on the same instance compare
            // equal.
            try
            {
                // ボタン
                this.btnPrint.Visible = false;
                this.btnDataEntry.Visible = false;
                this.btnDataDelete.Visible = false;
                this.btnEnd.Visible = true;
                this.btnDataEntry.Visible = false;
                this.btnDataDelete.Visible = false;
                this.btnCancel.Visible = false;

                foreach (MonthryDate MonthData in m_CalendPage.MonthryData)
                {
                    foreach (Label DayData in MonthData.lblDayData)
                    {
                        DayData.DoubleClick -= new EventHandler(this.lblDayData_DoubleClick);
                    }
                }
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        /// <summary>
        /// 印刷処理
        /// </summary>
        private void PrintProcess()
        {
            // Runs on the UI thread: after confirmation it prepares a 0 to 14 progress bar, clears
            // the cancel flag, swaps the buttons for the cancel button and starts PrintMain on a
            // background thread. As a background thread, a run still in progress does not keep the
            // process alive when the application exits.
            try
            {
                // 印刷確認
                if (MessageBox.Show("現在表示されているカレンダーを印刷します。", "印刷確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                // 12ヶ月分＋開始時の２回
                m_ProcessCount = 14;

                PrintProgress.Visible = true;
                // Minimum初期化
                this.PrintProgress.Minimum = 0;
                // Maximum初期化
                this.PrintProgress.Maximum = m_ProcessCount;
                // 初期位置
                this.PrintProgress.Value = 0;

                m_Canceled = false;

                this.PrintButtonVisbleControl(true);

                // 印刷begin
                m_ProgressCount = 0;

                // スレッドを生成して実行す
                workerThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.PrintMain));
                workerThread.IsBackground = true;
                workerThread.Start();

            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);

            }
        }


        /// <summary>
        /// ボタンコントロールをプリント中は印刷中止ボタン他は印刷ボタンのVisibleのON／OFFを実行する
        /// </summary>
        /// <param name="bprint">プリント中［true］／それ以外［false］</param>
        private void PrintButtonVisbleControl(bool bprint)
        {
            // btnCancel and btnEnd share one position, and PrintProgress covers the lower strip
            // where the totals and buttons sit, so printing swaps one set for the other; the year
            // spinner and the month grids are disabled so the calendar cannot be changed while a
            // run is active.
            this.btnCancel.Visible = bprint;
            this.PrintProgress.Visible = bprint;

            this.numUDYear.Enabled = !bprint;

            this.btnPrint.Visible = !bprint;
            this.btnDataEntry.Visible = !bprint;
            this.btnDataDelete.Visible = !bprint;
            this.btnEnd.Visible = !bprint;
            this.label3.Visible = !bprint;
            this.label4.Visible = !bprint;
            this.lblWorkingDays.Visible = !bprint;
            this.lblHolidyas.Visible = !bprint;
            this.tableLayoutPanel1.Enabled = !bprint;
        }
        #endregion

        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        /// Container for designer components; Dispose releases it when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblMonth01;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblMonth02;
        private System.Windows.Forms.Label lblMonth03;
        private System.Windows.Forms.Label lblMonth04;
        private System.Windows.Forms.Label lblMonth05;
        private System.Windows.Forms.Label lblMonth06;
        private System.Windows.Forms.Label lblMonth07;
        private System.Windows.Forms.Label lblMonth08;
        private System.Windows.Forms.Label lblMonth09;
        private System.Windows.Forms.Label lblMonth10;
        private System.Windows.Forms.Label lblMonth11;
        private System.Windows.Forms.Label lblMonth12;
        private System.Windows.Forms.Button btnDataDelete;
        private System.Windows.Forms.Button btnDataEntry;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Label lblYearTitile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblWorkingDays;
        private System.Windows.Forms.Label lblHolidyas;
        private System.Windows.Forms.NumericUpDown numUDYear;
        private System.Windows.Forms.Label lblYearTitile2;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.ProgressBar PrintProgress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed controls: twelve month-title labels in rows 0, 2 and 4 of the
        /// four-column tableLayoutPanel1, 144-pixel rows between them for the grids added in
        /// InitCreatePage, and the bottom row of totals and buttons. Placeholder texts on the month
        /// and total labels are replaced at run time, and numUDYear is read-only, so its value
        /// cannot be typed and changes only through the spin buttons or arrow keys. Load, closing,
        /// button and spinner handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblMonth01 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMonth02 = new System.Windows.Forms.Label();
            this.lblMonth03 = new System.Windows.Forms.Label();
            this.lblMonth04 = new System.Windows.Forms.Label();
            this.lblMonth05 = new System.Windows.Forms.Label();
            this.lblMonth06 = new System.Windows.Forms.Label();
            this.lblMonth07 = new System.Windows.Forms.Label();
            this.lblMonth08 = new System.Windows.Forms.Label();
            this.lblMonth09 = new System.Windows.Forms.Label();
            this.lblMonth10 = new System.Windows.Forms.Label();
            this.lblMonth11 = new System.Windows.Forms.Label();
            this.lblMonth12 = new System.Windows.Forms.Label();
            this.btnDataDelete = new System.Windows.Forms.Button();
            this.btnDataEntry = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.lblYearTitile = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblWorkingDays = new System.Windows.Forms.Label();
            this.lblHolidyas = new System.Windows.Forms.Label();
            this.numUDYear = new System.Windows.Forms.NumericUpDown();
            this.lblYearTitile2 = new System.Windows.Forms.Label();
            this.btnPrint = new System.Windows.Forms.Button();
            this.PrintProgress = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDYear)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(330, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(500, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "会　社　休　日　登　録";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth01
            // 
            this.lblMonth01.BackColor = System.Drawing.Color.White;
            this.lblMonth01.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth01.Location = new System.Drawing.Point(3, 0);
            this.lblMonth01.Name = "lblMonth01";
            this.lblMonth01.Size = new System.Drawing.Size(278, 20);
            this.lblMonth01.TabIndex = 7;
            this.lblMonth01.Text = "2015年1月";
            this.lblMonth01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 284F));
            this.tableLayoutPanel1.Controls.Add(this.lblMonth01, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth02, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth03, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth04, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth05, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth06, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth07, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth08, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth09, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth10, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth11, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblMonth12, 3, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 74);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1136, 492);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // lblMonth02
            // 
            this.lblMonth02.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth02.BackColor = System.Drawing.Color.White;
            this.lblMonth02.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth02.Location = new System.Drawing.Point(287, 0);
            this.lblMonth02.Name = "lblMonth02";
            this.lblMonth02.Size = new System.Drawing.Size(278, 20);
            this.lblMonth02.TabIndex = 7;
            this.lblMonth02.Text = "2015年1月";
            this.lblMonth02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth03
            // 
            this.lblMonth03.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth03.BackColor = System.Drawing.Color.White;
            this.lblMonth03.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth03.Location = new System.Drawing.Point(571, 0);
            this.lblMonth03.Name = "lblMonth03";
            this.lblMonth03.Size = new System.Drawing.Size(278, 20);
            this.lblMonth03.TabIndex = 7;
            this.lblMonth03.Text = "2015年1月";
            this.lblMonth03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth04
            // 
            this.lblMonth04.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth04.BackColor = System.Drawing.Color.White;
            this.lblMonth04.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth04.Location = new System.Drawing.Point(855, 0);
            this.lblMonth04.Name = "lblMonth04";
            this.lblMonth04.Size = new System.Drawing.Size(278, 20);
            this.lblMonth04.TabIndex = 7;
            this.lblMonth04.Text = "2015年1月";
            this.lblMonth04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth05
            // 
            this.lblMonth05.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth05.BackColor = System.Drawing.Color.White;
            this.lblMonth05.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth05.Location = new System.Drawing.Point(3, 164);
            this.lblMonth05.Name = "lblMonth05";
            this.lblMonth05.Size = new System.Drawing.Size(278, 20);
            this.lblMonth05.TabIndex = 7;
            this.lblMonth05.Text = "2015年1月";
            this.lblMonth05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth06
            // 
            this.lblMonth06.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth06.BackColor = System.Drawing.Color.White;
            this.lblMonth06.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth06.Location = new System.Drawing.Point(287, 164);
            this.lblMonth06.Name = "lblMonth06";
            this.lblMonth06.Size = new System.Drawing.Size(278, 20);
            this.lblMonth06.TabIndex = 7;
            this.lblMonth06.Text = "2015年1月";
            this.lblMonth06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth07
            // 
            this.lblMonth07.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth07.BackColor = System.Drawing.Color.White;
            this.lblMonth07.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth07.Location = new System.Drawing.Point(571, 164);
            this.lblMonth07.Name = "lblMonth07";
            this.lblMonth07.Size = new System.Drawing.Size(278, 20);
            this.lblMonth07.TabIndex = 7;
            this.lblMonth07.Text = "2015年1月";
            this.lblMonth07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth08
            // 
            this.lblMonth08.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth08.BackColor = System.Drawing.Color.White;
            this.lblMonth08.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth08.Location = new System.Drawing.Point(855, 164);
            this.lblMonth08.Name = "lblMonth08";
            this.lblMonth08.Size = new System.Drawing.Size(278, 20);
            this.lblMonth08.TabIndex = 7;
            this.lblMonth08.Text = "2015年1月";
            this.lblMonth08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth09
            // 
            this.lblMonth09.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth09.BackColor = System.Drawing.Color.White;
            this.lblMonth09.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth09.Location = new System.Drawing.Point(3, 328);
            this.lblMonth09.Name = "lblMonth09";
            this.lblMonth09.Size = new System.Drawing.Size(278, 20);
            this.lblMonth09.TabIndex = 7;
            this.lblMonth09.Text = "2015年1月";
            this.lblMonth09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth10
            // 
            this.lblMonth10.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth10.BackColor = System.Drawing.Color.White;
            this.lblMonth10.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth10.Location = new System.Drawing.Point(287, 328);
            this.lblMonth10.Name = "lblMonth10";
            this.lblMonth10.Size = new System.Drawing.Size(278, 20);
            this.lblMonth10.TabIndex = 7;
            this.lblMonth10.Text = "2015年1月";
            this.lblMonth10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth11
            // 
            this.lblMonth11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth11.BackColor = System.Drawing.Color.White;
            this.lblMonth11.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth11.Location = new System.Drawing.Point(571, 328);
            this.lblMonth11.Name = "lblMonth11";
            this.lblMonth11.Size = new System.Drawing.Size(278, 20);
            this.lblMonth11.TabIndex = 7;
            this.lblMonth11.Text = "2015年1月";
            this.lblMonth11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMonth12
            // 
            this.lblMonth12.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMonth12.BackColor = System.Drawing.Color.White;
            this.lblMonth12.Font = new System.Drawing.Font("ＭＳ 明朝", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonth12.Location = new System.Drawing.Point(855, 328);
            this.lblMonth12.Name = "lblMonth12";
            this.lblMonth12.Size = new System.Drawing.Size(278, 20);
            this.lblMonth12.TabIndex = 7;
            this.lblMonth12.Text = "2015年1月";
            this.lblMonth12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDataDelete
            // 
            this.btnDataDelete.BackColor = System.Drawing.Color.Red;
            this.btnDataDelete.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataDelete.ForeColor = System.Drawing.Color.White;
            this.btnDataDelete.Location = new System.Drawing.Point(902, 574);
            this.btnDataDelete.Name = "btnDataDelete";
            this.btnDataDelete.Size = new System.Drawing.Size(120, 30);
            this.btnDataDelete.TabIndex = 2;
            this.btnDataDelete.Text = "削　除";
            this.btnDataDelete.UseVisualStyleBackColor = false;
            this.btnDataDelete.Click += new System.EventHandler(this.btnDataDelete_Click);
            // 
            // btnDataEntry
            // 
            this.btnDataEntry.BackColor = System.Drawing.Color.Green;
            this.btnDataEntry.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnDataEntry.ForeColor = System.Drawing.Color.White;
            this.btnDataEntry.Location = new System.Drawing.Point(776, 574);
            this.btnDataEntry.Name = "btnDataEntry";
            this.btnDataEntry.Size = new System.Drawing.Size(120, 30);
            this.btnDataEntry.TabIndex = 1;
            this.btnDataEntry.Text = "内容登録";
            this.btnDataEntry.UseVisualStyleBackColor = false;
            this.btnDataEntry.Click += new System.EventHandler(this.btnDataEntry_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.BackColor = System.Drawing.Color.Blue;
            this.btnEnd.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnEnd.ForeColor = System.Drawing.Color.White;
            this.btnEnd.Location = new System.Drawing.Point(1028, 574);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(120, 30);
            this.btnEnd.TabIndex = 3;
            this.btnEnd.Text = "終　了";
            this.btnEnd.UseVisualStyleBackColor = false;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // lblYearTitile
            // 
            this.lblYearTitile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.lblYearTitile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblYearTitile.Location = new System.Drawing.Point(12, 38);
            this.lblYearTitile.Name = "lblYearTitile";
            this.lblYearTitile.Size = new System.Drawing.Size(99, 22);
            this.lblYearTitile.TabIndex = 14;
            this.lblYearTitile.Text = "対象年度";
            this.lblYearTitile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label3.Location = new System.Drawing.Point(15, 578);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 22);
            this.label3.TabIndex = 16;
            this.label3.Text = "稼働日数";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.label4.Location = new System.Drawing.Point(174, 578);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 22);
            this.label4.TabIndex = 16;
            this.label4.Text = "休日日数";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWorkingDays
            // 
            this.lblWorkingDays.BackColor = System.Drawing.Color.White;
            this.lblWorkingDays.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblWorkingDays.Location = new System.Drawing.Point(114, 578);
            this.lblWorkingDays.Name = "lblWorkingDays";
            this.lblWorkingDays.Size = new System.Drawing.Size(60, 22);
            this.lblWorkingDays.TabIndex = 16;
            this.lblWorkingDays.Text = "999";
            this.lblWorkingDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHolidyas
            // 
            this.lblHolidyas.BackColor = System.Drawing.Color.White;
            this.lblHolidyas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHolidyas.Location = new System.Drawing.Point(273, 578);
            this.lblHolidyas.Name = "lblHolidyas";
            this.lblHolidyas.Size = new System.Drawing.Size(60, 22);
            this.lblHolidyas.TabIndex = 16;
            this.lblHolidyas.Text = "999";
            this.lblHolidyas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numUDYear
            // 
            this.numUDYear.BackColor = System.Drawing.Color.White;
            this.numUDYear.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numUDYear.ForeColor = System.Drawing.Color.Black;
            this.numUDYear.Location = new System.Drawing.Point(119, 38);
            this.numUDYear.Name = "numUDYear";
            this.numUDYear.ReadOnly = true;
            this.numUDYear.Size = new System.Drawing.Size(80, 23);
            this.numUDYear.TabIndex = 17;
            this.numUDYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numUDYear.ValueChanged += new System.EventHandler(this.numUDYear_ValueChanged);
            // 
            // lblYearTitile2
            // 
            this.lblYearTitile2.AutoSize = true;
            this.lblYearTitile2.BackColor = System.Drawing.Color.Black;
            this.lblYearTitile2.ForeColor = System.Drawing.Color.White;
            this.lblYearTitile2.Location = new System.Drawing.Point(203, 41);
            this.lblYearTitile2.Name = "lblYearTitile2";
            this.lblYearTitile2.Size = new System.Drawing.Size(25, 16);
            this.lblYearTitile2.TabIndex = 14;
            this.lblYearTitile2.Text = "期";
            this.lblYearTitile2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.btnPrint.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnPrint.ForeColor = System.Drawing.Color.Black;
            this.btnPrint.Location = new System.Drawing.Point(360, 574);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(120, 30);
            this.btnPrint.TabIndex = 20;
            this.btnPrint.Text = "印　刷";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // PrintProgress
            // 
            this.PrintProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PrintProgress.Location = new System.Drawing.Point(10, 572);
            this.PrintProgress.Name = "PrintProgress";
            this.PrintProgress.Size = new System.Drawing.Size(1000, 36);
            this.PrintProgress.TabIndex = 25;
            this.PrintProgress.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(1028, 574);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 30);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.Text = "印刷中止";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Black;
            this.btnHelp.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnHelp.ForeColor = System.Drawing.Color.White;
            this.btnHelp.Location = new System.Drawing.Point(1129, 0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(30, 30);
            this.btnHelp.TabIndex = 117;
            this.btnHelp.TabStop = false;
            this.btnHelp.Text = "？";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FrmCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1160, 617);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.numUDYear);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblHolidyas);
            this.Controls.Add(this.lblWorkingDays);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblYearTitile2);
            this.Controls.Add(this.lblYearTitile);
            this.Controls.Add(this.btnDataDelete);
            this.Controls.Add(this.btnDataEntry);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PrintProgress);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ 明朝", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCalendar";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCalendar_FormClosing);
            this.Load += new System.EventHandler(this.FrmCalendar_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUDYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
} 
#pragma warning restore 1591
