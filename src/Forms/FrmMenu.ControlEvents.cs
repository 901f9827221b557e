/*
 * Handles the events of the main menu form. It custom-paints the header rows and column borders of
 * the staff assignment grid, and redraws the sales chart when its inputs change. Double-clicks on
 * the approval grids run an approval sub-program through ClsExcute with values from the current
 * row, then reload the menu data. Menu buttons are routed to per-tab handlers, and a single help
 * window is opened and torn down. The flags m_bEndingFlg, bGraphNotDrow and m_bInitFlg turn
 * handlers into no-ops, and most handlers log exceptions instead of letting them propagate.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Microsoft.Win32;

using ProcessManagement.Common;
using ProcessManagement.Forms.DataEntry;
using ProcessManagement.Forms.CustomControls;
using MySql.Data.MySqlClient;

namespace ProcessManagement.Forms
{
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// Paints staff assignment cells. For columns from index 7 up to the second-to-last, the
        /// right border is drawn only when the next column holds a value in row 0 or row 1, so runs
        /// of empty header cells show no dividing lines. For example, if column 9 is painted and
        /// column 10 is empty in both top rows, column 9 gets no right border. Rows 0 and 1 are
        /// fully painted here, and rows from 2 down go to GridDisplayDetail.
        /// </summary>
        private void dgvStaffAssignment_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // While the end button has focus, painting is left entirely to the grid's default
            // drawing.
            if (this.ActiveControl.Name.Equals(btnEnd.Name))
            {
                return;
            }

            // 終了中
            if (m_bEndingFlg)
            {
                return;
            }

            // The cast assumes this handler is attached only to DataGridViewEX grids.
            DataGridViewEX  dgvStaff = (DataGridViewEX)sender;
            // Layout is suspended for the whole paint step, and the finally block resumes it on
            // every exit path, including the early return after the switch.
            dgvStaff.SuspendLayout();

            try
            {
                // The next-column test reads rows 0 and 1 whatever row is being painted, so the
                // border pattern of the two title rows carries down through the data rows. The
                // last column has no next column, so this stays false for it.
                bool blnNextCell = false;
                if (e.ColumnIndex + 1 < dgvStaff.ColumnCount)
                {
                    if (!CommonMotions.chkObjectIsNull(dgvStaff[e.ColumnIndex + 1, 0].Value))
                    {
                        blnNextCell = true;
                    }
                    if (!CommonMotions.chkObjectIsNull(dgvStaff[e.ColumnIndex + 1, 1].Value))
                    {
                        blnNextCell = true;
                    }
                }

                // Row 0 is drawn with the month line setting and row 1 with the days line setting.
                // Every other row, including the column header row at -1, only has its border
                // adjusted.
                switch (e.RowIndex)
                {
                    case 0:
                        // Columns 0 to 6 and the last column keep default painting. This bound is
                        // checked against dgvStaffAssignment rather than the sender.
                        if (e.ColumnIndex >= 7 && e.ColumnIndex + 1 < dgvStaffAssignment.ColumnCount)
                        {
                            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                            if (blnNextCell)
                            {
                                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                            }

                            // A title cell that holds a value is drawn by
                            // dgvStaffAssignment_CellTitle, and an empty one by
                            // dgvStaffAssignment_CellTitleOther.
                            if (!CommonMotions.chkObjectIsNull(dgvStaff[e.ColumnIndex, e.RowIndex].Value))
                            {
                                dgvStaffAssignment_CellTitle(e, s_StaffAssignMonthLine);
                            }
                            else
                            {
                                dgvStaffAssignment_CellTitleOther(e, s_StaffAssignMonthLine);
                            }
                            // Handled stops the grid from painting over the custom drawing of this
                            // title cell.
                            e.Handled = true;
                        }
                        break;

                    case 1:
                        if (e.ColumnIndex >= 7 && e.ColumnIndex + 1 < dgvStaffAssignment.ColumnCount)
                        {
                            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                            if (blnNextCell)
                            {
                                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                            }

                            if (!CommonMotions.chkObjectIsNull(dgvStaff[e.ColumnIndex, e.RowIndex].Value))
                            {
                                dgvStaffAssignment_CellTitle(e, s_StaffAssignDaysLine);
                            }
                            else
                            {
                                dgvStaffAssignment_CellTitleOther(e, s_StaffAssignDaysLine);
                            }
                            e.Handled = true;
                        }
                        break;

                    default:
                        // In data rows only the border style is changed, and Handled stays false,
                        // so the grid still draws the cell content unless GridDisplayDetail sets
                        // it.
                        if (e.ColumnIndex >= 7 && e.ColumnIndex + 1 < dgvStaffAssignment.ColumnCount)
                        {
                            e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
                            if (blnNextCell)
                            {
                                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                            }
                        }
                        break;
                }

                // This also catches the column header row at index -1, so only rows 2 and up reach
                // GridDisplayDetail.
                if (e.RowIndex < 2 )
                {
                    // 何もしない
                    return;
                }

                GridDisplayDetail(e, dgvStaff);
                return;
            }
            catch (Exception ex)
            {
                // A paint error is logged and swallowed, so the grid goes on painting the
                // remaining cells.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                dgvStaff.ResumeLayout();
            }
        }

        /// <summary>
        /// 社員配置リストのスクロールイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvStaffAssignment_Scroll(object sender, ScrollEventArgs e)
        {
            // The whole grid is invalidated on scroll, so the borders that depend on neighbouring
            // columns are recomputed at the new scroll position.
            dgvStaffAssignment.Invalidate();
        }

        private void SalseGraphNum_ValueChanged(object sender, EventArgs e)
        {
            if (bGraphNotDrow)
            {
                return;
            }
            // The department combo is rebuilt before the chart is drawn, so the chart uses the
            // refreshed department selection. Both steps are skipped while bGraphNotDrow is set.
            SetcmbDepartment();
            DispSalesGraph(false);
        }

        private void btnReLoadSalesGraph_Click(object sender, EventArgs e)
        {
            if (bGraphNotDrow)
            {
                return;
            }
            // Redraws the chart from the current settings. Like the other chart handlers, it does
            // nothing while bGraphNotDrow is set.
            DispSalesGraph(false);
        }

        /// <summary>
        /// Users whose SecRank equals the key at index 3 of SecurityRankList get no tooltip. For
        /// everyone else, a hovered data point shows its series name and first Y value with
        /// thousands separators; for example, 1234567 is shown as "name : 1,234,567".
        /// </summary>
        private void chartSalesGraph_GetToolTipText(object sender, ToolTipEventArgs e)
        {
            // 表示権限設定
            int     iGeneralRank = 3;
            if (CommonMotions.LoginUserSecurity.SecRank ==
                CommonDefine.SecurityRankList[iGeneralRank].Key)
            {
                return;
            }

            if (e.HitTestResult.ChartElementType ==
                    ChartElementType.DataPoint)
            {
                // PointIndex from the hit test picks the hovered point out of the hit series.
                int     index = e.HitTestResult.PointIndex;
                DataPoint     dp = e.HitTestResult.Series.Points[index];

                e.Text = string.Format(
                    "{0} : {1}",
                    e.HitTestResult.Series.Name,
                    dp.YValues[0].ToString("#,0")
                    );
            }
        }

        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            if (bGraphNotDrow)
            {
                return;
            }

            // Any text change in the department combo redraws the chart, unless bGraphNotDrow is
            // set.
            DispSalesGraph(false);
        }

        /// <summary>
        /// bAccess is set only by the access check, so the finally block reloads data and re-shows
        /// the form only when the check passed. Header clicks, a non-DataGridViewEX sender, or a
        /// denied check leave everything unchanged.
        /// </summary>
        private void dgvApproval_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bool    bAccess = false;
            try
            {
                // ヘッダークリック時は処理しない
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                // This is an exact type comparison, so a subclass of DataGridViewEX is rejected as
                // well.
                if (!sender.GetType().Equals(typeof(DataGridViewEX)))
                {
                    return;
                }
                // The sort status is read before CurrentRow is used because the grid may have been
                // re-sorted by the user.
                DataGridViewEX dataGridView1 = (DataGridViewEX)sender;

                // ソートされているので、確認
                GetGridSortStatus(dataGridView1);

                // 承認サブ画面へ承認時に渡す値
                int SelectedPersonCode = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[0].Value);
                // Cells 0, 1 and 2 of the current row hold the person code, product number and
                // approval type, each converted with cnvInt.
                int SelectedProdNumber = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[1].Value);
                int SelectedApprovType = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[2].Value);

                // データアクセス権限チェック
                if (!(bAccess = ClsSecurityPermission.PersonDataAccess(SelectedPersonCode, false)))
                {
                    // When access is denied, bAccess stays false, so the finally block neither
                    // reloads data nor touches visibility.
                    return;
                }

                // 生産入力の実行機能の非表示
                if (CommonMotions.ProductionExecution)
                {
                    // The menu is hidden while the sub-program runs and is shown again in the
                    // finally block after the data reload.
                    this.Visible = false;
                }

                // 承認サブメニュー実行
                int     iParam = ClsExcute.NextProcess((int)CommonDefine.ExecProgramNo.No205);
                // NextProcess returns the index of the ProcControlPara entry for program No205.
                // The three Add calls fill its integer list in the order person code, product
                // number, approval type.
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(SelectedPersonCode);
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(SelectedProdNumber);
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(SelectedApprovType);
                // 実行
                ClsExcute.ProcesscExecute();
                // The finally block still runs after this return, so the data is reloaded once the
                // sub-program returns.
                return;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // データの取得
                if (bAccess)
                {
                    // The data is reloaded even if an exception occurred after access was granted,
                    // so the menu always reflects changes made by the sub-program.
                    DisplayDataLoad();

                    // 生産入力の実行機能の表示
                    if (CommonMotions.ProductionExecution)
                    {
                        this.Visible = true;
                    }
                }
            }
            
        }

        /// <summary>
        /// Works like the approval grid handler, but rows whose current input person is the
        /// logged-in user skip the permission check. The others are checked with PersonDataAccess2
        /// against the original input person, product, approval type and fix index before program
        /// No209 is queued.
        /// </summary>
        private void dgvPersonApp_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bool    bAccess = false;
            try
            {
                // ヘッダークリック時は処理しない
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                if (!sender.GetType().Equals(typeof(DataGridViewEX)))
                {
                    return;
                }
                DataGridViewEX dataGridView1 = (DataGridViewEX)sender;

                // ソートされているので、確認
                GetGridSortStatus(dataGridView1);

                // グリッドより取得
                int iApprovalUser    = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[1].Value); // 起承認時の入力者
                int iInputPerPerson  = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[0].Value); // 現在の入力者
                int iProdNumber      = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[2].Value);
                int iApprovType      = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[3].Value);
                int iFixIndex        = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[4].Value);
                // Cell 1 is read twice: it feeds both iApprovalUser and iApprovNo.
                int iApprovNo        = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[1].Value);
                // The request date in cell 5 is converted with cnvDate and passed through its own
                // date list, not the integer list.
                DateTime    dtReqDate = CommonMotions.cnvDate(dataGridView1.CurrentRow.Cells[5].Value);
                int iErrNo           = CommonMotions.cnvInt(dataGridView1.CurrentRow.Cells[6].Value);

                // Matching the login user's person code sets bAccess directly, so the finally
                // reload also applies to the user's own rows.
                if (iInputPerPerson == CommonMotions.LoginUserData.PersonCode)
                {
                    // 自分の入力は有効
                    bAccess = true;
                }
                else
                {
                    // データアクセス権限チェック
                    if (!(bAccess = ClsSecurityPermission.PersonDataAccess2(iApprovalUser, iInputPerPerson, iProdNumber, iApprovType, iFixIndex)))
                    {
                        return;
                    }
                }

                // 生産入力の実行機能の非表示
                if (CommonMotions.ProductionExecution)
                {
                    this.Visible = false;
                }

                // 承認サブメニュー実行
                // プロダクトに承認取消しの権限を与えた為、インフォメーションから直接いけるようにした
                int     iParam = ClsExcute.NextProcess((int)CommonDefine.ExecProgramNo.No209);
                // The integer list receives input person, product number, approval type, fix
                // index, approval number and error number in that order. The date added in between
                // goes to DateExecParameter, so it does not shift the integer positions.
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(iInputPerPerson);
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(iProdNumber);
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(iApprovType);
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(iFixIndex);
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(iApprovNo);
                ClsExcute.ProcControlPara[iParam].DateExecParameter.Add(dtReqDate);
                ClsExcute.ProcControlPara[iParam].IntExecParameter.Add(iErrNo);
                // 実行
                ClsExcute.ProcesscExecute();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // データの取得
                if (bAccess)
                {
                    DisplayDataLoad();

                    // 生産入力の実行機能の表示
                    if (CommonMotions.ProductionExecution)
                    {
                        this.Visible = true;
                    }
                }
            }
            
        }

        /// <summary>
        /// 受注メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // Each menu button handler casts the sender to Button and passes it to its tab's
                // handler, which decides from the button what to run. Failures are only logged.
                Button  btnSender = (Button)sender;
                OrderTabEvent(btnSender);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnType1_Click(object sender, EventArgs e)
        {
            try
            {
                Button  btnSender = (Button)sender;
                // Same pattern as the other menu buttons, routed to MassProductionMenu1.
                MassProductionMenu1(btnSender);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnType2_Click(object sender, EventArgs e)
        {
            try
            {
                Button  btnSender = (Button)sender;
                // Same pattern as the other menu buttons, routed to MassProductionMenu2.
                MassProductionMenu2(btnSender);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 要注意メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConstruction_Click(object sender, EventArgs e)
        {
            try
            {
                Button  btnSender = (Button)sender;
                ConstructionTabEvent(btnSender);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 雑務メニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAffairs_Click(object sender, EventArgs e)
        {
            try
            {
                Button  btnSender = (Button)sender;
                AffairsTabEvent(btnSender);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// お知らせメニュー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNotification_Click(object sender, EventArgs e)
        {
            try
            {
                Button  btnSender = (Button)sender;
                NotificationTabEvent(btnSender);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void btnMaster_Click(object sender, EventArgs e)
        {
            try
            {
                Button  btnSender = (Button)sender;
                // マスターボタン処理追加は、ここではなくTabEventで
                MasterMaintenanceTabEvent(btnSender);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Totals are recalculated on every value change, and an error is logged without
                // resetting the control.
                ConstructionTotalCalc();
            }
            catch (Exception ex)
            {

                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void tabMenu_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The tab control's owner-draw painting is delegated to the shared tabDrawItem
            // routine.
            tabDrawItem(sender, e);
        }

        /// <summary>
        /// 完工計上の施工保留額表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUDCompletion_ValueChanged(object sender, EventArgs e)
        {
            // While m_bInitFlg is set, setting the initial value does not trigger a display load.
            if (m_bInitFlg)
            {
                return;
            }
            DispCompletionOfConstruction();
        }

        /// <summary>
        /// 要注意の未発注表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numUDNonOrder_ValueChanged(object sender, EventArgs e)
        {
            if (m_bInitFlg)
            {
                return;
            }
            // The non-order list is redisplayed for the new value once initialisation is over.
            DispNonOrders();
        }

        /// <summary>
        /// 空白行削除処理へ移動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridHeader_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicking a column header removes blank rows from the clicked grid. The cast assumes
            // the sender is a DataGridViewEX.
            GridBlankRowRemove((DataGridViewEX)sender);
        }
        #region private メソッド

        // Console表示用の処理
        private void DispConsoleVersionInof()
        {
            // Writes each property of m_VersionInfo to the console, one "Name:value" line each.
            Console.WriteLine("FileVersion:{0}", m_VersionInfo.FileVersion);
            Console.WriteLine("FileMajorPart:{0}", m_VersionInfo.FileMajorPart);
            Console.WriteLine("FileMinorPart:{0}", m_VersionInfo.FileMinorPart);
            Console.WriteLine("FilePrivatePart:{0}", m_VersionInfo.FilePrivatePart);
            Console.WriteLine("FileBuildPart:{0}", m_VersionInfo.FileBuildPart);
            Console.WriteLine("PrivateBuild:{0}", m_VersionInfo.PrivateBuild);
            Console.WriteLine("SpecialBuild:{0}", m_VersionInfo.SpecialBuild);
            Console.WriteLine("FileDescription:{0}", m_VersionInfo.FileDescription);
            Console.WriteLine("LegalCopyright:{0}", m_VersionInfo.LegalCopyright);
            Console.WriteLine("CompanyName:{0}", m_VersionInfo.CompanyName);
            Console.WriteLine("Comments:{0}", m_VersionInfo.Comments);
            Console.WriteLine("InternalName:{0}", m_VersionInfo.InternalName);
            Console.WriteLine("Language:{0}", m_VersionInfo.Language);
            Console.WriteLine("LegalTrademarks:{0}", m_VersionInfo.LegalTrademarks);
            Console.WriteLine("OriginalFilename:{0}", m_VersionInfo.OriginalFilename);
            Console.WriteLine("ProductName:{0}", m_VersionInfo.ProductName);
            Console.WriteLine("ProductVersion:{0}", m_VersionInfo.ProductVersion);
            Console.WriteLine("ProductMajorPart:{0}", m_VersionInfo.ProductMajorPart);
            Console.WriteLine("ProductMinorPart:{0}", m_VersionInfo.ProductMinorPart);
            Console.WriteLine("ProductPrivatePart:{0}", m_VersionInfo.ProductPrivatePart);
            Console.WriteLine("ProductBuildPart:{0}", m_VersionInfo.ProductBuildPart);
            Console.WriteLine("IsDebug:{0}", m_VersionInfo.IsDebug);
            Console.WriteLine("IsPatched:{0}", m_VersionInfo.IsPatched);
            Console.WriteLine("IsPreRelease:{0}", m_VersionInfo.IsPreRelease);
            Console.WriteLine("IsSpecialBuild:{0}", m_VersionInfo.IsSpecialBuild);
		}

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window can exist at a time. While helpfrm is set, further clicks
                // do nothing until FrmHelp_FormClosed clears it.
                if (helpfrm != null)
                {
                    return;
                }
                helpfrm = new FrmHelp();
                // The close handler is attached before Show, so closing the window always clears
                // helpfrm and allows it to be reopened.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);

                helpfrm.ProcessNo = 0;
                string  TabName = tabMenu.SelectedTab.Name;
                // The selected tab's Name is looked up in MenuTabName. A tab name missing from the
                // map throws, which is handled by the catch block below.
                helpfrm.SubExecNo = MenuTabName[TabName];
                // Show with this as owner opens the help window non-modally, keeping it above the
                // menu.
                helpfrm.Show(this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // A window that failed during setup is disposed and the field cleared, so the next
                // click starts fresh.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプフォームクローズ時の処理
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Clears the single-instance field so the help button works again, forces a
                // garbage collection, then brings the menu back to the foreground.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on explicit disposal, before the
            // base form releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
