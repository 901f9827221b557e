/*
 * For a month chosen as a yyyyMM key, lists employees with report and transport-record presence,
 * monthly approval, days off, overtime and paid-leave figures, and builds an Excel workbook of
 * daily, transport and notice sheets. Load checks the user's rank, styles the grid, fills the
 * month combo and runs InitDataLoad on the query from CreateSQL. A double-click or a restricted
 * user hands over to another process through ClsExcute parameter lists and closes the form.
 * ReportPrint starts PrintMain on a background thread, which reports progress through Invoke and
 * polls a volatile cancel flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using log4net;

using ProcessManagement;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using ProcessManagement.Forms.ControlsAction;

using RetunAnswer = ProcessManagement.Common.CommonDefine.RetunAnswer;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmDRWorkList : Form
    {
        // クラスのインスタンスを生成
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// カレンダー日付クラス
        /// </summary>
        private class CalenderDate
        {
            /// <summary>
            /// One calendar day as read by GetPlusDayOfWeekDate; DayOfWeek holds the MySQL WEEKDAY
            /// result (0 = Monday to 6 = Sunday), which GetWorkingDayCount uses directly as an
            /// index into its seven weekday flags.
            /// </summary>
            private int cd_Year;
            private int cd_Month;
            private int cd_Day;
            /// <summary>
            /// Date and Holiday start at DateTime.MinValue; a Holiday still equal to that value is
            /// how GetWorkingDayCount recognises a day with no holiday-calendar row.
            /// </summary>
            private DateTime cd_Date = DateTime.MinValue;
            private int cd_DayOfWeek;
            private DateTime cd_Holiday = DateTime.MinValue;

            public int Year
            {
                get { return cd_Year; }
                set { cd_Year = value; }
            }
            public int Month
            {
                get { return cd_Month; }
                set { cd_Month = value; }
            }
            public int Day
            {
                get { return cd_Day; }
                set { cd_Day = value; }
            }
            public DateTime Date
            {
                get { return cd_Date; }
                set { cd_Date = value; }
            }
            public int DayOfWeek
            {
                get { return cd_DayOfWeek; }
                set { cd_DayOfWeek = value; }
            }
            public DateTime Holiday
            {
                get { return cd_Holiday; }
                set { cd_Holiday = value; }
            }
        }

        /// <summary>
        /// 休憩時間クラス
        /// </summary>
        private class BreakTime
        {
            /// <summary>
            /// One break interval of the employee's working time, rebuilt by SetBreakTimeToClass on
            /// today's date so that only its hour and minute matter when CompareTime and
            /// GetAllWorkingTime compare it with other times.
            /// </summary>
            private DateTime m_StartTime = DateTime.Now;
            private DateTime m_CompleteTime = DateTime.Now;
            /// <summary>
            /// Break length in whole minutes, computed once in SetBreakTimeToClass; a 12:00 to
            /// 13:00 break stores 60.
            /// </summary>
            private int m_DiffTime;

            /// <summary>開始時間</summary>
            public DateTime StartTime
            {
                get { return m_StartTime; }
                set { m_StartTime = value; }
            }
            /// <summary>完了時間</summary>
            public DateTime CompleteTime
            {
                get { return m_CompleteTime; }
                set { m_CompleteTime = value; }
            }
            /// <summary>引く時間差</summary>
            public int DiffTime
            {
                get { return m_DiffTime; }
                set { m_DiffTime = value; }
            }
        }

        #region 定数・変数定義

        // 画面ﾛｹｰｼｮﾝ
        private Point m_LocationPoint;
        // 初期起動ﾌﾗｸﾞ
        private bool m_initDataLoad = true;
        // 終了処理起動フラグ
        private bool m_CloseingProcessOff = false;
        // 実行フラグ
        private int m_ExecuteFlg = 0;
        // 編集制限
        private bool m_EditLock = false;
        // 対象日付
        private string m_ReportDate = string.Empty;
        /// <summary>
        /// Selected month as a yyyyMM integer, copied from the combo box in ReportPrint so the
        /// worker thread reads this field instead of the control; m_TargetDateText keeps the
        /// combo's display text for sheet headers and the saved file name.
        /// </summary>
        private int m_TargetDate = 0;
        private string m_TargetDateText = string.Empty;
        // ｺﾝﾎﾞﾎﾞｯｸｽの値を一時保管
        private int m_comboBox1_index = -1;

        // 出勤日報
        private int s_FirstHeadrLine = 8;
        /// <summary>
        /// Page geometry of the daily report sheet: each page is a block of s_DetailNumberOfRow
        /// (39) rows; first-page detail starts at row 8 and holds 31 rows, later pages start 4 rows
        /// into their block and hold 36. Changing any of these moves the page break, header and
        /// total rows in PrintDetail.
        /// </summary>
        private int s_SecondHeadrLine = 4;
        private int s_DetailRow1 = 31; // 改ページまでの行数
        private int s_DetailRow2 = 36; // 改ページ後の行数
        private int s_DetailNumberOfRow = 39;   // 出勤日報1から2のコピー行数

        /// <summary>
        /// Fixed suffix of the saved workbook name; PrintMain appends it to the month's display
        /// text inside the chosen folder.
        /// </summary>
        private string s_ExcelBookName = "出勤日報";
        private string m_SelectSaveExcel = "";  // Excel保存先
        /// <summary>
        /// Result of the print-options dialog: Yes prints, No saves to m_SelectSaveExcel, Cancel
        /// stops before the worker starts; PrintMain reads it on the worker thread.
        /// </summary>
        private DialogResult m_PrintresRet = DialogResult.Cancel;
        private int m_SelDep = -1; // 部署コード
        private int m_SelPerson = -1; // 担当者コード
        /// <summary>
        /// Print filters from the options dialog, read by CreatePersonSQL: only when m_PrintRange
        /// is 1 do positive m_SelPerson and m_SelDep narrow the employee list, and m_ApprovalFlg
        /// turns the monthly-approval join into an inner join.
        /// </summary>
        private int m_PrintRange = 0; // 印刷範囲
        private bool m_ApprovalFlg = false; // 承認データのみ

        /// <summary>
        /// Per-employee records shared by the print helpers: SetPersonalData fills all three,
        /// SetPersonalCosts reloads m_ManDataRec, and PrintWorkingOut, GetWorkingDayCount,
        /// GetAllWorkingTime and SetBreakTimeToClass read them, so they always hold the employee
        /// loaded last.
        /// </summary>
        PersonInChargeMaster m_ManDataRec = new PersonInChargeMaster();
        WorkingTime m_WorkingDataRec = new WorkingTime();
        List<WorkingTimeBreak> m_WBreakDataRec = new List<WorkingTimeBreak>();

        /// <summary>
        /// Background colour per work kind, indexed by WorkKind values 0 to 11 and filled by
        /// SetWorkingColorList from SetInitStyle; its length comes from FrmDRWork.s_WorkKindString,
        /// which the sheet helpers index with the same kind values.
        /// </summary>
        public static Color[] s_WorkKindColor = new Color[FrmDRWork.s_WorkKindString.Length];
        /// <summary>
        /// Notice titles indexed by WorkKind value; GetNoticeTitle appends 申請書 or 届 to the entry
        /// for the notice's kind.
        /// </summary>
        private string[] s_TitleString = new string[] { "通常勤務", "早　出", "残　業", "遅　刻", "早　退", "外　出", "有　休　休　暇", "欠　勤", "振　替　休　日", "休　日　出　勤", "代　休", "休日" };
        /// <summary>
        /// Leave-type labels indexed by a notice's HolidayReason value, written to E9 for
        /// substitute-holiday, lateness, early-leave and going-out notices.
        /// </summary>
        private string[] s_HolidayString = new string[] { "", "有給休暇", "慶弔休暇", "特別休暇", "欠　　勤" };
        /// <summary>
        /// Index into s_SheetName; the enum and the array must stay in the same order because every
        /// template lookup is written as s_SheetName[(int)SheetNameDef.x].
        /// </summary>
        private enum SheetNameDef
        {
            出勤日報表紙 = 0,
            出勤日報 = 1,
            出勤交通費 = 2,
            振休 = 3,
            早残休出 = 4,
            休欠遅早外 = 5,
        }
        private static readonly string[] s_SheetName = new string[] { "出勤日報表紙",
                                                                      "出勤日報",
                                                                      "出勤交通費",
                                                                      "振休",
                                                                      "早残休出",
                                                                      "休欠遅早外",};

        // 進捗管理
        // デリゲートメソッド格納用
        private Thread workerThread = null;
        /// <summary>
        /// Delegates the worker thread hands to Control.Invoke so that progress-bar and button
        /// changes run on the UI thread; PrintMain creates them at its start and clears them in its
        /// finally block.
        /// </summary>
        private SetProgressValueDelegate m_progressDlg;
        private delegate void SetProgressValueDelegate(int num);
        private ThreadCompletedDelegate m_completeDlg;
        private delegate void ThreadCompletedDelegate();
        private ThreadCanceledDelegate m_canceledDlg;
        private delegate void ThreadCanceledDelegate();
        /// <summary>
        /// Excel wrapper for one print run: created on the worker thread in PrintMain, used by
        /// every sheet-writing helper, and closed and cleared in PrintMain's finally block.
        /// </summary>
        private UsedExcel m_UsedExcel = null;
        // 進捗
        private int m_ProgressCount = 0;
        /// <summary>
        /// m_ProcessCount is the progress bar maximum (the row count from GetDataCount plus 10);
        /// m_ProgressCount advances by one per written row and is pushed to the bar through
        /// m_progressDlg.
        /// </summary>
        private int m_ProcessCount = 0;
        // 進捗停止フラグ
        private volatile bool m_Canceled = false;
        // 帳票出力
        private RetunAnswer m_rtAns;

        /// <summary>
        /// 出勤種類（s_TitleString・s_WorkKindColorの並び）
        /// </summary>
        private enum WorkKind
        {
            /// <summary>
            /// These values index s_TitleString, s_WorkKindColor and FrmDRWork.s_WorkKindString;
            /// the SQL in CreateSQL, CreateCountSQL01 and CreateWorkSQL writes its WorkKindFlg
            /// conditions as the enum value plus one, e.g., Paidholiday (6) becomes 7.
            /// </summary>
            Normal = 0,     // 通常勤務
            Early,          // 早出
            Overtime,       // 残業
            Lateness,       // 遅刻
            Leaving,        // 早退
            Exit,           // 外出
            Paidholiday,    // 有給休暇
            Holiday,        // 欠勤
            Myday,          // 振替休日
            Dayoff,         // 休日出勤
            Substitute,     // 代休
            Holiday_,       // 休日
        }

        /// <summary>
        /// 勤怠届の種類（出勤種類と同じ番号、ClsConvertCode.ConvWorkingToAppNoの勤務コード）
        /// </summary>
        private enum PrintSheetWorkingOrder
        {
            /// <summary>
            /// Each member equals the WorkKind of the same meaning, so a notice's AttendanceNo can
            /// be switched on with these names and also used as an index into s_TitleString and
            /// s_WorkKindColor.
            /// </summary>
            IOAN_Early = (int)WorkKind.Early,
            IOAN_WorkTime = (int)WorkKind.Overtime,
            IOAN_Lateness = (int)WorkKind.Lateness,
            IOAN_Leaving = (int)WorkKind.Leaving,
            IOAN_Exit = (int)WorkKind.Exit,
            IOAN_Paidholiday = (int)WorkKind.Paidholiday,
            IOAN_Holiday = (int)WorkKind.Holiday,
            IOAN_Myday = (int)WorkKind.Myday,
            IOAN_DayOff = (int)WorkKind.Dayoff,
            RoUn_Substitute = (int)WorkKind.Substitute,
        }

        /// <summary>
        /// 勤怠届シートの種類（PrintSheetWorkingOrderと同じ番号）
        /// </summary>
        private enum WorkingListOrder
        {
            /// <summary>
            /// Same numbers again under the names used by SetSheetColor and SetDetal1To4; changing
            /// a value here alone would make those switches disagree with CreateNewSheetName and
            /// GetNoticeTitle.
            /// </summary>
            IOAN_Early = (int)PrintSheetWorkingOrder.IOAN_Early,
            IOAN_WorkTime = (int)PrintSheetWorkingOrder.IOAN_WorkTime,
            IOAN_Lateness = (int)PrintSheetWorkingOrder.IOAN_Lateness,
            IOAN_Leaving = (int)PrintSheetWorkingOrder.IOAN_Leaving,
            IOAN_Exit = (int)PrintSheetWorkingOrder.IOAN_Exit,
            IOAN_Paidholiday = (int)PrintSheetWorkingOrder.IOAN_Paidholiday,
            IOAN_Holiday = (int)PrintSheetWorkingOrder.IOAN_Holiday,
            IOAN_Myday = (int)PrintSheetWorkingOrder.IOAN_Myday,
            IOAN_DayOff = (int)PrintSheetWorkingOrder.IOAN_DayOff,
            RoUn_Substitute = (int)PrintSheetWorkingOrder.RoUn_Substitute,
        }

        /// <summary>
        /// Grid column indexes in the order the designer adds columns to dgvList: hidden person
        /// code, number, department, name, then the status and figure columns; inserting a designer
        /// column shifts every index after it.
        /// </summary>
        private enum DispColumn
        {
            PersonCode = 0,
            No = 1,
            DepName = 2,
            PersonName = 3,
            Report = 4,
            Costs = 5,
            Holiday = 6,
            OverTimes = 7,
            Certification = 8,
            Approval = 9,
            ToYearLess = 10,    // 当年度有給残
            PrevYearLess = 11,  // 前年度有給残
            PaidHoriday = 12,   // 年間有給取得数
            HoridayStartDate = 13,   // 年間有給開始日
        }
        /// <summary>
        /// Positions in a row returned by CreatePersonSQL (indexes 0 to 8); CreateSQL returns the
        /// same first eight columns, and InitDataLoad reads its further columns by literal indexes
        /// 8 to 15.
        /// </summary>
        private enum PersonDataOrder    // 「社員一覧」読込項目
        {
            DepartmentCode = 0,
            DepartmentString = 1,
            PersonCode = 2,
            PersonName = 3,
            WorkCnt = 4,    // 出勤日報存在確認
            TranCnt = 5,    // 交通費存在確認
            ApprovalStatus = 6, // 承認ステータス
            HCount = 7,   // 稼動日数
            OvertimeSum = 8,  // 時間外就業
        }

        /// <summary>
        /// Transport cost inputs: fuel price and warehouse distance come from the system master
        /// once per print run in SetAttendanceCosts, commute distance and commute cost from the
        /// employee record in SetPersonalCosts for each employee.
        /// </summary>
        private double m_FuelCost = 0;             // 燃料単価
        private double m_MyOfficeDistance = 0;      // 通勤距離
        private double m_MyWareHouseDistance = 0;    // 倉庫距離
        private int m_MyTransportCosts = 0;        // 通勤費

        /// <summary>
        /// Column positions of the CreateSQL2 result: date, holiday, three odometer figures and
        /// five 0/1 flags.
        /// </summary>
        private enum GetTranceportDataOrder
        {
            DispDate = 0,
            Holiday = 1,
            StartDistance = 2,
            ComplateDistance = 3,
            TotalDistance = 4,
            OfficeGoFlg = 5,
            OfficeOutFlg = 6,
            TrancePayGoFlg = 7,
            TrancePayOutFlg = 8,
            WareHouseFlg = 9,
        }
        /// <summary>
        /// Column positions of the CreateSQL3 result, in its select order.
        /// </summary>
        private enum ReadNoticeOrder
        {
            PersonCode = 0,
            AttendanceNo,
            AttendanceMonth,
            OrderNo,
            DepartmentCode,
            HolidayReason,
            FromDate,
            ToDate,
            NoticePeriod,
            TransferDay,
            Reason,
            Note,
            ConstructionCode,
            ConstructionName,
        }

        /// <summary>
        /// Column positions of the CreateWorkSQL result, in its select order.
        /// </summary>
        private enum ReadPrintDataOrder
        {
            YMD = 0,
            Holiday,
            ConstrCode,
            ActionResult,
            StartTime,
            CompTime,
            WorkingKind,
            WorkingTime,
            Certification,
            Comment,
            NoticeOrder,
            SeqNo,
            AllAppStat,
            RowAppStat,
        }

        #endregion

        #region プロパティ

        public int ExecuteFlg
        {
            get { return m_ExecuteFlg; }
            set { m_ExecuteFlg = value; }
        }

        public string ReportDate
        {
            get { return m_ReportDate; }
            set { m_ReportDate = value; }
        }

        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }

        public Point LocationPoint
        {
            get { return m_LocationPoint; }
            set { m_LocationPoint = value; }
        }

        #endregion

        /// <summary>
        /// Only builds the designer controls; queries wait for the Load event so MyProcessExec can
        /// redirect the user before any data is read.
        /// </summary>
        public FrmDRWorkList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: MyProcessExec may close the form and hand over to another process, so
        /// nothing is set up then; SetInitStyle runs before InitDataLoad so column visibility and
        /// colours are ready when rows are written; m_initDataLoad is cleared last so combo changes
        /// made while filling the month list do not reload the grid.
        /// </summary>
        private void FrmPersonApprovalList_Load(object sender, EventArgs e)
        {
            try
            {
                if (!MyProcessExec())
                {
                    // 起動条件を満たしていない（バックグラウンド処理を実行する）
                    return;
                }

                // 初期表示
                SetInitStyle();
                // 年月の連結set
                SetActionMonthly();
                // 初期データ取得
                InitDataLoad();

                // Not reached when a step throws; the flag then stays true and later combo changes
                // do not reload the grid.
                m_initDataLoad = false;
            }
            catch (Exception ex)
            {
                // Errors are only logged; the form stays open with whatever was loaded.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Closing through this button leaves m_CloseingProcessOff false, so FormClosing calls
            // ClsExcute.BackProcess.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only raises the flag; the worker thread sees it at its next check inside the row
            // loops of PrintDetail or PrintDetail2 and unwinds with Answer7.
            m_Canceled = true;
        }

        private void FrmPersonApprovalList_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Set by SubProcessExecute and MyProcessExec after they have registered a next
                // process; skipping BackProcess here keeps that hand-over intact.
                if (m_CloseingProcessOff)
                {
                    return;
                }

                ClsExcute.BackProcess();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Fills the month combo with yyyyMM keys and "Y年MM月" labels, newest first, from the months
        /// present in the daily attendance table, then selects the month saved for this process or
        /// else the current month.
        /// </summary>
        private void SetActionMonthly()
        {
            // クラスのインスタンスを生成
            IOCostDataOfPerson CostDB = new IOCostDataOfPerson();

            try
            {
                //-----------------------------------
                //出勤日報から日付の配列を取得
                //-----------------------------------
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT");
                // Groups all daily records by yyyyMM; only the first column is used, the COUNT(*)
                // column is never read.
                strSQL.Append(" DATE_FORMAT(ATTENDANCEDATE,'%Y%m') As DateYM,");
                strSQL.Append(" COUNT(*)");
                strSQL.Append(" FROM ATTENDANCEDAILYDATA");
                strSQL.Append(" GROUP BY DATE_FORMAT(ATTENDANCEDATE,'%Y%m')");
                strSQL.Append(" ORDER BY DateYM Desc");

                ArrayList DateArray = new ArrayList();
                CostDB.ExecuteReader(strSQL.ToString(), ref DateArray, true);

                List<KeyValuePair<int, string>> ComboDate = new List<KeyValuePair<int, string>>();

                // Current month as yyyyMM; labels split a key with /100 and %100, so year Y month
                // 3 is Y*100+3 and shows as "Y年03月".
                int ToMonth = CommonMotions.cnvInt(DateTime.Now.ToString("yyyyMM"));
                KeyValuePair<int, string> NewMonth = new KeyValuePair<int, string>(ToMonth, string.Format("{0}年{1:00}月", CommonMotions.cnvTruncate(ToMonth / 100), ToMonth % 100));
                // The current month is added first when no daily record exists for it yet, so the
                // list always offers it.
                if (DateArray.Cast<object[]>().Where(x => CommonMotions.cnvInt(x[0]) == ToMonth).Count() < 1)
                {
                    // 当月レコードがない場合
                    ComboDate.Add(NewMonth);
                }

                foreach (object[] objDates in DateArray)
                {
                    int TaishoYM = CommonMotions.cnvInt(objDates[0]);
                    KeyValuePair<int, string> NewMonth2 = new KeyValuePair<int, string>(TaishoYM, string.Format("{0}年{1:00}月", CommonMotions.cnvTruncate(TaishoYM / 100), TaishoYM % 100));
                    ComboDate.Add(NewMonth2);
                }

                // コンボボックスの操作
                comboBox1.DataSource = null;
                // DataSource is cleared before Items.Clear because a ComboBox bound to a data
                // source does not allow direct item changes.
                comboBox1.Items.Clear();
                comboBox1.Text = "";

                // データロード
                ComboBoxAction.InitDataSetCombBox(comboBox1, ComboDate, true);

                // 処理番号から情報を取得
                int nIndex = ClsExcute.GetNowProcessPoint();
                // IntSaveParameter[0] is the month SubProcessExecute stored before leaving this
                // screen, so coming back restores that month; otherwise the current month is
                // selected.
                if (ClsExcute.ProcControlPara[nIndex].IntSaveParameter.Count > 0)
                {
                    int TaisYM = ClsExcute.ProcControlPara[nIndex].IntSaveParameter[0];
                    comboBox1.SelectedValue = TaisYM;
                }
                else
                {
                    comboBox1.SelectedValue = ToMonth;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                CostDB.close();
                CostDB = null;
            }
        }

        /// <summary>
        /// Records the index that was selected when the combo gains focus.
        /// </summary>
        private void comboBox1_Enter(object sender, EventArgs e)
        {
            //使用前のcomboBox.Value取得したら。
            m_comboBox1_index = comboBox1.SelectedIndex;
        }

        /// <summary>
        /// Reloads the grid on every text change once Load has finished; while SetActionMonthly
        /// fills and selects the combo during Load, m_initDataLoad keeps this from running so
        /// InitDataLoad runs only once there.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            // 初期表示中は処理を行わない
            if (m_initDataLoad)
            {
                return;
            }

            InitDataLoad();
        }

        /// <summary>
        /// Builds the single query behind the grid for the month in comboBox1: one row per eligible
        /// employee with the department held that month, record counts, approval, non-attendance
        /// days, overtime in minutes, absences, leave balances, leave taken this leave year and the
        /// leave start date. On error the builder is left partly filled.
        /// </summary>
        private void CreateSQL(ref StringBuilder strSQL)
        {
            try
            {
                int TaisYM = CommonMotions.cnvInt(comboBox1.SelectedValue);
                DateTime OrderDate = new DateTime(CommonMotions.cnvTruncate(TaisYM / 100), TaisYM % 100, 1);
                // Paid leave is taken to begin this many months after the hire date; the value
                // feeds the StartDate column, while the leave-year window below writes the same 6
                // months directly.
                int GetPaidDayOffYYYY = 6;  // 有給年次休暇取得は就業6ヶ月から
                // WorkNowDate (today's yyyyMM) is compared with TaisYM to choose between "up to
                // yesterday" and "whole month" ranges; WorkOrderDate appends day 01, giving an
                // eight-digit yyyyMMdd value passed to DATE().
                int WorkNowDate = DateTime.Today.Year * 100 + DateTime.Today.Month;
                int WorkOrderDate = CommonMotions.cnvInt(comboBox1.SelectedValue) * 100 + 1;   // 処理年月
                DateTime OrderEndDate = DateTimeUtil.EndOfMonth(OrderDate);
                strSQL.Append("SELECT");
                strSQL.Append(" B.DEPARTMENTCODE"); //部署コード
                strSQL.Append(", B.DEPARTMENTSTRING");  //部署名
                strSQL.Append(", A.PERSONCODE");    //担当者コード
                strSQL.Append(", A.PERSONNAME");    //担当者名
                strSQL.Append(", ifnull(C.CNT, 0) AS C1"); //当月出勤件数
                strSQL.Append(", ifnull(D.CNT, 0) AS C2"); //当月交通費件数
                strSQL.Append(", ifnull(E.APPROVALSTATUS, 4) AS C3"); //月次承認ステータス
                strSQL.Append(", ifnull(HHH.HCount, 0) AS C4"); //稼働日数
                strSQL.Append(", ifnull(OverTime.OCSum, 0) AS C5"); //時間外  就業
                strSQL.Append(", ifnull(OverTime.OSum, 0) AS C6"); //時間外  認定
                strSQL.Append(", ifnull(KK.Cnt, 0) AS C7"); //欠勤
                strSQL.Append(", A.PaidVacationDays");  // 当年残
                strSQL.Append(", A.PaidVacationDaysPrev");  // 前年残
                strSQL.Append(", ifnull(AttNN.SumDay, 0.0)");   // 年間有給休日取得数
                strSQL.AppendFormat(", DATE_ADD(A.StartDate, INTERVAL {0} MONTH) As StartDate", GetPaidDayOffYYYY);  // 年間有給管理開始日
                strSQL.Append(", A.PaidDayOffFlg"); //有給休暇制度対象フラグ 0:無 1:年次 2:時間単位年休
                strSQL.Append(" FROM PERSONINCHARGEMASTER A");
                // The department comes from the CHGCHARGEDEP assignment whose start and end dates
                // enclose the first day of the month, so an employee appears under the department
                // held at that time; with no such assignment the department columns are null.
                strSQL.Append(" LEFT JOIN CHGCHARGEDEP AS F");
                strSQL.Append("         ON F.PersonCode = A.PersonCode");
                strSQL.AppendFormat("   AND (DATE(F.StartDate) <= DATE('{0}')", OrderDate.ToShortDateString());
                strSQL.AppendFormat("   AND DATE('{0}') <= DATE(F.CompDate))", OrderDate.ToShortDateString());
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER B");
                strSQL.Append("         ON B.DEPARTMENTCODE = F.DEPARTMENTCODE");
                strSQL.Append(" LEFT JOIN (SELECT CX.PERSONCODE, COUNT(*) CNT FROM ATTENDANCEDAILYDATA CX");
                strSQL.AppendFormat("      WHERE DATE_FORMAT(CX.AttendanceDate, '%Y%m') = '{0}'", CommonMotions.cnvString(comboBox1.SelectedValue));
                strSQL.Append("            GROUP BY CX.PERSONCODE) C");
                strSQL.Append("         ON C.PERSONCODE = A.PERSONCODE");
                strSQL.Append(" LEFT JOIN (SELECT DX.PERSONCODE, COUNT(*) CNT FROM TRANCEPORTDAILYDATA DX");
                strSQL.AppendFormat("      WHERE DATE_FORMAT(DX.AttendanceDate, '%Y%m') = '{0}'", CommonMotions.cnvString(comboBox1.SelectedValue));
                strSQL.Append("            GROUP BY DX.PERSONCODE) D");
                strSQL.Append("         ON D.PERSONCODE = A.PERSONCODE");
                strSQL.Append(" LEFT JOIN PERSONAPPROVAL E");
                strSQL.Append("         ON E.PERSONCODE = A.PERSONCODE");
                // Monthly approval record (approval code 8, order 1, sequence 1) for this month;
                // the join itself requires Approved, so C3 is either the Approved value or the
                // default 4, and InitDataLoad shows 済 only for the former.
                strSQL.AppendFormat("   AND E.APPROVALCODE = {0}", 8);
                strSQL.AppendFormat("   AND E.OrderDate = {0}", TaisYM);
                strSQL.Append("         AND E.ORDERNO = 1 AND E.SEQNO = 1");
                strSQL.AppendFormat("   AND E.APPROVALSTATUS = {0}", (int)CommonDefine.ApprovalStatus.Approved);

                // 対象年月と稼動日数の対象年月を一致させるための
                strSQL.Append(" LEFT JOIN");
                // For the current month, non-attendance days = yesterday's day of month minus
                // distinct attendance dates before today; for other months = last day of month
                // minus distinct attendance dates in the month. A 31-day past month with 20
                // distinct dates gives 11.
                if (WorkNowDate == TaisYM)
                {
                    strSQL.Append("       (Select HH.PersonCode, CAST(DATE_FORMAT(DATE_SUB(NOW(), interval 1 DAY), '%d') AS SIGNED) - HH.HCnt As HCount");
                }
                else
                {
                    strSQL.AppendFormat(" (Select HH.PersonCode, {0} - HH.HCnt As HCount", OrderEndDate.Day);
                }
                strSQL.Append("                   From (Select");
                strSQL.Append("                               H.PersonCode");
                strSQL.Append("                             , count(DISTINCT DATE(H.AttendanceDate)) As HCnt");
                strSQL.Append("                         From attendancedailydata As H");
                strSQL.AppendFormat("                   Where (DATE('{0}') <= DATE(H.AttendanceDate)", WorkOrderDate);

                // The same current-month versus past-month split is repeated in each aggregate so
                // counts, overtime and absences cover the same days.
                if (WorkNowDate == TaisYM)
                {
                    strSQL.Append("                             And DATE(H.AttendanceDate) < DATE(NOW()))");
                }
                else
                {
                    strSQL.AppendFormat("                       And DATE(H.AttendanceDate) <= DATE('{0}'))", OrderEndDate.ToShortDateString());
                }

                strSQL.Append("                                 Group by H.PersonCode) As HH) As HHH");
                strSQL.Append("          ON HHH.PersonCode = A.PersonCode");

                # region 時間外日計を集計
                strSQL.Append(" LEFT JOIN (Select OverSum.PersonCode");
                // Times are stored as hours.minutes decimals (1.30 is 1 hour 30 minutes); hour
                // parts and minute parts are summed separately and turned into minutes. Rows 1.30
                // and 0.45 give (1+0)*60 + (30+45) = 135 minutes, which InitDataLoad shows as
                // 2:15.
                strSQL.Append("                 , (SUM(TRUNCATE(OverSum.OvertimeWA, 0)) * 60 + SUM(TRUNCATE((OverSum.OvertimeWA % 1) * 100, 0))) AS OCSum");
                // OCSum sums OvertimeWA and OSum sums Overtime; InitDataLoad puts OSum (index 9)
                // in the 時間外就業 column and OCSum (index 8) in the 時間外認定 column.
                strSQL.Append("                 , (SUM(TRUNCATE(OverSum.Overtime, 0)) * 60 + SUM(TRUNCATE((OverSum.Overtime % 1) * 100, 0))) AS OSum");
                strSQL.Append("            From  attendancedailydata As OverSum");
                strSQL.AppendFormat("      Where (DATE('{0}') <= DATE(OverSum.AttendanceDate)", WorkOrderDate);

                if (WorkNowDate == TaisYM)
                {
                    strSQL.Append("                                 And DATE(OverSum.AttendanceDate) < DATE(NOW()))");
                }
                else
                {
                    strSQL.AppendFormat("                           And DATE(OverSum.AttendanceDate) <= DATE('{0}'))", OrderEndDate.ToShortDateString());
                }

                strSQL.Append("                                 Group by PersonCode) As OverTime");
                strSQL.Append("         On OverTime.PersonCode = A.PersonCode");
                #endregion

                #region 欠勤カウントを集計
                strSQL.Append(" LEFT JOIN (Select K.PersonCode as PersonCode");
                strSQL.Append("                , ifnull(count(*), 0) As Cnt");
                strSQL.Append("            From attendancedailydata As K");
                strSQL.AppendFormat("      Where (DATE('{0}') <= DATE(K.AttendanceDate)", WorkOrderDate);

                if (WorkNowDate == TaisYM)
                {
                    strSQL.Append("       And DATE(K.AttendanceDate) < DATE(NOW()))");
                }
                else
                {
                    strSQL.AppendFormat(" And DATE(K.AttendanceDate) <= DATE('{0}'))", OrderEndDate.ToShortDateString());
                }
                // Absence rows: WorkKindFlg 7 (Paidholiday + 1), or 8 (Holiday + 1) with a
                // negative construction code; InitDataLoad adds this count to the non-attendance
                // days.
                strSQL.AppendFormat("     And (K.WorkKindFlg = {0} Or (K.WorkKindFlg = {1} And K.ConstructionCode < 0))"
                                                            , (int)WorkKind.Paidholiday + 1
                                                            , (int)WorkKind.Holiday + 1);
                #endregion
                strSQL.Append("           Group by K.PersonCode) As KK On KK.PersonCode = A.PersonCode");

                #region 過去12ヶ月の年次休暇取得数を集計
                // Paid-leave days taken in the employee's current leave year, summed from the
                // NoticePeriod of notices with AttendanceNo 6.
                strSQL.Append(" LEFT JOIN (Select AttN.PersonCode");
                strSQL.Append("                , Sum(AttN.NoticePeriod) AS SumDay");
                strSQL.Append("            From attendancenotice As AttN ");

                // 過去12ヶ月の開始日の計算
                string strMaDateCalc = "CURRENT_DATE()";
                // Reference date: today for the current month; for other months, the hire date's
                // month and day placed in the selected year.
                if (WorkNowDate != TaisYM)
                {
                    strMaDateCalc = string.Format("DATE(CONCAT('{0}','/', DATE_FORMAT(Man.StartDate, '%m/%d')))", OrderDate.ToString("yyyy"));
                }

                // SDate is the latest leave-year start not after the reference date: hire date + 6
                // months + N years, N being whole years from hire to reference, or N - 1 when that
                // date falls after the reference. E.g., hire in month 4 and reference in month 6
                // five years later: N = 5 lands in month 10 of the reference year, too late, so
                // month 10 of the previous year is used.
                strSQL.Append("                Inner Join(Select Man.PersonCode");
                strSQL.Append("                                 , Case");
                strSQL.Append("                                   When DATE(");
                strSQL.Append("                                          DATE_ADD(");
                strSQL.Append("                                            DATE_ADD(Man.StartDate, INTERVAL 6 MONTH)");
                strSQL.Append("                                            , INTERVAL (");
                strSQL.AppendFormat("                                        TIMESTAMPDIFF(YEAR, DATE(Man.StartDate), {0})", strMaDateCalc);
                strSQL.Append("                                            ) YEAR");
                strSQL.Append("                                           )");
                strSQL.AppendFormat("                                    ) <= {0}", strMaDateCalc);
                strSQL.Append("                                            Then DATE(");
                strSQL.Append("                                            DATE_ADD(");
                strSQL.Append("                                              DATE_ADD(Man.StartDate, INTERVAL 6 MONTH)");
                strSQL.Append("                                              , INTERVAL (");
                strSQL.AppendFormat("                                          TIMESTAMPDIFF(YEAR, DATE(Man.StartDate), {0})", strMaDateCalc);
                strSQL.Append("                                              ) YEAR");
                strSQL.Append("                                             )");
                strSQL.Append("                                            )");
                strSQL.Append("                                            Else DATE(");
                strSQL.Append("                                              DATE_ADD(");
                strSQL.Append("                                                DATE_ADD(Man.StartDate, INTERVAL 6 MONTH)");
                strSQL.Append("                                                , INTERVAL (");
                strSQL.AppendFormat("                                            TIMESTAMPDIFF(YEAR, DATE(Man.StartDate), {0}) - 1", strMaDateCalc);
                strSQL.Append("                                                ) YEAR");
                strSQL.Append("                                               )");
                strSQL.Append("                                              )");
                strSQL.Append("                                    End SDate");
                strSQL.Append("                            From personinchargemaster As Man) As ManX");
                strSQL.Append("                On ManX.PersonCode = AttN.PersonCode");
                // A notice counts only when its FromDate is strictly after SDate and strictly
                // before SDate + 1 year, so one starting exactly on SDate is excluded.
                strSQL.AppendFormat("     Where AttN.AttendanceNo = {0}", 6);
                strSQL.AppendFormat("     And (DATE(ManX.SDate) < DATE(AttN.FromDate)");
                strSQL.AppendFormat("       And DATE(AttN.FromDate) < DATE(DATE_ADD(ManX.SDate, INTERVAL 1 YEAR)))");
                strSQL.Append("           Group by AttN.PersonCode) AS AttNN");
                strSQL.Append("         On AttNN.PersonCode = A.PersonCode");
                #endregion

                strSQL.Append(" WHERE");
                // Non-admin users see only employees whose own department code is among the
                // departments assigned to them; the condition ends with AND so the fixed filters
                // can follow.
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    strSQL.Append(" A.DEPARTMENTCODE IN (SELECT DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER F");
                    strSQL.AppendFormat(" WHERE F.PERSONCODE = {0})", CommonMotions.LoginUserData.PersonCode);
                    strSQL.Append(" AND");
                }
                // Only employees with EMPLOYEECLASSFLG 1 and a non-zero WorkingCode are listed.
                strSQL.AppendFormat(" A.EMPLOYEECLASSFLG = {0}", 1); //専属手動
                strSQL.Append("       AND A.WorkingCode != 0");
                // Employment filter: started by the first of the month and either still employed
                // at month end (or today, for the current month) or with an end date equal to
                // DateTime.MinValue's date; or started by the first and left within the month.
                strSQL.AppendFormat(" AND ((DATE(A.StartDate) <= DATE('{0}')", OrderDate.ToShortDateString());
                // 退職済みは当月分（集計対象月の月末と比較）まで表示
                if (!(OrderEndDate.ToString("yyyyMM").Equals(DateTime.Today.ToString("yyyyMM"))))
                {
                    strSQL.AppendFormat("  AND (DATE('{0}') <= DATE(A.EndDate)", OrderEndDate.ToShortDateString());
                }
                else
                {
                    strSQL.Append("  AND (DATE(NOW()) <= DATE(A.EndDate)");
                }

                strSQL.AppendFormat("   Or DATE('{0}') = DATE(A.EndDate)))", DateTime.MinValue.ToShortDateString());
                strSQL.AppendFormat("   Or (DATE(A.StartDate) <= DATE('{0}')", OrderDate.ToShortDateString());
                strSQL.AppendFormat("     AND (DATE('{0}') <= DATE(A.EndDate)", OrderDate.ToShortDateString());
                strSQL.AppendFormat("     AND DATE(A.EndDate) <= DATE('{0}'))))", OrderEndDate.ToShortDateString());

                //セキュリティ権限
                CreateSecuritySQL(ref strSQL);
                // CreateSecuritySQL appends its condition after the WHERE filters and before this
                // ORDER BY, so it must begin with AND.
                strSQL.Append(" ORDER BY B.DisplayOrder ASC, A.DISPLAYORDER ASC");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Adds a department restriction for non-admin users whose security range is the second or
        /// third entry of CommonDefine.SecurityRangeList; admins and users with the first entry get
        /// no extra condition. On error it logs the message together with the SQL built so far.
        /// </summary>
        private void CreateSecuritySQL(ref StringBuilder strSQL)
        {
            try
            {
                //システム管理者
                int nSec0 = 0;
                //部署管理者
                int nSec1 = 1;
                //自社のみ
                int nSec2 = 2;

                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    if (CommonMotions.LoginUserSecurity.SecRange != CommonDefine.SecurityRangeList[nSec0].Key)
                    {
                        // 部署管理者は部署のみ
                        if (CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSec1].Key || CommonMotions.LoginUserSecurity.SecRange == CommonDefine.SecurityRangeList[nSec2].Key)
                        {
                            strSQL.Append(" AND A.DepartmentCode IN (");
                            strSQL.Append(" SELECT refDep.DepartmentCode FROM persondepartmentmaster As refDep");
                            strSQL.AppendFormat(" Where refDep.PersonCode = {0})", CommonMotions.LoginUserData.PersonCode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ex.Message, strSQL);
            }
        }

        /// <summary>
        /// Sets smaller header fonts on the three long headers and fills the work-kind colours;
        /// admins, users with the first security rank, or holders of execute permission 54 get the
        /// print button, everyone else instead loses the two leave-balance columns and the
        /// leave-start column.
        /// </summary>
        private void SetInitStyle()
        {
            try
            {
                DataGridViewEX dgvH = dgvList;
                DataGridViewColumn dgvHCol = dgvH.Columns[(int)DispColumn.PaidHoriday];
                DataGridViewColumn dgvHCol1 = dgvH.Columns[(int)DispColumn.HoridayStartDate];
                DataGridViewColumn dgvHCol2 = dgvH.Columns[(int)DispColumn.Approval];

                //ヘッダーセル表示
                dgvHCol.HeaderCell.Style.Font = new Font("ＭＳ 明朝", 10.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                dgvHCol1.HeaderCell.Style.Font = new Font("ＭＳ 明朝", 10.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
                dgvHCol2.HeaderCell.Style.Font = new Font("ＭＳ 明朝", 10.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));

                this.SetWorkingColorList();

                int nSec0 = 0;
                // Permission position passed to ClsSecurityPermission.GetExecutePermission.
                int nPos = 54;
                int nSetKeta = 0;

                // もしシステム管理者なら全表示
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode || CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[nSec0].Key)
                {
                    // These users keep every column as designed.
                    btnPrint.Visible = true;
                    return;
                }

                if (ClsSecurityPermission.GetExecutePermission(nPos, ref nSetKeta))
                {
                    btnPrint.Visible = true;
                    return;
                }
                else
                {
                    DataGridViewEX dgvE = dgvList;
                    DataGridViewColumn dgvCol = dgvE.Columns[(int)DispColumn.ToYearLess];
                    DataGridViewColumn dgvCol2 = dgvE.Columns[(int)DispColumn.PrevYearLess];
                    dgvCol.Visible = false;
                    dgvCol2.Visible = false;
                    dgvHCol1.Visible = false;
                    // Hidden widths go to neighbouring columns so the grid keeps its width:
                    // department becomes 200 + 70 + 100/2 = 320 and person name 200 + 70 + 50 =
                    // 320, the start-date column having the default width of 100 because the
                    // designer sets none.
                    dgvE.Columns[(int)DispColumn.DepName].Width += dgvCol.Width + dgvHCol1.Width / 2;
                    dgvE.Columns[(int)DispColumn.PersonName].Width += dgvCol2.Width + dgvHCol1.Width / 2;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the grid from CreateSQL for the selected month, inserts a blank row between
        /// departments, pads to 21 rows and restores the scroll position and selection saved before
        /// the last hand-over. The day-off cell adds non-attendance days (index 7) and absence rows
        /// (index 10), e.g., 11 + 2 shows 13.
        /// </summary>
        private void InitDataLoad()
        {
            // クラスのインスタンスを生成
            IOAttendanceDailyData DailyDB = new IOAttendanceDailyData();
            try
            {
                //-----------------------------------
                //出勤日報から件数を取得
                //-----------------------------------

                StringBuilder strSQL = new StringBuilder();
                CreateSQL(ref strSQL);

                // ﾃﾞｰﾀｸﾘｱ
                DataGridViewEX dgv = dgvList;
                dgv.Rows.Clear();
                ArrayList DateArray = new ArrayList();
                // After a failed query the grid stays empty; the finally block still pads it and
                // restores the saved position.
                if (DailyDB.ExecuteReader(strSQL.ToString(), ref DateArray, true) == false)
                {
                    return;
                }

                int TaisYM = CommonMotions.cnvInt(comboBox1.SelectedValue);
                int dgvNo = 1;
                // DepOld starts at -1 so no blank row precedes the first department; rows arrive
                // in department display order, so each change of code starts a new group.
                int RowCnt = -1;
                int DepOld = -1;
                foreach (object[] objDates in DateArray)
                {
                    int DepCode = CommonMotions.cnvInt(objDates[(int)PersonDataOrder.DepartmentCode]);
                    // 部署コードが変わったら改行
                    if (0 <= DepOld && DepOld != DepCode)
                    {
                        // This separator row has no person name, which dgvList_CellDoubleClick
                        // checks in order to ignore it.
                        dgv.Rows.Add();
                    }

                    DepOld = DepCode;
                    RowCnt = dgv.Rows.Add();
                    DataGridViewRow drw = dgv.Rows[RowCnt];
                    // 社員コード
                    drw.Cells[(int)DispColumn.PersonCode].Value = CommonMotions.cnvInt(objDates[(int)PersonDataOrder.PersonCode]);
                    // NO
                    drw.Cells[(int)DispColumn.No].Value = dgvNo++;
                    // 部署名
                    drw.Cells[(int)DispColumn.DepName].Value = CommonMotions.cnvString(objDates[(int)PersonDataOrder.DepartmentString]);
                    // 社員名
                    drw.Cells[(int)DispColumn.PersonName].Value = CommonMotions.cnvString(objDates[(int)PersonDataOrder.PersonName]);
                    // ある　なし
                    drw.Cells[(int)DispColumn.Report].Value = "作成";
                    drw.Cells[(int)DispColumn.Report].Style.ForeColor = Color.Black;
                    // A record count of zero shows 未作成 in red, any other count 作成 in black; the
                    // transport column below follows the same rule.
                    if (CommonMotions.cnvInt(objDates[(int)PersonDataOrder.WorkCnt]) == 0)
                    {
                        drw.Cells[(int)DispColumn.Report].Value = "未作成";
                        drw.Cells[(int)DispColumn.Report].Style.ForeColor = Color.Red;
                    }
                    drw.Cells[(int)DispColumn.Costs].Value = "作成";
                    drw.Cells[(int)DispColumn.Costs].Style.ForeColor = Color.Black;
                    if (CommonMotions.cnvInt(objDates[(int)PersonDataOrder.TranCnt]) == 0)
                    {
                        drw.Cells[(int)DispColumn.Costs].Value = "未作成";
                        drw.Cells[(int)DispColumn.Costs].Style.ForeColor = Color.Red;
                    }

                    // 承認
                    drw.Cells[(int)DispColumn.Approval].Value = "未";
                    drw.Cells[(int)DispColumn.Approval].Style.ForeColor = Color.Red;
                    // Only the Approved status shows 済 in black; the default 4 from the query
                    // stays 未 in red.
                    if (CommonMotions.cnvInt(objDates[(int)PersonDataOrder.ApprovalStatus]) == (int)CommonDefine.ApprovalStatus.Approved)
                    {
                        drw.Cells[(int)DispColumn.Approval].Value = "済";
                        drw.Cells[(int)DispColumn.Approval].Style.ForeColor = Color.Black;
                    }

                    // 休日数（未出勤日数＋欠勤数）
                    drw.Cells[(int)DispColumn.Holiday].Value = CommonMotions.cnvInt(objDates[(int)PersonDataOrder.HCount]) +
                                                               CommonMotions.cnvInt(objDates[10]);
                    // 時間外
                    string OverTimeWord = string.Empty;
                    // 就業
                    int OTime = CommonMotions.cnvInt(objDates[9]);
                    // Minutes become h:mm; 135 gives 2:15 and 60 gives 1:00.
                    int Hours = CommonMotions.cnvTruncate(OTime / 60);
                    int Minutes = OTime % 60;
                    OverTimeWord = string.Format("{0}:{1:00}", Hours, Minutes);
                    // 時間外就業
                    drw.Cells[(int)DispColumn.OverTimes].Value = OverTimeWord;
                    // 認定
                    OverTimeWord = string.Empty;
                    // Index 8 is OCSum from the query, shown in the certification column.
                    int OTime2 = CommonMotions.cnvInt(objDates[8]);
                    int Hours2 = CommonMotions.cnvTruncate(OTime2 / 60);
                    int Minutes2 = OTime2 % 60;
                    OverTimeWord = string.Format("{0}:{1:00}", Hours2, Minutes2);
                    // 時間外認定
                    drw.Cells[(int)DispColumn.Certification].Value = OverTimeWord;

                    //当年度有給残
                    drw.Cells[(int)DispColumn.ToYearLess].Value = CommonMotions.cnvDecimal(objDates[11]).ToString("0.0");
                    //前年度有給残
                    drw.Cells[(int)DispColumn.PrevYearLess].Value = CommonMotions.cnvDecimal(objDates[12]).ToString("0.0");
                    // 年間有給取得数
                    drw.Cells[(int)DispColumn.PaidHoriday].Value = CommonMotions.cnvDecimal(objDates[13]).ToString("0.0");
                    //年間有給開始日
                    DateTime StartDate = CalcToStartDate(CommonMotions.cnvDate(objDates[14]));
                    // The query returns hire date + 6 months; CalcToStartDate moves it forward by
                    // whole years to the latest anniversary not after today. A MinValue result or
                    // PaidDayOffFlg 1 shows "－".
                    int PaidDayOffFlg = CommonMotions.cnvInt(objDates[15]);
                    if (StartDate.Date == DateTime.MinValue || PaidDayOffFlg == 1)
                    {
                        drw.Cells[(int)DispColumn.HoridayStartDate].Value = "－";
                    }
                    else
                    {
                        drw.Cells[(int)DispColumn.HoridayStartDate].Value = StartDate.ToShortDateString();
                        int ToStartDate = CommonMotions.cnvInt(StartDate.ToString("yyyyMM"));
                        // When the selected month is on or before the month of that start date,
                        // both balance columns are replaced with "－".
                        if (TaisYM <= ToStartDate)
                        {
                            drw.Cells[(int)DispColumn.ToYearLess].Value = "－";
                            drw.Cells[(int)DispColumn.PrevYearLess].Value = "－";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Pads to 21 rows so the grid area is filled; being in finally, this also happens
                // after an empty or failed query.
                if (21 > dgvList.RowCount)
                {
                    dgvList.RowCount += 21 - dgvList.RowCount;
                }

                DailyDB.close();
                DailyDB = null;

                int nIndex = ClsExcute.GetNowProcessPoint();
                DataGridView dgv = dgvList;
                // IntSaveParameter holds [0] month, [1] first displayed row and [2] selected row,
                // in the order SubProcessExecute adds them; each index is checked against the list
                // length and the row range before use.
                if (ClsExcute.ProcControlPara[nIndex].IntSaveParameter.Count > 1)
                {
                    //明細先頭表示行取得
                    int FirstRow = ClsExcute.ProcControlPara[nIndex].IntSaveParameter[1];
                    if (0 <= FirstRow && FirstRow < dgv.RowCount)
                    {
                        dgv.FirstDisplayedScrollingRowIndex = FirstRow;
                    }
                }

                if (ClsExcute.ProcControlPara[nIndex].IntSaveParameter.Count > 2)
                {
                    //明細選択行取得
                    int CurrRow = ClsExcute.ProcControlPara[nIndex].IntSaveParameter[2];
                    if (0 <= CurrRow && CurrRow < dgv.RowCount)
                    {
                        dgv.Rows[CurrRow].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the latest BaseDate + i years (i = 0, 1, 2, ...) that is not after today, or
        /// DateTime.MinValue when BaseDate itself is after today. A base date four years and two
        /// months ago returns the date four years after the base.
        /// </summary>
        private DateTime CalcToStartDate(DateTime BaseDate)
        {
            DateTime Ans = DateTime.MinValue;
            try
            {
                // 経過年数の加算
                int i = 0;
                while (true)
                {
                    DateTime NewDate = BaseDate.AddYears(i);
                    if (NewDate.Date > DateTime.Today.Date)
                    {
                        break;
                    }

                    Ans = NewDate;
                    i++;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            return Ans;
        }

        /// <summary>
        /// Opens the chosen employee's screen for the month; header clicks, an empty grid and
        /// separator or padding rows (no person name) are ignored.
        /// </summary>
        private void dgvList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = dgvList;
                if (e.RowIndex < 0)
                {
                    return;
                }

                if (dgv.RowCount == 0)
                {
                    return;
                }

                if (CommonMotions.chkCellBlank(dgv.CurrentRow.Cells[(int)DispColumn.PersonName].Value))
                {
                    return;
                }

                // The person code comes from the hidden first column of the current row.
                int PersonCode = CommonMotions.cnvIntFromStringCode(dgv.CurrentRow.Cells[(int)DispColumn.PersonCode].Value.ToString(), "-");
                SubProcessExecute(PersonCode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Saves this screen's state for the return trip, registers the next process with the
        /// employee and month, then closes the form in finally, even after an error.
        /// </summary>
        private void SubProcessExecute(int PersonCode = 0)
        {
            try
            {   //選択先へのパラメータセット
                //データグリッドビュー参照用
                DataGridViewEX dgv = dgvList;

                // 処理番号から情報を取得
                int nIndex = ClsExcute.GetNowProcessPoint();

                //パラメータクリア
                ClsExcute.ClearSaveParameter(nIndex);

                //処理直前の検索年月->（処理番号）に保存
                ClsExcute.ProcControlPara[nIndex].IntSaveParameter.Add(CommonMotions.cnvInt(comboBox1.SelectedValue));
                //先頭表示行->（処理番号）に保存
                ClsExcute.ProcControlPara[nIndex].IntSaveParameter.Add(dgv.FirstDisplayedScrollingRowIndex);
                //選択行->（処理番号）に保存
                ClsExcute.ProcControlPara[nIndex].IntSaveParameter.Add(dgv.CurrentRow.Index);

                //次の処理へパラメータをセット
                SetNextProcPara(PersonCode, CommonMotions.cnvInt(comboBox1.SelectedValue));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // クローズしないと選択先で「ERROR「該当行無」」になる
                m_CloseingProcessOff = true;
                // FormClosing sees the flag and skips ClsExcute.BackProcess.
                Close();
            }
        }

        /// <summary>
        /// Registers process 18 through ClsExcute.NextProcess and passes three values in
        /// IntExecParameter: 53, the employee code and the yyyyMM month, in that order, which the
        /// receiving process reads by position.
        /// </summary>
        private void SetNextProcPara(int PersonCode, int TargetDate)
        {
            try
            {
                int nIndex = ClsExcute.NextProcess(18);
                //呼出元の処理No. -> （次の処理） のIntExecParameter[0]に代入
                ClsExcute.ProcControlPara[nIndex].IntExecParameter.Add(53);
                //従業員コード->（次の処理） のIntExecParameter[1]に代入
                ClsExcute.ProcControlPara[nIndex].IntExecParameter.Add(PersonCode);
                //対象年月->（次の処理） のIntExecParameter[2]に代入
                ClsExcute.ProcControlPara[nIndex].IntExecParameter.Add(TargetDate);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        //自動起動処理（権限による条件チェック）
        private bool MyProcessExec()
        {
            try
            {
                // Users whose security rank is not the fourth entry of SecurityRankList, or who
                // belong to general affairs, get the list; others go straight to their own record
                // for the current month and this form closes.
                int nSec3 = 3;
                // 対象権限以外は一覧を表示する
                if (CommonMotions.LoginUserSecurity.SecRank != CommonDefine.SecurityRankList[nSec3].Key)
                {
                    return true;
                }

                // 総務は許可
                if (CommonMotions.LoginUserSecurity.GeneralAffairs == 1)
                {
                    return true;
                }

                // BackProcess is called here directly, and m_CloseingProcessOff below keeps
                // FormClosing from calling it a second time.
                ClsExcute.BackProcess();

                int TaisYM = DateTime.Today.Year * 100 + DateTime.Today.Month;
                SetNextProcPara(CommonMotions.LoginUserData.PersonCode, TaisYM);

                // クローズしないと選択先で「ERROR「該当行無」」になる
                m_CloseingProcessOff = true;
                Close();

                // false tells the Load handler to skip all setup.
                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On error Load also skips setup, leaving an empty form.
                return false;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            ReportPrint();
        }

        /// <summary>
        /// Switches the bottom area between print mode (grid disabled, cancel button and progress
        /// bar shown) and normal mode; the progress bar overlaps the print button's position, hence
        /// BringToFront and SendToBack.
        /// </summary>
        private void PrintButtonVisbleControl(bool bprint)
        {
            if (bprint == true)
            {
                this.dgvList.Enabled = false;
                this.btnPrint.Visible = false;
                this.btnEnd.Visible = false;
                this.btnCancel.Visible = true;
                this.PrintProgress.Visible = true;
                this.PrintProgress.BringToFront();
            }
            else
            {
                this.dgvList.Enabled = true;
                this.btnPrint.Visible = true;
                this.btnEnd.Visible = true;
                this.btnCancel.Visible = false;
                this.PrintProgress.Visible = false;
                this.PrintProgress.SendToBack();
            }
        }

        /// <summary>
        /// Runs on the UI thread: captures the month, shows the options dialog, optionally asks for
        /// a save folder, sizes the progress bar from GetDataCount and starts PrintMain on a
        /// background thread. Both dialogs are disposed in finally whether or not printing starts.
        /// </summary>
        private void ReportPrint()
        {
            FrmPrintInfomation printInfomation = new FrmPrintInfomation();
            FrmSaveFilePath SavePath = new FrmSaveFilePath();

            try
            {
                // Captured here because the worker thread reads m_TargetDate and m_TargetDateText
                // instead of the combo box.
                m_TargetDate = CommonMotions.cnvInt(comboBox1.SelectedValue);
                m_TargetDateText = comboBox1.Text;

                // 印刷条件の入力
                printInfomation.ExecuteProcNo = 15;
                printInfomation.DispString = ClsExcute.ProcessExecuteName[54].Replace("－", "");
                printInfomation.DisplayRangeStyle = 1;
                printInfomation.AttendanceMonth = m_TargetDate;
                printInfomation.ShowDialog();

                m_PrintresRet = printInfomation.EndButton;
                if (m_PrintresRet == DialogResult.Cancel)
                {
                    return;
                }

                m_PrintRange = printInfomation.PrintRange;
                m_SelDep = printInfomation.SelDep;
                m_SelPerson = printInfomation.SelPerson;
                m_ApprovalFlg = printInfomation.ApprovalData;

                // DialogResult.No from the options dialog means save to file; cancelling the
                // folder dialog stops before anything starts.
                if (m_PrintresRet == DialogResult.No)
                {
                    SavePath.SaveType = 0;
                    SavePath.ShowDialog();
                    if (SavePath.EndButton == DialogResult.Cancel)
                    {
                        return;
                    }
                    m_SelectSaveExcel = SavePath.SelectPath;
                }

                // The maximum is the number of per-row progress steps plus 10 for steps taken
                // outside those loops; GetDataCount queries the database here on the UI thread
                // before the worker starts.
                m_ProcessCount = this.GetDataCount() + 10;

                //経過バー表示 
                PrintProgress.Visible = true;
                PrintProgress.Minimum = 0;
                PrintProgress.Maximum = m_ProcessCount;
                PrintProgress.Value = 0;

                //印刷中止フラグを初期化 
                m_Canceled = false;

                //印刷中止ボタンを表示 
                PrintButtonVisbleControl(true);

                // Reset here and again at the start of PrintMain.
                m_ProgressCount = 0;
                // IsBackground lets the process exit without waiting for the worker if the
                // application ends during printing.
                workerThread = new System.Threading.Thread(PrintMain);
                workerThread.IsBackground = true;
                workerThread.Start();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                printInfomation.Dispose();
                printInfomation = null;

                SavePath.Dispose();
                SavePath = null;
            }
        }

        /// <summary>
        /// Fills s_WorkKindColor by WorkKind index; the array is static, so every instance of this
        /// form shares and rewrites it.
        /// </summary>
        private void SetWorkingColorList()
        {
            try
            {   // 明細表示と同じにする
                s_WorkKindColor[(int)WorkKind.Normal] = Color.White;  // "通常勤務";
                s_WorkKindColor[(int)WorkKind.Early] = Color.FromArgb(255, 215, 205); // "早　出";
                s_WorkKindColor[(int)WorkKind.Overtime] = Color.FromArgb(255, 185, 155); // "残　業";
                s_WorkKindColor[(int)WorkKind.Lateness] = Color.FromArgb(255, 155, 105); // "遅　刻";
                s_WorkKindColor[(int)WorkKind.Leaving] = Color.FromArgb(255, 125, 55); // "早　退";
                s_WorkKindColor[(int)WorkKind.Exit] = Color.FromArgb(255, 185, 5); // "外　出";
                s_WorkKindColor[(int)WorkKind.Paidholiday] = Color.FromArgb(192, 255, 192); // "有　休　休　暇";
                s_WorkKindColor[(int)WorkKind.Holiday] = Color.FromArgb(128, 255, 128); // "欠　勤";
                s_WorkKindColor[(int)WorkKind.Myday] = Color.Lime; // "振　替　休　日";
                s_WorkKindColor[(int)WorkKind.Dayoff] = Color.FromArgb(0, 192, 0); // "休　日　出　勤";
                s_WorkKindColor[(int)WorkKind.Substitute] = Color.Green;  // "代　休";
                s_WorkKindColor[(int)WorkKind.Holiday_] = Color.Red; // "休日";
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region "印刷処理"

        /// <summary>
        /// 出勤日報印刷処理
        /// </summary>
        public void PrintMain()
        {
            //デリゲートメソッドを格納する 
            m_progressDlg = new SetProgressValueDelegate(this.SetProgressValue);
            // Runs on the worker thread started by ReportPrint; every UI change goes through
            // this.Invoke with these delegates, which waits until the UI thread has run them.
            m_completeDlg = new ThreadCompletedDelegate(this.ThreadCompleted);
            m_canceledDlg = new ThreadCanceledDelegate(this.ThreadCanceled);

            try
            {
                //Excel操作用
                m_UsedExcel = new UsedExcel();

                //初期設定 
                m_ProgressCount = 0;
                // First of the progress steps taken outside the row loops.
                this.Invoke(m_progressDlg, ++m_ProgressCount);

                // excelアプリを開きます
                if (m_UsedExcel.ExcelBookOpen(Environment.CurrentDirectory + CommonDefine.s_ExcelOriginalFileName) == false)
                {
                    //Excel帳票取得失敗
                    m_rtAns = RetunAnswer.Answer5;
                    // The finally block still runs, so ThreadCompleted restores the buttons and
                    // shows the message it maps to Answer5.
                    return;
                }

                this.Invoke(m_progressDlg, ++m_ProgressCount);

                // Excel作成処理
                RetunAnswer retrt = PrintDetail();
                // Any result other than Answer0 from the detail writers stops before printing or
                // saving.
                if (retrt != RetunAnswer.Answer0)
                {
                    m_rtAns = retrt;
                    return;
                }

                // A cancel raised after the last row check still prevents printing or saving.
                if (m_Canceled)
                {
                    m_rtAns = RetunAnswer.Answer7;
                    return;
                }

                // Excel印刷
                if (m_PrintresRet == DialogResult.Yes)
                {
                    //印刷
                    m_UsedExcel.ExcelSheetPrint();
                }
                else if (m_PrintresRet == DialogResult.No)
                {
                    //ファイル保存
                    string filePath = m_SelectSaveExcel;
                    // Saves as "<folder>\<month text>出勤日報" only when ChkDirPath accepts the
                    // folder.
                    if (CommonMotions.ChkDirPath(filePath, true))
                    {
                        filePath += string.Format("\\{0}{1}", m_TargetDateText, s_ExcelBookName);
                        m_UsedExcel.SaveSwitch = true;
                        m_UsedExcel.ExcelSaveBook(filePath);
                    }
                }

                m_rtAns = RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                m_rtAns = RetunAnswer.Answer1;
            }
            finally
            {
                // Runs on every path out of the try, including the early returns, so the form
                // always leaves print mode and shows any error.
                this.Invoke(m_completeDlg);

                if (m_UsedExcel != null)
                {
                    m_UsedExcel.ExcelBookClose();
                }
                m_UsedExcel = null;

                m_progressDlg = null;
                m_completeDlg = null;
                m_canceledDlg = null;

                System.GC.Collect();

                // The completion message for a save is shown from this worker thread, after the UI
                // has been restored.
                if (m_PrintresRet == DialogResult.No && m_rtAns == RetunAnswer.Answer0)
                {
                    MessageBox.Show("保存が終了しました。", "終　了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 進捗ゲージの更新
        /// </summary>
        /// <param name="num"></param>
        private void SetProgressValue(int num)
        {
            // Must run on the UI thread, which is why the worker calls it only through
            // m_progressDlg with Invoke; Update forces an immediate repaint.
            PrintProgress.Value = num;
            PrintProgress.Update();
        }

        /// <summary>
        /// 進捗ゲージの更新完了時
        /// </summary>
        private void ThreadCompleted()
        {
            try
            {
                // Print mode is left first so the form is usable again before any message box
                // appears.
                PrintButtonVisbleControl(false);

                if (m_rtAns == RetunAnswer.Answer0)
                {
                    return;
                }

                string strErr = "";
                // Maps result codes to message texts; an unlisted code shows an empty message.
                switch (m_rtAns)
                {
                    case RetunAnswer.Answer1:
                        strErr = "システムエラー";
                        break;
                    case RetunAnswer.Answer2:
                        strErr = "出勤日報データ取得エラー";
                        break;
                    case RetunAnswer.Answer3:
                        strErr = "出勤日報データ印刷データ無";
                        break;
                    case RetunAnswer.Answer4:
                        strErr = "出勤交通費データ取得エラー";
                        break;
                    case RetunAnswer.Answer5:
                        strErr = "出勤交通費データ印刷データ無";
                        break;
                    case RetunAnswer.Answer6:
                        strErr = "印刷エラー";
                        break;
                    case RetunAnswer.Answer7:
                        strErr = "印刷中断";
                        break;
                    default:
                        break;
                }
                MessageBox.Show(strErr, "印刷エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                m_rtAns = RetunAnswer.Answer1;
            }
        }
        /// <summary>
        /// 印刷中止ボタンがクリックされたとき 
        /// </summary>
        private void ThreadCanceled()
        {
            //経過バー非表示
            PrintProgress.Visible = false;
            // Target of m_canceledDlg: hides the progress bar and restores the normal buttons.
            PrintButtonVisbleControl(false);
        }

        /// <summary>
        /// 印刷データ件数取得
        /// </summary>
        /// <returns></returns>
        private int GetDataCount()
        {
            // クラスのインスタンスを生成
            IOAllFreeSQL DB = new IOAllFreeSQL();
            // Sums, for every employee CreatePersonSQL would print, the rows the three print loops
            // will walk: calendar days joined with daily records, calendar days joined with
            // transport records, and notices for the month. On error it returns the total reached
            // so far.
            int Ans = 0;
            try
            {
                // 対象日付
                int nTaisYM = CommonMotions.cnvInt(comboBox1.SelectedValue);
                int Year = CommonMotions.cnvTruncate(nTaisYM / 100);
                int Month = nTaisYM % 100;
                // Last day of the selected month; the count queries use only its year and month.
                DateTime NoticyTo = DateTimeUtil.EndOfMonth(new DateTime(Year, Month, 1));
                // 対象社員一覧取得
                ArrayList alPerson = new ArrayList();
                GetPersonList(ref alPerson);

                // One connection serves all employees and is closed in finally.
                DB.connect();
                StringBuilder StrSQL = new StringBuilder();
                foreach (object[] person in alPerson)
                {
                    int PersonCode = CommonMotions.cnvInt(person[(int)PersonDataOrder.PersonCode]);
                    // 作成データ数を取得（勤怠日報）
                    StrSQL.Clear();
                    StrSQL.Append(CreateCountSQL01(NoticyTo, PersonCode));
                    Ans += GetParsonalCount(DB, StrSQL);

                    // 作成データ数を取得（交通費）
                    StrSQL.Clear();
                    StrSQL.Append(CreateCountSQL02(NoticyTo, PersonCode));
                    Ans += GetParsonalCount(DB, StrSQL);

                    // 作成データ数を取得（勤怠届）
                    StrSQL.Clear();
                    StrSQL.Append(CreateCountSQL03(NoticyTo, PersonCode));
                    Ans += GetParsonalCount(DB, StrSQL);
                }

                return Ans;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return Ans;
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        /// <summary>
        /// 勤怠件数取得
        /// </summary>
        /// <param name="FreeDB"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private int GetParsonalCount(IOAllFreeSQL FreeDB, System.Text.StringBuilder strSQL)
        {
            // Returns the first column of the first row; an empty result makes alPerson[0] throw,
            // which is caught and gives 0.
            int Ans = 0;
            try
            {
                ArrayList alPerson = new ArrayList();
                // 件数を取得
                FreeDB.ExecuteReader(strSQL.ToString(), ref alPerson, false);
                Ans = CommonMotions.cnvInt(((object[])alPerson[0])[0]);

                return Ans;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return Ans;
            }
        }

        /// <summary>
        /// 出勤日報件数取得SQL文
        /// </summary>
        /// <param name="WorktDate"></param>
        /// <param name="PersonCode"></param>
        /// <returns></returns>
        private string CreateCountSQL01(DateTime WorktDate, int PersonCode)
        {
            // Counts rows of the calendar and daily-record join that CreateWorkSQL also uses,
            // without its GROUP BY: each day of the month counts at least once, and a day with
            // several daily records once per record.
            StringBuilder StrSQL = new StringBuilder();
            try
            {
                StrSQL.Append("SELECT");
                StrSQL.Append(" Count(*)");
                StrSQL.Append(" FROM");
                StrSQL.Append(" (SELECT");
                StrSQL.Append("     A1.years,");
                StrSQL.Append("     A2.month,");
                StrSQL.Append("     A3.days,");
                StrSQL.Append("     CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) as d");
                // The cross join of the year, month and day tables yields every combination for
                // the selected year and month; the CAST ... IS NOT NULL filter drops combinations
                // that are not real dates, e.g., day 31 in a 30-day month, leaving one row per
                // day.
                StrSQL.Append("   FROM yearmaster as A1, monthmaster as A2, daymaster as A3");
                StrSQL.AppendFormat(" WHERE A1.years = {0}", WorktDate.Year);
                StrSQL.AppendFormat(" AND A2.month = {0}", WorktDate.Month);
                StrSQL.Append("       AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) IS NOT NULL) t1");
                StrSQL.Append("  LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d");
                StrSQL.Append("  LEFT JOIN ATTENDANCEDAILYDATA D");
                StrSQL.AppendFormat(" ON D.PERSONCODE = {0}", PersonCode);
                StrSQL.Append("       AND D.ATTENDANCEDATE = t1.d");
                StrSQL.Append("  LEFT JOIN attendancenoticelink As E");
                StrSQL.Append("       ON E.PersonCode = D.PersonCode");
                StrSQL.Append("       AND DATE(E.DailyDate) = DATE(D.AttendanceDate)");
                StrSQL.Append("       AND E.SeqNo = D.SeqNo");
                StrSQL.Append("  LEFT JOIN personapproval As F");
                StrSQL.AppendFormat(" ON F.PERSONCODE = {0}", PersonCode);
                StrSQL.Append("       And");
                // Chooses the per-row approval code from the record's work kind: WorkKindFlg 1
                // (Normal + 1) uses 14, 2 (Early + 1) uses 15, and so on to 10 (Dayoff + 1) with
                // 18; a kind with no WHEN matches no approval row.
                StrSQL.AppendFormat("     Case When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Normal + 1, 14);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Early + 1, 15);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Overtime + 1, 21);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Lateness + 1, 22);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Leaving + 1, 23);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Exit + 1, 19);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Paidholiday + 1, 20);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Holiday + 1, 17);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Myday + 1, 16);
                StrSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Dayoff + 1, 18);
                StrSQL.Append("       End");
                StrSQL.Append("       And F.OrderNo = E.OrderNo");
                StrSQL.Append("       And F.SeqNo = 1");
                StrSQL.Append("  LEFT JOIN personapproval As G");
                StrSQL.AppendFormat(" ON G.PERSONCODE = {0}", PersonCode);
                StrSQL.AppendFormat(" And G.ApprovalCode = {0}", 8);
                StrSQL.Append("       And G.OrderNo = 1");
                StrSQL.Append("       And G.SeqNo = 1");

                return StrSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return StrSQL.ToString();
            }
        }

        /// <summary>
        /// 交通費件数取得SQL文
        /// </summary>
        /// <param name="WorktDate"></param>
        /// <param name="PersonCode"></param>
        /// <returns></returns>
        private string CreateCountSQL02(DateTime WorktDate, int PersonCode)
        {
            StringBuilder StrSQL = new StringBuilder();
            try
            {
                // Counts calendar days of the month joined with the employee's transport records,
                // the same rows PrintDetail2 walks through CreateSQL2; the ORDER BY does not
                // change the count.
                StrSQL.Append("SELECT count(*)");
                StrSQL.Append(" FROM");
                StrSQL.Append(" (SELECT A1.years, A2.month, A3.days, CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as  DATE) as d");
                StrSQL.Append(" FROM yearmaster as A1, monthmaster as A2, daymaster as A3");
                StrSQL.AppendFormat(" WHERE A1.years = {0}", WorktDate.Year);
                StrSQL.AppendFormat(" AND A2.month = {0}", WorktDate.Month);
                StrSQL.Append(" AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) IS NOT NULL) t1");
                StrSQL.Append(" LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d");
                StrSQL.AppendFormat(" LEFT JOIN TRANCEPORTDAILYDATA D ON  D.PERSONCODE = {0} AND D.ATTENDANCEDATE = t1.d", PersonCode);
                StrSQL.Append(" ORDER BY t1.d");

                return StrSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return StrSQL.ToString();
            }
        }

        /// <summary>
        /// 勤怠届件数取得SQL文
        /// </summary>
        /// <param name="WorktDate"></param>
        /// <param name="PersonCode"></param>
        /// <returns></returns>
        private string CreateCountSQL03(DateTime WorktDate, int PersonCode)
        {
            StringBuilder StrSQL = new StringBuilder();
            try
            {
                // Counts the employee's notices for the month; AttendanceMonth is matched as
                // yyyyMM, the month padded to two digits, so year Y and month 3 give Y followed by
                // 03.
                StrSQL.Append("SELECT count(*) From attendancenotice As A");
                StrSQL.AppendFormat(" Where PersonCode = {0}", PersonCode);
                StrSQL.AppendFormat(" And AttendanceMonth = {0}{1:00}", WorktDate.Year, WorktDate.Month);

                return StrSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return StrSQL.ToString();
            }
        }

        /// <summary>
        /// Builds the employee list for both the progress count and the printout from the stored
        /// print options rather than the combo box; its first nine columns match PersonDataOrder.
        /// </summary>
        private string CreatePersonSQL()
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();

                strSQL.Append("SELECT");
                strSQL.Append(" B.DEPARTMENTCODE"); //部署コード
                strSQL.Append(", B.DEPARTMENTSTRING");  //部署名
                strSQL.Append(", A.PERSONCODE");    //担当者コード
                strSQL.Append(", A.PERSONNAME");    //担当者名
                strSQL.Append(", ifnull(C.CNT, 0)"); //当月出勤件数
                strSQL.Append(", ifnull(D.CNT, 0)"); //当月交通費件数
                strSQL.Append(", ifnull(E.APPROVALSTATUS, 4)"); //月次承認ステータス
                strSQL.Append(", ifnull(HHH.HCount, 0)"); //稼働日数
                strSQL.Append(", ifnull(OverTime.OSum, 0)"); //時間外
                strSQL.Append(" FROM PERSONINCHARGEMASTER A");
                // Unlike CreateSQL, the department here is the employee's own DEPARTMENTCODE, not
                // the dated assignment.
                strSQL.Append(" LEFT JOIN DEPARTMENTMASTER B ON B.DEPARTMENTCODE = A.DEPARTMENTCODE");
                strSQL.Append(" LEFT JOIN (SELECT CX.PERSONCODE, COUNT(*) CNT FROM ATTENDANCEDAILYDATA CX");
                strSQL.AppendFormat("      WHERE DATE_FORMAT(CX.AttendanceDate, '%Y%m') = '{0}'", m_TargetDate);
                strSQL.Append("            GROUP BY CX.PERSONCODE) C ON C.PERSONCODE = A.PERSONCODE");
                strSQL.Append(" LEFT JOIN (SELECT DX.PERSONCODE, COUNT(*) CNT FROM TRANCEPORTDAILYDATA DX");
                strSQL.AppendFormat("      WHERE DATE_FORMAT(DX.AttendanceDate, '%Y%m') = '{0}'", m_TargetDate);
                strSQL.Append("            GROUP BY DX.PERSONCODE) D ON D.PERSONCODE = A.PERSONCODE");

                // With approved data only, the inner join drops every employee without an approved
                // monthly record for the month.
                if (m_ApprovalFlg)
                {
                    strSQL.Append(" INNER JOIN");
                }
                else
                {
                    strSQL.Append(" LEFT JOIN");
                }
                strSQL.Append("          PERSONAPPROVAL E ON E.PERSONCODE = A.PERSONCODE");
                strSQL.AppendFormat("                      AND E.APPROVALCODE = {0}", 8);
                strSQL.AppendFormat("                      AND E.OrderDate = {0}", m_TargetDate);
                strSQL.Append("                            AND E.ORDERNO = 1 AND E.SEQNO = 1");
                strSQL.AppendFormat("                      AND E.APPROVALSTATUS = {0}", (int)CommonDefine.ApprovalStatus.Approved);

                // 稼働日数
                int OrderDate = m_TargetDate * 100 + 1;
                // These inner joins leave out employees with no daily record from the first of the
                // month up to yesterday; HCount is computed from today's day of month whatever
                // month is selected.
                strSQL.Append(" INNER JOIN (Select HH.PersonCode, CAST(DATE_FORMAT(NOW(), '%d') AS SIGNED) - HH.HCnt As HCount");
                strSQL.Append("                   From (");
                strSQL.Append("                          Select H.PersonCode, count(DISTINCT DATE(H.AttendanceDate)) As HCnt From attendancedailydata As H");
                strSQL.AppendFormat("                           Where (DATE('{0}') <= DATE(H.AttendanceDate)", OrderDate);
                strSQL.Append("                                 And DATE(H.AttendanceDate) <= DATE(DATE_SUB(NOW(), interval 1 DAY)))");
                strSQL.Append("                                 Group by H.PersonCode) As HH) As HHH ON HHH.PersonCode = A.PersonCode");

                // 時間外
                strSQL.Append(" INNER JOIN (Select OverSum.PersonCode, sum(OverSum.OvertimeWA) As OSum From  attendancedailydata As OverSum");
                strSQL.AppendFormat("                           Where (DATE('{0}') <= DATE(OverSum.AttendanceDate)", OrderDate);
                strSQL.Append("                                 And DATE(OverSum.AttendanceDate) <= DATE(DATE_SUB(NOW(), interval 1 DAY)))");
                strSQL.Append("                                 Group by PersonCode) As OverTime On OverTime.PersonCode = A.PersonCode");

                strSQL.Append(" WHERE");
                if (CommonMotions.LoginUserData.PersonCode != CommonDefine.AdminCode)
                {
                    strSQL.Append(" A.DEPARTMENTCODE IN (SELECT DEPARTMENTCODE FROM PERSONDEPARTMENTMASTER F");
                    strSQL.AppendFormat(" WHERE F.PERSONCODE = {0})", CommonMotions.LoginUserData.PersonCode);
                    strSQL.Append(" AND");
                }
                strSQL.AppendFormat(" A.EMPLOYEECLASSFLG = {0}", 1); //専属手動
                strSQL.Append("       AND A.WorkingCode != 0");

                // ユーザー設定　部署と担当者
                if (m_PrintRange == 1)
                {
                    // A value of 0 or below leaves that field unfiltered.
                    if (m_SelPerson > 0)
                    {
                        strSQL.AppendFormat(" And A.PersonCode = {0}", m_SelPerson);
                    }

                    if (m_SelDep > 0)
                    {
                        strSQL.AppendFormat(" And A.DepartmentCode = {0}", m_SelDep);
                    }
                }
                // 稼働日数と時間外のために
                strSQL.Append(" Group by B.DEPARTMENTCODE, A.PERSONCODE");

                strSQL.Append(" ORDER BY B.DisplayOrder ASC, A.DISPLAYORDER ASC");

                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On error an empty string is returned, so the query fails and the list stays
                // empty.
                return string.Empty;
            }
        }

        /// <summary>
        /// Clears ManList and fills it with one object[] per employee; on failure it stays empty or
        /// partly filled and callers simply print fewer employees.
        /// </summary>
        private void GetPersonList(ref ArrayList ManList)
        {
            // クラスのインスタンスを生成
            IOAttendanceDailyData DB = new IOAttendanceDailyData();
            try
            {
                // 印刷対象の社員一覧を取得
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(CreatePersonSQL());

                ManList.Clear();
                DB.ExecuteReader(strSQL.ToString(), ref ManList, true);
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        /// <summary>
        /// Builds the per-employee daily detail for one month: a row for each calendar day,
        /// repeated for each daily record (SeqNo) that day, with holiday, times as text, work kind,
        /// hours, certified overtime, comment, linked notice order (-1 when none) and row and
        /// monthly approval statuses (0 when missing).
        /// </summary>
        private void CreateWorkSQL(ref StringBuilder strSQL, DateTime WorktDate, int PersonCode)
        {
            try
            {
                strSQL.Append("SELECT");
                strSQL.Append(" t1.d");
                strSQL.Append(" , DATE_FORMAT(C.HOLIDAY, '%Y/%m/%d') HOLIDAY");
                strSQL.Append(" , D.ConstructionCode");
                strSQL.Append(" , D.ACTIONRESULT");
                strSQL.Append(" , DATE_FORMAT(D.StartTime, '%Y/%m/%d %H:%i:%s') As StartTime");
                strSQL.Append(" , DATE_FORMAT(D.CompTime, '%Y/%m/%d %H:%i:%s') As CompTime");
                strSQL.Append(" , D.WorkKindFlg");
                strSQL.Append(" , D.DAYTIMES");
                strSQL.Append(" , D.OvertimeWA");   // 時間外認定 
                strSQL.Append(" , D.WORKINGCOMMENT");
                strSQL.Append(" , ifnull(E.OrderNo, -1) As OrderNo");
                strSQL.Append(" , D.SeqNo");
                strSQL.Append(" , ifnull(G.ApprovalStatus, 0) As AllAppStat");
                strSQL.Append(" , ifnull(F.ApprovalStatus, 0) As RowAppStat");
                strSQL.Append(" FROM");
                strSQL.Append(" (SELECT");
                strSQL.Append("     A1.years,");
                strSQL.Append("     A2.month,");
                strSQL.Append("     A3.days,");
                strSQL.Append("     CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) as d");
                strSQL.Append("   FROM yearmaster as A1, monthmaster as A2, daymaster as A3");
                strSQL.AppendFormat(" WHERE A1.years = {0}", WorktDate.Year);
                strSQL.AppendFormat(" AND A2.month = {0}", WorktDate.Month);
                strSQL.Append("       AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) IS NOT NULL) t1");
                strSQL.Append("  LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d");
                strSQL.Append("  LEFT JOIN ATTENDANCEDAILYDATA D");
                strSQL.AppendFormat(" ON D.PERSONCODE = {0}", PersonCode);
                strSQL.Append("       AND D.ATTENDANCEDATE = t1.d");
                strSQL.Append("  LEFT JOIN attendancenoticelink As E");
                strSQL.Append("       ON E.PersonCode = D.PersonCode");
                strSQL.Append("       AND DATE(E.DailyDate) = DATE(D.AttendanceDate)");
                strSQL.Append("       AND E.SeqNo = D.SeqNo");
                strSQL.Append("  LEFT JOIN personapproval As F");
                strSQL.AppendFormat(" ON F.PERSONCODE = {0}", PersonCode);
                strSQL.Append("       And");
                strSQL.AppendFormat("     Case When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Normal + 1, 14);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Early + 1, 15);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Overtime + 1, 21);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Lateness + 1, 22);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Leaving + 1, 23);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Exit + 1, 19);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Paidholiday + 1, 20);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Holiday + 1, 17);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Myday + 1, 16);
                strSQL.AppendFormat("     When D.WorkKindFlg = {0} Then F.ApprovalCode = {1}", (int)WorkKind.Dayoff + 1, 18);
                strSQL.Append("       End");
                strSQL.Append("       And F.OrderNo = E.OrderNo");
                strSQL.Append("       And F.SeqNo = 1");
                strSQL.Append("  LEFT JOIN personapproval As G");
                strSQL.AppendFormat(" ON G.PERSONCODE = {0}", PersonCode);
                strSQL.AppendFormat(" And G.ApprovalCode = {0}", 8);
                strSQL.Append("       And G.OrderNo = 1");
                strSQL.Append("       And G.SeqNo = 1");

                // Grouping by date and ifnull(SeqNo, 0) keeps a day without records as one row and
                // records with different sequence numbers apart; ordering by date then SeqNo lets
                // PrintDetail detect date changes row by row.
                strSQL.Append(" Group By D.PERSONCODE, t1.d, ifnull(D.SeqNo, 0)");
                strSQL.Append(" ORDER BY t1.d, D.SEQNO");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 社用車燃料単価、倉庫距離set
        /// </summary>
        private void SetAttendanceCosts()
        {
            try
            {
                // Read from the system master once per print run, at the start of PrintDetail.
                m_FuelCost = CommonMotions.SystemMasterData.FuelPrice;          //燃料単価
                m_MyWareHouseDistance = CommonMotions.SystemMasterData.AreaDistance;       //倉庫距離
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 社員別コストset
        /// </summary>
        /// <param name="PersonCode"></param>
        private void SetPersonalCosts(int PersonCode)
        {
            // クラスのインスタンスを生成
            IOMPersonInCharge DB = new IOMPersonInCharge();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                // Reloads m_ManDataRec for this employee and takes the commute distance and
                // commute cost the transport sheet uses.
                strSQL.Append(DB.CreatePrimarykeyString(PersonCode));

                DB.SelectAction(strSQL.ToString(), ref m_ManDataRec, true);
                m_MyOfficeDistance = m_ManDataRec.CommutingDistance;              //通勤距離
                m_MyTransportCosts = m_ManDataRec.CommuteCosts;                    //通勤費
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        /// <summary>
        /// Appends one CalenderDate per real date of the month, in date order, with its weekday and
        /// the holiday-calendar value; ClList is not cleared here.
        /// </summary>
        private void GetPlusDayOfWeekDate(ref List<CalenderDate> ClList, DateTime WorktDate)
        {
            // クラスのインスタンスを生成
            IOAllFreeSQL DB = new IOAllFreeSQL();
            try
            {
                // カレンダーの取得
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("SELECT * FROM");
                strSQL.Append(" (SELECT");
                strSQL.Append("     A1.years,");
                strSQL.Append("     A2.month,");
                strSQL.Append("     A3.days,");
                strSQL.Append("     CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) as d,");
                strSQL.Append("     WeekDay(CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE)) as DayWeek");
                strSQL.Append("   FROM yearmaster as A1, monthmaster as A2, daymaster as A3");
                strSQL.AppendFormat(" WHERE A1.years = {0}", WorktDate.Year);
                strSQL.AppendFormat(" AND A2.month = {0}", WorktDate.Month);
                strSQL.Append("       AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) IS NOT NULL) t1");
                strSQL.Append("  LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d");
                strSQL.Append(" ORDER BY t1.d");

                ArrayList alDates = new ArrayList();
                DB.ExecuteReader(strSQL.ToString(), ref alDates, true);
                if (alDates.Count < 1)
                {
                    return;
                }

                foreach (object[] objItem in alDates)
                {
                    CalenderDate NewCale = new CalenderDate();
                    NewCale.Year = CommonMotions.cnvInt(objItem[0]);
                    NewCale.Month = CommonMotions.cnvInt(objItem[1]);
                    NewCale.Day = CommonMotions.cnvInt(objItem[2]);
                    NewCale.Date = CommonMotions.cnvDate(objItem[3]);
                    NewCale.DayOfWeek = CommonMotions.cnvInt(objItem[4]);
                    // objItem[5] is the first column of HOLIDAYCALENDERMASTER in the SELECT *
                    // result; it is null when no calendar row matches the date.
                    NewCale.Holiday = CommonMotions.cnvDate(objItem[5]);

                    ClList.Add(NewCale);
                }
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        /// <summary>
        /// Counts days of the month with no holiday-calendar entry whose weekday flag in
        /// m_WorkingDataRec is not 1; index 0 is Monday to match MySQL WEEKDAY. With only SatValue
        /// and SunValue set to 1 and no calendar rows, every Monday to Friday counts. Errors return
        /// 0.
        /// </summary>
        private int GetWorkingDayCount(DateTime WorktDate)
        {
            try
            {
                // カレンダーの取得
                List<CalenderDate> ClArr = new List<CalenderDate>();
                GetPlusDayOfWeekDate(ref ClArr, WorktDate);

                bool[] WorkingDay = new bool[7];

                // 曜日の設定
                if (m_WorkingDataRec.MonValue == 1)
                {
                    WorkingDay[0] = true;
                }

                if (m_WorkingDataRec.TueValue == 1)
                {
                    WorkingDay[1] = true;
                }

                if (m_WorkingDataRec.WedValue == 1)
                {
                    WorkingDay[2] = true;
                }

                if (m_WorkingDataRec.ThuValue == 1)
                {
                    WorkingDay[3] = true;
                }

                if (m_WorkingDataRec.FriValue == 1)
                {
                    WorkingDay[4] = true;
                }

                if (m_WorkingDataRec.SatValue == 1)
                {
                    WorkingDay[5] = true;
                }

                if (m_WorkingDataRec.SunValue == 1)
                {
                    WorkingDay[6] = true;
                }

                int Ans = 0;

                foreach (CalenderDate CaleItem in ClArr)
                {
                    if (CaleItem.Holiday.Date == DateTime.MinValue && !WorkingDay[CaleItem.DayOfWeek])
                    {
                        Ans += 1;
                    }
                }

                return Ans;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// For each employee in the print list it loads personal settings, writes a daily report
        /// sheet from CreateWorkSQL rows with page breaks, date merging and three time totals, then
        /// calls PrintDetail2 and PrintDetail3. It returns the first failing result, Answer7 on
        /// cancel, Answer1 on an exception.
        /// </summary>
        private RetunAnswer PrintDetail()
        {
            // クラスのインスタンスを生成
            IOAttendanceDailyData AttendDB = new IOAttendanceDailyData();
            try
            {
                // 交通費スタンダード設定バリュー
                SetAttendanceCosts();

                // 帳票明細のための社員一覧を取得
                ArrayList manList = new ArrayList();
                GetPersonList(ref manList);
                // 休日明細数
                int nHolidayLineCount = 0;

                StringBuilder strSQL = new StringBuilder();
                ArrayList alItemList = new ArrayList();

                int TaisYM = m_TargetDate;
                // First day of the selected month; only its year and month reach the SQL builders.
                DateTime WorktDate = new DateTime(CommonMotions.cnvTruncate(TaisYM / 100), TaisYM % 100, 1);

                // Running totals for one employee: [0] worked time, [1] overtime from clock times,
                // [2] certified overtime; cleared for each employee.
                TimeSpan[] StWorkTimes = new TimeSpan[3];

                foreach (object[] objMan in manList)
                {
                    // 社員コード
                    int PersonCode = CommonMotions.cnvInt(objMan[(int)PersonDataOrder.PersonCode]);

                    // 社員別設定
                    if (SetPersonalData(PersonCode) == false)
                    {
                        // An employee whose person or working-time record cannot be read gets no
                        // sheets at all.
                        continue;
                    }

                    // 社員別検索SQL作成
                    strSQL.Clear();
                    CreateWorkSQL(ref strSQL, WorktDate, PersonCode);

                    // 明細項目データ取得
                    alItemList.Clear();
                    // The same list object is cleared and refilled for each employee.
                    AttendDB.ExecuteReader(strSQL.ToString(), ref alItemList, true);

                    // シート名
                    string sheetName = string.Format("出勤日報 {0}", CommonMotions.cnvString(objMan[(int)PersonDataOrder.PersonName]));

                    // Excelファイルからシートを取得
                    m_UsedExcel.ExcelSheetGet(s_SheetName[(int)SheetNameDef.出勤日報表紙], true, sheetName);

                    // ヘッダー部分
                    //対象年月
                    m_UsedExcel.ExcelCellSet("C5", m_TargetDateText);
                    //部署名
                    m_UsedExcel.ExcelCellSet("I5", CommonMotions.cnvString(objMan[(int)PersonDataOrder.DepartmentString]));
                    //担当者名
                    m_UsedExcel.ExcelCellSet("S5", CommonMotions.cnvString(objMan[(int)PersonDataOrder.PersonName]));

                    // 日数
                    int calOfWorkingDay = GetWorkingDayCount(WorktDate);
                    // U3 shows the count from GetWorkingDayCount, which reads m_WorkingDataRec
                    // loaded by SetPersonalData above.
                    m_UsedExcel.ExcelCellSet("U3", string.Format("{0}日", calOfWorkingDay));

                    // 明細部分
                    int hRow = s_FirstHeadrLine;
                    // hRowIni is the first row of the current date group; BorderAndJoinCell merges
                    // from it and then moves it to the row it is given.
                    int hRowIni = hRow;
                    int NoCnt = 1;       // ページ数
                    // AllDetailRow starts at 1 and rises after each written row, so the page
                    // breaks once 31 rows (rows 8 to 38) fill the first page, or 36 a later one.
                    int AllDetailRow = 1;    // ページ内の明細行数
                    int DetailRow = s_DetailRow1;    // 1ページ当たりの明細行数
                    DateTime tmpNowDate = DateTime.MinValue;
                    Array.Clear(StWorkTimes, 0, StWorkTimes.Length);   // 配列のInitialize

                    // 出勤日報作成
                    foreach (object[] objItems in alItemList)
                    {
                        // 本日
                        DateTime DispDate = CommonMotions.cnvDate(objItems[(int)ReadPrintDataOrder.YMD]);
                        // 休み表示用
                        string Holiday = CommonMotions.cnvString(objItems[(int)ReadPrintDataOrder.Holiday]);
                        // 作業内容
                        string ActCotent = CommonMotions.cnvString(objItems[(int)ReadPrintDataOrder.ActionResult]);
                        // 日付・曜日
                        string DayText = string.Format("{0}日", DispDate.Day.ToString());
                        // Full weekday name in the current culture.
                        string WeekText = DispDate.ToString("dddd");
                        // 勤務区分
                        int WKindFlg = CommonMotions.cnvInt(objItems[(int)ReadPrintDataOrder.WorkingKind]);
                        // 開始時間
                        string StartTime = string.Empty;
                        DateTime StratDay = CommonMotions.cnvDate(objItems[(int)ReadPrintDataOrder.StartTime]);
                        // A missing time converts to DateTime.MinValue and the cell stays blank.
                        if (StratDay != DateTime.MinValue)
                        {
                            StartTime = StratDay.ToShortTimeString();
                        }
                        // 終了時間
                        string ComTime = string.Empty;
                        DateTime CompDay = CommonMotions.cnvDate(objItems[(int)ReadPrintDataOrder.CompTime]);
                        if (CompDay != DateTime.MinValue)
                        {
                            ComTime = CompDay.ToShortTimeString();
                        }

                        bool isFirst = false;
                        // Second and later records of the same day leave date and weekday empty; a
                        // new date marks the row where the previous date's group ends.
                        if (DispDate == tmpNowDate)  //日付が同じ
                        {
                            DayText = string.Empty;
                            WeekText = string.Empty;
                        }
                        else
                        {
                            tmpNowDate = DispDate;  //日付が変わった
                            isFirst = true;     // 対象日付結合の基準を設定
                        }

                        m_UsedExcel.ExcelCellSet(string.Format("A{0}", hRow), DayText);
                        m_UsedExcel.ExcelCellSet(string.Format("B{0}", hRow), WeekText);

                        m_UsedExcel.ExcelCellSet(string.Format("D{0}", hRow), ActCotent);

                        // 勤務区分
                        m_UsedExcel.ExcelCellSet(string.Format("N{0}", hRow), string.Empty);
                        m_UsedExcel.ExcelCellSet(string.Format("P{0}", hRow), StartTime);
                        m_UsedExcel.ExcelCellSet(string.Format("R{0}", hRow), ComTime);

                        //作業区分補正(残業、遅刻、早退、休日、代休等)
                        int CnstrFlg = CommonMotions.cnvInt(objItems[(int)ReadPrintDataOrder.ConstrCode]);
                        // hani is 1, -1 or 0 from SetWorkingKindCorrection; only 1 adds to the
                        // totals below, so kinds such as lateness are left out of the totals
                        // rather than subtracted.
                        int hani = SetWorkingKindCorrection(WKindFlg, CnstrFlg);

                        // 作業時間
                        decimal XWorkTimes = CommonMotions.cnvDecimal(objItems[(int)ReadPrintDataOrder.WorkingTime]);

                        TimeSpan WorkTimes = CommonMotions.cnvDecimal2TimeSpan(XWorkTimes);
                        // T shows the signed time from SetSetWorkingTime, e.g., 7:30 for normal
                        // work and -1:00 for an hour of lateness.
                        m_UsedExcel.ExcelCellSet(string.Format("T{0}", hRow), SetSetWorkingTime(WKindFlg, WorkTimes, CnstrFlg));
                        if (hani > 0)
                        {
                            StWorkTimes[0] += WorkTimes;    // +-を考慮しない
                        }

                        // 時間外
                        m_UsedExcel.ExcelCellSet(string.Format("V{0}", hRow), PrintWorkingOut(StartTime, ComTime, WKindFlg, XWorkTimes));
                        // The h:mm text becomes h.mm (e.g., "1:45" to "1.45"), the same
                        // hours.minutes decimal form as the stored times, before conversion to a
                        // TimeSpan.
                        string OtTm = PrintWorkingOut(StartTime, ComTime, WKindFlg, XWorkTimes).Replace(":", ".");
                        TimeSpan OTime = CommonMotions.cnvDecimal2TimeSpan(CommonMotions.cnvDecimal(OtTm));
                        if (hani > 0)
                        {
                            StWorkTimes[1] += OTime;    // +-を考慮しない
                        }

                        // 時間外認定
                        TimeSpan ONTime = CommonMotions.cnvDecimal2TimeSpan(CommonMotions.cnvDecimal(objItems[(int)ReadPrintDataOrder.Certification]));
                        // For kind 9 (Dayoff) the certified time is the working time itself.
                        if (WKindFlg == 9)
                        {
                            ONTime = CommonMotions.cnvTimeSpan(SetSetWorkingTime(WKindFlg, WorkTimes, CnstrFlg));
                        }
                        // X is written only on rows that show overtime in V.
                        if (PrintWorkingOut(StartTime, ComTime, WKindFlg, XWorkTimes).Length > 0)
                        {
                            m_UsedExcel.ExcelCellSet(string.Format("X{0}", hRow), string.Format("{0}:{1:00}", ONTime.Hours, ONTime.Minutes));
                        }
                        if (hani > 0)
                        {
                            StWorkTimes[2] += ONTime;    // +-を考慮しない
                        }

                        // コメント
                        m_UsedExcel.ExcelCellSet(string.Format("Z{0}", hRow), CommonMotions.cnvString(objItems[(int)ReadPrintDataOrder.Comment]));
                        // A date with no holiday-calendar row still counts as a holiday when
                        // MasterHolidayCheck says so for the employee's working-time record.
                        if (Holiday.Length == 0 && CommonMotions.MasterHolidayCheck(DispDate, m_WorkingDataRec))
                        {
                            Holiday = DispDate.ToShortDateString();
                        }

                        // 勤務区分 白黒
                        if (Holiday.Length > 0)
                        {
                            // A holiday row with kind 0 is shown as Holiday_ (休日).
                            if (WKindFlg == 0)
                            {
                                WKindFlg = (int)WorkKind.Holiday_;
                            }
                            SetPrintHolidayColor(WKindFlg, hRow);
                            nHolidayLineCount++;  // 休日
                        }
                        // Runs after SetPrintHolidayColor, so its label and colours are what stays
                        // in N:O; for Holiday_ that is black text on red.
                        SetPrintWorkingKindColor(hRow, WKindFlg);

                        // 欠勤に休日
                        if (8 == WKindFlg && CnstrFlg < 0)
                        {
                            // Kind 8 (Myday) with a negative construction code gets 休 appended to
                            // the label already in N.
                            string cWord = m_UsedExcel.ExcelCellGet(string.Format("N{0}", hRow));
                            m_UsedExcel.ExcelCellSet(string.Format("N{0}", hRow), string.Format("{0}休", cWord));
                        }

                        if (Holiday.Length > 0)
                        {
                            nHolidayLineCount++; // 通常勤務(休み明細)
                        }

                        // 対象日付を連結
                        if (isFirst == true)
                        {
                            // On the first row of a new date this closes the previous date's group
                            // (rows hRowIni to hRow - 1); on the very first row both are equal and
                            // a one-row merge is made.
                            BorderAndJoinCell(ref hRowIni, hRow);
                        }

                        // nHCnt below is where detail would start if the pages had no headers in
                        // between, so hRow - nHCnt is the number of rows written so far, e.g., 39
                        // - 8 = 31 after a full first page; a break happens only while rows
                        // remain.
                        hRow++;
                        AllDetailRow++;
                        // ヘッダー位置(※シート上の行No)
                        int nHCnt = s_FirstHeadrLine + (s_SecondHeadrLine * (NoCnt - 1));
                        // 1ページあたりの明細数を超えたとき改頁
                        if (AllDetailRow > DetailRow && alItemList.Count - (hRow - nHCnt) > 0)
                        {
                            // 対象日付を連結
                            BorderAndJoinCell(ref hRowIni, hRow);

                            // テンプレートから改行分のシートを取得
                            string Range1 = string.Format("{0}:{1}", 1, s_DetailNumberOfRow + 1);

                            // Page NoCnt's break copies template rows 1 to 40 to rows 39*NoCnt+1
                            // to 39*(NoCnt+1)+1 and extends the print area to row 39*(NoCnt+1).
                            // After the first page that is rows 40 to 79 and A1:AE78; the header
                            // goes in row 40 and detail resumes at row 43.
                            int hRow1 = (s_DetailNumberOfRow * NoCnt) + 1;
                            int hRow2 = (s_DetailNumberOfRow * (NoCnt + 1));

                            string Range2 = string.Format("{0}:{1}", hRow1, hRow2 + 1);
                            string PrintArea = string.Format("$A$1:$AE${0}", hRow2);

                            m_UsedExcel.ExcelSheetGet(s_SheetName[(int)SheetNameDef.出勤日報], false, "");
                            m_UsedExcel.ExcelCopyRow(Range1, Range2, PrintArea, NoCnt + 1);

                            hRow = (s_DetailNumberOfRow * NoCnt) + 1;
                            //対象年月
                            m_UsedExcel.ExcelCellSet(string.Format("C{0}", hRow), m_TargetDateText);
                            //部署名
                            m_UsedExcel.ExcelCellSet(string.Format("I{0}", hRow), CommonMotions.cnvString(objMan[(int)PersonDataOrder.DepartmentString]));
                            //担当者名
                            m_UsedExcel.ExcelCellSet(string.Format("S{0}", hRow), CommonMotions.cnvString(objMan[(int)PersonDataOrder.PersonName]));

                            // Later pages use the 36-row limit and restart the per-page row
                            // counter.
                            DetailRow = s_DetailRow2;
                            AllDetailRow = 1;

                            // Detail on the new page starts 4 rows into its block, below the
                            // copied header rows.
                            hRow = (s_DetailNumberOfRow * NoCnt) + s_SecondHeadrLine;
                            hRowIni = hRow;
                            NoCnt++;

                            // 日付初期化
                            tmpNowDate = DateTime.MinValue;
                        }

                        // キャンセルされた場合ループを抜ける
                        if (m_Canceled)
                        {
                            // Cancel is checked once per written row; PrintMain then closes the
                            // partly built workbook without printing or saving.
                            return RetunAnswer.Answer7;
                        }

                        // 進捗
                        this.Invoke(m_progressDlg, ++m_ProgressCount);
                    }

                    // Totals and the last date merge are written only when the employee had detail
                    // rows.
                    if (alItemList.Count > 0)
                    {
                        // sum
                        int hw2 = s_DetailNumberOfRow * NoCnt;

                        // Totals go in the last row of the last page block (39 × page count) as
                        // text; the leading apostrophe keeps Excel from reinterpreting "h:mm".
                        // Hours come from TotalHours, so 170 hours 5 minutes prints as 170:05.
                        m_UsedExcel.ExcelCellSet(string.Format("T{0}", hw2), string.Format("'{0}:{1:00}", CommonMotions.cnvTruncate(StWorkTimes[0].TotalHours), StWorkTimes[0].Minutes.ToString("00")));
                        m_UsedExcel.ExcelCellSet(string.Format("V{0}", hw2), string.Format("'{0}:{1:00}", CommonMotions.cnvTruncate(StWorkTimes[1].TotalHours), StWorkTimes[1].Minutes.ToString("00")));
                        m_UsedExcel.ExcelCellSet(string.Format("X{0}", hw2), string.Format("'{0}:{1:00}", CommonMotions.cnvTruncate(StWorkTimes[2].TotalHours), StWorkTimes[2].Minutes.ToString("00")));

                        // 対象日付を連結
                        BorderAndJoinCell(ref hRowIni, hRow);

                        // 10進数表記の合計
                        decimal xAns;
                        // The row below shows the same totals as decimal hours: minutes / 60 kept
                        // to two decimals, so 10 hours 45 minutes gives 0.75 and is written as
                        // 10.75.
                        xAns = CommonMotions.cnvDecimal(StWorkTimes[0].Minutes / 60d);
                        xAns = (CommonMotions.DecimalRoundUp(xAns, 2) % 1) * 100;
                        m_UsedExcel.ExcelCellSet(string.Format("T{0}", hw2 + 1), string.Format("'{0}.{1:00}", CommonMotions.cnvTruncate(StWorkTimes[0].TotalHours), xAns.ToString("00")));
                        xAns = CommonMotions.cnvDecimal(StWorkTimes[1].Minutes / 60d);
                        xAns = (CommonMotions.DecimalRoundUp(xAns, 2) % 1) * 100;
                        m_UsedExcel.ExcelCellSet(string.Format("V{0}", hw2 + 1), string.Format("'{0}.{1:00}", CommonMotions.cnvTruncate(StWorkTimes[1].TotalHours), xAns.ToString("00")));
                        xAns = CommonMotions.cnvDecimal(StWorkTimes[2].Minutes / 60d);
                        xAns = (CommonMotions.DecimalRoundUp(xAns, 2) % 1) * 100;
                        m_UsedExcel.ExcelCellSet(string.Format("X{0}", hw2 + 1), string.Format("'{0}.{1:00}", CommonMotions.cnvTruncate(StWorkTimes[2].TotalHours), xAns.ToString("00")));
                    }

                    // 出勤交通費
                    RetunAnswer rtCost = PrintDetail2(objMan);
                    // Transport and notice sheets follow the daily sheet for each employee; a
                    // failure in either stops the whole run.
                    if (rtCost != RetunAnswer.Answer0)
                    {
                        m_rtAns = rtCost;
                        return rtCost;
                    }

                    // 勤怠届・承認欄
                    RetunAnswer rtNotice = PrintDetail3(objMan);
                    if (rtNotice != RetunAnswer.Answer0)
                    {
                        m_rtAns = rtNotice;
                        return rtNotice;
                    }
                }

                return RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return RetunAnswer.Answer1;
            }
            finally
            {
                AttendDB.close();
                AttendDB = null;
            }
        }

        /// <summary>
        /// 同一日付の明細セルを結合
        /// </summary>
        /// <param name="JoinStRow">始まり行番号</param>
        /// <param name="JoinEdRow">終わり行番号</param>
        private void BorderAndJoinCell(ref int JoinStRow, int JoinEdRow)
        {
            try
            {
                string stCell = string.Empty;
                string edCell = string.Empty;
                int oneUp = 0;
                // JoinEdRow is the first row after the group, so the group ends one row earlier;
                // when both are equal the single row is used. Start 8 and end 11 merges rows 8 to
                // 10.
                if (JoinStRow == JoinEdRow)
                {
                    oneUp = JoinEdRow;
                }
                else
                {
                    oneUp = JoinEdRow - 1;
                }

                // 対象日付
                stCell = string.Format("A{0}", JoinStRow);
                edCell = string.Format("A{0}", oneUp);
                // Merges the date column A and the weekday area B:C, then puts dashed inner
                // horizontal borders across the work-content area D:M.
                m_UsedExcel.ExcelCellMerge(stCell, edCell);

                // 曜日
                stCell = string.Format("B{0}", JoinStRow);
                edCell = string.Format("C{0}", oneUp);
                m_UsedExcel.ExcelCellMerge(stCell, edCell);

                // 作業内容
                stCell = string.Format("D{0}", JoinStRow);
                edCell = string.Format("M{0}", oneUp);
                List<KeyValuePair<int, int>> keyValuePairs = new List<KeyValuePair<int, int>>();
                // xlInsideHorizontal, xlDash
                keyValuePairs.Add(new KeyValuePair<int, int>(12, -4115));
                m_UsedExcel.ExcelCellBorder(stCell, edCell, keyValuePairs);
                // Moves the group start to JoinEdRow so the next group begins where this one
                // stopped.
                JoinStRow = JoinEdRow;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Loads the employee, the working-time record named by the employee's WorkingCode, and its
        /// breaks into the shared fields; returns false when either of the first two lookups fails
        /// or anything throws.
        /// </summary>
        private bool SetPersonalData(int PersonCode)
        {
            // クラスのインスタンスを生成
            IOMPersonInCharge ManDB = new IOMPersonInCharge();
            IOMWorkingTime WorkDB = new IOMWorkingTime();
            IOMWorkingTimeBreak BreakDB = new IOMWorkingTimeBreak();
            try
            {
                //個人情報
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(ManDB.CreatePrimarykeyString(PersonCode));
                if (ManDB.SelectAction(strSQL.ToString(), ref m_ManDataRec, true) == false)
                {
                    return false;
                }

                // 勤務時間
                strSQL.Clear();
                strSQL.Append(WorkDB.CreatePrimarykeyString(m_ManDataRec.WorkingCode));
                if (WorkDB.SelectAction(strSQL.ToString(), ref m_WorkingDataRec, true) == false)
                {
                    return false;
                }

                // 休憩時間(存在確認)
                m_WBreakDataRec.Clear();
                // Reuses the key string built for the working-time lookup; m_WBreakDataRec is
                // cleared first so breaks of the previous employee never remain.
                BreakDB.SelectAction(strSQL.ToString(), ref m_WBreakDataRec, true);

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ManDB.close();
                ManDB = null;
                WorkDB.close();
                WorkDB = null;
                BreakDB.close();
                BreakDB = null;
            }
        }

        /// <summary>
        /// 時間外計算 
        /// </summary>
        /// <param name="STime"></param>
        /// <param name="CTime"></param>
        /// <returns></returns>
        private string PrintWorkingOut(string STime, string CTime, int nWorkKind, decimal dWorkingTime = 0)
        {
            try
            {
                // 文字列を取得
                TimeSpan StTime = CommonMotions.cnvTimeSpan(STime);
                // Either time converting to TimeSpan.Zero ends here with no overtime.
                TimeSpan CoTime = CommonMotions.cnvTimeSpan(CTime);
                if (TimeSpan.Zero == StTime || TimeSpan.Zero == CoTime)
                {
                    return string.Empty;
                }

                // Overtime is the part before the standard start plus the part after the standard
                // end of m_WorkingDataRec. Standard 8:00 to 17:00 and actual 7:30 to 18:15 give
                // 0:30 + 1:15 = 1:45; a shift lying wholly before the start or after the end
                // counts in full.
                TimeSpan TWorkTime = TimeSpan.Zero;

                // 就業時間より早い
                if (StTime <= m_WorkingDataRec.StartTime.TimeOfDay)
                {
                    // 退勤が始業前
                    if (CoTime <= m_WorkingDataRec.StartTime.TimeOfDay)
                    {
                        TWorkTime += CoTime - StTime;
                    }
                    else
                    {
                        TWorkTime += m_WorkingDataRec.StartTime.TimeOfDay - StTime;
                    }
                }

                // 就業時間より遅い
                if (m_WorkingDataRec.CompTime.TimeOfDay <= CoTime)
                {
                    // 出勤が終業後
                    if (m_WorkingDataRec.CompTime.TimeOfDay <= StTime)
                    {
                        TWorkTime += CoTime - StTime;
                    }
                    else
                    {
                        TWorkTime += CoTime - m_WorkingDataRec.CompTime.TimeOfDay;
                    }
                }

                // For kind 9 (Dayoff) with a recorded working time, that time replaces the
                // clock-based figure.
                if (nWorkKind == 9 && dWorkingTime != 0)
                {
                    TWorkTime = CommonMotions.cnvDecimal2TimeSpan(dWorkingTime);
                }

                // Both times blank returns empty, checked after the kind-9 replacement.
                if (STime.Length < 1 && CTime.Length < 1)
                {
                    return string.Empty;
                }

                if (TWorkTime == TimeSpan.Zero)
                {
                    return string.Empty;
                }

                // Uses Hours, not TotalHours, so the text shows the hour part within one day.
                return string.Format("{0}:{1:00}", TWorkTime.Hours, TWorkTime.Minutes.ToString("00"));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 休日、非番時の行色付け
        /// </summary>
        /// <param name="nWorkKind"></param>
        /// <param name="RowCnt"></param>
        private void SetPrintHolidayColor(int nWorkKind, int RowCnt)
        {
            try
            {
                // foreColor 白黒
                Color Fcolor = Color.Black;
                Color BackColor = Color.White;
                // Holiday_ rows get white text on red, other kinds black on white; the kind's
                // label from FrmDRWork.s_WorkKindString goes into N.
                if (nWorkKind == (int)WorkKind.Holiday_)
                {
                    BackColor = Color.Red;
                    Fcolor = Color.White;
                }

                string Range1 = m_UsedExcel.CreateCellString("N", RowCnt);
                string Range2 = m_UsedExcel.CreateCellString("O", RowCnt);
                m_UsedExcel.ExcelCellSet(string.Format("N{0}", RowCnt), FrmDRWork.s_WorkKindString[nWorkKind]);

                // 色設定
                m_UsedExcel.ExcelCellColorSet(Range1, Range2, Fcolor, BackColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 出勤種類による色付け
        /// </summary>
        /// <param name="RowCnt"></param>
        /// <param name="nWorkKind"></param>
        private void SetPrintWorkingKindColor(int RowCnt, int nWorkKind)
        {
            try
            {
                // Indexed by the kind value, which must lie within s_WorkKindColor; an
                // out-of-range kind throws here and is only logged.
                Color BackColor = s_WorkKindColor[nWorkKind];
                string Range1 = m_UsedExcel.CreateCellString("N", RowCnt);
                string Range2 = m_UsedExcel.CreateCellString("O", RowCnt);
                m_UsedExcel.ExcelCellSet(string.Format("N{0}", RowCnt), FrmDRWork.s_WorkKindString[nWorkKind]);

                // 色設定
                m_UsedExcel.ExcelCellColorSet(Range1, Range2, Color.Black, BackColor);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private string SetSetWorkingTime(int nWorkKind, TimeSpan tsWorkingTime, int nConstrCode)
        {
            try
            {
                // Under one minute gives an empty cell. Otherwise the sign tells whether the kind
                // adds or removes time: 1 hour 5 minutes of lateness gives "-1:05", early work
                // "1:05"; Myday is negative only with a negative construction code; Holiday_ and
                // unknown kinds stay empty.
                if (tsWorkingTime.TotalMinutes < 1)
                {
                    return string.Empty;
                }

                string TimeWord = string.Empty;
                // 作業区分
                switch (nWorkKind)
                {
                    case (int)WorkKind.Normal://通常勤務
                    case (int)WorkKind.Early://　早　出
                    case (int)WorkKind.Overtime://　残業
                    case (int)WorkKind.Dayoff://　休　日　出　勤
                        TimeWord = string.Format("{0}:{1:00}", tsWorkingTime.Hours, tsWorkingTime.Minutes);
                        break;
                    case (int)WorkKind.Lateness://　遅　刻
                    case (int)WorkKind.Leaving://　早　退
                    case (int)WorkKind.Exit://　外　出
                    case (int)WorkKind.Paidholiday://　有　休　休　暇
                    case (int)WorkKind.Holiday://　欠　勤
                    case (int)WorkKind.Substitute://　代　休
                        TimeWord = string.Format("-{0}:{1:00}", tsWorkingTime.Hours, tsWorkingTime.Minutes);
                        break;
                    case (int)WorkKind.Myday://　振　替　休　日
                        if (nConstrCode < 0)
                        {
                            TimeWord = string.Format("-{0}:{1:00}", tsWorkingTime.Hours, tsWorkingTime.Minutes);
                        }
                        else
                        {
                            TimeWord = string.Format("{0}:{1:00}", tsWorkingTime.Hours, tsWorkingTime.Minutes);
                        }
                        break;
                    case (int)WorkKind.Holiday_:    //休日
                        break;
                    default:
                        break;
                }
                return TimeWord;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 作業区分による 補正  1で加算、-1で減算、0で対象外
        /// </summary>
        /// <param name="nWorkKind"></param>
        /// <param name="nContrCode"></param>
        /// <returns></returns>
        private int SetWorkingKindCorrection(int nWorkKind, int nContrCode)
        {
            try
            {
                // Starts at 1, so unlisted kinds count as additions; Holiday_ gives 0. The signs
                // match those of SetSetWorkingTime.
                int Ans = 1;
                // 作業区分
                switch (nWorkKind)
                {
                    case (int)WorkKind.Normal://通常勤務
                        Ans = 1;
                        break;
                    case (int)WorkKind.Early://　早　出
                        Ans = 1;
                        break;
                    case (int)WorkKind.Overtime://　残業
                        Ans = 1;
                        break;
                    case (int)WorkKind.Lateness://　遅　刻
                        Ans = -1;
                        break;
                    case (int)WorkKind.Leaving://　早　退
                        Ans = -1;
                        break;
                    case (int)WorkKind.Exit://　外　出
                        Ans = -1;
                        break;
                    case (int)WorkKind.Paidholiday://　有　休　休　暇
                        Ans = -1;
                        break;
                    case (int)WorkKind.Holiday://　欠　勤
                        Ans = -1;
                        break;
                    case (int)WorkKind.Dayoff://　休　日　出　勤
                        Ans = 1;    // 休日出勤
                        break;
                    case (int)WorkKind.Myday://　振　替　休　日
                        Ans = 1;
                        if (nContrCode < 0)
                        {
                            Ans = -1;
                        }
                        break;
                    case (int)WorkKind.Substitute://　代　休
                        Ans = -1;
                        break;
                    case (int)WorkKind.Holiday_:    //休日
                        Ans = 0;
                        break;
                    default:
                        break;
                }
                return Ans;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// One row per calendar day of the month with the employee's transport record for that day,
        /// in GetTranceportDataOrder order; days without a record have null values.
        /// </summary>
        private void CreateSQL2(ref StringBuilder strSQL, DateTime WorktDate, int PersonCode)
        {
            // 交通費SQL文作成
            try
            {
                strSQL.Append("SELECT t1.d,");
                strSQL.Append(" DATE_FORMAT(C.HOLIDAY,'%Y/%m/%d'),");
                strSQL.Append(" D.StartDistance,");// 業務開始距離
                strSQL.Append(" D.ComplateDistance,");// 業務終了距離
                strSQL.Append(" D.TotalDistance,");// 業務走行距離
                strSQL.Append(" D.OfficeGoFlg,");// 通勤距離（通勤）
                strSQL.Append(" D.OfficeOutFlg,");// 通勤距離（帰宅）
                strSQL.Append(" D.TrancePayGoFlg,");// 交通費支給（通勤）
                strSQL.Append(" D.TrancePayOutFlg,");// 交通費支給（帰宅）
                strSQL.Append(" D.WareHouseFlg");// 倉庫移動
                strSQL.Append(" FROM");
                strSQL.Append(" (SELECT A1.years, A2.month, A3.days, CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as  DATE) as d");
                strSQL.Append(" FROM yearmaster as A1, monthmaster as A2, daymaster as A3");
                strSQL.AppendFormat(" WHERE A1.years = {0}", WorktDate.Year);
                strSQL.AppendFormat(" AND A2.month = {0}", WorktDate.Month);
                strSQL.Append(" AND CAST(CONCAT(A1.years, '/', A2.month, '/', A3.days) as DATE) IS NOT NULL) t1");
                strSQL.Append(" LEFT JOIN HOLIDAYCALENDERMASTER C ON C.HOLIDAY = t1.d");
                strSQL.AppendFormat(" LEFT JOIN TRANCEPORTDAILYDATA D ON  D.PERSONCODE = {0} AND D.ATTENDANCEDATE = t1.d", PersonCode);
                strSQL.Append(" ORDER BY t1.d");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 交通費集計部分
        /// </summary>
        /// <param name="objMan"></param>
        /// <returns></returns>
        private RetunAnswer PrintDetail2(object[] objMan)
        {
            // クラスのインスタンスを生成
            IOTranceportDailyData DB = new IOTranceportDailyData();
            // Writes one transport sheet per employee: a row per calendar day from row 6 with
            // odometer figures and 〇 marks, then distance, cost lines and their sum in the summary
            // cells.
            try
            {
                StringBuilder strSQL = new StringBuilder();
                ArrayList CostArrays = new ArrayList();

                int TaisYM = m_TargetDate;
                DateTime WorktDate = new DateTime(CommonMotions.cnvTruncate(TaisYM / 100), TaisYM % 100, 1);

                int PersonCode = CommonMotions.cnvInt(objMan[(int)PersonDataOrder.PersonCode]);
                strSQL.Clear();
                CreateSQL2(ref strSQL, WorktDate, PersonCode);

                CostArrays.Clear();
                DB.ExecuteReader(strSQL.ToString(), ref CostArrays, true);

                // 交通費の元データを設定
                SetPersonalCosts(PersonCode);

                // シート名
                string sheetName = string.Format("出勤交通費 {0}", CommonMotions.cnvString(objMan[(int)PersonDataOrder.PersonName]));

                // Excelファイルからシートを取得
                m_UsedExcel.ExcelSheetGet(s_SheetName[(int)SheetNameDef.出勤交通費], true, sheetName);

                // ヘッダー部分
                // 対象年月
                m_UsedExcel.ExcelCellSet("A1", string.Format("{0}度交通費", m_TargetDateText));

                // 部署名
                m_UsedExcel.ExcelCellSet("F2", CommonMotions.cnvString(objMan[(int)PersonDataOrder.DepartmentString]));
                //担当者名
                m_UsedExcel.ExcelCellSet("K2", CommonMotions.cnvString(objMan[(int)PersonDataOrder.PersonName]));

                // 明細部分
                int hRow = 6;
                // mdText holds the day's marks, mdValue counts marked days over the month: commute
                // in, commute out, paid commute in, paid commute out, warehouse.
                string[] mdText = new string[5] { "", "", "", "", "" };
                int[] mdValue = new int[5] { 0, 0, 0, 0, 0 };
                double TTotalDistance = 0;

                foreach (object[] objItem in CostArrays)
                {
                    // Resets only the day's marks; the counts keep growing.
                    Array.Clear(mdText, 0, 5);

                    // 通勤
                    if (CommonMotions.cnvInt(objItem[(int)GetTranceportDataOrder.OfficeGoFlg]) == 1)
                    {
                        mdText[0] = "〇";
                        mdValue[0]++;
                    }
                    // 帰宅
                    if (CommonMotions.cnvInt(objItem[(int)GetTranceportDataOrder.OfficeOutFlg]) == 1)
                    {
                        mdText[1] = "〇";
                        mdValue[1]++;
                    }
                    // 交通費通勤
                    if (CommonMotions.cnvInt(objItem[(int)GetTranceportDataOrder.TrancePayGoFlg]) == 1)
                    {
                        mdText[2] = "〇";
                        mdValue[2]++;
                    }
                    // 交通費帰宅
                    if (CommonMotions.cnvInt(objItem[(int)GetTranceportDataOrder.TrancePayOutFlg]) == 1)
                    {
                        mdText[3] = "〇";
                        mdValue[3]++;
                    }
                    // 倉庫
                    if (CommonMotions.cnvInt(objItem[(int)GetTranceportDataOrder.WareHouseFlg]) == 1)
                    {
                        mdText[4] = "〇";
                        mdValue[4]++;
                    }

                    //業務開始距離
                    m_UsedExcel.ExcelCellSet(string.Format("B{0}", hRow), CommonMotions.cnvDouble(objItem[(int)GetTranceportDataOrder.StartDistance]).ToString("#,0.0"));
                    //業務終了距離
                    m_UsedExcel.ExcelCellSet(string.Format("E{0}", hRow), CommonMotions.cnvDouble(objItem[(int)GetTranceportDataOrder.ComplateDistance]).ToString("#,0.0"));
                    //業務走行距離
                    m_UsedExcel.ExcelCellSet(string.Format("H{0}", hRow), CommonMotions.cnvDouble(objItem[(int)GetTranceportDataOrder.TotalDistance]).ToString("#,0.0"));

                    // Business distance is summed for the fuel cost line.
                    TTotalDistance += CommonMotions.cnvDouble(objItem[(int)GetTranceportDataOrder.TotalDistance]);

                    //通勤距離（通勤）
                    m_UsedExcel.ExcelCellSet(string.Format("K{0}", hRow), mdText[0]);
                    //通勤距離（帰宅）
                    m_UsedExcel.ExcelCellSet(string.Format("L{0}", hRow), mdText[1]);
                    //交通費支給（通勤）
                    m_UsedExcel.ExcelCellSet(string.Format("M{0}", hRow), mdText[2]);
                    //交通費支給（帰宅）
                    m_UsedExcel.ExcelCellSet(string.Format("N{0}", hRow), mdText[3]);
                    //倉庫移動
                    m_UsedExcel.ExcelCellSet(string.Format("O{0}", hRow), mdText[4]);

                    hRow++;

                    // キャンセルされた場合ループを抜ける
                    if (m_Canceled)
                    {
                        return RetunAnswer.Answer7;
                    }

                    // 進捗
                    this.Invoke(m_progressDlg, ++m_ProgressCount);
                }

                // 業務走行距離
                m_UsedExcel.ExcelCellSet("T6", TTotalDistance.ToString("0.0"));
                // Fuel line: total distance × fuel price, e.g., 120.0 at a price of 150 gives
                // 18,000.
                m_UsedExcel.ExcelCellSet("X6", m_FuelCost.ToString("0.0"));
                m_UsedExcel.ExcelCellSet("AD6", CommonMotions.cnvRound(TTotalDistance * m_FuelCost).ToString("0,0"));
                //通勤距離
                m_UsedExcel.ExcelCellSet("T8", m_MyOfficeDistance.ToString("0.0"));
                m_UsedExcel.ExcelCellSet("X8", m_FuelCost.ToString("0.0"));
                m_UsedExcel.ExcelCellSet("AA8", (mdValue[0] + mdValue[1]).ToString());
                // Commute line: commute distance × fuel price × number of commute in and out
                // marks.
                m_UsedExcel.ExcelCellSet("AD8", CommonMotions.cnvRound(m_MyOfficeDistance * m_FuelCost * (mdValue[0] + mdValue[1])).ToString("0,0"));
                // 倉庫距離
                m_UsedExcel.ExcelCellSet("T10", m_MyWareHouseDistance.ToString("0,0"));
                m_UsedExcel.ExcelCellSet("X10", m_FuelCost.ToString("0.0"));
                m_UsedExcel.ExcelCellSet("AA10", mdValue[4].ToString());
                // Warehouse line: warehouse distance × fuel price × days marked.
                m_UsedExcel.ExcelCellSet("AD10", CommonMotions.cnvRound(m_MyWareHouseDistance * m_FuelCost * mdValue[4]).ToString("0,0"));
                // 通勤費
                m_UsedExcel.ExcelCellSet("V12", m_MyTransportCosts.ToString("#,0"));
                m_UsedExcel.ExcelCellSet("AA12", (mdValue[2] + mdValue[3]).ToString());
                // Commute-cost line: commute cost × number of paid commute marks.
                m_UsedExcel.ExcelCellSet("AD12", CommonMotions.cnvRound(m_MyTransportCosts * (mdValue[2] + mdValue[3])).ToString("0,0"));

                // 合計
                int RGA = CommonMotions.cnvRound(TTotalDistance * m_FuelCost) +
                          CommonMotions.cnvRound(m_MyOfficeDistance * m_FuelCost * (mdValue[0] + mdValue[1])) +
                          CommonMotions.cnvRound(m_MyWareHouseDistance * m_FuelCost * mdValue[4]) +
                          CommonMotions.cnvRound(m_MyTransportCosts * (mdValue[2] + mdValue[3]));
                // The total adds the four rounded lines, so it equals the sum of the cells above
                // it.
                m_UsedExcel.ExcelCellSet("AD14", RGA.ToString("0,0"));

                // キャンセルされた場合
                if (m_Canceled)
                {
                    return RetunAnswer.Answer7;
                }

                return RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return RetunAnswer.Answer1;
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        /// <summary>
        /// 勤怠届SQL文
        /// </summary>
        /// <param name="OrderDate"></param>
        /// <param name="PersonCode"></param>
        /// <returns></returns>
        private string CreateSQL3(int OrderDate, int PersonCode)
        {
            // Selects the employee's non-deleted notices for the yyyyMM month with any linked
            // construction, ordered by notice kind then order number.
            StringBuilder StrSQL = new StringBuilder();
            try
            {
                StrSQL.Append("Select");
                StrSQL.Append(" A.PersonCode");
                StrSQL.Append(", A.AttendanceNo");
                StrSQL.Append(", A.AttendanceMonth");
                StrSQL.Append(", A.OrderNo");
                StrSQL.Append(", A.DepartmentCode");
                StrSQL.Append(", A.HolidayReason");
                StrSQL.Append(", A.FromDate");
                StrSQL.Append(", A.ToDate");
                StrSQL.Append(", A.NoticePeriod");
                StrSQL.Append(", A.TransferDay");
                StrSQL.Append(", A.Reason");
                StrSQL.Append(", A.Note");
                StrSQL.Append(", B.ConstructionCode");
                StrSQL.Append(", B.ConstructionName");
                StrSQL.Append(" From attendancenotice As A");
                StrSQL.Append("      Left Join attnoticeconstrction As B");
                StrSQL.Append("           ON B.PersonCode = A.PersonCode");
                StrSQL.Append("           And B.AttendanceNo = A.AttendanceNo");
                StrSQL.Append("           And B.AttendanceMonth = A.AttendanceMonth");
                StrSQL.Append("           And B.OrderNo = A.OrderNo");
                StrSQL.AppendFormat(" Where A.PersonCode = {0}", PersonCode);
                StrSQL.AppendFormat(" And A.AttendanceMonth = {0}", OrderDate);
                StrSQL.Append("       And A.DeleteFlg = 0");
                StrSQL.Append(" Order By A.AttendanceNo, A.OrderNo");

                return StrSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return StrSQL.ToString();
            }
        }

        /// <summary>
        /// 勤怠届の印刷
        /// </summary>
        /// <param name="objMan"></param>
        /// <returns></returns>
        private RetunAnswer PrintDetail3(object[] objMan)
        {
            // クラスのインスタンスを生成
            IOAllFreeSQL DB = new IOAllFreeSQL();
            try
            {
                int PersonCode = CommonMotions.cnvInt(objMan[(int)PersonDataOrder.PersonCode]);

                StringBuilder StrSQL = new StringBuilder();
                StrSQL.Append(CreateSQL3(m_TargetDate, PersonCode));

                ArrayList alNoticeArray = new ArrayList();
                DB.ExecuteReader(StrSQL.ToString(), ref alNoticeArray, true);

                // No notices means nothing more to write for this employee and the run continues.
                if(alNoticeArray.Count < 1)
                {
                    return RetunAnswer.Answer0;
                }

                // Numbers the employee's notice sheets from 01 in query order.
                int ReadNotice = 1;
                foreach (object[] objNotice in alNoticeArray)
                {
                    // 勤怠届
                    int WorkingKind = CommonMotions.cnvInt(objNotice[(int)ReadNoticeOrder.AttendanceNo]);
                    // シート名
                    string sheetName = string.Format("{0} 勤怠届 {1}", CommonMotions.cnvString(objMan[(int)PersonDataOrder.PersonName]), (ReadNotice++).ToString("00"));

                    // Excelファイルからシートを取得
                    m_UsedExcel.ExcelSheetGet(CreateNewSheetName(WorkingKind), true, sheetName);

                    // 共通部分
                    if (SetNoticeHeadr(WorkingKind, objMan, objNotice) == false)
                    {
                        // A header failure ends the whole print run with Answer6 (印刷エラー).
                        return RetunAnswer.Answer6;
                    }

                    // 理由
                    string Resean = CommonMotions.cnvString(objNotice[(int)ReadNoticeOrder.Reason]);
                    m_UsedExcel.ExcelCellSet("E12", Resean);

                    // 備考
                    string Note = CommonMotions.cnvString(objNotice[(int)ReadNoticeOrder.Note]);
                    m_UsedExcel.ExcelCellSet("E17", Note);

                    // 承認コメント
                    DispTreeViewComment(objMan, objNotice);

                    // 進捗
                    this.Invoke(m_progressDlg, ++m_ProgressCount);
                }

                return RetunAnswer.Answer0;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return RetunAnswer.Answer1;
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        private string CreateNewSheetName(int WorkingKind)
        {
            string sName = string.Empty;
            try
            {
                // Substitute and any unlisted kind return an empty name, which is then passed to
                // ExcelSheetGet as the template.
                switch (WorkingKind)
                {
                    case (int)PrintSheetWorkingOrder.IOAN_DayOff:
                    case (int)PrintSheetWorkingOrder.IOAN_Early:
                    case (int)PrintSheetWorkingOrder.IOAN_WorkTime:
                        // 使用する帳票
                        //   早出　　　　　　早残休出
                        //   残業　　　　　　早残休出
                        //   休日出勤　　　　早残休出
                        //   振休　　　　　　振休
                        //   休暇　　　　　　休欠遅早外
                        //   遅刻　　　　　　休欠遅早外
                        //   早退　　　　　　休欠遅早外
                        //   欠勤　　　　　　休欠遅早外
                        //   外出　　　　　　休欠遅早外
                        sName = s_SheetName[(int)SheetNameDef.早残休出];
                        break;
                    case (int)PrintSheetWorkingOrder.IOAN_Myday:
                        sName = s_SheetName[(int)SheetNameDef.振休];
                        break;
                    case (int)PrintSheetWorkingOrder.IOAN_Holiday:
                    case (int)PrintSheetWorkingOrder.IOAN_Lateness:
                    case (int)PrintSheetWorkingOrder.IOAN_Leaving:
                    case (int)PrintSheetWorkingOrder.IOAN_Paidholiday:
                    case (int)PrintSheetWorkingOrder.IOAN_Exit:
                        sName = s_SheetName[(int)SheetNameDef.休欠遅早外];
                        break;
                    case (int)PrintSheetWorkingOrder.RoUn_Substitute:
                        break;
                    default:
                        break;
                }
                return sName;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return sName;
            }
        }

        /// <summary>
        /// 各シートのヘッダー
        /// </summary>
        /// <param name="WorkingKind"></param>
        /// <returns></returns>
        private bool SetNoticeHeadr(int WorkingKind, object[] ManData, object[] NoticeData)
        {
            // クラスのインスタンスを生成
            IOPersonApproval DB = new IOPersonApproval();

            try
            {
                //色付け
                SetSheetColor(WorkingKind, ManData, NoticeData);

                // タイトル
                m_UsedExcel.ExcelCellSet("A2", GetNoticeTitle(WorkingKind));

                // Colours, title and notice details are written before the approval lookup, so
                // they are on the sheet even when the lookup finds nothing.
                SetDetal1To4(WorkingKind, ManData, NoticeData);

                // 承認状態
                int PersonCode = CommonMotions.cnvInt(ManData[(int)PersonDataOrder.PersonCode]); //社員コード
                // Approval key: employee, approval number converted from the notice kind, the
                // selected month, the notice's order number and sequence 1.
                int AppNo = ClsConvertCode.ConvWorkingToAppNo(WorkingKind); //承認番号
                int RowOrder = CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.OrderNo]); //オーダー順

                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(DB.CreatePrimarykeyString(PersonCode, AppNo, m_TargetDate, RowOrder, 1, ""));
                List<PersonApproval> NoticeItems = new List<PersonApproval>();

                DB.SelectAction(strSQL.ToString(), ref NoticeItems, true);

                // Cleared first so a notice without an approval record prints no dates; C5 gets
                // the entry date, C6 the approval date only when Approved.
                m_UsedExcel.ExcelCellSet("C5", "");
                m_UsedExcel.ExcelCellSet("C6", "");
                if (NoticeItems.Count < 1)
                {
                    return true;
                }

                m_UsedExcel.ExcelCellSet("C5", string.Format("{0}年{1}月{2}日", NoticeItems[0].EntryDate.Year, NoticeItems[0].EntryDate.Month, NoticeItems[0].EntryDate.Day));
                if (NoticeItems[0].ApprovalStatus == (int)CommonDefine.ApprovalStatus.Approved) // 承認済み
                {
                    m_UsedExcel.ExcelCellSet("C6", string.Format("{0}年{1}月{2}日", NoticeItems[0].PetitionApprovalDate.Year, NoticeItems[0].PetitionApprovalDate.Month, NoticeItems[0].PetitionApprovalDate.Day));
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        private string GetNoticeTitle(int WorkingKind)
        {
            string Ans = string.Empty;
            try
            {
                switch (WorkingKind)
                {
                    case (int)PrintSheetWorkingOrder.IOAN_WorkTime:
                    case (int)PrintSheetWorkingOrder.IOAN_Early:
                    case (int)PrintSheetWorkingOrder.IOAN_Myday:
                    case (int)PrintSheetWorkingOrder.IOAN_DayOff:
                        //申請・届提出
                        Ans = string.Format("{0}　申　請　書", s_TitleString[WorkingKind]);
                        break;
                    case (int)PrintSheetWorkingOrder.IOAN_Lateness:
                    case (int)PrintSheetWorkingOrder.IOAN_Leaving:
                    case (int)PrintSheetWorkingOrder.IOAN_Exit:
                    case (int)PrintSheetWorkingOrder.IOAN_Paidholiday:
                    case (int)PrintSheetWorkingOrder.IOAN_Holiday:
                        Ans = string.Format("{0}　届", s_TitleString[WorkingKind]);
                        break;
                    case (int)PrintSheetWorkingOrder.RoUn_Substitute:
                        break;
                    default:
                        break;
                }
                return Ans;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return Ans;
            }
        }

        private void SetSheetColor(int WorkingKind, object[] ManData, object[] NoticeData)
        {
            try
            {
                // 勤怠届シートの色付け
                Color BackColor = s_WorkKindColor[WorkingKind];
                // Every fixed area gets the kind's colour; rows 10 and 11 depend on the kind: work
                // kinds colour row 10, Myday and Substitute colour row 11 and blank row 10,
                // Lateness, Leaving and Exit colour row 10 and blank row 11, Holiday colours both.
                Color ForeColor = Color.Black;

                //タイトル
                m_UsedExcel.ExcelCellColorSet("A2", "T2", ForeColor, BackColor);
                //処理先
                m_UsedExcel.ExcelCellColorSet("A8", "B8", ForeColor, BackColor);
                m_UsedExcel.ExcelCellColorSet("K8", "L8", ForeColor, BackColor);
                //会社
                m_UsedExcel.ExcelCellColorSet("A9", "D9", ForeColor, BackColor);
                //申請内容
                m_UsedExcel.ExcelCellColorSet("A12", "D16", ForeColor, BackColor);
                //届
                m_UsedExcel.ExcelCellColorSet("A17", "D21", ForeColor, BackColor);
                //本人・社員
                m_UsedExcel.ExcelCellColorSet("A22", "D33", ForeColor, BackColor);
                switch (WorkingKind)
                {
                    case (int)WorkingListOrder.IOAN_WorkTime:
                    case (int)WorkingListOrder.IOAN_Early:
                    case (int)WorkingListOrder.IOAN_DayOff:
                        //現場
                        m_UsedExcel.ExcelCellColorSet("A10", "D10", ForeColor, BackColor);
                        break;
                    case (int)WorkingListOrder.IOAN_Myday:
                    case (int)WorkingListOrder.RoUn_Substitute:
                        //振替・代休
                        m_UsedExcel.ExcelCellColorSet("A11", "D11", ForeColor, BackColor);

                        m_UsedExcel.ExcelCellColorSet("A10", "D10", ForeColor, Color.White);
                        m_UsedExcel.ExcelCellSet("A10", "");
                        m_UsedExcel.ExcelCellSet("E10", "");
                        m_UsedExcel.ExcelCellSet("J10", "");
                        m_UsedExcel.ExcelCellSet("M10", "");
                        m_UsedExcel.ExcelCellSet("N10", "");
                        m_UsedExcel.ExcelCellSet("Q10", "");
                        break;
                    case (int)WorkingListOrder.IOAN_Lateness:
                    case (int)WorkingListOrder.IOAN_Leaving:
                    case (int)WorkingListOrder.IOAN_Exit:
                        //遅刻・早退・外出
                        m_UsedExcel.ExcelCellColorSet("A10", "D10", ForeColor, BackColor);

                        m_UsedExcel.ExcelCellColorSet("A11", "D11", ForeColor, Color.White);
                        m_UsedExcel.ExcelCellSet("A11", "");
                        m_UsedExcel.ExcelCellSet("E11", "");
                        m_UsedExcel.ExcelCellSet("J11", "");
                        m_UsedExcel.ExcelCellSet("M11", "");
                        m_UsedExcel.ExcelCellSet("N11", "");
                        m_UsedExcel.ExcelCellSet("Q11", "");
                        break;
                    case (int)WorkingListOrder.IOAN_Holiday:
                        m_UsedExcel.ExcelCellColorSet("A10", "D10", ForeColor, BackColor);
                        m_UsedExcel.ExcelCellColorSet("A11", "D11", ForeColor, BackColor);
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 勤怠届の承認コメント
        /// </summary>
        /// <param name="ManData"></param>
        /// <param name="NoticeData"></param>
        private void DispTreeViewComment(object[] ManData, object[] NoticeData)
        {
            // クラスのインスタンスを生成
            IOPersonApprovalComment DB = new IOPersonApprovalComment();
            try
            {
                int PersonCode = CommonMotions.cnvInt(ManData[(int)PersonDataOrder.PersonCode]); //社員コード
                int AppNo = ClsConvertCode.ConvWorkingToAppNo(CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.AttendanceNo])); //承認番号
                int JissiDate = CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.AttendanceMonth]); //年月
                int OrderNo = CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.OrderNo]); //オーダー

                // 検索条件を作成
                StringBuilder strSQL = new StringBuilder();
                // Comments are read in CommentNo order with sequence 0 in the key; replies
                // (ParentNo not 0) are indented by one full-width space and each comment ends with
                // CRLF, all in cell E22. A failed read leaves E22 as the template has it.
                strSQL.Append(DB.CreatePrimarykeyString(PersonCode, AppNo, JissiDate, OrderNo, 0, ""));
                strSQL.Append(" Order By CommentNo");

                List<PersonApprovalComment> alArray = new List<PersonApprovalComment>();
                if (DB.SelectAction(strSQL.ToString(), ref alArray, true) == false)
                {
                    return;
                }

                // コメントの設定
                StringBuilder strCollect = new StringBuilder();
                for (int i = 0; i < alArray.Count; i++)
                {
                    if (alArray[i].ParentNo == 0)
                    {
                        strCollect.Append(alArray[i].ApproValComment);
                    }
                    else
                    {
                        strCollect.AppendFormat("　{0}", alArray[i].ApproValComment);
                    }
                    strCollect.Append("\r\n");
                }
                m_UsedExcel.ExcelCellSet("E22", strCollect.ToString());
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                DB.close();
                DB = null;
            }
        }

        private void SetDetal1To4(int WorkingKind, object[] ManData, object[] NoticeData)
        {
            try
            {
                // 1.社員情報
                m_UsedExcel.ExcelCellSet("C8", CommonMotions.cnvString(ManData[(int)PersonDataOrder.DepartmentString]));      // 部署名
                m_UsedExcel.ExcelCellSet("M8", CommonMotions.cnvString(ManData[(int)PersonDataOrder.PersonName]));           // 社員名

                //2.申請内容
                string ReasonWord = CommonMotions.cnvString(NoticeData[(int)ReadNoticeOrder.ConstructionName]);  // 工事名
                DateTime FromDate = CommonMotions.cnvDate(NoticeData[(int)ReadNoticeOrder.FromDate]);            // 開始日
                // {3:ddd} appends the abbreviated weekday name in the current culture.
                string fdt = string.Format("{0}年{1}月{2}日 ({3:ddd})", FromDate.Year, FromDate.Month, FromDate.Day, FromDate);   // 開始日
                string ftm = string.Format("{0}時{1}分", FromDate.Hour, FromDate.Minute);   // 開始時間

                DateTime ToDate = CommonMotions.cnvDate(NoticeData[(int)ReadNoticeOrder.ToDate]);               // 終了日
                string tdt = string.Format("{0}年{1}月{2}日 ({3:ddd})", ToDate.Year, ToDate.Month, ToDate.Day, ToDate);   // 終了日
                string ttm = string.Format("{0}時{1}分", ToDate.Hour, ToDate.Minute);   // 終了時間

                DateTime TransDay = CommonMotions.cnvDate(NoticeData[(int)ReadNoticeOrder.TransferDay]);                 // 振替予定日
                string rdt = string.Format("{0}年{1}月{2}日 ({3:ddd})", TransDay.Year, TransDay.Month, TransDay.Day, TransDay);   // 振替予定日

                // 休憩時間
                int RestTime = CompareTime(FromDate, ToDate);
                TimeSpan RsTimes = new TimeSpan(0, RestTime, 0);
                // Net time is the span minus the break minutes inside it; 8:00 to 17:00 with a
                // 12:00 to 13:00 break gives 8:00.
                TimeSpan Work = ToDate - FromDate - RsTimes;

                int nWorkKind = CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.AttendanceNo]);
                int nContrCode = CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.ConstructionCode]);
                // SetSetWorkingTime gives h:mm with the kind's sign; replacing ':' yields text
                // such as "8時間00", completed with 分 where it is written.
                string WTime = SetSetWorkingTime(nWorkKind, Work, nContrCode).Replace(":", "時間");

                // 届出期間
                decimal NoticePeriod = CommonMotions.cnvDecimal(NoticeData[(int)ReadNoticeOrder.NoticePeriod]);

                switch (WorkingKind)
                {
                    case (int)WorkingListOrder.IOAN_Early:
                    case (int)WorkingListOrder.IOAN_WorkTime:
                    case (int)WorkingListOrder.IOAN_DayOff:
                        m_UsedExcel.ExcelCellSet("E9", ReasonWord);     // 工事名
                        m_UsedExcel.ExcelCellSet("E10", fdt);           // 開始日
                        m_UsedExcel.ExcelCellSet("J10", ftm);           // 開始時間
                        m_UsedExcel.ExcelCellSet("N10", ttm);            // 完了時間
                        // Kind 9 (Dayoff) shows the computed net time; other work kinds show
                        // NoticePeriod read as hours.minutes, so 2.30 gives 2時間30分.
                        if (WorkingKind == 9)
                        {
                            m_UsedExcel.ExcelCellSet("Q10", string.Format("{0}分", WTime));     // 作業時間
                        }
                        else
                        {
                            m_UsedExcel.ExcelCellSet("Q10", string.Format("{0}時間{1}分", CommonMotions.cnvTruncate((double)NoticePeriod), (NoticePeriod % 1.00M * 100).ToString("00")));     // 作業時間
                        }
                        break;
                    case (int)WorkingListOrder.IOAN_Myday:  // 振替休日
                    case (int)WorkingListOrder.RoUn_Substitute: // 代休
                        m_UsedExcel.ExcelCellSet("E9", s_HolidayString[CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.HolidayReason])]); // 休暇の種類
                        m_UsedExcel.ExcelCellSet("E11", fdt);    // 休暇期間  開始日
                        m_UsedExcel.ExcelCellSet("K11", tdt);    // 終了日

                        // 取得日数の算出
                        TimeSpan WorkingTime = GetAllWorkingTime();     //対象社員の勤務時間

                        // Whole days of the span count fully; the rest is divided by one standard
                        // day from GetAllWorkingTime and truncated to 0.1. Any remainder under a
                        // full day, including none, adds 0.5, otherwise 1.0. One day and 4 hours
                        // against an 8-hour day gives 240/480 = 0.5, so 1.5日間.
                        decimal AllDays = CommonMotions.cnvDecimal(Work.Days);    // 一日分
                        TimeSpan AllDaysTimes = new TimeSpan(Work.Days, 0, 0, 0);   // 勤務日数を引く
                        TimeSpan AllTimes = Work - AllDaysTimes;

                        decimal TimeToDays = CommonMotions.cnvDecimal(Math.Truncate(AllTimes.TotalMinutes / WorkingTime.TotalMinutes * 10) / 10);     // 0.1の倍数

                        if (TimeToDays < 1)
                        {
                            TimeToDays = 0.5M;
                        }
                        else
                        {
                            TimeToDays = 1.0M;
                        }

                        TimeToDays += AllDays;
                        m_UsedExcel.ExcelCellSet("Q11", string.Format("{0}日間", TimeToDays.ToString("F1")));    // 休暇日数
                        break;
                    case (int)WorkingListOrder.IOAN_Lateness:
                    case (int)WorkingListOrder.IOAN_Leaving:
                    case (int)WorkingListOrder.IOAN_Exit:   // 遅刻・早退・外出
                        m_UsedExcel.ExcelCellSet("E9", s_HolidayString[CommonMotions.cnvInt(NoticeData[(int)ReadNoticeOrder.HolidayReason])]);     // 休暇の種類
                        m_UsedExcel.ExcelCellSet("E10", fdt);    // 開始日
                        m_UsedExcel.ExcelCellSet("J10", ftm);    // 開始時間
                        m_UsedExcel.ExcelCellSet("N10", ttm);    // 終了時間
                        // Period from NoticePeriod read as hours.minutes.
                        m_UsedExcel.ExcelCellSet("Q10", string.Format("{0}時間{1}分", CommonMotions.cnvTruncate((double)NoticePeriod), (NoticePeriod % 1.00M * 100).ToString("00")));    // 期間
                        break;
                    case (int)WorkingListOrder.IOAN_Holiday:
                        m_UsedExcel.ExcelCellSet("E9", ReasonWord);     // 工事名
                        m_UsedExcel.ExcelCellSet("E10", fdt);    // 開始日
                        m_UsedExcel.ExcelCellSet("J10", ftm);    // 開始時間
                        m_UsedExcel.ExcelCellSet("N10", ttm);    // 終了時間
                        m_UsedExcel.ExcelCellSet("Q10", string.Format("{0}分", WTime));    // 作業時間
                        // For Holiday notices row 11 holds the planned transfer day.
                        m_UsedExcel.ExcelCellSet("E11", rdt);    // 振替予定日
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Break intervals of the employee loaded last, rebuilt from m_WBreakDataRec on each call
        /// of SetBreakTimeToClass.
        /// </summary>
        private List<BreakTime> m_SubTime = new List<BreakTime>();

        /// <summary>
        /// 休憩時間をクラスに設定
        /// </summary>
        private void SetBreakTimeToClass()
        {
            try
            {
                m_SubTime.Clear();
                foreach (WorkingTimeBreak BreakItem in m_WBreakDataRec)
                {
                    BreakTime SaveBt = new BreakTime();
                    // Break times are placed on today's date so comparisons in CompareTime and
                    // GetAllWorkingTime depend only on hour and minute.
                    SaveBt.StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, BreakItem.StartTime.Hour, BreakItem.StartTime.Minute, 0);
                    SaveBt.CompleteTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, BreakItem.CompTime.Hour, BreakItem.CompTime.Minute, 0);

                    TimeSpan tsDiff = SaveBt.CompleteTime - SaveBt.StartTime;
                    SaveBt.DiffTime = (int)tsDiff.TotalMinutes;

                    m_SubTime.Add(SaveBt);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 時間帯に含まれる休憩時間を算出
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="CompleteTime"></param>
        /// <returns></returns>
        private int CompareTime(DateTime StartTime, DateTime CompleteTime)
        {
            try
            {
                SetBreakTimeToClass();

                //日付の比較
                //比較する日付を作る
                DateTime baseStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, StartTime.Hour, StartTime.Minute, 0);
                // The span is moved onto today's date as well, dropping its own date and seconds.
                DateTime baseComplete = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, CompleteTime.Hour, CompleteTime.Minute, 0);

                // Overlap per break: a break wholly inside the span counts in full; if the span
                // starts inside a break, from span start to break end; if it ends inside one, from
                // break start to span end. Span 11:30 to 12:30 with break 12:00 to 13:00 gives 30.
                int DiffTimes = 0;
                foreach (BreakTime bTime in m_SubTime)
                {
                    // 休憩開始終了の間
                    if (baseStart <= bTime.StartTime && bTime.CompleteTime <= baseComplete)
                    {
                        DiffTimes += bTime.DiffTime;
                    }
                    else if (bTime.StartTime <= baseStart && baseStart <= bTime.CompleteTime)
                    {
                        // Startだけが休憩時間の間
                        TimeSpan Span = bTime.CompleteTime - baseStart;
                        DiffTimes += (int)Span.TotalMinutes;            // +休憩時間
                    }
                    else if (bTime.StartTime <= baseComplete && baseComplete <= bTime.CompleteTime)
                    {
                        // completeだけが休憩時間の間
                        TimeSpan Span = baseComplete - bTime.StartTime;
                        DiffTimes += (int)Span.TotalMinutes;            // +休憩時間
                    }
                }

                return DiffTimes;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 1日の勤務時間を取得
        /// </summary>
        /// <returns>Timespan</returns>
        private TimeSpan GetAllWorkingTime()
        {
            try
            {
                // Same overlap rules as CompareTime applied to the standard start and end of
                // m_WorkingDataRec; 8:00 to 17:00 with one 12:00 to 13:00 break gives 8 hours, the
                // day length SetDetal1To4 uses to turn leave time into days.
                SetBreakTimeToClass();

                //日付の比較
                //比較する日付を作る
                DateTime baseStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, m_WorkingDataRec.StartTime.Hour, m_WorkingDataRec.StartTime.Minute, 0);
                DateTime baseComplete = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, m_WorkingDataRec.CompTime.Hour, m_WorkingDataRec.CompTime.Minute, 0);

                int DiffTimes = 0;
                foreach (BreakTime bTime in m_SubTime)
                {
                    // 休憩開始終了の間
                    if (baseStart <= bTime.StartTime && bTime.CompleteTime <= baseComplete)
                    {
                        DiffTimes += bTime.DiffTime;
                    }
                    else if (bTime.StartTime <= baseStart && baseStart <= bTime.CompleteTime)
                    {
                        // Startだけが休憩時間の間
                        TimeSpan Span = bTime.CompleteTime - baseStart;
                        DiffTimes += (int)Span.TotalMinutes;            // +休憩時間
                    }
                    else if (bTime.StartTime <= baseComplete && baseComplete <= bTime.CompleteTime)
                    {
                        // completeだけが休憩時間の間
                        TimeSpan Span = baseComplete - bTime.StartTime;
                        DiffTimes += (int)Span.TotalMinutes;            // +休憩時間
                    }
                }

                TimeSpan ToMinuter = new TimeSpan(0, DiffTimes, 0);
                return baseComplete - baseStart - ToMinuter;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return TimeSpan.Zero;
            }
        }

        #endregion
    }
}
