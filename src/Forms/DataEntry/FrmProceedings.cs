/*
 * Event handlers for a meeting-minutes entry form, a partial class whose grids, helpers and fields
 * live elsewhere. Load fetches the construction base info, fills the department and person combos,
 * loads data, and may lock editing when the approval check passes. Value-change handlers set the
 * shared m_bChengeAns flag, and navigation, menu and approval actions first save pending edits
 * through DataEntryProcess. Buttons set m_CloseingProcessOn, and FormClosing reads it to decide
 * whether ClsExcute.BackProcess runs. The approve, hold and deny handlers use a hidden
 * FrmApprovalScreen to write the approval state, then clear queued processes and close.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;

using MySql.Data.MySqlClient;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 打合せ議事録登録画面クラス
    /// </summary>
    public partial class FrmProceedings : Form
    {
        #region [イベントメソッド Form_Closing]
        /// <summary>
        /// フォームクローズ
        /// </summary>
        private void FrmConstructionBudget_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Unsaved edits trigger a confirmation; answering No cancels the close and leaves
                // every flag as it was.
                if (m_bChengeAns)
                {
                    if (System.Windows.Forms.MessageBox.Show(
                        "データに変更があります、登録せずに終了してよろしいでしょうか？",
                        "終了確認",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Setting Cancel keeps the form open, and the return skips grid teardown
                        // and the process hand-back, so the form stays usable.
                        e.Cancel = true;
                        return;
                    }
                }

                // A sub-form never hands control back, even when a button handler set the flag to
                // true before calling Close.
                if (m_SubForm) m_CloseingProcessOn = false;
                // Grid work areas are released on every close that passes the confirmation.
                TerminatingProcess(); // グリッド使用領域初期化
                // BackProcess runs only when the flag is still true. End, Register and Delete set
                // it on non-sub-forms; the petition and approval handlers set it false, so those
                // closes skip it.
                if (m_CloseingProcessOn)
                    ClsExcute.BackProcess();
            }
            catch (Exception err)
            {
                // An exception is logged and swallowed; e.Cancel stays unset, so the form still
                // closes.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        #endregion

        #region [イベントメソッド 終了ボタン]
        /// <summary>
        /// 終了ボタン
        /// </summary>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // On a sub-form the flag is left alone, because FormClosing forces it false anyway.
            if (!m_SubForm) m_CloseingProcessOn = true;
            Close();
        }
        #endregion

        #region [イベントメソッド 他処理ボタン ]
        /// <summary>
        /// 他処理ボタン
        /// </summary>
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bChengeAns)
                {
                    // Pending edits are saved before the menu opens. The return value is not
                    // checked, so the menu opens whatever the save result.
                    DataEntryProcess(true);
                }
                // A negative Y offset of the menu height places the menu directly above the
                // button. For example, a height of 120 gives Y = -120, so the menu's bottom edge
                // meets the button's top edge.
                int YPos = m_ProcessContextMenuStrip.Height * -1;
                m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, YPos));
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        #endregion

        #region [イベントメソッド Form_KeyDown] 
        /// <summary>
        /// フォームキーダウン
        /// </summary>
        private void FrmConstructionBudget_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region [イベントメソッド Form_Load]
        /// <summary>
        /// フォームロード
        /// </summary>
        private void FrmProceedings_Load(object sender, EventArgs e)
        {
            try
            {
                // The change flag is cleared before Close so FormClosing skips the unsaved-data
                // prompt, and the return skips all remaining setup.
                if (!GetBaseInfoData())
                {
                    // 工事基本情報が取得できない場合はここ
                    MessageBox.Show("工事基本情報が存在しません。", "エラー表示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_bChengeAns = false;
                    Close();
                    return;
                }
                // Settings and display objects are prepared before the combos are filled and data
                // is loaded onto them.
                InitSettingLoad(); // 環境情報の読込み
                SetDisplayObject(); // 表示オブジェクトを設定する
                //ドロップダウンのセット
                SetcmbDepartment();
                // The person list is built after the department combo is filled; the department
                // change handler also rebuilds it, so persons follow the selected department.
                SetcmbPersons();
                InitCombValueSet();
                // The display is cleared before InitDataLoad, so only the loaded data remains on
                // screen.
                ClearDisplay();
                InitDataLoad();
                // The lock is decided after the data has loaded, from the construction code, the
                // code 7 and the default order number.
                if (ClsCommonApproval.CheckProcessApproval(m_ConstructionCode, 7, CommonDefine.s_Default_OrderNo))
                    m_EditLock = true;

                // Builds the menu that btnOtherProc_Click later shows; its content depends on
                // whether this is a sub-form.
                CreateProcessContextMenu(m_SubForm);

                ClsCommonApproval.CtrlConstrAppPanel(7, m_ConstructionCode, CommonDefine.s_Default_OrderNo, m_ApplPnlList);
                // The read-only lock is applied after the approval panel is configured.
                if (m_EditLock) SeeModeLock();
                // Both flags are reset last. The setup calls above raise value-change events that
                // set m_bChengeAns, and m_bInitFlg keeps the combo and date handlers inactive
                // until loading ends.
                m_bChengeAns = false;
                m_bInitFlg = false;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        #endregion

        #region [イベントメソッド Form_SizeChanged] 
        /// <summary>
        /// フォームサイズ変更イベント
        /// </summary>
        private void FrmConstructionBudget_SizeChanged(object sender, EventArgs e)
        {
            //ウインドウの最小化や最大化に合わせて高さ・幅をリサイズ
            if (this.WindowState != FormWindowState.Minimized)
            {
                // Maximized passes false and Normal passes true; a minimized window skips the
                // resize entirely.
                if (this.WindowState == FormWindowState.Maximized)
                    CellSizeChangesWhenChangingScreenSize(false);
                else
                if (this.WindowState == FormWindowState.Normal)
                    CellSizeChangesWhenChangingScreenSize(true);
            }
        }
        #endregion

        #region [イベントメソッド 表示グリッド KeyDown]
        /// <summary>
        /// グリッドKeyDown
        /// </summary>
        private void dgvAllDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are swallowed unless the focused control's exact type is DataGridViewEX; a
            // subclass of it would not match.
            if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX)))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Down)
            {
                // A Down arrow is passed to GridLastLine together with the grid that raised it.
                GridLastLine((CustomControls.DataGridViewEX)sender);
            }
        }
        #endregion

        #region [イベントメソッド 表示グリッド CellValidated]
        /// <summary>
        /// 保存データ用グリッドセルValidated
        /// </summary>
        private void dgvAllDisplay_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow dgvr = dgvAllDisplay.CurrentRow;
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        #endregion

        #region [イベントメソッド テキストボックス CellValueChanged] 
        /// <summary>
        /// グリッドセルValueChanged
        /// </summary>
        private void dgvAllDisplay_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any cell edit marks the form dirty, so closing or navigating will prompt or save.
            m_bChengeAns = true;
        }
        #endregion

        #region [イベントメソッド テキストボックス ValueChanged] 
        /// <summary>
        /// Control値変更
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            m_bChengeAns = true;
        }
        #endregion

        #region [イベントメソッド 行追加ボタン] 
        /// <summary>
        /// 行追加ボタン
        /// </summary>
        private void btnLineAdd_Click(object sender, EventArgs e)
        {
            // BeforeGrid is set only by the Enter handlers of dgvPerson and dgvAllDisplay. It is
            // null after focus moves to the place grid or another control, so the line buttons do
            // nothing there.
            if (BeforeGrid == null) return;
            GridInsertLine(BeforeGrid); // 行の挿入
        }
        #endregion

        #region [イベントメソッド 行削除ボタン] 
        /// <summary>
        /// 行削除ボタン
        /// </summary>
        private void btnLineDel_Click(object sender, EventArgs e)
        {
            if (BeforeGrid == null) return;
            GridRemoveLine(BeforeGrid); // 行の削除
        }
        #endregion

        #region [イベントメソッド 登録ボタン]
        /// <summary>
        /// 登録ボタン
        /// </summary>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // A failed save returns without a message and leaves the close flag as it was.
            if (!DataEntryProcess(true)) return;
            // Only the flag is recorded here; the form stays open, and the value matters when it
            // is closed later.
            if (!m_SubForm) m_CloseingProcessOn = true; else m_CloseingProcessOn = false;

            CommonMotions.EntryEndMessage("打合せ議事録データ");
        }
        #endregion

        #region [イベントメソッド 削除ボタン]
        /// <summary>
        /// 削除ボタン
        /// </summary>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // Closing after a successful delete runs FormClosing, which hands control back only on
            // a non-sub-form.
            if (!DataRemoveProcess()) return;
            if (!m_SubForm) m_CloseingProcessOn = true; else m_CloseingProcessOn = false;

            CommonMotions.RemoveEndMessage("打合せ議事録データ");
            Close();
        }
        #endregion

        #region [イベントメソッド 開催日Closeup] 
        /// <summary>
        /// 開催日Closeup
        /// </summary>
        private void dtMeetingDate_CloseUp(object sender, EventArgs e)
        {
            // During load the date picker is ignored. Afterwards, unsaved edits are saved before
            // the chosen date is displayed, and a failed save cancels the switch.
            if (m_bInitFlg) return;
            if (m_bChengeAns)
                if (!DataEntryProcess(true)) return;
            DisplayDetail();
        }
        #endregion

        #region [イベントメソッド 所属Change] 
        /// <summary>
        /// 所属Change
        /// </summary>
        private void cmbDepartment_TextChanged(object sender, EventArgs e)
        {
            if (m_bInitFlg) return;
            // Changing the department rebuilds the person list from the new department.
            SetcmbPersons();
            m_bChengeAns = true;
        }
        #endregion

        #region [イベントメソッド 工事担当ValueChanged] 
        /// <summary>
        /// 工事担当ValueChange
        /// </summary>
        private void cmbConstructionPerson_TextChanged(object sender, EventArgs e)
        {
            if (m_bInitFlg) return;
            // The change is counted only when SetPerosonToDepartment returns true for the selected
            // person.
            if (!SetPerosonToDepartment()) return;
            m_bChengeAns = true;
        }

        private void dgvAllDisplay_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The handler skips calls made while focus is outside the grid, for example when
                // the current cell is set from code.
                if (this.ActiveControl == null) return;
                if (!this.ActiveControl.GetType().Equals(typeof(CustomControls.DataGridViewEX))) return;

                CustomControls.DataGridViewEX dgv = (CustomControls.DataGridViewEX)sender;
                var columnIndex = e.ColumnIndex;
                // Free-text columns 見出し文 and 内容明細 turn the IME on. Every other column disables it.
                switch (columnIndex)
                {
                    case (int)DispGridColumn.見出し文:
                    case (int)DispGridColumn.内容明細:
                        dgv.ImeMode = System.Windows.Forms.ImeMode.On;
                        break;
                    default:
                        dgv.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        break;
                }
                // BeginEdit(true) enters edit mode with the cell's text selected, so typing
                // replaces it.
                dgv.BeginEdit(true);
            }
            catch (Exception err)
            {

                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }

        private void dgvPalce_Enter(object sender, EventArgs e)
        {
            // The place grid clears BeforeGrid and turns the line buttons off, so rows cannot be
            // added or removed there.
            BeforeGrid = null;
            LineButtonCtrl(false);
        }

        private void dgvPerson_Enter(object sender, EventArgs e)
        {
            // Remembers the person grid as the target for the add and delete buttons.
            BeforeGrid = dgvPerson;
            LineButtonCtrl(true);
        }

        private void dgvAllDisplay_Enter(object sender, EventArgs e)
        {
            // Remembers the detail grid as the target for the add and delete buttons.
            BeforeGrid = dgvAllDisplay;
            LineButtonCtrl(true);
        }

        private void Control_Enter(object sender, EventArgs e)
        {
            // Other controls clear the target and disable the line buttons.
            BeforeGrid = null;
            LineButtonCtrl(false);
        }

        #endregion

        #region [ イベントメソッド グリッドデータイベント ]
        /// <summary>
        /// 表示明細行上
        /// </summary>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            // Moves the selected detail line up; DownLineData below moves it down.
            UpLineData();
        }

        /// <summary>
        /// 表示明細行下
        /// </summary>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            DownLineData();
        }
        #endregion

        #region [ データ移動ボタン制御 ]

        /// <summary>
        /// 先頭ボタン
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // Navigation saves with false, unlike the true used elsewhere, and a failed save
            // cancels the move. The codes 0, 1, 2 and 3 match first, previous, next and last.
            if (m_bChengeAns)
                if (!DataEntryProcess(false)) return;
            GetPrevNextData(0);
            // Cleared after loading so the values just displayed do not count as edits.
            m_bChengeAns = false;
        }

        /// <summary>
        /// 前へボタン
        /// </summary>
        private void btnProv_Click(object sender, EventArgs e)
        {
            if (m_bChengeAns)
                if (!DataEntryProcess(false)) return;
            GetPrevNextData(1);
            m_bChengeAns = false;
        }

        /// <summary>
        /// 次へボタン
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (m_bChengeAns)
                if (!DataEntryProcess(false)) return;
            GetPrevNextData(2);
            m_bChengeAns = false;
        }

        /// <summary>
        /// 最後へボタン
        /// </summary>
        private void btnFinal_Click(object sender, EventArgs e)
        {
            if (m_bChengeAns)
                if (!DataEntryProcess(false)) return;
            GetPrevNextData(3);
            m_bChengeAns = false;
        }
        #endregion

        #region [イベントメソッド 稟議書ラジオボタンチェンジ ]
        /// <summary>
        /// 稟議書ラジオボタンチェンジ
        /// </summary>
        private void PalceradioButton_CheckedChanged(object sender, EventArgs e)
        {
            // When radioButton1 is checked, textBox1 is disabled and emptied; any other choice
            // makes it editable again.
            if (radioButton1.Checked)
            {
                textBox1.Enabled = false;
                textBox1.Text = string.Empty;
            }
            else
            {
                textBox1.Enabled = true;
            }
        }
        #endregion

        #region [イベントメソッド 印刷ボタン ]
        /// <summary>
        /// プレビュー印刷
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintOutProceed();
        }
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only the flag is set here; other code reads it.
            m_Canceled = true;
        }
        #endregion

        #region [イベントメソッド その他 ] 
        /// <summary>
        /// 議事録カレンダー表示
        /// </summary>
        private void btnDispCalender_Click(object sender, EventArgs e)
        {
            DisplayReportCalender();
        }
        #endregion

        #region [イベントメソッド その他 ] 
        /// <summary>
        /// ヘルプ表示
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one help window exists at a time; FrmHelp_FormClosed nulls the reference,
                // which allows reopening.
                if (helpfrm != null) return;
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(FrmHelp_FormClosed);
                // The manual number tells the help form which page to display for this screen.
                helpfrm.ProcessNo = (int)CommonDefine.ManualNo.打合せ登録;
                helpfrm.Show(this);
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Releasing the reference here is what lets btnHelp_Click open a new help window.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                // Focus returns to this form after the help window closes.
                this.Activate(); // フォーカスを自分自身に戻す
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        #endregion

        #region [ボタンイベント　起議処理]
        /// <summary>
        /// 起議に上げる
        /// </summary>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            try
            {
                // OperationConfirmation picks the path: true runs OneApprovalProcess, false runs
                // PettionProcess. A false result from either keeps the form open.
                if (ProcessManagement.Common.CommonMotions.OperationConfirmation())
                {
                    if (!OneApprovalProcess()) return;
                }
                else
                {
                    if (!PettionProcess()) return;
                }

                // The form is marked finished and the flag is set false, so FormClosing skips
                // BackProcess.
                m_ParentEnd = true; // 最終処理を実施したことの明示
                m_CloseingProcessOn = false; // プロセスを破棄する
                Close();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }

        }
        #endregion

        #region [ボタンイベント　議事録承認処理]
        /// <summary>
        /// 起議に上げる
        /// </summary>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            try
            {
                // Pending edits are saved before the hand-off, and a failed save cancels it.
                if (m_bChengeAns)
                    if (!DataEntryProcess(true)) return;

                // NextProcess gives the slot for the approval screen. The construction code,
                // approval code and order number are appended to its parameter list in that order.
                int NextP = ClsExcute.NextProcess((int)ClsExcute.ProcessExecuteNo.ApprovalScreen); // 次プロセス
                ClsExcute.ProcControlPara[NextP].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode); // 1.工事番号
                // First throws InvalidOperationException when no list entry has this text. The
                // catch only logs it, so the form stays open.
                int AppCode = ClsExcute.AppovalList.First(x => x.Value.Equals("議事録承認")).Key; // 承認コード
                ClsExcute.ProcControlPara[NextP].IntExecParameter.Add(AppCode);           // 3.送信承認コード
                ClsExcute.ProcControlPara[NextP].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);  // 4.注文番号

                m_ParentEnd = true; // 最終処理を実施したことの明示
                m_CloseingProcessOn = false; // プロセスを破棄する
                Close();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
        }
        #endregion

        #region [ボタンイベント　議事録承認ポップアップ処理]
        /// <summary>
        /// 議事録承認ボタン・ポップアップ
        /// </summary>
        private void btnOnApproval_Click(object sender, EventArgs e)
        {
            // The approval form is never shown; it is used only to write the approval record. The
            // finally block disposes it on every path, including an early No.
            FrmApprovalScreen Frm = new FrmApprovalScreen();
            try
            {
                if (MessageBox.Show("案件を承認します、よろしいでしょうか？",
                                    "承認確認",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Information) == DialogResult.No)
                    return;

                Frm.ConstructionCode = m_ConstructionCode;

                Frm.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("議事録承認")).Key;
                Frm.OrderNo = CommonDefine.s_Default_OrderNo;
                // The update writes the Approval state; on failure an error message is shown and
                // the form stays open.
                if (!Frm.ApprovalDataUpDate(CommonDefine.CommonState.Approval, false, true))
                {
                    MessageBox.Show("承認に失敗しました。",
                                    "承認エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                CommonMotions.EntryEndMessage("承認", "");
                m_ParentEnd = true; // 最終処理を実施したことの明示
                // All queued processes are cleared before closing, and the flag is set false, so
                // nothing is handed back.
                ClsExcute.ClearProcess(); // 待機プロセスをすべてクリアする
                m_CloseingProcessOn = false; // プロセスを破棄する
                Close();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                Frm.Dispose();
                Frm = null;
            }
        }
        #endregion

        #region [ボタンイベント　議事録保留ポップアップ処理]
        /// <summary>
        /// 議事録保留ボタン・ポップアップ
        /// </summary>
        private void btnOnHold_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen Frm = new FrmApprovalScreen();
            try
            {
                if (MessageBox.Show("案件を保留とします、よろしいでしょうか？",
                                    "保留確認",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Information) == DialogResult.No)
                    return;

                Frm.ConstructionCode = m_ConstructionCode;

                Frm.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("議事録承認")).Key;
                Frm.OrderNo = CommonDefine.s_Default_OrderNo;
                // Same flow as approval, but it writes the Suspend state.
                if (!Frm.ApprovalDataUpDate(CommonDefine.CommonState.Suspend, false, true))
                {
                    MessageBox.Show("保留に失敗しました。",
                                    "保留エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                CommonMotions.EntryEndMessage("保留", "");
                m_ParentEnd = true; // 最終処理を実施したことの明示
                // Clears queued processes so closing returns nowhere.
                ClsExcute.ClearProcess(); // 待機プロセスをすべてクリアする
                m_CloseingProcessOn = false; // プロセスを破棄する
                Close();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                Frm.Dispose();
                Frm = null;
            }
        }
        #endregion

        #region [ボタンイベント　議事録不承認ポップアップ処理]
        /// <summary>
        /// 議事録不承認ボタン・ポップアップ
        /// </summary>
        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen Frm = new FrmApprovalScreen();
            try
            {
                // Eligibility is checked with m_OrderNo and the login user's person code, while
                // the update below uses the default order number.
                if (!ClsCommonApproval.ConstrAppLastOrder(
                            m_ConstructionCode,
                            7,
                            m_OrderNo, // 起議承認以外の承認にて使用する
                            CommonMotions.LoginUserData.PersonCode))
                {
                    MessageBox.Show("最終承認資格者以外は不承認にできません。",
                                    "不承認不可",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }

                if (MessageBox.Show("案件を不承認します、よろしいでしょうか？",
                                    "不承認確認",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Information) == DialogResult.No)
                    return;

                Frm.ConstructionCode = m_ConstructionCode;

                Frm.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("議事録承認")).Key;
                Frm.OrderNo = CommonDefine.s_Default_OrderNo;
                // Writes the Deny state once the user is allowed to and has confirmed.
                if (!Frm.ApprovalDataUpDate(CommonDefine.CommonState.Deny, false, true))
                {
                    MessageBox.Show("不承認に失敗しました。",
                                    "不承認エラー",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                CommonMotions.EntryEndMessage("不承認", "");
                m_ParentEnd = true; // 最終処理を実施したことの明示
                // Clears queued processes before closing, as the approval and hold handlers do.
                ClsExcute.ClearProcess(); // 待機プロセスをすべてクリアする
                m_CloseingProcessOn = false; // プロセスを破棄する
                Close();
            }
            catch (Exception err)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), err.Message);
            }
            finally
            {
                Frm.Dispose();
                Frm = null;
            }
        }
        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
