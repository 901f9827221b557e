/*
 * Paints milestone cells on the staff assignment grid, maps grid columns back to header
 * boundaries, and handles the search dialog and the buttons on the order ledger and construction
 * ledger tabs. BarChartDrowing4 colours up to four dated cells in one row of dgvStaffAssignment
 * and sets their tooltips. The two title-line helpers search the month and day boundary arrays for
 * the nearest boundary column. ConstructionSearch opens the search dialog set up for the current
 * tab; unless the dialog is cancelled, it stores the criteria in form fields and rebuilds the grid
 * with DisplayGridList. The two tab event handlers turn a clicked button's row and column into a
 * process queued in ClsExcute with positional parameters, run it, and then reload the menu through
 * DisplayDataLoad.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.DataEntry;

#region << System Summary >>
/*****************************************************************************
 * メニュー
 * 
 * 
 * 
 * {工程管理メニュー更新時の更新対象について}
 * ■本ファイル(frmMenu)
 * ①frmMenu_ShowEvent  初期表示または再表示時の指定メニューの表示 ※引数n's
 * ②TabControlChanging  対象選択区分がTrueの場合(案件検索で検索した時)の再表示
 * ■DataLoad.DataLoadInfo　①で読み込み対象の追加
 * ■DataLoad.LoadFiles     取得データ一覧の追加
 * ■本ファイルの中の「データ作成」エリア    DisplayGridList    対象データ取得箇所の追加と表示データの作成
 * ■本ファイルの中の「画面ロード」エリア    DisplayDataLoad    必要に応じて先頭データの表示判断
 * ■本ファイルの中の「タブ作成処理」エリア  SetupForm
 * ■本ファイルの中の「操作変更表示」エリア  SecurityControlDisplay
 * ■本ファイルの中の「イベント処理」エリア  Event処理については別途変更エリアを示す
 * ■SecurityCilass.GetTabSecurityPermission メニュータブ単位の権限
 *****************************************************************************/

#endregion

namespace ProcessManagement.Forms
{
    using log4net;
    public partial class FrmMenu : Form
    {
        /*****************************************************************************
        ' 工程管理システム
        '　機能説明｜工程表ボリューム表示
        '*****************************************************************************/
        private void BarChartDrowing4(DateTime CalenderStartDate, DateTime CalenderEndDate, DateTime MilestoneDate1, DateTime MilestoneDate2, DateTime MilestoneDate3, DateTime MilestoneDate4, int LineCnt)
        {
            // Draws one grid row. A milestone is drawn only when it is set and falls inside the
            // calendar range; it gets a colour and a tooltip with its label and short date. Any
            // exception is logged rather than thrown, for example when a day offset points past
            // the last column. In that case milestones painted before the failure stay, and later
            // ones are not drawn.
            try
            {
                //'Bar Chart
                //'表示がない場合はスルー
                if (dgvStaffAssignment.RowCount <= LineCnt)
                {
                    // A LineCnt at or beyond RowCount has no row to paint, so the method returns
                    // before Rows[LineCnt] is indexed.
                    return;
                }

                //受注日
                DateTime tempDate = DateTime.MinValue;

                // DateTime.MinValue marks an unset milestone. The date must also lie between the
                // calendar start and end dates inclusive, so the offset below is never negative.
                if (MilestoneDate1.Date != tempDate.Date && MilestoneDate1.Date >= CalenderStartDate.Date && MilestoneDate1.Date <= CalenderEndDate.Date)
                {
                    int i = 0;
                    if (CalenderStartDate.Date <= MilestoneDate1.Date)
                    {
                        // The offset counts whole days from the calendar start. For example, a
                        // start of 1 April and an order date of 10 April give i = 9.
                        i = (MilestoneDate1.Date - CalenderStartDate.Date).Days;
                    }
                    String strDate = String.Format("受注日:{0}", MilestoneDate1.Date.ToShortDateString());
                    // Day columns begin at grid column 7, so the example above paints cell 16 of
                    // the row.
                    var index = 7 + i;
                    // The order date is YellowGreen. The blocks run in order 1 to 4, so a later
                    // milestone on the same day overwrites this colour and tooltip.
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].Style.BackColor = Color.YellowGreen;
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].ToolTipText = strDate;
                }

                //施工開始予定日
                if (MilestoneDate2.Date != tempDate.Date && MilestoneDate2.Date >= CalenderStartDate.Date && MilestoneDate2.Date <= CalenderEndDate.Date)
                {
                    int i = 0;
                    if (CalenderStartDate.Date <= MilestoneDate2.Date)
                    {
                        // Uses the same day-offset rule as the order date. A start on the
                        // calendar's first day gives offset 0 and column 7.
                        i = (MilestoneDate2.Date - CalenderStartDate.Date).Days;
                    }
                    var strDate = String.Format("施工開始予定日:{0}", MilestoneDate2.Date.ToShortDateString());
                    var index = 7 + i;
                    // Construction start is painted DeepSkyBlue at column 7 plus its offset.
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].Style.BackColor = Color.DeepSkyBlue;
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].ToolTipText = strDate;
                }

                TimeSpan stRange = MilestoneDate3.Date - MilestoneDate2.Date;  //日数の差
                int stRange2 = (int)Math.Round(stRange.Days * 0.9);
                MilestoneDate2.AddDays(stRange2);

                //施工完了予定日
                if (MilestoneDate3.Date != tempDate.Date && MilestoneDate3.Date >= CalenderStartDate.Date && MilestoneDate3.Date <= CalenderEndDate.Date)
                {
                    int i = 0;
                    if (CalenderStartDate.Date <= MilestoneDate3.Date)
                    {
                        // Construction completion uses the same offset rule. For a start of 1
                        // April and a completion of 30 April, i = 29 and the column is 36.
                        i = (MilestoneDate3.Date - CalenderStartDate.Date).Days;
                    }
                    var strDate = String.Format("施工完了予定日:{0}", MilestoneDate3.Date.ToShortDateString());
                    var index = 7 + i;
                    // RosyBrown replaces any earlier milestone's colour and tooltip when the dates
                    // coincide.
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].Style.BackColor = Color.RosyBrown;
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].ToolTipText = strDate;
                }

                //工事完了予定日
                if (MilestoneDate4.Date != tempDate.Date && MilestoneDate4.Date >= CalenderStartDate.Date && MilestoneDate4.Date <= CalenderEndDate.Date)
                {
                    int i = 0;
                    if (CalenderStartDate.Date <= MilestoneDate4.Date)
                    {
                        i = (MilestoneDate4.Date - CalenderStartDate.Date).Days;
                    }
                    var strDate = String.Format("工事完了予定日:{0}", MilestoneDate4.Date.ToShortDateString());
                    var index = 7 + i;
                    // Works completion is painted last, in black, so it wins over any other
                    // milestone on the same day.
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].Style.BackColor = Color.Black;
                    dgvStaffAssignment.Rows[LineCnt].Cells[index].ToolTipText = strDate;
                }

            }
            catch (Exception ex)
            {
                // The error is swallowed after logging, so the grid keeps whatever was painted
                // before the failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /*****************************************************************************
        ' 工程管理システム
        '　機能説明｜月のカウントを返す
        '　引数［Column］：入力列
        '*****************************************************************************/
        private int GetTitleLine0ColumnCount(int Column)
        {
            try
            {
                // Returns the largest entry of m_StaffAssignmentMonthLastLine that does not exceed
                // Column; the search only works if the array is ascending. An empty array, or a
                // first entry above Column, leaves the result at 0.
                int iReturn = 0;

                for (int i = 0; i < m_StaffAssignmentMonthLastLine.Length; i++)
                {
                    if (m_StaffAssignmentMonthLastLine[i] > Column)
                    {
                        // Example: with entries {7, 38, 68} and Column 50, iReturn takes 7, then
                        // 38, and the loop stops at 68, returning 38.
                        break;
                    }
                    iReturn = m_StaffAssignmentMonthLastLine[i];
                }

                // The check reads row 0 at the found column. A null cell is only written to the
                // console, and the column is still returned.
                if (dgvStaffAssignment[iReturn, 0].Value == null)
                {
                    Console.WriteLine(string.Format("Title0:{0} Error", iReturn));
                }
                return iReturn;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On any exception, such as a found column outside the grid, 0 is returned. That
                // matches the no-match result, so callers cannot tell the two apart.
                return 0;
            }

        }

        /*****************************************************************************
        ' 工程管理システム
        '　機能説明｜日のカウントを返す
        '　引数［Column］：入力列
        '*****************************************************************************/
        private int GetTitleLine1ColumnCount(int Column)
        {
            try
            {
                // Same search as the month helper, but over m_StaffAssignmentDaySplitLine: it
                // returns the last split column at or below Column, or 0 when none qualifies.
                int iReturn = 0;

                for (int i = 0; i < m_StaffAssignmentDaySplitLine.Length; i++)
                {
                    if (m_StaffAssignmentDaySplitLine[i] > Column)
                    {
                        break;
                    }
                    // Example: with splits {7, 14, 21} and Column 16, the result is 14; Column 21
                    // returns 21 itself, because equality does not stop the loop.
                    iReturn = m_StaffAssignmentDaySplitLine[i];
                }

                // Row 1 is checked here instead of row 0. A null cell is only reported to the
                // console.
                if (dgvStaffAssignment[iReturn, 1].Value == null)
                {
                    Console.WriteLine(string.Format("Title1:{0} Error", iReturn));
                }
                return iReturn;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Errors give 0, the same value as finding no split.
                return 0;
            }
        }

        #region コンストラクション検索

        private void ConstructionSearch()
        {
            // The dialog is created before the try, so the finally block can dispose it on every
            // path, including cancel and exceptions.
            FrmConstrSerarch frmObj = new FrmConstrSerarch();
            try
            {
                String str = tabMenu.SelectedTab.Name;

                // MenuTabName maps the selected tab's Name to its tab number. A name missing from
                // the map throws before the dialog is shown, and the exception is only logged.
                int iTabIndex = MenuTabName[str];
                // The tab number decides which fields the dialog offers. Tabs 5 to 7 hide both the
                // period and the estimate month. Tabs 8, 9 and any other tab hide only the period.
                // Tabs 10 and 11 show the period, seeded from their own up-down controls.
                switch (iTabIndex)
                {
                    case 5:
                    case 6:
                    case 7:
                        frmObj.DispPeriod = false;
                        frmObj.DispEstimateMonth = false;
                        break;
                    case 8:
                        frmObj.DispPeriod = false;
                        break;
                    case 9:
                        frmObj.DispPeriod = false;
                        break;
                    case 10:
                        frmObj.DispPeriod = true;
                        // The decimal up-down value is truncated to int as the starting period.
                        frmObj.Period = (int)numUDNonOrder.Value;
                        break;
                    case 11:
                        frmObj.DispPeriod = true;
                        frmObj.Period = (int)numUDCompletion.Value;
                        break;
                    default:
                        frmObj.DispPeriod = false;
                        break;
                }

                Point pt = this.Location;
                // Aligns the dialog's right edge with the menu's right edge and keeps the menu's
                // top. For example, a menu at X 100 with width 1200 and a 400-wide dialog puts the
                // dialog at X 900.
                pt.X = pt.X + this.Width - frmObj.Width;
                frmObj.InitPoint = pt;
                frmObj.ProcessNo = 0;
                // The dialog receives the same tab number used in the switch above; ProcessNo is
                // fixed at 0 here.
                frmObj.ProcessTabCnt = iTabIndex;
                // ShowDialog blocks until the dialog closes. EndStatus, not the return value of
                // ShowDialog, decides below whether to continue.
                frmObj.ShowDialog();

                if (frmObj.EndStatus == DialogResult.Cancel)
                {
                    // A cancelled search leaves the grid and the stored criteria as they were. The
                    // finally block still disposes the dialog and clears the flag.
                    return;
                }

                // The results are stored in fields before DisplayGridList runs, so that call sees
                // the new criteria.
                m_AllData = frmObj.AllData;
                m_Period = frmObj.Period;

                m_EstimateMonth = frmObj.EstimateMonth;
                m_Orderer = frmObj.Orderer;
                m_ConstructionName = frmObj.ConstructionName;

                // The flag is true only around DisplayGridList. The finally block resets it and
                // m_Period, while m_AllData, m_EstimateMonth, m_Orderer and m_ConstructionName
                // keep the copied values afterwards.
                m_bConstrSearchFlg = true;
                DisplayGridList();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmObj.Dispose();
                frmObj = null;
                // After each search, later calls find m_Period at 0 and the flag false, even if
                // DisplayGridList threw.
                m_Period = 0;
                m_bConstrSearchFlg = false;
            }
        }

        #endregion

        #region 処理対象

        /*****************************************************************************
        ' プロセス管理システム
        '　機能説明｜グリッドリストから空白行の除く
        '　引数［dgv］：対象コントロール
        '*****************************************************************************/
        private void GridBlankRowRemove(DataGridViewEX dgv)
        {
            try
            {
                // Walks from the last row down, so removing a row does not shift rows not yet
                // visited. A row is removed when cnvInt turns its first cell into 0.
                for (int i = dgv.RowCount - 1; i >= 0; i--)
                {
                    if (CommonMotions.cnvInt(dgv.Rows[i].Cells[0].Value) == 0)
                    {
                        dgv.Rows.Remove(dgv.Rows[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure mid-loop is logged; rows already removed stay removed.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #endregion

        #region 受注情報台帳

        /*****************************************************************************
        ' 工程管理システム
        '　メニュータブ受注情報台帳ボタンイベント処理
        '　機能説明｜表示されているボタンによる表示制御
        '*****************************************************************************/
        private void OrderTabEvent(Button btnKey)
        {
            // Thread_No stays -1 until a button position maps to a process. It decides both
            // whether the not-implemented message appears and whether the finally block reloads
            // the data.
            Int32 Thread_No = -1;
            try
            {
                // The action is chosen by the button's cell in tblLayoutOrder, not by its name or
                // text, so moving a button in the layout changes what it runs.
                int iColumn = tblLayoutOrder.GetColumn(btnKey);
                switch (tblLayoutOrder.GetRow(btnKey))
                {
                    case 0:
                        switch (iColumn)
                        {
                            case 0:
                                // NextProcess returns an index into ProcControlPara, and the
                                // parameters are appended to that entry. Their order here is the
                                // order the entry holds them in.
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcLift);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.SelectExecItems.OrderInformationLedger_tsmOrder_tsmOrderEdit);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(true);
                                break;
                        }
                        break;
                    case 2:
                        switch (iColumn)
                        {
                            case 0://見積書を表示する
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcLift);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.SelectExecItems.OrderInformationLedger_tsmInquiry_tsmInquiryEdit);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(false);
                                break;
                            case 2://見積書承認を選択する
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcessManagementMG);
                                // The approval code is looked up by its display text. If no entry
                                // has that text, First throws and the error is logged. Thread_No
                                // is already set by then, so the finally block still reloads.
                                Int32 iCode = ClsExcute.AppovalList.First(x => x.Value.Equals("積算見積書承認")).Key;
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(iCode);
                                break;
                            case 4://注文書を表示する
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcLift);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.SelectExecItems.OrderInformationLedger_tsmEditOrder_tsmOrderEdit);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(false);
                                break;
                        }
                        break;
                    case 4:
                        switch (iColumn)
                        {
                            case 0://工事予算書を表示する
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcLift);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.SelectExecItems.OrderInformationLedger_tsmEditConstr_tsmConstrEdit);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(false);
                                break;
                            case 2://工事予算書承認を選択する
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcessManagementMG);
                                // Same lookup by text, for a different approval entry; only the
                                // code is queued, with no bool parameter.
                                Int32 iCode = ClsExcute.AppovalList.First(x => x.Value.Equals("積算予算書承認")).Key;
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(iCode);
                                break;
                        }
                        break;
                    case 6:
                        switch (iColumn)
                        {
                            case 0:
                                // Rows 6 columns 0 and 2 queue their input processes without
                                // parameters.
                                Thread_No = ClsExcute.NextProcess(DataTableName.OrderProcInput);
                                break;
                            case 2:
                                Thread_No = ClsExcute.NextProcess(DataTableName.EstimateProcInput);
                                break;
                        }
                        break;
                    default:
                        break;
                }

                // Any row and column pair not handled above leaves Thread_No at -1, including rows
                // other than 0, 2, 4 and 6. The message is shown, the method returns, and the
                // finally block skips the reload.
                if (Thread_No < 0)
                {
                    MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }

                // In production runs the menu is hidden while the queued process runs. The finally
                // block shows it again, even if ProcesscExecute throws.
                if (CommonMotions.ProductionExecution) this.Visible = false;

                ClsExcute.ProcesscExecute();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The reload runs only after a process was queued, whether it succeeded or threw.
                if (Thread_No > -1) DisplayDataLoad();

                if (CommonMotions.ProductionExecution) this.Visible = true;
            }
        }

        #endregion

        #region 工事台帳

        /*****************************************************************************
        ' プロセス管理システム
        '　工事台帳ボタンイベント処理
        '　機能説明｜表示されているボタンによる表示制御
        '*****************************************************************************/
        private void ConstructionTabEvent(Button btnKey)
        {
            // The layout comes from the button's Parent rather than a fixed panel. A parent that
            // is not a TableLayoutPanel throws an InvalidCastException, which is only logged.
            Int32 Thread_No = -1;
            try
            {
                int iColumn = ((TableLayoutPanel)btnKey.Parent).GetColumn(btnKey);
                switch (((TableLayoutPanel)btnKey.Parent).GetRow(btnKey))
                {
                    case 1:
                        switch (iColumn)
                        {
                            case 1:
                                Int32 iExecPermission = 0;
                                // With execute permission for G0202, the administrate process is
                                // queued. Otherwise the construction ledger is queued with the
                                // ConstructionLedger_tsmManage_tsmConstrManageRef item and false.
                                if (ClsSecurityPermission.GetExecutePermission((Int32)SecurityProcessName.G0202, ref iExecPermission))
                                {
                                    Thread_No = ClsExcute.NextProcess(DataTableName.ConstructionProcAdministrate);
                                }
                                else
                                {
                                    Thread_No = ClsExcute.NextProcess(DataTableName.ConstructionLedger);
                                    ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.SelectExecItems.ConstructionLedger_tsmManage_tsmConstrManageRef);
                                    ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(false);
                                }

                                break;
                            case 3://各工事日報
                                // Columns 3 and 5 queue the same list process and differ only in
                                // the SelectExecItems value passed.
                                Thread_No = ClsExcute.NextProcess(DataTableName.ConstructionLedgerList);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((Int32)ClsExcute.SelectExecItems.ConstructionLedger_tsmReference_tsmRationList);
                                break;
                            case 5://各工事打合わせ議事録
                                Thread_No = ClsExcute.NextProcess(DataTableName.ConstructionLedgerList);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((Int32)ClsExcute.SelectExecItems.ConstructionLedger_tsmReference_tsmCostList);
                                break;
                            case 7://各工事交通費・購入品入力
                                Thread_No = ClsExcute.NextProcess(DataTableName.DailyReport);
                                // Passes 0 first, then the logged-in user's person code.
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(CommonMotions.LoginUserData.PersonCode);
                                break;
                            case 9://出勤管理
                                Thread_No = ClsExcute.NextProcess(DataTableName.DevelopMaterial);
                                break;
                        }
                        break;
                    case 3://アクションログ（コメント）
                        switch (iColumn)
                        {
                            case 4: break;
                            case 5: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;

                            case 1:
                                // The Action process receives the user's person code, then the
                                // current month number from 1 to 12.
                                Thread_No = ClsExcute.NextProcess(DataTableName.Action);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(CommonMotions.LoginUserData.PersonCode);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(DateTime.Now.Month);
                                break;
                            case 3:
                                // Collection management receives the current month, then 0, then
                                // false, and no person code.
                                Thread_No = ClsExcute.NextProcess(DataTableName.ActionCollectManage);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(DateTime.Now.Month);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(false);
                                break;
                        }
                        break;
                    case 5://決済書類群
                        switch (iColumn)
                        {
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;
                            
                            case 1:
                                // Column 1 queues the document group with no parameters. Columns 3
                                // and 5 queue the same instruction process and differ only in the
                                // DocOpenMode value.
                                Thread_No = ClsExcute.NextProcess(DataTableName.DocGroup);
                                break;
                            case 3:
                                Thread_No = ClsExcute.NextProcess(DataTableName.WkOrderInstruction);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((Int32)ClsExcute.DocOpenMode.WkOrderInstruction);
                                break;
                            case 5:
                                Thread_No = ClsExcute.NextProcess(DataTableName.WkOrderInstruction);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((Int32)ClsExcute.DocOpenMode.EndFile);
                                break;
                        }
                        break;
                    case 9://予算
                        switch (iColumn)
                        {
                            case 4: break;
                            case 5: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;

                            case 1:
                                // The budget edit goes through ProcLift with a SelectExecItems
                                // value and false, like the order tab's document buttons.
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcLift);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((Int32)ClsExcute.SelectExecItems.ConstructionLedger_tsmEstimation_tsmConstrBudgetEdit);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(false);
                            break;
                            case 3:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcessManagementMG);
                                // Uses the same text lookup as the order tab. A missing entry
                                // throws after Thread_No is set, so the data still reloads.
                                Int32 iCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(iCode);
                                break;
                        }
                        break;
                    case 11://実行予算作成
                        switch (iColumn)
                        {
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;

                            case 1:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcLift);
                                // The first integer here is an Approval enum value, while other
                                // ProcLift buttons pass a SelectExecItems value.
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.Approval.Evaluate);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(false);
                                break;
                            case 3:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcessManagementMG);
                                Int32 iCode = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(iCode);
                                break;
                            case 5:
                                Thread_No = ClsExcute.NextProcess(DataTableName.LayoutDrowings);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(10);
                                break;
                        }
                        break;
                    case 13://売上報告書作成、アップロード
                        switch (iColumn)
                        {
                            case 1: break;
                            case 2: break;
                            case 3: break;
                            case 4: break;
                            case 5: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;
                        }
                        break;
                    case 15://請求書作成・アップロード
                        switch (iColumn)
                        {
                            case 1: break;
                            case 2: break;
                            case 3: break;
                            case 4: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;
                            case 5:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcLift);
                                // The literal 43 is passed where other ProcLift calls pass a
                                // SelectExecItems value, followed by true.
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(43);
                                ClsExcute.ProcControlPara[Thread_No].BoolExecParameter.Add(true);
                                break;
                        }
                        break;
                    case 17://損益予測
                        switch (iColumn)
                        {
                            case 1: break;
                            case 2: break;
                            case 3: break;
                            case 4: break;
                            case 5: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;
                        }
                        break;
                    case 19://安全書類アップロード・一覧表示
                        switch (iColumn)
                        {
                            case 1: break;
                            case 2: break;
                            case 3: break;
                            case 4: break;
                            case 5: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;
                        }
                        break;
                    case 23://納品書
                        switch (iColumn)
                        {
                            case 1:
                                // Rows 23 and 25 queue the same process per column. Each entry
                                // except StockProperty gets a trailing 1 here and 0 in row 25, the
                                // only difference between the two rows.
                                Thread_No = ClsExcute.NextProcess(DataTableName.ReceiptInspection);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.ExecutionStyle.NewData);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(1);
                                break;
                            case 3:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcessManagementMG);
                                // The approval code comes from the 請求承認 entry and is followed by
                                // 1. Row 25 uses the same entry followed by 0.
                                Int32 iCode = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(iCode);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(1);
                                break;
                            case 5:
                                Thread_No = ClsExcute.NextProcess(DataTableName.EndingProceProcInput);
                                // The form type is passed as an ExecutionStyle value, then the
                                // row's trailing 1.
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.ExecutionStyle.FormType_Det);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(1);
                                break;
                            case 7:
                                Thread_No = ClsExcute.NextProcess(DataTableName.DeliveInspection);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.ExecutionStyle.FindConstrName_Det);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(1);
                                break;
                            case 9:
                                Thread_No = ClsExcute.NextProcess(DataTableName.StockProperty);
                                break;
                        }
                        break;
                    case 24://請求書
                        switch (iColumn)
                        {
                            case 1: break;
                            case 2: break;
                            case 3: break;
                            case 4: break;
                            case 5: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;
                        }
                        break;
                    case 25://完成、精算書類
                        switch (iColumn)
                        {
                            case 1:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ReceiptInspection);
                                // Mirrors row 23, column for column, with a trailing 0 instead of
                                // 1.
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.ExecutionStyle.NewData);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                break;
                            case 3:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ProcessManagementMG);
                                Int32 iCode = ClsExcute.AppovalList.First(x => x.Value.Equals("請求承認")).Key;
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(iCode);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                break;
                            case 5:
                                Thread_No = ClsExcute.NextProcess(DataTableName.EndingProceProcInput);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.ExecutionStyle.FormType_Det);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                break;
                            case 7:
                                Thread_No = ClsExcute.NextProcess(DataTableName.DeliveInspection);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add((int)ClsExcute.ExecutionStyle.FindConstrName_Det);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                break;
                            case 9:
                                Thread_No = ClsExcute.NextProcess(DataTableName.StockProperty);
                                break;
                        }
                        break;
                    case 29:
                        switch (iColumn)
                        {
                            case 4: break;
                            case 5: break;
                            case 6: break;
                            case 7: break;
                            case 8: break;
                            case 9: break;

                            case 1:
                                // Columns 1 and 3 differ only in the second parameter, 1 versus 0.
                                // Both pass 0 first and the user's person code last.
                                Thread_No = ClsExcute.NextProcess(DataTableName.ConstructionCompleIFacePrintPage);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(1);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(CommonMotions.LoginUserData.PersonCode);
                                break;
                            case 3:
                                Thread_No = ClsExcute.NextProcess(DataTableName.ConstructionCompleIFacePrintPage);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(0);
                                ClsExcute.ProcControlPara[Thread_No].IntExecParameter.Add(CommonMotions.LoginUserData.PersonCode);
                                break;
                        }
                        break;
                    case 33:
                        switch (iColumn)
                        {
                            case 1:
                                // Only column 1 of row 33 queues a process; the default branch
                                // leaves Thread_No at -1.
                                Thread_No = ClsExcute.NextProcess(DataTableName.CorrectionProcInput);
                                break;
                            default:
                                break;
                        }
                        break;

                }

                // Rows 13, 17, 19 and 24, the column cases that only break, and any row missing
                // from the switch all leave Thread_No at -1. The user sees this message, and the
                // finally block does not reload.
                if (Thread_No < 0)
                {
                    MessageBox.Show("処理が実装されていません。", "未実装処理", MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }

                // Same hide, run and show sequence as OrderTabEvent; the finally block restores
                // visibility on every path when ProductionExecution is set.
                if (CommonMotions.ProductionExecution) this.Visible = false;

                ClsExcute.ProcesscExecute();
            }
            catch (Exception ex)
            {
                // Exceptions from the Parent cast, an approval lookup or ProcesscExecute are
                // logged here and not rethrown.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // A reload also follows a failure that happens after Thread_No was set, such as a
                // failed approval lookup.
                if (Thread_No > -1) DisplayDataLoad();

                if (CommonMotions.ProductionExecution) this.Visible = true;
            }
        }

        #endregion
    }
}
