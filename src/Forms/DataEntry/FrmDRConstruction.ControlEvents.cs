/*
 * Event handlers for a daily construction-report entry form. Edits to a grid cell or a text box
 * set the shared flag m_bChengeAns. Paging, the other-process menu, the date picker and the
 * approval request read that flag and save through DataEntryProcess before moving on. A failed
 * save stops the action and leaves the form open. Handlers that end the screen set m_ParentEnd and
 * m_CloseingProcessOn before calling Close. The approve, hold and deny actions use a
 * FrmApprovalScreen instance that is never shown and is disposed in a finally block on every path.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System.Drawing;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;
using System.Linq;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmDRConstruction : Form
    {
        #region イベント処理
        #region dgvAllDisplay_CellValueChanged
        /// <summary>
        /// Marks the data as changed only when the changed cell is at the column and row stored in
        /// m_BeforeColumnCount and m_BeforeRowCount; a change to any other cell leaves the flag as
        /// it was.
        /// </summary>
        private void dgvAllDisplay_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(m_BeforeColumnCount == e.ColumnIndex &&
               m_BeforeRowCount == e.RowIndex)
            {
                m_bChengeAns = true;
            }
        }
        #endregion
        #region dgvAllDisplay_CellDoubleClick
        /// <summary>
        /// Double-clicks do nothing while m_EditLock is set. Only the first grid in m_DgvArray
        /// passes its double-click on to CellDoubleClickGrid1; the other grids ignore it.
        /// </summary>
        private void dgvAllDisplay_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (m_EditLock)
            {
                return;
            }
            // The cast requires the sender to be a DataGridViewEX; any other control would throw
            // InvalidCastException here.
            DataGridViewEX dgv = (DataGridViewEX)sender;
            if (m_DgvArray[0] != dgv)
            {
                return;
            }
            CellDoubleClickGrid1((DataGridViewEX)sender, e);
        }
        #endregion
        #region btnLineAdd_Click
        private void btnLineAdd_Click(object sender, EventArgs e)
        {
            AddLineData();
        }
        #endregion
        #region btnLineDel_Click
        private void btnLineDel_Click(object sender, EventArgs e)
        {
            DelLineData();
        }
        #endregion
        #region btnDataEntry_Click
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // On a failed save the handler returns at once, so no message is shown and the closing
            // flag stays unchanged.
            if (!DataEntryProcess(true))
            {
                return;
            }
            // The flag is set only after a successful save. Unlike the delete handler, this one
            // does not close the form.
            m_CloseingProcessOn = true;

            // Setting the culture's calendar to JapaneseCalendar makes "g" format as the era name
            // and "y" as the year within the era. The message therefore shows the target day as an
            // era date, followed by 分 and, on a second line, the report label.
            CultureInfo GjCltrInfo = new CultureInfo("ja-JP", false);
            GjCltrInfo.DateTimeFormat.Calendar = new JapaneseCalendar();
            CommonMotions.EntryEndMessage(string.Format("{0}分" + "\r\n" + "工事日報データ", GetTargetToday().ToString("gy年MM月dd日", GjCltrInfo)));
        }
        #endregion

        #region btnDataDelete_Click
        /// <summary>
        /// Deletion runs first; the closing flag is set, the completion message shown and the form
        /// closed only if DataRemoveProcess returns true.
        /// </summary>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // 入力内容のチェック
            if (DataRemoveProcess() == false)
            {
                return;
            }
            m_CloseingProcessOn = true;
            CommonMotions.RemoveEndMessage("工事日報データ");
            this.Close();
        }
        #endregion
        #region btnOtherProc_Click
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                // Pending edits are saved before the menu opens, but the result is not checked, so
                // the menu appears even when the save fails.
                if (m_bChengeAns)
                {
                    DataEntryProcess(true);
                }

                // A negative Y offset equal to the menu height places the menu directly above the
                // button. For example, a menu 120 px tall is shown at (0, -120) relative to
                // btnOtherProc.
                int ajust = m_ProcessContextMenuStrip.Height * -1;
                m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, ajust));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region dgvAllDisplay_Enter
        /// <summary>
        /// Records which grid has focus in FocusGridNo, after DisplayLineEditButton has run for
        /// that grid. A grid outside the first five entries of m_DgvArray leaves FocusGridNo
        /// unchanged. The five indexed reads need m_DgvArray to hold at least five elements.
        /// </summary>
        private void dgvAllDisplay_Enter(object sender, EventArgs e)
        {
            if (m_EditLock)
            {
                return;
            }
            DataGridViewEX dgv = (DataGridViewEX)sender;
            DisplayLineEditButton(sender);
            if (dgv == m_DgvArray[0])
            {
                FocusGridNo = 0;
            }

            if (dgv == m_DgvArray[1])
            {
                FocusGridNo = 1;
            }
            if (dgv == m_DgvArray[2])
            {
                FocusGridNo = 2;
            }
            if (dgv == m_DgvArray[3])
            {
                FocusGridNo = 3;
            }
            if (dgv == m_DgvArray[4])
            {
                FocusGridNo = 4;
            }
        }
        #endregion
        #region dgvAllDisplay_Leave
        /// <summary>
        /// Left empty; leaving a grid changes no state.
        /// </summary>
        private void dgvAllDisplay_Leave(object sender, EventArgs e)
        {
        }
        #endregion
        #region btnFirst_Click
        /// <summary>
        /// Paging follows the same pattern in all four handlers: save unsaved edits with
        /// DataEntryProcess(false), stay on the current record if that save fails, then call
        /// GetPrevNextData. btnFirst passes 0, btnProv 1, btnNext 2 and btnFinal 3.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            // データが変更されていたら登録する。
            if (m_bChengeAns)
            {
                if (!DataEntryProcess(false))
                {
                    return;
                }                
            }
            GetPrevNextData(0);
            // Clearing the flag after loading means the newly shown record starts out with no
            // pending changes.
            m_bChengeAns = false;
        }
        #endregion
        #region btnFinal_Click
        private void btnFinal_Click(object sender, EventArgs e)
        {
            // データが変更されていたら登録する。
            if (m_bChengeAns)
            {
                if (!DataEntryProcess(false))
                {
                    return;
                }

            }
            GetPrevNextData(3);
            m_bChengeAns = false;
        }
        #endregion
        #region btnProv_Click
        private void btnProv_Click(object sender, EventArgs e)
        {
            // データが変更されていたら登録する。
            if (m_bChengeAns)
            {
                if (DataEntryProcess(false) == false)
                {
                    return;
                }                
            }
            GetPrevNextData(1);
            m_bChengeAns = false;
        }
        #endregion
        #region btnNext_Click
        private void btnNext_Click(object sender, EventArgs e)
        {
            // データが変更されていたら登録する。
            if (m_bChengeAns)
            {
                if (!DataEntryProcess(false))
                {
                    return;
                }                
            }
            GetPrevNextData(2);
            m_bChengeAns = false;
        }
        #endregion
        #region btnPetition_Click
        /// <summary>
        /// When OperationConfirmation returns true, OneApprovalProcess runs; otherwise
        /// PettionProcess runs. If the chosen step fails, the form stays open. On success the form
        /// closes with m_CloseingProcessOn false, where the entry and delete handlers set it to
        /// true.
        /// </summary>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            try
            {
                if (CommonMotions.OperationConfirmation())
                {
                    if (!OneApprovalProcess())
                    {
                        return;
                    }
                }
                else
                {
                    if (!PettionProcess())
                    {
                        return;
                    }
                }
                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region btnApproval_Click
        /// <summary>
        /// A save is attempted only when edits are pending; a failed save cancels the approval
        /// request.
        /// </summary>
        private void btnApproval_Click(object sender, EventArgs e)
        {
            try
            {
                // データが変更されていたら登録する。
                if (m_bChengeAns)
                {
                    if (!DataEntryProcess(true))
                    {
                        return;
                    }                    
                }
                // NextProcess(205) returns an index into ProcControlPara for the queued process.
                // The three Add calls fix the parameter order as construction code, approval type
                // key, then default order number.
                int kSeqNo = ClsExcute.NextProcess(205);
                ClsExcute.ProcControlPara[kSeqNo].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode);
                // First throws InvalidOperationException if AppovalList has no entry with this
                // value. The catch below logs it, and the form stays open without closing.
                int ApprovalType = ClsExcute.AppovalList.First(x => x.Value.Equals("工事日報承認")).Key;
                ClsExcute.ProcControlPara[kSeqNo].IntExecParameter.Add(ApprovalType);
                ClsExcute.ProcControlPara[kSeqNo].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);

                m_ParentEnd = true;
                m_CloseingProcessOn = false;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #region btnOnApproval_Click
        /// <summary>
        /// Approves the report. Nothing is done if the user answers No; the finally block still
        /// disposes the helper form.
        /// </summary>
        private void btnOnApproval_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen frmApprovalScreen = new FrmApprovalScreen();
            try
            {
                if (MessageBox.Show("案件を承認します、よろしいでしょうか？", "承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
                // The target is m_ConstructionCode with the default order number. The approval
                // code is the AppovalList key for the daily-report approval label.
                frmApprovalScreen.ConstructionCode = m_ConstructionCode;
                frmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事日報承認")).Key;
                frmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;


                // The record is updated with the Approval state through the hidden helper form. On
                // failure an error box is shown and the screen stays open.
                if (!frmApprovalScreen.ApprovalDataUpDate(CommonDefine.CommonState.Approval, false, true))
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CommonMotions.EntryEndMessage("承認", "");
                m_ParentEnd = true;
                // After a successful update the pending process queue is cleared, so no follow-on
                // process is started when this form closes.
                ClsExcute.ClearProcess();
                m_CloseingProcessOn = false;
                this.Close();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmApprovalScreen.Dispose();
                frmApprovalScreen = null;
            }
        }
        #endregion
        #region btnOnHold_Click
        /// <summary>
        /// Follows the same sequence as the approval handler, but writes the Suspend state and
        /// shows the hold messages.
        /// </summary>
        private void btnOnHold_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen frmApprovalScreen = new FrmApprovalScreen();
            try
            {
                if (MessageBox.Show("案件を保留とします、よろしいでしょうか？", "保留確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
                frmApprovalScreen.ConstructionCode = m_ConstructionCode;
                frmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事日報承認")).Key;
                frmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;
                if (!frmApprovalScreen.ApprovalDataUpDate(CommonDefine.CommonState.Suspend, false, true))
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CommonMotions.EntryEndMessage("保留", "");

                m_ParentEnd = true;
                ClsExcute.ClearProcess();
                m_CloseingProcessOn = false;
                this.Close();
                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmApprovalScreen.Dispose();
                frmApprovalScreen = null;
            }
        }
        #endregion
        #region btnNotApproval_Click
        /// <summary>
        /// Follows the same sequence as the approval handler, but writes the Deny state. It first
        /// refuses unless ConstrAppLastOrder returns true for this construction, the value 6,
        /// m_OrderNo and the logged-in user's person code.
        /// </summary>
        private void btnNotApproval_Click(object sender, EventArgs e)
        {
            FrmApprovalScreen frmApprovalScreen = new FrmApprovalScreen();
            try
            {
                if (!ClsCommonApproval.ConstrAppLastOrder(m_ConstructionCode, 6, m_OrderNo, CommonMotions.LoginUserData.PersonCode))
                {
                    MessageBox.Show("最終承認資格者以外は不承認にできません。", "不承認不可", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if(MessageBox.Show("案件を不承認します、よろしいでしょうか？", "不承認確認", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
                frmApprovalScreen.ConstructionCode = m_ConstructionCode;
                frmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事日報承認")).Key;
                frmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;
                if (!frmApprovalScreen.ApprovalDataUpDate(CommonDefine.CommonState.Deny, false, true))
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                CommonMotions.EntryEndMessage("不承認", "");
                m_ParentEnd = true;
                ClsExcute.ClearProcess();

                m_CloseingProcessOn = false;
                this.Close();
                return;


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                frmApprovalScreen.Dispose();
                frmApprovalScreen = null;
            }
        }
        #region dataGridViewEX4_CellPainting
        /// <summary>
        /// Merges the borders of columns 0 and 1 in blocks of three rows. Rows 0, 3, 6 and 9 lose
        /// their bottom border, rows 1, 4, 7 and 10 lose both, and rows 2, 5, 8 and 11 lose their
        /// top border, so each block draws as one box. For example, row 7 is the middle row of its
        /// block and gets no top or bottom border. Rows 12 and above, and the header row (-1), keep
        /// their default borders.
        /// </summary>
        private void dataGridViewEX4_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Painting adjustments are skipped while btnEnd is the active control. If
                // ActiveControl is null, the NullReferenceException is caught and logged below.
                if (this.ActiveControl.Name.Equals(btnEnd.Name))
                {
                    return;
                }
                DataGridViewEX dgv = (DataGridViewEX)sender;

                if (e.ColumnIndex != 0 && e.ColumnIndex != 1)
                {
                    return;
                }


                switch (e.RowIndex)
                {
                    case 0:
                    case 3:
                    case 6:
                    case 9:
                        e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                        break;
                    case 1:
                    case 4:
                    case 7:
                    case 10:
                        e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                        e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                        break;
                    case 2:
                    case 5:
                    case 8:
                    case 11:
                        e.AdvancedBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    break;
                    
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #endregion

        #region textBox_TextChanged
        /// <summary>
        /// Any text change marks the data as unsaved, with no check on which text box raised it.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
                m_bChengeAns = true;
        }
        #endregion

        #region dTPCreateDate_Enter
        /// <summary>
        /// Remembers the date shown when the picker gains focus, so CloseUp can put it back before
        /// saving.
        /// </summary>
        private void dTPCreateDate_Enter(object sender, EventArgs e)
        {
            dtCreateDateAfter = dTPCreateDate.Value;
        }
        #endregion
        #region dTPCreateDate_CloseUp
        /// <summary>
        /// Keeps the newly picked date in bkDate. If edits are pending, the pre-entry date is put
        /// back first, so DataEntryProcess runs while the control holds the date the edits were
        /// made under. If that save fails, the picker is left on the old date and nothing is
        /// reloaded. Otherwise the picked date is restored and all data is reloaded for it.
        /// </summary>
        private void dTPCreateDate_CloseUp(object sender, EventArgs e)
        {
            DateTime bkDate = dTPCreateDate.Value;
            if (m_bChengeAns)
            {
                // MinValue means Enter never stored a date, so no restore is attempted.
                if (dtCreateDateAfter != DateTime.MinValue)
                {
                    dTPCreateDate.Value = dtCreateDateAfter;
                }
                if (!DataEntryProcess(true))
                {
                    return;
                }
            }
            if (dTPCreateDate.Value != bkDate)
            {
                dTPCreateDate.Value = bkDate;
            }
            DataLoadAll();
        }
        #endregion
        #region btnWorkingList_Click
        private void btnWorkingList_Click(object sender, EventArgs e)
        {
            try
            {
                // Allows only one workers window: if one is already open it is brought to the
                // front instead of creating another.
                if (m_frmNumberOfWorkers != null)
                {
                    m_frmNumberOfWorkers.Activate();
                    return;
                }
                DispConstractorListControl();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #region btnPrint_Click
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintOutDR();
        }
        #endregion
        #region btnCancel_Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only sets the cancel flag; this handler neither closes the form nor discards edits.
            m_Canceled = true;
        }
        #endregion
        #region btnSubJob_Click
        private void btnSubJob_Click(object sender, EventArgs e)
        {
            ExecSubConJob();
        }
        #endregion

        #region FrmDRConstruction_Shown
        private void FrmDRConstruction_Shown(object sender, EventArgs e)
        { 
            // On first display every grid in m_DgvArray is set to the same fixed width of 1290
            // pixels.
            foreach (DataGridViewEX dgv in m_DgvArray)
            {
                dgv.Width = 1290;
            }
        }
        #endregion
        #region btnDispCalender_Click
        private void btnDispCalender_Click(object sender, EventArgs e)
        {
            DisplayReportCalender();
        }
        #endregion
        #region btnHelp_Click
        /// <summary>
        /// Allows only one help window. helpfrm stays non-null until its FormClosed handler clears
        /// it, so clicks while help is open are ignored. The window is opened with ProcessNo 16 and
        /// owned by this form.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (helpfrm != null) return;
                helpfrm = new FrmHelp();
                helpfrm.FormClosed += FrmHelp_FormClosed;
                helpfrm.ProcessNo = 16;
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
        /// Disposes the help window and clears the reference so the next help click creates a new
        /// one. It then forces a garbage collection and returns focus to this form.
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {

            try
            {
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                this.Activate();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion
        #endregion

        #region DisposeMethod
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if there is one, when called from
            // Dispose(), then lets the base Form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
