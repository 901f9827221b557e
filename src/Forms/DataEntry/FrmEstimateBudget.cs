/*
 * Code for the estimate budget form that handles rejecting the item, entering amounts, opening
 * help and cleaning up. Rejection runs a chain of checks (last approver, linked data, user
 * confirmation) before an approval screen object records the NG status, then the form closes.
 * Amount boxes filter keystrokes and then reformat their text with thousands separators once
 * validated. The help window is kept in the shared helpfrm field so only one can be open, and its
 * close handler clears that field so help can be opened again.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmEstimateBudget : Form
    {
        /// <summary>
        /// イベント：不承認ボタンClick時
        /// </summary>
        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            // Created before the try block so the finally block can dispose it on every path,
            // including each early return.
            FrmApprovalScreen frmApproval = new FrmApprovalScreen();

            try
            {
                // 承認順設定内最終承認者チェック
                if(!ProcessManagement.Common.ClsCommonApproval.ConstrAppLastOrder(m_ConstructionCode, (int)CommonDefine.APPROVAL_KIND_VALUE.CONSTRUCTION, CommonDefine.s_Default_OrderNo, CommonMotions.LoginUserData.PersonCode))
                {
                    MessageBox.Show("最終承認資格者以外は不承認にできません。", "不承認不可", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 紐ずく情報の存在チェック
                if (!EstimateLinkCheck())
                {
                    return;
                }

                // 不承認確認メッセージ表示
                if (MessageBox.Show("案件を不承認します、よろしいでしょうか？", "不承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                {
                    return;
                }

                // 不承認データの設定
                frmApproval.ConstructionCode = m_ConstructionCode;
                // First throws InvalidOperationException if no entry has this value; the catch
                // block below then logs it and the rejection is not recorded.
                frmApproval.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("積算予算書承認")).Key;
                frmApproval.OrderNo = CommonDefine.s_Default_OrderNo;

                // 不承認
                if (!frmApproval.ApprovalDataUpDate((int)CommonDefine.APPROVAL_STATUS.APPROVAL_NG, false, true))
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 入力終了処理
                CommonMotions.EntryEndMessage("不承認", "");
                // Set together with ClearProcess and the flag below so the form closes after a
                // successful rejection.
                m_ParentEnd = true;
                ClsExcute.ClearProcess();

                // フォームの終了フラグオフ
                m_CloseingProcessOn = false;

                // フォームクローズ
                this.Close();

                
            }
            catch (Exception ex)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns after a failed check, a No
                // answer or a failed update.
                frmApproval.Dispose();
                frmApproval = null;
            }

        }

        /// <summary>
        /// イベント：金額入力テキストボックスのキープレス
        /// </summary>
        private void txtPriceValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits pass, and so does any character whose code is at or below ',', which covers
            // the comma and control keys such as Backspace; any other key is swallowed by setting
            // Handled.
            if ('0' <= e.KeyChar && e.KeyChar <= '9' || e.KeyChar <= ',')
                return;

            e.Handled = true;
        }

        /// <summary>
        /// イベント：金額入力テキストボックスのValidated
        /// </summary>
        private void txtPriceValue_Validated(object sender, EventArgs e)
        {
            try
            {
                var targetTextbox = (TextBox)sender;

                if (targetTextbox.Text.ToString().Length == 0)
                    return;

                // The undecided marker string is left as typed rather than converted to a number.
                if (targetTextbox.Text.ToString() == CommonDefine.s_UndecidedString)
                    return;

                int price = CommonMotions.cnvInt(targetTextbox.Text);
                // A result of 0 leaves the text unchanged; otherwise, for example, 1234567 is
                // shown as "1,234,567".
                if (price != 0)
                    targetTextbox.Text = price.ToString("#,0");
            }
            catch (Exception ex)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// イベント：ヘルプボタンClick時
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                //すでにオープンしていたらリターン
                if (helpfrm != null) { return; }

                //ヘルプウィンドウを開く
                helpfrm = new FrmHelp();
                // This handler nulls helpfrm, so the guard above allows help to be opened again
                // after it closes.
                helpfrm.FormClosed += new FormClosedEventHandler(FrmHelp_FormClosed);
                // Passed to the help form as the process number for this screen.
                helpfrm.ProcessNo = 5;
                helpfrm.Show(this);

            }
            catch (Exception ex)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);

                // Releases the half-opened help form so that a later click can create a new one.
                helpfrm.Dispose();
                helpfrm = null;
            }

        }

        /// <summary>
        /// イベント：ヘルプフォームクローズ時
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                helpfrm.Dispose();
                helpfrm = null;

                //ここでガベージコレクションを行う
                //理由は、メソッド終了時にヘルプ画面を呼んだフォームのDisposeが
                //発火した際、ヘルプ画面をDisposeしようとすると、メソッド実行中の
                //ために、エラーが発生してしまうため
                GC.Collect();

                //画面をアクティブにする
                Activate();
            }
            catch (Exception ex)
            {
                // システムエラー
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class handles
            // the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
