using System;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmPurchaseOrderEntry : Form
    {
        #region dgvAllDisplay_MouseUp
        /// <summary>
        /// Shows the count, average and sum of the selected non-blank cells. Cells that cnvDouble
        /// cannot read still count in vCnt but not in vNumericCnt.
        /// </summary>
        private void dgvAllDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridViewEX dgv = (DataGridViewEX)sender;
                int tabNo = TabCollections.SelectedIndex;
                PurchaseOrderInputPage pg = m_TabPageList[tabNo];
                // Cleared first so a selection that no longer qualifies leaves no stale total on
                // screen.
                pg.Group1CellTotal.Text = string.Empty;
                double vSum = 0;
                int vCnt = 0;
                int vNumericCnt = 0;

                foreach (DataGridViewCell dgvCell in dgv.SelectedCells)
                {
                    if (!CommonMotions.chkObjectIsNull(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex])
                        && !CommonMotions.chkCellBlank(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value))
                    {
                        vCnt++;
                        vSum += CommonMotions.cnvDouble(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value);

                        if (CommonMotions.chkNumeric(dgv.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value, false))
                            vNumericCnt++;

                    }

                }

                // At least two filled cells are needed, a zero sum shows nothing, and a numeric
                // count of zero would make the average below divide by zero.
                if (vCnt > 1 && vSum != 0 && vNumericCnt != 0)
                {
                    string sSum = CommonMotions.cnvTruncate(vSum).ToString("#,#");

                    // A sum with a fraction is shown with two decimals. For example, 1000 and
                    // 2500.5 give 3500.5, shown as "3,500.50", while a whole sum such as 3500 is
                    // shown as "3,500".
                    if (vSum - Math.Floor(vSum) != 0)
                        sSum = vSum.ToString("#,#.00");

                    // The average divides by the numeric cell count, not by vCnt, so blank or
                    // non-numeric cells do not lower it.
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
                if (CheckApprovalOrder() == false) return;

                if (MessageBox.Show("案件を承認します、よろしいでしょうか？", "承認確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) return;

                frmAppScreen.ConstructionCode = m_ConstructionCode;
                // First throws if no entry has this value. The catch below only logs it, so the
                // order stays unapproved.
                frmAppScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                frmAppScreen.OrderNo = m_OrderNo;

                if (frmAppScreen.ApprovalDataUpDate(ApprovalClsCd.APPOINT, false, true) == false)
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("承認", "");

                ClsExcute.ClearProcess();

                // Cleared before Close(), because Close raises the form's closing events
                // synchronously and they read this flag.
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
            // Created before the try so the finally block disposes it on every path, including the
            // early returns.
            FrmApprovalScreen frmAppScreen = new FrmApprovalScreen();

            try
            {
                if (CheckApprovalOrder() == false) return;

                if (MessageBox.Show("案件を保留とします、よろしいでしょうか？", "保留確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No) return;

                frmAppScreen.ConstructionCode = m_ConstructionCode;
                frmAppScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("注文書承認")).Key;
                frmAppScreen.OrderNo = m_OrderNo;

                if (frmAppScreen.ApprovalDataUpDate(ApprovalClsCd.ARREST, false, true) == false)
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("保留", "");

                ClsExcute.ClearProcess();

                // Cleared before Close(), because Close raises the form's closing events
                // synchronously and they read this flag.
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
            // Rejection is checked against the final approver before the input check, so other
            // users get the permission message whatever the input holds.
            FrmApprovalScreen frmAppScreen = new FrmApprovalScreen();

            try
            {
                //最終承認者でなければリターン
                if (ClsCommonApproval.ConstrAppLastOrder(m_ConstructionCode,4,
                    m_OrderNo, CommonMotions.LoginUserData.PersonCode) == false)
                {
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

                if (frmAppScreen.ApprovalDataUpDate(ApprovalClsCd.NEVER, false, true) == false)
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                CommonMotions.EntryEndMessage("不承認", "");

                ClsExcute.ClearProcess();

                // Cleared before Close(), because Close raises the form's closing events
                // synchronously and they read this flag.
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
                // Leaving the box for the end button skips LastRowDate, so closing the screen does
                // not run that step.
                if (ActiveControl == btnEnd)
                {
                    return;
                }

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

            foreach (Control ctrl in m_TabPageList[tabNo].BasePanel.Controls)
            {
                // Only the exact GroupBoxEx type is repainted. Subclasses fail this type
                // comparison and are not invalidated.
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
                // Only one help window is open at a time. FrmHelp_FormClosed resets the field so
                // the button can open it again.
                if (helpfrm != null)
                    return;

                helpfrm = new FrmHelp();
                // Subscribed before Show so the close handler is attached for the whole life of
                // the window.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                helpfrm.ProcessNo = (int)HlepClsCd.HLEP_PURCHASEORDERENTRY;
                helpfrm.Show(this);
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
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
                // Disposing and nulling the field here is what lets btnHelp_Click open a new help
                // window.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                // Focus goes back to this form once the help window closes.
                Activate();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
