/*
 * Five handlers turn a click on a menu button into a queued sub-screen launch. Four of them find
 * the clicked button's row and column in its parent TableLayoutPanel; the master-maintenance
 * handler instead reads the button name as a function code. Each one calls ClsExcute.NextProcess
 * with a process code and appends parameters to the ProcControlPara entry at the index it gets
 * back. If no cell matches, ret stays -1 and the user sees a "not implemented" box. Otherwise the
 * menu hides in production mode and ClsExcute.ProcesscExecute runs, then a finally block reloads
 * the menu data with DisplayDataLoad and shows the menu again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using ProcessManagement.Common;
using log4net;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// MethodBase.GetCurrentMethod().DeclaringType resolves to FrmMenu, so entries are logged
        /// under that type. Because the field is static, one logger serves every FrmMenu instance
        /// and every partial file of the class.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region クラス内部データ定義

        /// <summary>
        /// 車両予約データのクラス（予約表示ボタンに使用）
        /// </summary>
        private class VehicleResurveData
        {
            /// <summary>
            /// 対象日付
            /// </summary>
            public DateTime TargetDate { get; set; } = DateTime.MinValue;

            /// <summary>
            /// 車両コード
            /// </summary>
            private int m_VehicleCode = 0;
            /// <summary>
            /// Like the other int fields, the backing field starts at 0, PersonName starts at
            /// string.Empty and TargetDate at DateTime.MinValue, so a freshly built instance has no
            /// null members.
            /// </summary>
            public int VehicleCode { get { return m_VehicleCode; } set { m_VehicleCode = value; } }

            /// <summary>
            /// 午前午後区分（0:未定義、1:午前中、2:午後）
            /// </summary>
            private int m_MorningAfternoon = 0;
            /// <summary>
            /// The setter stores whatever int it is given, so values outside the documented 0–2
            /// range pass through without change.
            /// </summary>
            public int MorningAfternoon { get { return m_MorningAfternoon; } set { m_MorningAfternoon = value; } }

            /// <summary>
            /// 個人コード
            /// </summary>
            private int m_PersonCode = 0;
            public int PersonCode { get { return m_PersonCode; } set { m_PersonCode = value; } }

            /// <summary>
            /// 個人名前
            /// </summary>
            private string m_PersonName = string.Empty;
            public string PersonName { get { return m_PersonName; } set { m_PersonName = value; } }

        }

        /// <summary>
        /// Groups a department code and name with an Int64 SunValue. All three properties keep
        /// public setters, so values passed to the constructor can still be overwritten later.
        /// </summary>
        private class DspDepVal
        {
            public int DepCode { get; set; }
            public string DepName { get; set; }
            /// <summary>
            /// Int64 lets the total go past Int32's limit of 2,147,483,647 without overflow.
            /// </summary>
            public Int64 SunValue { get; set; }

            /// <summary>
            /// Copies the three arguments into the properties in order without checking them, so a
            /// null DName is kept as null.
            /// </summary>
            public DspDepVal(int DCode, string DName, Int64 SValue)
            {
                this.DepCode = DCode;
                this.DepName = DName;
                this.SunValue = SValue;
            }
        }

        /// <summary>
        /// ページタイプ１のグリッド行数
        /// </summary>
        private static int s_PageType1GridRowCount = 60;

        /// <summary>
        /// スプレッドの固定値用（車両）
        /// </summary>
        private static string[] s_VehiicleReservationFixed = { "　午　前　", "　午　後　" };

        /// <summary>
        /// スプレッドの固定値用（工程）
        /// </summary>
        private static string[] s_ActionSchduleFixed = { "　予　定　", "　実　績　" };

        private static string  s_EmployeeClass = "EC";

        /// <summary>
        /// スプレッドの固定値用（工期・進捗）
        /// </summary>
        private static string[] s_StaffAssignmentFixed = { "契約工期", "標準進捗", "経過状況" };
        /// <summary>
        /// スプレッドの固定値用（申請）
        /// </summary>
        private static string[] s_PersonApprovalFixed = { "新　規　申　請", "変　更　申　請" };
        /// <summary>
        /// スタッフ配置日予想表の月表示行
        /// </summary>
        private static int s_StaffAssignMonthLine = 0;
        /// <summary>
        /// スタッフ配置日予想表の日表示行
        /// </summary>
        private static int s_StaffAssignDaysLine = 1;

        /// <summary>
        /// 現場監督メインメニュー用（通常）ボタン配置テーブル
        /// </summary>
        private static int[,] MentMenuButtonOrg = {
                                                    {101,124,112,117},
                                                    {102,103,121,000},
                                                    {134,135,136,000},
                                                    {110,120,122,000},
                                                    {109,114,123,000},
                                                    {104,105,106,000},
                                                    {133,107,000,000},
                                                    {131,132,000,000},
                                                    {111,125,126,108},
                                                    {115,116,127,128},
                                                    {130,000,000,129}
                                                 };

        /// <summary>
        /// 現場監督メインメニュー用（量産１）ボタン配置テーブル
        /// </summary>
        private static int[,] MentMenuButtonPro1 = {
                                                     {101,117,000,000},
                                                     {102,103,000,000},
                                                     {110,120,000,000},
                                                     {109,114,123,000},
                                                     {104,105,106,000},
                                                     {133,107,000,000},
                                                     {131,132,000,000},
                                                     {111,125,126,108},
                                                     {000,000,000,000},
                                                     {000,000,000,000}
                                                     };

        /// <summary>
        /// 現場監督メインメニュー用（量産２）ボタン配置テーブル
        /// </summary>
        private static int[,] MentMenuButtonPro2 = {
                                                     {101,124,112,117},
                                                     {102,103,134,135},
                                                     {110,120,122,000},
                                                     {109,114,123,000},
                                                     {104,105,106,000},
                                                     {133,107,000,000},
                                                     {131,132,000,000},
                                                     {111,125,126,108},
                                                     {115,116,000,000},
                                                     {000,000,000,000}
                                                     };

        /// <summary>
        /// 現場監督メインメニュー用（量産３）ボタン配置テーブル
        /// </summary>
        private static int[,] MentMenuButtonPro3 = {
                                                     {101,124,112,117},
                                                     {102,103,121,000},
                                                     {134,135,000,000},
                                                     {110,120,122,000},
                                                     {109,114,123,000},
                                                     {104,105,106,000},
                                                     {133,107,000,000},
                                                     {131,132,000,000},
                                                     {111,125,126,108},
                                                     {115,116,000,000},
                                                     {000,000,000,000}
                                                   };

        /// <summary>
        /// グリッドのタイトル文字列
        /// </summary>
        public static string[] GridTitleString = { "営業期", "工事年" };

        /// <summary>
        /// 画面表示データ予め取得読み込み済みフラグ
        /// </summary>
        private static ClsSystemOnceExecute m_CheckProc = null;

        /// <summary>
        /// メンテナンスメニューの1段分の高さ（40pxの行2つ）
        /// </summary>
        private static int s_MentenanceRowHeight = 80;

        /// <summary>
        /// タブの表示・非表示管理
        /// </summary>
        private ControlsAction.TabPageManager m_tabManager = null;

        /// <summary>
        /// プログラムのバージョン情報
        /// </summary>
        private System.Diagnostics.FileVersionInfo m_VersionInfo = CommonMotions.ProductVersionInfo;

        /// <summary>
        /// ヘルプ画面
        /// </summary>
        private Forms.DataEntry.FrmHelp helpfrm = null;

        /// <summary>
        /// タブ毎の一覧グリッドと初期の幅・列幅（SetInitObjectで設定）
        /// </summary>
        private CustomControls.DataGridViewEX[] m_Alldgv = null;
        private int[] m_GridWidthSize = null;
        /// <summary>
        /// This table is two-dimensional, unlike m_GridWidthSize. Both stay null until assigned,
        /// and indexing either before that throws NullReferenceException.
        /// </summary>
        private int[,] m_CellSize = null;
        private int m_FormWidthSize = 0;

        /// <summary>
        /// 工事検索の条件（ConstructionSearchで設定）
        /// </summary>
        private bool m_bConstrSearchFlg = false;
        /// <summary>
        /// Before any search has run, m_AllData is false and m_Period is 0.
        /// </summary>
        private bool m_AllData = false;
        private int m_Period = 0;

        /// <summary>
        /// 非受注・完了工事の部署コンボを作成した期
        /// </summary>
        private decimal m_NonOrderYear = 0;
        private decimal m_CompletionYear = 0;

        /// <summary>
        /// ログイン・更新確認で終了する（終了確認をしない）
        /// </summary>
        private bool m_LoginEndFlg = false;

        /// <summary>
        /// 終了処理中
        /// </summary>
        private bool m_bEndingFlg = false;

        /// <summary>
        /// 売上グラフの再描画停止
        /// </summary>
        private bool bGraphNotDrow = false;

        /// <summary>
        /// 行動予定の全社・課巡視の行とスタッフ配置の横スクロールバー
        /// </summary>
        private int m_CompanyActionRow = 0;
        private int m_DivisionActionRow = 0;
        private HScrollBar m_StaffAssignVScroll = null;

        #endregion クラス内部データ定義

        #region インターフェイス定義情報

        /// <summary>
        /// 営業／計画メニュー用システム機能イベント呼び出しメソッド
        /// </summary>
        /// <param name="btnKey"></param>
        private void AffairsTabEvent(Button btnKey)
        {
            // Starting at -1 means an unmatched cell, and an exception thrown before NextProcess
            // returns, are both treated as "nothing queued" by the check below and by the finally
            // block.
            int ret = -1;

            try
            {
                // Buttons are located by their cell in their table layout, so moving a button to
                // another row or column changes which screen it opens even if its name and text
                // stay the same.
                int SelectColNo = ((TableLayoutPanel)btnKey.Parent).GetColumn(btnKey);
                // The cast throws InvalidCastException if the button's parent is not a
                // TableLayoutPanel; the catch below then logs it, and ret stays -1.
                int SelectRowNo = ((TableLayoutPanel)btnKey.Parent).GetRow(btnKey);

                // Only odd-numbered rows and columns are matched here. For example, row 1, column
                // 5 queues process 204 with the current month, 0, and false.
                switch (SelectRowNo)
                {
                    case 1:
                        switch (SelectColNo)
                        {
                            case 1:     //完成工事高推移確認画面呼出
                                // NextProcess has to run before the Add calls, because its return
                                // value is the index into ProcControlPara. The parameters are
                                // appended in order, so in April this entry receives the login
                                // person code and then 4.
                                ret = ClsExcute.NextProcess(203);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(CommonMotions.LoginUserData.PersonCode);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(DateTime.Now.Month);
                                break;
                            case 3:     //粗利益率確認画面呼出
                                ret = ClsExcute.NextProcess(53);
                                break;
                            case 5:     //完成工事高確認画面呼出
                                // The int list receives the month and then 0, while false goes
                                // into the separate BoolExecParameter list; the receiving screen
                                // reads each list by position.
                                ret = ClsExcute.NextProcess(204);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(DateTime.Now.Month);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                        }
                        break;
                    case 3:
                        switch (SelectColNo)
                        {
                            // Every column case in row 3 is empty, so any button in this row
                            // leaves ret at -1 and ends in the "not implemented" message.
                            case 1:
                                break;
                            case 2:
                                break;
                            case 3:
                                break;
                            case 4:
                                break;
                            case 5:
                                break;
                            case 6:
                                break;
                            case 7:
                                break;
                            case 8:
                                break;
                            case 9:
                                break;
                        }
                        break;
                    case 7:
                        switch (SelectColNo)
                        {
                            case 1:
                                // Process 1 is opened from several cells, told apart only by its
                                // parameters. Column 1 passes 2 and true, and column 3 passes 6
                                // and false.
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(2);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(true);
                                break;
                            case 3:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(6);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                            case 5:
                                ret = ClsExcute.NextProcess(47);
                                break;
                        }
                        break;
                    case 9:
                        switch (SelectColNo)
                        {
                            case 1:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(10);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                            case 3:
                                ret = ClsExcute.NextProcess(19);
                                // Process 19 receives s_MentenanceRowHeight, which is 80 here;
                                // MassProductionMenu2 passes 10 to the same process code.
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(s_MentenanceRowHeight);
                                break;
                            case 5:
                                ret = ClsExcute.NextProcess(41);
                                // Process 41 receives 42 as its only int parameter here. In the
                                // mass-production menus a second value, 1 or 0, follows it.
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(42);
                                break;
                        }
                        break;
                    case 13:
                        switch (SelectColNo)
                        {
                            case 1:
                                // Columns 1 and 3 both queue process 29 and differ only in the
                                // second int, 1 versus 0. The third int is the logged-in user's
                                // person code.
                                ret = ClsExcute.NextProcess(29);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(CommonMotions.LoginUserData.PersonCode);
                                break;
                            case 3:
                                ret = ClsExcute.NextProcess(29);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(CommonMotions.LoginUserData.PersonCode);
                                break;
                            case 5:
                                ret = ClsExcute.NextProcess(49);
                                break;
                            case 9:
                                ret = ClsExcute.NextProcess(30);
                                break;
                        }
                        break;
                    case 17:
                        switch (SelectColNo)
                        {
                            // The case order inside a switch does not matter; column 3 still maps
                            // to process 23 and column 5 to process 55.
                            case 5:
                                ret = ClsExcute.NextProcess(55);
                                break;
                            case 3:
                                ret = ClsExcute.NextProcess(23);
                                break;
                        }
                        break;
                }

                //処理登録確認
                if ((ret) < 0)
                {
                    // After this return the finally block still runs. Since ret is negative no
                    // reload happens, and the Visible = true there only repeats the current state.
                    MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The menu is hidden only when ProductionExecution is true. Otherwise it stays
                // visible while the sub-screen runs.
                if(CommonMotions.ProductionExecution == true)
                {   //メインメニュー非表示
                    this.Visible = false;
                }

                //前処理実行＆表示
                ClsExcute.ProcesscExecute();

            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not its stack trace. The exception is not
                // rethrown, so the click ends quietly after the finally block.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The reload happens whenever an entry was queued, even if ProcesscExecute threw,
                // so the menu shows fresh data after any attempted launch.
                if(ret > -1)
                {   //データ再読み込み
                    DisplayDataLoad();
                }

                // Because this sits in finally, it also runs after the early return and after any
                // caught exception, so the menu never stays hidden.
                if(CommonMotions.ProductionExecution == true)
                {   //メインメニュー表示
                    this.Visible = true;
                }
            }
        }

        /// <summary>
        /// 配信／通達メニュー用システム機能イベント呼び出しメソッド
        /// </summary>
        /// <param name="btnKey"></param>
        private void NotificationTabEvent(Button btnKey)
        {
            // Same -1 sentinel as in AffairsTabEvent: it stays -1 unless a matched cell calls
            // NextProcess.
            int ret = -1;

            try
            {
                int SelectColNo = ((TableLayoutPanel)btnKey.Parent).GetColumn(btnKey);
                int SelectRowNo = ((TableLayoutPanel)btnKey.Parent).GetRow(btnKey);

                // Only even rows are matched. Column 2 always opens process 56, and its int picks
                // what is shown: row 0 passes 8, row 2 passes 9, row 4 passes 6, row 6 passes 1
                // and row 8 passes 3.
                switch (SelectRowNo)
                {
                    case 0:
                        switch (SelectColNo)
                        {
                            // Column 0 is matched only in rows 0 and 2, which open processes 33
                            // and 35 with no parameters. Column 0 in rows 4 to 8 falls through to
                            // the "not implemented" message.
                            case 0: ret = ClsExcute.NextProcess(33); break;
                            case 2:
                                //内容の表示
                                ret = ClsExcute.NextProcess(56);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(8);
                                break;
                        }
                        break;
                    case 2:
                        switch (SelectColNo)
                        {
                            case 0: ret = ClsExcute.NextProcess(35); break;
                            case 2:
                                //内容の表示
                                ret = ClsExcute.NextProcess(56);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(9);
                                break;
                        }
                        break;
                    case 4:
                        switch (SelectColNo)
                        {
                            case 2:
                                //内容の表示
                                ret = ClsExcute.NextProcess(56);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(6);
                                break;
                        }
                        break;
                    case 6:
                        switch (SelectColNo)
                        {
                            //未申請書はなし
                            case 2:
                                //内容の表示
                                ret = ClsExcute.NextProcess(56);
                                // Row 6 has no column-0 case, so only its column-2 button opens
                                // anything.
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                break;
                        }
                        break;
                    case 8:
                        switch (SelectColNo)
                        {
                            case 2:
                                //内容の表示
                                ret = ClsExcute.NextProcess(56);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(3);
                                break;
                        }
                        break;
                }

                //処理登録確認
                if ((ret) < 0)
                {
                    // This handler uses the Error icon, as AffairsTabEvent does, while the two
                    // mass-production handlers show the same message with no icon.
                    MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The hide-then-restore pair wraps ProcesscExecute; the restore sits in the
                // finally block below.
                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー非表示
                    this.Visible = false;
                }

                //前処理実行＆表示
                ClsExcute.ProcesscExecute();

            }
            catch (Exception ex)
            {
                // The error is logged and swallowed. ret keeps whatever value it had, so a failure
                // after NextProcess still triggers the reload.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Skipped when no cell matched, because nothing was launched that could change the
                // data.
                if (ret > -1)
                {   //データ再読み込み
                    DisplayDataLoad();
                }

                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー表示
                    this.Visible = true;
                }
            }
        }

        /// <summary>
        /// マスターメンテ用システム機能イベント呼び出しメソッド
        /// </summary>
        /// <param name="btnKey"></param>
        private void MasterMaintenanceTabEvent(Button btnKey)
        {
            // Holds the result of NextProcess, which is the only value the finally block uses to
            // decide whether to reload.
            int ret = -1;

            try
            {
                // Renaming a button in the designer changes which function it calls. For example,
                // a button named "19" calls NextProcess(19), and no parameters are added for any
                // master-maintenance function.
                int FuncKey = CommonMotions.cnvInt(btnKey.Name);    //ボタン名称と機能コードを同じにしてある。(関連付け)

                //通常の呼出し
                ret = ClsExcute.NextProcess(FuncKey);

                //処理登録確認
                if (FuncKey < 1)
                {
                    // The check after NextProcess tests FuncKey, not ret, so NextProcess has
                    // already been called with FuncKey. Whether the finally block reloads still
                    // depends on the ret it returned.
                    MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // No row or column lookup happens here, so this handler works for buttons in any
                // container, not only a TableLayoutPanel.
                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー非表示
                    this.Visible = false;
                }

                //前処理実行＆表示
                ClsExcute.ProcesscExecute();
            }
            catch (Exception ex)
            {
                // The same log format is used as in the other handlers, and
                // CommonMotions.GetMethodName(1) supplies the method name.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The reload depends on ret, so for FuncKey below 1 the outcome follows whatever
                // NextProcess returned.
                if (ret > -1)
                {   //データ再読み込み
                    DisplayDataLoad();
                }

                // The menu is restored after the early return and after any exception, matching
                // the other handlers.
                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー表示
                    this.Visible = true;
                }
            }
        }

        /// <summary>
        /// 量産1用メニュー用（通常）システム機能イベント呼び出しメソッド
        /// </summary>
        /// <param name="btnKey"></param>
        private void MassProductionMenu1(Button btnKey)
        {
            // Same -1 sentinel; any unmatched column or row leaves it negative.
            int ret = -1;

            try
            {
                int SelectColNo = ((TableLayoutPanel)btnKey.Parent).GetColumn(btnKey);
                int SelectRowNo = ((TableLayoutPanel)btnKey.Parent).GetRow(btnKey);

                // Unlike the other handlers, the outer switch here is on the column and the inner
                // one on the row. For example, column 4, row 2 queues process 45 with 32 and then
                // 1.
                switch (SelectColNo)
                {
                    case 0:
                        switch (SelectRowNo)
                        {
                            case 0:
                                // Process 1 takes a screen selector and a flag. Rows 0, 2 and 4
                                // pass 2/true, 3/false and 4/false.
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(2);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(true);
                                break;
                            case 2:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(3);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(4);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                        }       //case 0中
                        break;
                    case 2:
                        switch (SelectRowNo)
                        {
                            case 0:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(6);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                            case 2:
                                // Process 12 with 13 and false is the same call
                                // MassProductionMenu2 falls back to when the user lacks permission
                                // for process 11.
                                ret = ClsExcute.NextProcess(12);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(13);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                        }       //case 2中
                        break;
                    case 4:
                        switch (SelectRowNo)
                        {
                            case 0:
                                ret = ClsExcute.NextProcess(39);
                                // The trailing 1 sets this column apart from column 7, whose three
                                // rows make the same calls (39/31, 45/32, 41/42) but end with 0.
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(31);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                break;
                            case 2:
                                ret = ClsExcute.NextProcess(45);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(32);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(41);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(42);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                break;
                        }       //case 4中
                        break;
                    case 5:
                        switch (SelectRowNo)
                        {
                            // Column 5 is matched only in rows 6 and 8, which open processes 47
                            // and 30 with no parameters.
                            case 6:
                                ret = ClsExcute.NextProcess(47);
                                break;
                            case 8:
                                ret = ClsExcute.NextProcess(30);
                                break;
                        }
                        break;
                    case 7:
                        switch (SelectRowNo)
                        {
                            case 0:
                                // This mirrors column 4, but the second int is 0 instead of 1.
                                ret = ClsExcute.NextProcess(39);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(31);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                break;
                            case 2:
                                ret = ClsExcute.NextProcess(45);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(32);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(41);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(42);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                break;
                        }       //case 7中
                        break;
                }

                //処理登録確認
                if ((ret) < 0)
                {
                    // MessageBoxIcon.None here gives a plain box, unlike the Error icon used in
                    // the affairs and notification handlers.
                    MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }

                // Hidden only in production mode; the finally block shows the menu again whatever
                // path is taken.
                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー非表示
                    this.Visible = false;
                }

                //前処理実行＆表示
                ClsExcute.ProcesscExecute();

            }
            catch (Exception ex)
            {
                // Logged and swallowed; any entry already queued still leads to the reload in
                // finally.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The reload runs once NextProcess has returned an index, whether or not
                // ProcesscExecute finished.
                if (ret > -1)
                {   //データ再読み込み
                    DisplayDataLoad();
                }

                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー表示
                    this.Visible = true;
                }
            }
        }


        /// <summary>
        /// 量産2,3用メニュー用（通常）システム機能イベント呼び出しメソッド
        /// </summary>
        /// <param name="btnKey"></param>
        private void MassProductionMenu2(Button btnKey)
        {
            // Same -1 sentinel; rows 10 and 12 contain several empty cases that leave it
            // unchanged.
            int ret = -1;

            try
            {
                int SelectColNo = ((TableLayoutPanel)btnKey.Parent).GetColumn(btnKey);
                int SelectRowNo = ((TableLayoutPanel)btnKey.Parent).GetRow(btnKey);

                // Only even rows are matched, with the row as the outer switch as in
                // AffairsTabEvent.
                switch (SelectRowNo)
                {
                    case 0:
                        switch (SelectColNo)
                        {
                            case 0:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(6);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                            case 2:
                                ret = ClsExcute.NextProcess(7);
                                // First throws InvalidOperationException when no AppovalList value
                                // equals this text exactly. The catch then logs it, and because
                                // ret was already set by NextProcess, the finally block still
                                // reloads even though ProcesscExecute was skipped.
                                int Key = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(Key);
                                break;
                        }
                        break;
                    case 2:
                        switch (SelectColNo)
                        {
                            case 0:
                                // Passed by ref so GetExecutePermission can fill it in; this
                                // method uses only the bool result and ignores the value after the
                                // call.
                                int PermissonCode = 0;   //権限(未取得)

                                //予算書作成の実行権限を確認
                                if (ClsSecurityPermission.GetExecutePermission(11, ref PermissonCode))
                                {   //権限あり
                                    //メニュー：予算書作成
                                    ret = ClsExcute.NextProcess(11);
                                }
                                else
                                {   //権限なし
                                    //メニュー：出積一覧
                                    ret = ClsExcute.NextProcess(12);
                                    // Without permission the button opens process 12 with 13 and
                                    // false instead of process 11, so the same cell leads to
                                    // different screens depending on the user.
                                    ClsExcute.ProcControlPara[ret].IntExecParameter.Add(13);
                                    ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                }
                                break;
                            case 2:
                                // Columns 2 and 4 both open process 15 and differ only in its int,
                                // 16 versus 17.
                                ret = ClsExcute.NextProcess(15);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(16);
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(15);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(17);
                                break;
                        }
                        break;
                    case 4:
                        switch (SelectColNo)
                        {
                            case 0:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(9);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                            case 2:
                                ret = ClsExcute.NextProcess(7);
                                int Key = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(Key);
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(1);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(10);
                                ClsExcute.ProcControlPara[ret].BoolExecParameter.Add(false);
                                break;
                            case 6:
                                ret = ClsExcute.NextProcess(19);
                                // Passes 10 to process 19, whereas AffairsTabEvent passes
                                // s_MentenanceRowHeight (80) to the same process code.
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(10);
                                break;
                        }
                        break;
                    case 6:
                        switch (SelectColNo)
                        {
                            case 0:
                                ret = ClsExcute.NextProcess(39);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(31);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                break;
                            case 2:
                                ret = ClsExcute.NextProcess(7);
                                // The approval key is looked up by text in both rows 6 and 8. Only
                                // the following int differs, 1 in row 6 and 0 in row 8, matching
                                // the 1/0 split of processes 39 and 45 in those rows.
                                int Key = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(Key);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(45);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(32);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(1);
                                break;
                        }
                        break;
                    case 8:
                        switch (SelectColNo)
                        {
                            case 0:
                                ret = ClsExcute.NextProcess(39);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(31);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                break;
                            case 2:
                                ret = ClsExcute.NextProcess(7);
                                int Key = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(Key);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(45);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(32);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                break;
                        }
                        break;
                    case 10:
                        switch (SelectColNo)
                        {
                            // Columns 0 to 3 of row 10 are empty cases, so those buttons reach the
                            // "not implemented" message. Only columns 4 and 6 open a screen.
                            case 0:
                                break;
                            case 1:
                                break;
                            case 2:
                                break;
                            case 3:
                                break;
                            case 4:
                                ret = ClsExcute.NextProcess(41);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(42);
                                ClsExcute.ProcControlPara[ret].IntExecParameter.Add(0);
                                break;
                            case 6:
                                ret = ClsExcute.NextProcess(30);
                                break;
                        }
                        break;
                    case 12:
                        switch (SelectColNo)
                        {
                            // Every case in row 12 is empty, so each button there leaves ret at
                            // -1.
                            case 0:
                                break;
                            case 1:
                                break;
                            case 2:
                                break;
                            case 3:
                                break;
                            case 4:
                                break;
                            case 5:
                                break;
                            case 6:
                                break;
                        }
                        break;
                }

                //処理登録確認
                if ((ret) < 0)
                {
                    // The plain no-icon box, as in MassProductionMenu1; the return still passes
                    // through finally.
                    MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }

                // Hiding only in production mode keeps the menu on screen in other run modes while
                // the sub-screen is active.
                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー非表示
                    this.Visible = false;
                }

                //前処理実行＆表示
                ClsExcute.ProcesscExecute();
            }
            catch (Exception ex)
            {
                // This also catches the InvalidOperationException from a failed AppovalList
                // lookup, logging only its message.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The reload runs for any queued entry, including one left after a lookup failure.
                if (ret > -1)
                {   //データ再読み込み
                    DisplayDataLoad();
                }

                // This is the last step on every path out of the handler, so the main menu always
                // ends up visible in production mode.
                if (CommonMotions.ProductionExecution == true)
                {   //メインメニュー表示
                    this.Visible = true;
                }
            }
        }

        #endregion インターフェイス定義情報

    }   //End of Class
}   //End of Namespace
