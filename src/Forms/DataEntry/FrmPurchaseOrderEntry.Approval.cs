/*
 * Handles the purchase-order entry form's approval actions plus several smaller handlers: the
 * selected-cell total, the help window, the person combo boxes, changing the order company,
 * recalculating rates, and preparing approval requests. The approve, hold and deny buttons share
 * one flow. Each checks the approval sequence through CheckApprovalOrder, asks for confirmation,
 * configures a FrmApprovalScreen with m_ConstructionCode, an approval code and m_OrderNo, and
 * calls ApprovalDataUpDate with a state. On success it calls ClsExcute.ClearProcess and closes the
 * form. m_bChengeAns marks unsaved edits; ChangeCompanyOrders and RateSet set it, and
 * PettionProcess and OneApprovalProcess save through DataEntryProcess when it is set. Both of
 * those also assign m_OrderNo through SetApprovalOrderNo when it is still zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.ControlsAction;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmPurchaseOrderEntry : Form
    {
        #region dgvAllDisplay_MouseUp
        /// <summary>
        /// Totals the selected cells of the grid on the current tab and writes count, average and
        /// sum into Group1CellTotal. For example, selecting two numeric cells holding 1000 and
        /// 2500.5 gives vCnt 2, vNumericCnt 2 and vSum 3500.5, so the average is taken from
        /// 1750.25.
        /// </summary>
        private void dgvAllDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                int tabNo = TabCollections.SelectedIndex;
                PurchaseOrderInputPage pg = m_TabPageList[tabNo];
                // Cleared first, so a selection that fails the test below leaves the label empty.
                pg.Group1CellTotal.Text = string.Empty;
                double vSum = 0;
                int vCnt = 0;
                int vNumericCnt = 0;

                foreach (DataGridViewCell dgvCell in dgv.SelectedCells)
                {
                    // A cell counts only when it is non-null and not blank. It is summed through
                    // cnvDouble even when chkNumeric rejects it, so vCnt can exceed vNumericCnt.
                    if (!CommonMotions.chkObjectIsNull(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex])
                        && !CommonMotions.chkCellBlank(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value))
                    {
                        vCnt++;
                        vSum += CommonMotions.cnvDouble(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value);

                        if (CommonMotions.chkNumeric(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value, false))
                            vNumericCnt++;

                    }

                }

                // Needs at least two non-blank cells, a non-zero sum and at least one numeric
                // cell. The vNumericCnt check also keeps the average below from dividing by zero.
                if (vCnt > 1 && vSum != 0 && vNumericCnt != 0)
                {
                    string sSum = CommonMotions.cnvTruncate(vSum).ToString("#,#");

                    // With 3500.5, vSum minus its floor is 0.5, so the sum is reformatted with two
                    // decimals as "3,500.50" instead of the whole-number "#,#" form.
                    if (vSum - Math.Floor(vSum) != 0)
                        sSum = vSum.ToString("#,#.00");

                    // The average divides by the numeric count only, while the displayed count is
                    // vCnt, which includes non-numeric cells.
                    string result = string.Format(
                        CommonDefine.s_CalculateCellFormat,
                        CommonMotions.cnvTruncate(vSum / vNumericCnt).ToString("#,#"), vCnt.ToString("#,#"),
                        sSum);

                    pg.Group1CellTotal.Text = result;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region btnOnApproval_Click　承認ボタン処理
        /// <summary>
        /// 承認ボタン処理
        /// </summary>
        private void btnOnApproval_Click(object sender, EventArgs e)
        {
            // Created before the try so the finally block disposes it on every path, including the
            // early returns.
            FrmApprovalScreen frmAppScreen = new FrmApprovalScreen();

            try
            {
                // CheckApprovalOrder shows its own error message, so this returns silently when
                // the previous approval is not settled.
                if (CheckApprovalOrder() == false) return;

                if (MessageBox.Show("案件を承認します、よろしいでしょうか？", "承認確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) return;

                frmAppScreen.ConstructionCode = m_ConstructionCode;
                // The code is found by the display value in AppovalList. First throws when no
                // entry matches, and that exception is caught and logged below.
                frmAppScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                frmAppScreen.OrderNo = m_OrderNo;

                // The state argument is the only thing that differs between the approve, hold and
                // deny buttons.
                if (frmAppScreen.ApprovalDataUpDate(CommonDefine.CommonState.Approval, false, true) == false)
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("承認", "");

                ClsExcute.ClearProcess();

                // Cleared immediately before Close so that anything reading this flag while the
                // form closes sees it off.
                m_CloseingProcessOn = false;

                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmAppScreen.Dispose();
                frmAppScreen = null;
            }
        }
        #endregion

        #region btnOnHold_Click　保留ボタン処理
        /// <summary>
        /// 保留ボタン処理
        /// </summary>
        private void btnOnHold_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen frmAppScreen = new FrmApprovalScreen();

            try
            {
                if (CheckApprovalOrder() == false) return;

                if (MessageBox.Show("案件を保留とします、よろしいでしょうか？", "保留確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) return;

                frmAppScreen.ConstructionCode = m_ConstructionCode;
                frmAppScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                frmAppScreen.OrderNo = m_OrderNo;

                // Same flow as approval, but records the Suspend state.
                if (frmAppScreen.ApprovalDataUpDate(CommonDefine.CommonState.Suspend, false, true) == false)
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("保留", "");

                ClsExcute.ClearProcess();

                m_CloseingProcessOn = false;

                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmAppScreen.Dispose();
                frmAppScreen = null;
            }
        }
        #endregion

        #region btnNotApproval_Click　不承認ボタン処理
        /// <summary>
        /// 不承認ボタン処理
        /// </summary>
        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen frmAppScreen = new FrmApprovalScreen();

            try
            {
                //最終承認者でなければリターン
                if (ClsCommonApproval.ConstrAppLastOrder(m_ConstructionCode,4,
                    m_OrderNo, CommonMotions.LoginUserData.PersonCode) == false)
                {
                    // Denial is refused when ConstrAppLastOrder returns false for the logged-in
                    // person's code. This check runs before the sequence check, so in that case
                    // only this message appears.
                    MessageBox.Show("最終承認資格者以外は不承認にできません。", "不承認不可", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //入力チェック
                if (CheckApprovalOrder() == false) return;

                //ダイアログを出す
                if (MessageBox.Show("案件を不承認します、よろしいでしょうか？", "不承認確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) return;

                frmAppScreen.ConstructionCode = m_ConstructionCode;
                frmAppScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                frmAppScreen.OrderNo = m_OrderNo;

                // Records the Deny state for the order.
                if (frmAppScreen.ApprovalDataUpDate(CommonDefine.CommonState.Deny, false, true) == false)
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("不承認", "");

                ClsExcute.ClearProcess();

                m_CloseingProcessOn = false;

                Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmAppScreen.Dispose();
                frmAppScreen = null;
            }
        }
        #endregion

        private void textBoxS002_Validated(object sender, EventArgs e)
        {
            try
            {
                // Skips the row update when focus has moved to the end button, so leaving the box
                // to close the form does not call LastRowDate.
                if (ActiveControl == btnEnd)
                {
                    return;
                }

                // A sender that is not a TextBox makes this cast throw; the exception is logged by
                // the catch.
                var tb = (TextBox) sender;

                LastRowDate(tb);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

            }
        }

        #region txtBoxS001_Enter　ToolTip表示制御
        private void txtBoxS001_Enter(object sender, EventArgs e)
        {
            GetFocusContorol(sender);
        }
        #endregion  

        #region BasePanel_Scroll　GroupBox描画
        /// <summary>
        /// GroupBox描画
        /// </summary>
        private void BasePanel_Scroll(object sender, ScrollEventArgs e)
        {
            var tabNo = TabCollections.SelectedIndex;

            // Only controls whose exact type is GroupBoxEx are invalidated, not subclasses, so
            // they redraw after the panel scrolls.
            foreach (Control ctrl in m_TabPageList[tabNo].BasePanel.Controls)
            {
                if (ctrl.GetType().Equals(typeof(GroupBoxEx)))
                    ctrl.Invalidate();
            }
        }
        #endregion

        /// <summary>
        /// 会社変更ボタン処理
        /// </summary>
        private void btnChangeCompany_Click(object sender, EventArgs e)
        {
            ChangeCompanyOrders();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            RateSet();
        }

        /// <summary>
        /// ヘルプボタン処理
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // At most one help window is open at a time; FrmHelp_FormClosed sets helpfrm back
                // to null, which allows another to open.
                if (helpfrm != null)
                    return;

                helpfrm = new FrmHelp();
                // The close handler is attached before Show so the field is reset however the help
                // window is closed.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = (int)ClsExcute.ProcessExecuteNo.PurchaseOrderEntry;
                helpfrm.Show(this);
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // On failure the form is disposed and cleared so the next click can try again.
                helpfrm.Dispose();
                helpfrm = null;
            }
        }
        /// <summary>
        /// ヘルプ画面クローズイベント
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and nulling helpfrm here re-enables the help button, and Activate
                // returns focus to this form.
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

        /// <summary>
        /// 主任技術者・安全衛生責任者の選択肢（担当者マスタ）を設定する
        /// </summary>
        private void SetInitcmbPersonInCharge(PurchaseOrderInputPage inputpage)
        {
            IOMPersonInCharge PersonDB = new IOMPersonInCharge();
            try
            {
                List<PersonInChargeMaster> PersonList = new List<PersonInChargeMaster>();
                // Rows are ordered by DisplayOrder, then PersonCode, which sets the order of the
                // combo box items.
                PersonDB.SelectAction(" Order By DisplayOrder, PersonCode", ref PersonList, true);
                foreach (ComboBox cmb in inputpage.Group5ComboBox)
                {
                    // A separate key/value list is built for each combo box. The key is PersonCode
                    // as a string and the value is PersonName.
                    List<KeyValuePair<string, string>> DataList = PersonList.Select(
                        x => new KeyValuePair<string, string>(x.PersonCode.ToString(), x.PersonName)).ToList();
                    ComboBoxAction.InitDataSetCombBox(cmb, DataList);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The DB object is closed in finally, so the connection is released even when
                // loading fails.
                PersonDB.close();
                PersonDB = null;
            }
        }

        /// <summary>
        /// 表示中の注文書の発注先を変更する（変更前後の会社コードを m_ChangeCompany に記録する）
        /// </summary>
        private void ChangeCompanyOrders()
        {
            FrmSubContractorDiag frm = new FrmSubContractorDiag();
            try
            {
                // Acts only on the page of the currently selected tab.
                PurchaseOrderInputPage CurrentPage = m_TabPageList[GetCurrentTabCount()];
                frm.ConstructionCode = m_ConstructionCode;
                frm.ShowDialog();
                // A cancelled dialog, or choosing the company already set, returns without marking
                // any change.
                if (frm.EndButton != DialogResult.OK) return;
                if (frm.SelectData.CompanyCode == CurrentPage.OrderCompanyCode) return;

                // Each change appends an (old, new) pair. Changing 10 to 20 and then 20 to 30
                // records both (10,20) and (20,30).
                m_ChangeCompany.Add(new KeyValuePair<int, int>(CurrentPage.OrderCompanyCode, frm.SelectData.CompanyCode));
                CurrentPage.OrderCompanyCode = frm.SelectData.CompanyCode;
                CurrentPage.CompanyChange = true;
                CurrentPage.EntryTab.Text = frm.SelectData.CompanyName;
                CurrentPage.PageValueItem[(int)PageValue.SubConstractorName].Text = frm.SelectData.CompanyName;
                // Marks unsaved changes so PettionProcess and OneApprovalProcess save before
                // continuing.
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frm.Dispose();
                frm = null;
            }
        }

        /// <summary>
        /// 表示中の注文書の法定福利費を現在の率で計算し直す
        /// </summary>
        private void RateSet()
        {
            try
            {
                // Recalculates totals for the current tab's detail grid only, then flags the form
                // as changed.
                CalculateDetailGridTotal(m_TabPageList[GetCurrentTabCount()].Group1DataGridView);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 承認の順番チェックを行う
        /// </summary>
        private bool CheckApprovalOrder()
        {
            try
            {
                // Checks the sequence for the order approval division and this order number. An
                // exception also counts as failure.
                if (!ClsCommonApproval.CheckProcessApprovalSequence(m_ConstructionCode, (int)CommonDefine.ExecApprovaryDiv.Order, m_OrderNo))
                {
                    MessageBox.Show("１つ前の承認が確定していません。", "承認順番エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 承認申請：未登録の変更を登録して承認画面の処理を次に登録する
        /// </summary>
        private bool PettionProcess()
        {
            try
            {
                // Saves only when edits are pending. A failed save stops the request before
                // anything is queued.
                if (m_bChengeAns && !DataEntryProcess()) return false;
                // 再表示した未申請の注文書にも新規と同じく発注管理番号を付与する
                if (m_OrderNo == 0) SetApprovalOrderNo();

                // Queues the approval screen as the next process. Its integer parameters follow a
                // fixed order: construction code, approval division, order number, then the SeqNo
                // of every tab page.
                int ProcessNo = ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.ApprovalScreen);
                ClsExcute.ProcControlPara[ProcessNo].IntExecParameter.Add(m_ConstructionCode);
                ClsExcute.ProcControlPara[ProcessNo].IntExecParameter.Add((int)CommonDefine.ExecApprovaryDiv.Order);
                ClsExcute.ProcControlPara[ProcessNo].IntExecParameter.Add(m_OrderNo);
                // 申請する注文書（承認画面の PurchaseOrderSeqNo）
                ClsExcute.ProcControlPara[ProcessNo].IntExecParameter.AddRange(m_TabPageList.Select(x => x.SeqNo));
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 確認（一人承認）：未登録の変更を登録して承認処理を行う
        /// </summary>
        private bool OneApprovalProcess()
        {
            FrmApprovalScreen Frm = new FrmApprovalScreen();
            try
            {
                // Saves pending edits and assigns an order number the same way PettionProcess
                // does, before asking for confirmation.
                if (m_bChengeAns && !DataEntryProcess()) return false;
                if (m_OrderNo == 0) SetApprovalOrderNo();

                if (MessageBox.Show("確認処理を行います、確認後は変更できません。\r\nよろしいでしょうか？", "処理確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return false;

                Frm.ConstructionCode = m_ConstructionCode;
                // Unlike the approve, hold and deny buttons, the approval code here is the
                // ExecApprovaryDiv.Order value rather than a lookup in AppovalList.
                Frm.ApprovalCode = (int)CommonDefine.ExecApprovaryDiv.Order;
                Frm.OrderNo = m_OrderNo;
                Frm.PurchaseOrderSeqNo = m_TabPageList.Select(x => x.SeqNo).ToList();
                // The approval screen is shown minimized and then hidden. Its result is read from
                // OneApprovalProcess right after Show returns.
                Frm.WindowState = FormWindowState.Minimized;
                Frm.Show();
                Frm.Visible = false;
                if (!Frm.OneApprovalProcess) return false;

                CommonMotions.EntryEndMessage("注文書", "確認");
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // Closed and disposed in finally, so the hidden screen is released on success, on
                // cancel and on failure.
                Frm.Close();
                Frm.Dispose();
                Frm = null;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the form's component container only on an explicit dispose, then lets the
            // base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
