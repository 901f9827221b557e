/*
 * Main menu window of a process-management application. On load it tidies log files and may run an
 * update check (skipped when started with /NOCHECK). It then sets up the single-instance guard and
 * owner-drawn tabs, and shows the login dialog before loading the grids. Tab changes, filter
 * combos and reload buttons refresh the visible grid. Double-clicks and buttons start a further
 * process through ClsExcute: NextProcess returns a slot index, arguments are appended in order to
 * that slot's ProcControlPara lists, and ProcesscExecute runs it, after which the menu reloads its
 * data. m_LoginEndFlg is shared by load, logout and closing so that an exit caused by a refused
 * login or failed update skips the exit prompt; the staff-assignment helpers paint title cells
 * that span several columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        // ﾀﾌﾞｶﾗであるﾀﾌﾞ名から画面番号を特定する
        private readonly Dictionary<string, int> MenuTabName = new Dictionary<string, int>()
        {
            {"tabPage1",1},
            {"tabPage2",2},
            {"tabPage3",3},
            {"tabPage4",4},
            {"tabPage5",5},
            {"tabPage6",6},
            {"tabPage7",7},
            {"tabPage8",8},
            {"tabPage9",9},
            {"tabPage10",10},
            {"tabPage11",11},
            {"tabPage12",12},
            {"tabPage13",13},
            {"tabPage14",14},
            {"tabPage15",15},
            {"tabPage16",16},
            {"tabPage17",17},
            {"tabPage18",18},
            {"tabPage19",19},
            {"tabPage20",20},
            {"tabPage21",21},
        };
        /// <summary>
        /// Category filter entries for the message combo, keyed by message type; key -1 is the "all
        /// messages" entry that logout selects again before showing the login dialog.
        /// </summary>
        public Dictionary<int, string> s_MsgCombSelArray = new Dictionary<int, string>()
        { {  -1, "　全メッセージ" },
            {   0, "　一　　　　般" },
            {   1, "　部署引継・担当者選任" },
            {   2, "　資　材　管　理" },
            {   3, "　工　事　承　認" },
            {   4, "　入　金　確　認" },
            };

        /// <summary>
        /// 更新起動確認
        /// </summary>
        private bool m_KidouCheck = true;
        /// <summary>
        /// Stays true until the first login and data load succeed; the load and logout paths set it
        /// to false only after DisplayDataLoad and InitSubFormHandleList have run.
        /// </summary>
        private bool m_bInitFlg = true;
        /// <summary>
        /// Twelve entries, one per month; the month and day boundary arrays below are read by the
        /// staff-assignment title painter.
        /// </summary>
        private string[] m_StaffAssignmentMonth = new string[12];
        /// <summary>
        /// Column boundaries of the month title spans: entry n and entry n+1 bound month n as a
        /// half-open column range [start, next).
        /// </summary>
        private int[] m_StaffAssignmentMonthLastLine = new int[12];
        /// <summary>
        /// Column boundaries of the day title spans, read in the same half-open pairs as the month
        /// boundaries.
        /// </summary>
        private int[] m_StaffAssignmentDaySplitLine = new int[36];
        private int m_SortColumns = -1;
        private int m_SortModes = -1;

        private List<Button> m_MentenanceButton = new List<Button>();
        private bool[] m_bDispFlag = new bool[3];
        private string m_EstimateMonth = string.Empty;
        private string m_Orderer = string.Empty;
        private string m_ConstructionName = string.Empty;

        /// <summary>
        /// The check is skipped only when the argument is exactly "/NOCHECK" (case-sensitive); any
        /// other value, null included, leaves the update check on.
        /// </summary>
        public FrmMenu(string sKidouParam)
        {
            // 確認スルー：/NOCHECK
            if ("/NOCHECK" != sKidouParam)
            {
                m_KidouCheck = true;
            }
            else
            {
                m_KidouCheck = false;
            }
            //==============================================
            // ﾃﾞｻﾞｲﾅ作成の画面初期化処理
            InitializeComponent();

            // ﾛｸﾞ出力：start
            logger.Info("Start Process Management System");
            //==============================================

        }

        /// <summary>
        /// 終了のボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set before the prompt so other code can see that closing is in progress; it is reset
            // below when the user cancels.
            m_bEndingFlg = true;
            try
            {
                // Outside production execution the form closes with no confirmation at all.
                if (!Common.CommonMotions.ProductionExecution)
                    return;
                //==============================================
                // 終了確認ﾒｯｾｼﾞ表示
                string strTitle = Common.CommonMotions.ProductVersionInfo.ProductName + "を終了します。";
                // When m_LoginEndFlg is set, the close was started by a refused login or a failed
                // update check, so no confirmation is asked for.
                if (!m_LoginEndFlg && 
                    MessageBox.Show(strTitle, "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    // Cancelling the FormClosing event keeps the menu open, so the ending flag
                    // must be cleared too.
                    e.Cancel = true;
                    m_bEndingFlg = false;
                }
                //==============================================
            }
            catch (Exception ex)
            {
                // Errors here are only logged and do not cancel the close.
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //==============================================
                // ﾛｸﾞ出力：End
                logger.Info("End Process Management System");
            }
        }


        /// <summary>
        /// 終了のボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the same confirmation and end log apply as for the
            // window's close box.
            Close();
        }

        /// <summary>
        /// ログアウトボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogOut_Click(object sender, EventArgs e)
        {
            // Logout has no effect outside production execution.
            if (!Common.CommonMotions.ProductionExecution)
                return;
            //==============================================
            // 終了確認ﾒｯｾｼﾞ表示
            if (MessageBox.Show(m_VersionInfo.ProductName + "をログアウトします。", "ログアウト確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                return;
            // The menu stays hidden while the login dialog is up.
            this.Visible = false;
            // Resets the message filter to the "all messages" entry (-1) so the next user starts
            // unfiltered.
            cmbMessaeSelect.SelectedValue = -1;
            // Only OK and No are acted on here: OK reloads everything for the new user, No ends
            // the application.
            var dlgResult = LoginAction();
            if (dlgResult == DialogResult.OK)
            {
                this.Visible = true;
                DisplayDataLoad();
                // Runs after DisplayDataLoad, in the same order as the first start in
                // FormMenu_Load.
                InitSubFormHandleList();
                m_bInitFlg = false;
            }
            else if (dlgResult == DialogResult.No)
            {
                // Marks the close as login-driven so FormClosing does not ask for confirmation.
                m_LoginEndFlg = true;
                Close();
            }
            //==============================================
        }

        /// <summary>
        /// ﾌｫｰﾑｶﾞﾛｰﾄﾞ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMenu_Load(object sender, EventArgs e)
        {
            // Any exception in the start-up sequence is logged and leaves the form open in
            // whatever state it reached.
            try
            {
                //==============================================
                // ログファイル整理
                Common.ClsCleanUp.CleanLogFile(); // メニュー画面を立ち上げる前にログファイルを整理する

                //==============================================
                // 更新起動確認
                if (m_KidouCheck && Common.ProductDefine.ProductType == 0)
                {
                    // Any result other than ExecNormal from the update check ends the application before
                    // login.
                    if (InitUpdateProc() != SystemUpdate.ExecNormal)
                    {
                        // Flag first, then Close, so FormClosing skips the prompt; return stops
                        // the rest of the start-up.
                        m_LoginEndFlg = true;
                        Close();
                        return;
                    }
                }
                //==============================================
                // 2つ目以降のｲﾝｽﾀﾝｽ起動を制御する
                m_CheckProc = new Common.ClsSystemOnceExecute();
                if (Common.ProductDefine.StorageType == 0)
                {
                    m_CheckProc.FirstExecute();
                }
                //==============================================
                // タブのカスタム描画を有効にする
                tabMenu.DrawMode = TabDrawMode.OwnerDrawFixed;
                m_tabManager = new ControlsAction.TabPageManager(tabMenu);
                //==============================================
                // 初期化や起動時の処理をまとめてする
                SetInitObject();
                //==============================================
                // ログイン
                if (LoginAction() == DialogResult.No)
                {
                    m_LoginEndFlg = true;
                    Close();
                    return;
                }
                // Tab visibility is set up before data is loaded, then sub-form handles, and the
                // init flag is cleared last.
                InitTabDispControl();
                DisplayDataLoad();
                InitSubFormHandleList();
                m_bInitFlg = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// フォーム表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void FrmMenu_Shown(object sender, EventArgs e)
        {
            // The short delay lets the form finish appearing before the checks run; the await
            // resumes on the UI thread, so the checks can use controls.
            await Task.Delay(300);

            // Product type 0 runs the approval check and the subcontractor closing-date check;
            // types 2 to 7 run only the approval check; any other type runs neither.
            switch (Common.ProductDefine.ProductType)
            {
                case 0: //業者管理
                    CheckApprovalData();
                    CheckSubContractorClosingDate();
                    break;
                case 2: //リフォーム
                case 3: //ユーザー
                case 4:
                case 5:
                case 6:
                case 7:
                    CheckApprovalData();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// サイズ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMenu_SizeChanged(object sender, EventArgs e)
        {
            // Minimising does nothing; maximised passes false and normal passes true to the
            // cell-size routine.
            try
            {
                if (this.WindowState != FormWindowState.Minimized)
                {
                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        CellSizeChangesWhenChangingScreenSize(false);
                    }
                    else if (this.WindowState == FormWindowState.Normal)
                    {
                        CellSizeChangesWhenChangingScreenSize(true);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }




        /// <summary>
        /// Sort state is cleared before the grid for the newly selected tab is filled, so a sort
        /// from the previous tab is not carried over.
        /// </summary>
        private void tabMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ClearGridSort(true);
                DisplayGridList();
                // Forces an immediate repaint of the newly filled grid.
                this.Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                //ｶﾞﾍﾞｺﾚｸﾀを実行させる(実際に効いているかは不明)
                GC.Collect();
            }
        }

        /// <summary>
        /// Every tab in tabMenu must be named tabPage1 to tabPage21, because the dictionary lookup
        /// throws for any other name; that exception is not caught here.
        /// </summary>
        private void tblLayoutMaster_MouseEnter(object sender, EventArgs e)
        {
            string TabName = this.tabMenu.SelectedTab.Name;
            int ScreenNumber = this.MenuTabName[TabName];
            // Only screen 21 moves focus to the master panel.
            if (ScreenNumber == 21)
            {
                pnlMaster01.Focus();
            }

        }

        /// <summary>
        /// Message type 2 is the message board; MessageCreate returning false ends the handler
        /// without reloading.
        /// </summary>
        private void dgvMessageBoard_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Forms.CustomControls.DataGridViewEX dgv = (Forms.CustomControls.DataGridViewEX)sender;
                int iMsgType = 2;
                if (!MessageCreate(iMsgType, true))
                    return; // 本人以外は参照のみ可能
                // The scroll position is saved before the reload and restored afterwards so the
                // user stays on the same rows.
                int dispTop = dgv.FirstDisplayedScrollingRowIndex;
                DispMessageBoard(iMsgType);
                dgv.FirstDisplayedScrollingRowIndex = dispTop;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Message type 1 is the business message list; here an access check replaces MessageCreate
        /// before the reload.
        /// </summary>
        private void dgvBusinessMessage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Forms.CustomControls.DataGridViewEX dgv = (Forms.CustomControls.DataGridViewEX)sender;
                int iMsgType = 1;
                if (!BusMessageAccessCheck(iMsgType))
                    return; // 本人以外は参照のみ可能
                int dispTop = dgv.FirstDisplayedScrollingRowIndex;
                DispMessageBoard(iMsgType);
                dgv.FirstDisplayedScrollingRowIndex = dispTop;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// ﾒｯｾｰｼﾞ登録ﾎﾞﾀﾝ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMessageEntry_Click(object sender, EventArgs e)
        {
            // The result of MessageCreate is not checked, so the board is reloaded whatever the
            // dialog returned.
            MessageCreate(2, false);
            int dispTop = dgvMessageBoard.FirstDisplayedScrollingRowIndex;
            DispMessageBoard(2);
            dgvMessageBoard.FirstDisplayedScrollingRowIndex = dispTop;
        }

        /// <summary>
        /// Each text change of the message filter refreshes the grid of the current tab.
        /// </summary>
        private void cmbMessaeSelect_TextChanged(object sender, EventArgs e)
        {
            DisplayGridList();
        }

        private void chkBoxDspLogin_CheckedChanged(object sender, EventArgs e)
        {
            DisplayGridList();

        }

        private void btnReLoadData_Click(object sender, EventArgs e)
        {
            DisplayGridList();
        }

        private void btnConstrSearch_Click(object sender, EventArgs e)
        {
            ConstructionSearch();

        }
        /// <summary>
        /// りんかくん
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // Process 2 is started with one int argument 0 and two bool arguments false then true;
            // the receiving process reads them by position, so the order of the Add calls matters.
            int iExeCode;
            try
            {
                //自分自身のフォームを非表示にする
                if (Common.CommonMotions.ProductionExecution)
                {
                    // The menu is hidden only in production execution, and the finally block shows
                    // it again and reloads data even if starting the process failed.
                    this.Visible = false;
                }
                iExeCode = Common.ClsExcute.NextProcess(2);
                Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(0);
                Common.ClsExcute.ProcControlPara[iExeCode].BoolExecParameter.Add(false);
                Common.ClsExcute.ProcControlPara[iExeCode].BoolExecParameter.Add(true);
                Common.ClsExcute.ProcesscExecute();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                DisplayDataLoad();

                //自分自身のフォームを表示にする
                if (Common.CommonMotions.ProductionExecution)
                {
                    this.Visible = true;
                }
            }
        }
        /// <summary>
        /// 社員メンテナンス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSalesInProjects_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // bResult decides both whether the process is started and whether the finally block
            // reloads and shows the form again.
            bool bResult = false;
            try
            {
                //ヘッダー（行が０）以外でボタンでの処理以外で動くようにする
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                // An exact type comparison: a grid of a class derived from DataGridViewEX is
                // rejected as well.
                if (!sender.GetType().Equals(typeof(Forms.CustomControls.DataGridViewEX)))
                {
                    return;
                }
                Forms.CustomControls.DataGridViewEX dgv = (Forms.CustomControls.DataGridViewEX)sender;
                // Captures the grid's current sort before the form is hidden, so it can be
                // restored when data is reloaded.
                GetGridSortStatus(dgv);
                // Column 0 of this grid holds the person code passed to the person-data process.
                int iSelectPersonCode = Common.CommonMotions.cnvInt(dgv.CurrentRow.Cells[0].Value);
                bResult = Common.ClsSecurityPermission.PersonDataAccess(iSelectPersonCode, true);

                //ダブルクリックされた項目の担当者ｺｰﾄﾞを取得して
                //パラメータにして設定する
                if (Common.CommonMotions.LoginUserSecurity.GeneralAffairs == 1) { bResult = true; }
                //りんかくん起動処理（項目を更新モードで起動する）
                if (bResult)
                {
                    //自分自身のフォームを非表示にする
                    if (Common.CommonMotions.ProductionExecution)
                    {
                        this.Visible = false;
                    }
                    // Process 2 gets the selected person code as its only int argument.
                    int iExeCode = Common.ClsExcute.NextProcess(2);
                    Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(iSelectPersonCode);
                    Common.ClsExcute.ProcesscExecute();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                if (bResult)
                {
                    DisplayDataLoad();

                    //自分自身のフォームを表示にする
                    if (Common.CommonMotions.ProductionExecution)
                    {
                        this.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// The form is hidden before the tab lookup, and the finally block reloads and shows it
        /// again, so a failure in between still restores the menu.
        /// </summary>
        private void btnDataCopy_Click(object sender, EventArgs e)
        {
            try
            {
                //自分自身のフォームを非表示にする
                if (Common.CommonMotions.ProductionExecution)
                {
                    this.Visible = false;
                }
                // Tabs 5, 6, 7, 8, 10 and 11 list constructions: the selected one is the copy
                // source. Other tabs launch process 8 with no integer argument.
                int iExeCode = Common.ClsExcute.NextProcess(8);

                string TabName = this.tabMenu.SelectedTab.Name;
                int ScreenNumber = this.MenuTabName[TabName];

                switch (ScreenNumber)
                {
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 10:
                    case 11:
                        // m_Alldgv is indexed from zero by screen number minus one: screen 5 uses
                        // m_Alldgv[4]. With no current row, 0 is passed as the construction code.
                        DataGridViewRow CurRow = m_Alldgv[ScreenNumber - 1].CurrentRow;
                        Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(
                            (CurRow == null) ? 0 : Common.CommonMotions.cnvInt(CurRow.Cells[(int)MenuGridCount.ConstructionCode].Value));
                        break;
                }
                Common.ClsExcute.ProcesscExecute();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                DisplayDataLoad();

                //自分自身のフォームを表示にする
                if (Common.CommonMotions.ProductionExecution)
                {
                    this.Visible = true;
                }
            }

        }

        /// <summary>
        /// The handler detaches itself while the list reloads so any text change made during the
        /// refresh does not call it again, then attaches itself again; the other combo handlers
        /// below follow the same pattern.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            comboBox1.TextChanged -= new EventHandler(comboBox1_TextChanged);

            DispSalesInProjects();

            comboBox1.TextChanged += new EventHandler(comboBox1_TextChanged);
        }

        private void comboBox2_TextChanged(object sender, EventArgs e)
        {
            comboBox2.TextChanged -= new EventHandler(comboBox2_TextChanged);

            DispTenders();

            comboBox2.TextChanged += new EventHandler(comboBox2_TextChanged);
        }

        private void comboBox3_TextChanged(object sender, EventArgs e)
        {
            comboBox3.TextChanged -= new EventHandler(comboBox3_TextChanged);

            DispBudgetUpProjects();

            comboBox3.TextChanged += new EventHandler(comboBox3_TextChanged);
        }

        private void comboBox4_TextChanged(object sender, EventArgs e)
        {
            comboBox4.TextChanged -= new EventHandler(comboBox4_TextChanged);

            DispConstructionProjects();

            comboBox4.TextChanged += new EventHandler(comboBox4_TextChanged);
        }

        private void comboBox5_TextChanged(object sender, EventArgs e)
        {
            comboBox5.TextChanged -= new EventHandler(comboBox5_TextChanged);

            DispFluctuationProjects();

            comboBox5.TextChanged += new EventHandler(comboBox5_TextChanged);
        }

        private void comboBox6_TextChanged(object sender, EventArgs e)
        {
            comboBox6.TextChanged -= new EventHandler(comboBox6_TextChanged);

            DispNonOrders();

            comboBox6.TextChanged += new EventHandler(comboBox6_TextChanged);
        }

        private void comboBox7_TextChanged(object sender, EventArgs e)
        {
            comboBox7.TextChanged -= new EventHandler(comboBox7_TextChanged);

            DispCompletionOfConstruction();

            comboBox7.TextChanged += new EventHandler(comboBox7_TextChanged);
        }

        /// <summary>
        /// 行動予定ﾀﾞﾌﾞﾙｸﾘｯｸ時実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvActionSchedule_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // An empty EventArgs is passed on because the button handlers read the grid's
                // current row, not the event data.
                EventArgs columnsClick = new EventArgs();
                // Column 3 (person code) takes priority: a non-blank value there opens the action
                // schedule, and only otherwise does a non-blank column 1 (car code) open the
                // vehicle booking.
                if (!Common.CommonMotions.chkCellBlank(dgvActionSchedule[3, e.RowIndex].Value))
                {
                    btnActionSchdule_Click(sender, columnsClick);
                    return;
                }
                if (!Common.CommonMotions.chkCellBlank(dgvActionSchedule[1, e.RowIndex].Value))
                {
                    btnVehicleSchdule_Click(sender, columnsClick);
                    return;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
                return;
            }


        }

        /// <summary>
        /// ｾﾙﾍﾟｲﾝﾄｲﾍﾞ行動予定DGV
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvActionSchedule_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // 終了ボタンにフォーカスしたときの処理を抜ける
            if (this.ActiveControl.Name.Equals(btnEnd.Name)) return;

            // In the header row, cells from column 7 onward lose their right border unless the
            // next cell holds a value, so each label appears to run across the blank cells after
            // it.
            if (e.RowIndex == 0 && e.ColumnIndex > 6)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                if (e.ColumnIndex + 1 < dgvActionSchedule.ColumnCount)
                {
                    if (!Common.CommonMotions.chkCellBlank(dgvActionSchedule[e.ColumnIndex + 1, 0].Value))
                    {
                        e.AdvancedBorderStyle.Right = dgvActionSchedule.AdvancedCellBorderStyle.Right;
                    }
                }
            }
            // Only columns 2 and 4 get the merged look below; every other column keeps its default
            // borders.
            if (e.ColumnIndex != 2 && e.ColumnIndex != 4)
            {
                return;
            }
            //ﾍｯﾀﾞｰでは動かないようにする
            if (e.RowIndex < 0)
            {
                return;
            }



            dgvActionSchedule[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.White;
            // Top and bottom borders are removed, and the bottom border is put back only when the
            // cell below in the same column is non-blank, so a blank cell merges visually with the
            // one above it.
            e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            e.AdvancedBorderStyle.Bottom =
                DataGridViewAdvancedCellBorderStyle.None;
            // The last row keeps no bottom border because there is no row below it to compare
            // with.
            if (dgvActionSchedule.RowCount - 1 <= e.RowIndex) return;
            if (Common.CommonMotions.chkCellBlank(dgvActionSchedule[e.ColumnIndex, e.RowIndex + 1].Value))
            {
                return;
            }
            e.AdvancedBorderStyle.Bottom =
                dgvActionSchedule.AdvancedCellBorderStyle.Bottom;

        }

        /// <summary>
        /// 行動予定押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnActionSchdule_Click(object sender, EventArgs e)
        {
            try
            {
                Forms.CustomControls.DataGridViewEX dgv = dgvActionSchedule;
                if (Common.CommonMotions.chkCellBlank(dgv.CurrentRow.Cells[3].Value))
                {
                    MessageBox.Show("行動予定の行を選択してください。", "選択確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Column 3 holds the person code; column 0 is read both as a department code and
                // as an attribute string for the employee-class test.
                int iPersonCode = Common.CommonMotions.cnvInt(dgv.CurrentRow.Cells[3].Value);
                int iDepartmentCode = Common.CommonMotions.cnvInt(dgv.CurrentRow.Cells[0].Value);
                string strPersonAttribute = Common.CommonMotions.cnvString(dgv.CurrentRow.Cells[0].Value);
                bool bAccess = false;
                // 管理者ID"01"は他人の行動予定を見ることが出来ないような階層指定の展開になる為　管理者の条件を追加
                if (iPersonCode == Common.CommonDefine.s_CompanyActionCode)
                {
                    if (Common.CommonMotions.LoginUserSecurity.SecRank != Common.CommonDefine.SecurityRankList[3].Key) { bAccess = true; }
                    if (Common.CommonMotions.LoginUserSecurity.GeneralAffairs == 1) { bAccess = true; }
                }
                else if (iPersonCode == Common.CommonDefine.s_DivisionActionCode)
                {
                    bAccess = true;
                }
                else if (strPersonAttribute.IndexOf(s_EmployeeClass) >= 0)
                {
                    bAccess = true;
                }
                else if (iPersonCode == Common.CommonMotions.LoginUserData.PersonCode)
                {
                    bAccess = true;
                }
                else
                {
                    int iAdminRank = 0;
                    int iBaseRank = 1;
                    int iSubRank = 2;
                    if (Common.CommonMotions.LoginUserData.PersonCode == Common.CommonDefine.AdminCode)
                    {
                        bAccess = true;
                    }
                    else if (Common.CommonMotions.LoginUserSecurity.SecRank == Common.CommonDefine.SecurityRankList[iAdminRank].Key)
                    {
                        bAccess = true;
                    }
                    // 基幹者/一般者
                    else if (Common.CommonMotions.LoginUserSecurity.SecRank == Common.CommonDefine.SecurityRankList[iBaseRank].Key ||
                        Common.CommonMotions.LoginUserSecurity.SecRank == Common.CommonDefine.SecurityRankList[iSubRank].Key)
                    {
                        // 参照可能部門ﾘｽﾄ
                        List<KeyValuePair<int, string>> RefDepartments = new List<KeyValuePair<int, string>>();
                        // Fills RefDepartments for the login user; the loop below walks
                        // LoginUserRefDepartment.
                        Common.ClsSecurityPermission.GetRefDepartment(Common.CommonMotions.LoginUserData.PersonCode, ref RefDepartments, false, 0);

                        int higherRank = 0;
                        // The person's data access rank is compared with the login user's rank: a
                        // match needs the row's department among the user's reference departments
                        // and a login rank not above this value.
                        int DataAccessRank = Common.ClsSecurityPermission.GetPersonDataAccessRank(iPersonCode, ref higherRank);
                        foreach (DataModel.PersonDepartmentMaster RefDep in Common.CommonMotions.LoginUserRefDepartment)
                        {
                            if (iDepartmentCode == RefDep.DepartmentCode && Common.CommonMotions.LoginUserSecurity.SecRank <= DataAccessRank)
                            {
                                bAccess = true;
                                break;
                            }
                        }
                    }
                }
                if (!bAccess)
                {
                    MessageBox.Show("アクセス権限がありません。", "選択確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //行動予定（Rinkaku3）起動処理（項目を更新モードで起動する）
                int iExeCode = Common.ClsExcute.NextProcess(203);
                //ダブルクリックされた項目の担当者ｺｰﾄﾞを取得して
                //パラメータにして設定する
                Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(iPersonCode);

                //参照会社のカレンダーから表示開始月を取得
                int iMonth = 0;
                // Walks left from the current column along row 0 until a non-zero month is found;
                // for example, if the current column is 15 and row 0 holds 4 at column 12 and
                // blanks at 13 to 15, the month is 4. When none is found the current calendar
                // month is used.
                for (int iCnt = dgv.CurrentCell.ColumnIndex; iCnt >= 0; iCnt--)
                {
                    iMonth = Common.CommonMotions.cnvInt(dgv[iCnt, 0].Value);
                    if (iMonth != 0)
                        break;
                }
                if (iMonth == 0)
                    iMonth = DateTime.Now.Month;
                Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(iMonth);
                Common.ClsExcute.ProcesscExecute();

                //リロード前の位置を取得しておく
                int DispTop = dgvActionSchedule.FirstDisplayedScrollingRowIndex;

                DispActionList();
                //リロード前の位置を戻す
                //第一引数：数字は表示上のトップの行
                if (DispTop != 0)
                    dgvActionSchedule.FirstDisplayedScrollingRowIndex = DispTop;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        private void btnVehicleSchdule_Click(object sender, EventArgs e)
        {
            try
            {
                Forms.CustomControls.DataGridViewEX dgv = dgvActionSchedule;
                // Column 1 holds the car code; a blank cell gets a message, while a value that
                // converts to 0 returns silently.
                if (Common.CommonMotions.chkCellBlank(dgv.CurrentRow.Cells[1].Value))
                {
                    MessageBox.Show("車両予約の行を選択してください。", "選択確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                int iCarCode = Common.CommonMotions.cnvInt(dgv.CurrentRow.Cells[1].Value);
                if (iCarCode == 0)
                    return;

                // Process 204 receives bool true, then the start month, then the car code, in that
                // order.
                int iExeCode = Common.ClsExcute.NextProcess(204);
                Common.ClsExcute.ProcControlPara[iExeCode].BoolExecParameter.Add(true);

                // 選択列から表示開始月を取得
                int iMonth = 0;
                // Same month search as for the action schedule: leftwards along row 0 from the
                // current column, falling back to the current month.
                for (int iCnt = dgv.CurrentCell.ColumnIndex; iCnt >= 0; iCnt--)
                {
                    iMonth = Common.CommonMotions.cnvInt(dgv[iCnt, 0].Value);
                    if (iMonth != 0)
                        break;
                }
                if (iMonth == 0)
                    iMonth = DateTime.Now.Month;
                Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(iMonth);
                Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(iCarCode);
                Common.ClsExcute.ProcesscExecute();

                DispActionList();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 次月ボタンです
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispLeft_Click(object sender, EventArgs e)
        {
        }// -- btnDispLeft_Click

        /// <summary>
        /// 前月です
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispRight_Click(object sender, EventArgs e)
        {
        }// -- btnDispRight_Click

        /// <summary>
        /// bResult controls both the start of the process and the reload and show in the finally
        /// block.
        /// </summary>
        private void dgvStaffAssignment_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bool bResult = false;
            try
            {
                //ヘッダー（行が０）以外でボタンでの処理以外で動くようにする
                if (e.ColumnIndex < 1 || e.RowIndex < 2) return;
                if (!sender.GetType().Equals(typeof(Forms.CustomControls.DataGridViewEX)))
                {
                    return;
                }
                Forms.CustomControls.DataGridViewEX dgv = (Forms.CustomControls.DataGridViewEX)sender;
                // Column 4 of this grid holds the person code; unlike the sales grid there is no
                // general-affairs override here.
                int iSelectPersonCode = Common.CommonMotions.cnvInt(dgv.CurrentRow.Cells[4].Value);

                //ダブルクリックされた項目の担当者ｺｰﾄﾞを取得して
                //パラメータにして設定する
                bResult = Common.ClsSecurityPermission.PersonDataAccess(iSelectPersonCode, true);
                //りんかくん起動処理（項目を更新モードで起動する）
                if (bResult)
                {
                    //自分自身のフォームを非表示にする
                    if (Common.CommonMotions.ProductionExecution)
                    {
                        this.Visible = false;
                    }
                    int iExeCode = Common.ClsExcute.NextProcess(2);
                    Common.ClsExcute.ProcControlPara[iExeCode].IntExecParameter.Add(iSelectPersonCode);
                    Common.ClsExcute.ProcesscExecute();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                if (bResult)
                {
                    DisplayDataLoad();

                    //自分自身のフォームを表示にする
                    if (Common.CommonMotions.ProductionExecution)
                    {
                        this.Visible = true;
                    }
                }
            }

        }


        /// <summary>
        /// Draws one month or day title over the whole span of columns that contains the painted
        /// cell, taking the text from the span's first column in the title row.
        /// </summary>
        private void dgvStaffAssignment_CellTitleOther(DataGridViewCellPaintingEventArgs e, int TitleLine)
        {
            // 取得したセルの描画領域を基準に、「年月」ｾﾙを描画する
            try
            {
                var dgv = dgvStaffAssignment;
                int col = e.ColumnIndex;
                int Template_Start = 0;
                int Template_End = 0;
                int iTempLine = 0;
                string strTitle;
                Rectangle MonthRect;
                // Finds the pair of boundaries around the column: with month boundaries 3, 34, 64
                // and column 40, the span is 34 to 64. If no pair contains the column, start and
                // end both stay 0.
                if (TitleLine == s_StaffAssignMonthLine)//月
                {
                    for (int iMonth = 0; iMonth < m_StaffAssignmentMonthLastLine.Length - 1; iMonth++)
                    {
                        if (m_StaffAssignmentMonthLastLine[iMonth] <= col && col < m_StaffAssignmentMonthLastLine[iMonth + 1])
                        {
                            Template_Start = m_StaffAssignmentMonthLastLine[iMonth];
                            Template_End = m_StaffAssignmentMonthLastLine[iMonth + 1];
                            break;
                        }
                    }
                }
                else if (TitleLine == s_StaffAssignDaysLine) //日
                {
                    for (int iDay = 0; iDay < m_StaffAssignmentDaySplitLine.Length - 1; iDay++)
                    {
                        if (m_StaffAssignmentDaySplitLine[iDay] <= col && col < m_StaffAssignmentDaySplitLine[iDay + 1])
                        {
                            Template_Start = m_StaffAssignmentDaySplitLine[iDay];
                            Template_End = m_StaffAssignmentDaySplitLine[iDay + 1];
                            break;
                        }
                    }
                }

                iTempLine = Template_Start;
                strTitle = Common.CommonMotions.cnvString(dgv[iTempLine, TitleLine].Value);

                // When the span's first column is scrolled out of view its rectangle is empty, so
                // the start moves forward to the first visible column of the span.
                MonthRect = dgv.GetCellDisplayRectangle(Template_Start, TitleLine, false);
                if (MonthRect == System.Drawing.Rectangle.Empty)
                {
                    for (int Mon = Template_Start; Mon < Template_End; Mon++)
                    {
                        MonthRect = dgv.GetCellDisplayRectangle(Mon, TitleLine, false);
                        if (MonthRect != System.Drawing.Rectangle.Empty)
                        {
                            Template_Start = Mon;
                            break;
                        }
                    }
                }
                dgv.GetCellDisplayRectangle(Template_End, TitleLine, false);
                if (MonthRect == System.Drawing.Rectangle.Empty)
                {
                    // If no column was found going forward, the search runs backward from the span
                    // end and takes the last visible column as the end.
                    for (int Mon = Template_End; Template_Start < Mon; Mon--)
                    {
                        MonthRect = dgv.GetCellDisplayRectangle(Mon, TitleLine, false);
                        if (MonthRect != System.Drawing.Rectangle.Empty)
                        {
                            Template_End = Mon;
                            break;
                        }
                    }
                }

                // The title is blanked when fewer than 10 columns (month) or 5 columns (day) of
                // the span are left; for example, a month span 34 to 64 scrolled so its visible
                // start is 58 gives 6 and draws no text.
                if (TitleLine == s_StaffAssignMonthLine)
                {
                    //「月」の間約１０
                    if (Template_End - Template_Start < 10) strTitle = string.Empty;
                }
                else if (TitleLine == s_StaffAssignDaysLine)
                {
                    //「日」
                    if (Template_End - Template_Start < 5) strTitle = string.Empty;
                }

                // Widens the rectangle by the span length times the first column's width; with
                // 20-pixel columns from 34 to 64 that is 20 + 30 × 20 = 620 pixels.
                MonthRect.Width = MonthRect.Width + ((Template_End - Template_Start) * dgv[Template_Start, TitleLine].Size.Width);
                // Shifting left by one and shortening by one makes the drawn outline sit on the
                // grid lines of the neighbouring cells.
                MonthRect.X -= 1;
                MonthRect.Height -= 1;
                // 描画はDataGridView.GridColorで下線を引く
                e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), MonthRect);
                e.Graphics.DrawRectangle(new Pen(dgv.GridColor), MonthRect);

                // ②年月セルの文字列を編集してセルの描画領域に描く
                TextRenderer.DrawText(e.Graphics,
                    strTitle,
                    e.CellStyle.Font,
                    MonthRect,
                    e.CellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Draws a title cell stretched to the right over every following column whose title-row
        /// value is null, stopping at the next non-null value or the last column.
        /// </summary>
        private void dgvStaffAssignment_CellTitle(DataGridViewCellPaintingEventArgs e, int TitleLine)
        {
            try
            {
                var dgv = dgvStaffAssignment;
                Rectangle CellRect = e.CellBounds;

                // The width starts from the painted cell's bounds and adds each column's width
                // from this column onward; the loop stops after the first column whose next
                // neighbour has a value.
                for (int col = e.ColumnIndex; col < dgv.ColumnCount; col++)
                {
                    DataGridViewCell cell = null;
                    cell = dgv[col, TitleLine];
                    CellRect.Width = CellRect.Width + cell.Size.Width;
                    // 次のセルが空なら表示を伸ばす、空でないなら表示を区切る
                    if (col + 1 < dgv.ColumnCount && Common.CommonMotions.chkObjectIsNull(dgv[col + 1, TitleLine].Value))
                        continue;
                    break;
                }
                // Same one-pixel adjustment as the month title, so the outline lines up with the
                // grid lines.
                CellRect.X -= 1;
                CellRect.Height -= 1;
                // 描画はDataGridView.GridColorで下線を引く
                e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), CellRect);
                e.Graphics.DrawRectangle(new Pen(dgv.GridColor), CellRect);

                // ②年月セルの文字列を編集してセルの描画領域に描く
                TextRenderer.DrawText(e.Graphics,
                    e.FormattedValue.ToString(),
                    e.CellStyle.Font,
                    CellRect,
                    e.CellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }


    }

}
