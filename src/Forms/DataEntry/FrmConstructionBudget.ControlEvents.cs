/*
 * Handles the construction budget screen's events: grid editing and cell totals, row buttons,
 * saving and deleting, petition and approval actions, labour-cost input modes and the help window.
 * CellEnter records the cell the user entered, and CellValueChanged recalculates only when a
 * change lands on that same cell, passing the work to CellValidated and GridCellValidated.
 * m_bChengeAns marks unsaved edits, and the other-menu, petition and report handlers call
 * DataEntryProcess first when it is set. Handlers that finish the screen set m_ParentEnd and
 * m_CloseingProcessOn before calling Close. The labour-cost handlers refresh their cost rows and
 * then recompute gross profit, net income and the overall total, in that order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.Forms.SubForms;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事予算書管理画面
    /// </summary>
    public partial class FrmConstructionBudget : Form
    {
        #region ロジック

        #region イベント
        /// <summary>
        /// 工事情報を一覧表示するボタン動作
        /// 　承認者の一覧画面の表示／非表示動作
        ///   各種ボタン活性/非活性処理
        /// </summary>
        /// <remarks></remarks>
        private void btnApprovalList_Click(object sender, EventArgs e)
        {

            // While m_frmAuthorizerList holds a reference, the existing authorizer list window is
            // brought to the front, so a second one is never opened.
            if (m_frmAuthorizerList != null)
            {
                m_frmAuthorizerList.Activate();
                return;
            }

            /** 工事情報選択画面 **/
            DispAuthtorizerListControl();
        }

        /// <summary>
        /// DataGridViewセルキーダウン処理
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridViewEX dataGridView = (DataGridViewEX)sender;

            if (ActiveControl == null)
                return;

            // The type must match DataGridViewEX exactly. When any other control has focus, the
            // key is marked handled and nothing else runs, including the BeginEdit call below.
            if (!ActiveControl.GetType().Equals(typeof(DataGridViewEX)))
            {

                e.Handled = true;
                return;
            }

            // Delete and Backspace clear only the remarks column (ComVarstr), and only on rows
            // whose ComIndex is No3, No4 or No5. These are the rows where a double-click on
            // remarks opens the subcontractor dialog. The two detail cells are reset to 0 along
            // with the text.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                if (dataGridView.CurrentCell.ColumnIndex != (int)enumCBColumns.ComVarstr)
                    return;

                DataGridViewRow rowWk = dataGridView.CurrentRow;

                if (CommonMotions.cnvInt(rowWk.Cells[(int)enumCBColumns.ComIndex].Value) != (int)enumCBComNO.No3
                    && CommonMotions.cnvInt(rowWk.Cells[(int)enumCBColumns.ComIndex].Value) != (int)enumCBComNO.No4
                    && CommonMotions.cnvInt(rowWk.Cells[(int)enumCBColumns.ComIndex].Value) != (int)enumCBComNO.No5)
                    return;

                rowWk.Cells[(int)enumCBColumns.ComDetailCntVal].Value = 0;
                rowWk.Cells[(int)enumCBColumns.ComDetailVal].Value = 0;
                rowWk.Cells[(int)enumCBColumns.ComVarstr].Value = string.Empty;

                m_bChengeAns = true;
            }

            // Runs for every other key, and after a clear. It puts the current cell into edit mode
            // with its contents selected. Delete or Backspace on another column or row type
            // returns earlier and never gets here.
            dataGridView.BeginEdit(true);
        }

        /// <summary>
        /// DataGridView入力規制処理
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Cell entries are acted on only while the grid itself has focus. If the grid does
                // not have focus, the recorded position stays as it was, so a later value change
                // in this cell does not trigger a recalculation.
                if (this.ActiveControl == null)
                    return;
                if (!ActiveControl.GetType().Equals(typeof(DataGridViewEX)))
                {
                    return;
                }

                DataGridViewEX dataGridView = (DataGridViewEX)sender;

                // The line buttons are refreshed before the read-only check, so they follow the
                // current cell even on cells that cannot be edited.
                DispControlLineButton();

                // Read-only cells return before their position is recorded, so a value change in
                // them never matches the position in CellValueChanged.
                if (dataGridView.CurrentCell.ReadOnly)
                    return;

                // 入力フィールドの場合はIMEをもとに戻す
                switch (e.ColumnIndex)
                {
                    // Quantity, unit price and remarks switch the IME on. Every other editable
                    // column disables IME input.
                    case (int)enumCBColumns.ComVal:            //数量
                    case (int)enumCBColumns.ComUntprc:          //単価
                    case (int)enumCBColumns.ComVarstr:          //備考
                        dataGridView.ImeMode = ImeMode.On;
                        break;
                    default:
                        dataGridView.ImeMode = ImeMode.Disable;
                        break;
                }

                // This row and column pair is the position that dgvAllDisplay_CellValueChanged
                // compares against, so that only edits to the cell the user entered start a
                // recalculation.
                m_BeforeColumnCount = e.ColumnIndex;
                m_BeforeRowCount = e.RowIndex;

            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// DataGridViewセル値変更
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes to any other cell are ignored, including totals the calculation writes into
            // other rows. For example, after entering quantity on row 4, a value written into
            // another row raises this event with a different position and returns here.
            if (m_BeforeColumnCount != e.ColumnIndex || m_BeforeRowCount != e.RowIndex)
            {
                return;
            }

            // The calculation runs as soon as the value commits rather than waiting for the cell
            // to be left, and the screen is marked as changed for saving. The position is cleared
            // first: Mono raises CellValueChanged again for the value the calculation writes back.
            m_BeforeColumnCount = -1;
            dgvAllDisplay_CellValidated(sender, e);
            // The change flag is set even when the calculation fails, because
            // dgvAllDisplay_CellValidated logs and swallows the exception.
            m_bChengeAns = true;

        }

        /// <summary>
        /// DataGridView行移動
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewEX dataGridView = dgvAllDisplay;

            // A value of -1 means no row is currently highlighted. Otherwise the old row's default
            // colours are restored before the new current row is highlighted and remembered.
            if (m_BeforeGridRow != -1)
            {
                DefaultRowChangeColor(m_BeforeGridRow);
            }

            m_BeforeGridRow = dataGridView.CurrentRow.Index;
            SelectRowChangeColor();
        }

        /// <summary>
        /// DataGridView入力画面表示
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewEX dataGridView = dgvAllDisplay;

            // Double-clicking does nothing on a read-only grid or on a row whose ApprovalStatus is
            // Completion.
            if (dataGridView.ReadOnly)
                return;

            if (CommonMotions.cnvInt(dataGridView.CurrentRow.Cells[(int)enumCBColumns.ApprovalStatus].Value) == (int)enumApprovalStatus.Completion)
                return;

            int iCommonNO = CommonMotions.cnvInt(dataGridView.CurrentRow.Cells[(int)enumCBColumns.ComIndex].Value);

            // On the remarks column, rows No3 to No5 open the subcontractor dialog and row No6
            // opens the suppliers dialog. On the negotiation column, rows No3 to No5 get
            // SetNegotiateString for the clicked row index. All other combinations do nothing.
            switch (e.ColumnIndex)
            {
                case (int)enumCBColumns.ComVarstr:
                    if (iCommonNO == (int)enumCBComNO.No3
                        || iCommonNO == (int)enumCBComNO.No4
                        || iCommonNO == (int)enumCBComNO.No5)
                    {
                        ShowSubConstructorDiag();
                    }
                    else if (iCommonNO == (int)enumCBComNO.No6)
                    {
                        ShowSuppliersDiag();
                    }
                    break;
                case (int)enumCBColumns.ComNegotiat:
                    if (iCommonNO == (int)enumCBComNO.No3
                        || iCommonNO == (int)enumCBComNO.No4
                        || iCommonNO == (int)enumCBComNO.No5)
                    {
                        SetNegotiateString(e.RowIndex);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// DataGridView計算処理
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Errors are logged and swallowed, so a failed calculation leaves the grid usable.
                // This applies both when the event is raised and when CellValueChanged calls this
                // handler directly.
                GridCellValidated(sender, e);
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// DataGridView一覧選択合計金額計算処理
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridViewEX dataGridView = (DataGridViewEX)sender;
                // The label is cleared first, so every early return below leaves it blank.
                lblCellTotal.Text = string.Empty;

                //選択されたセルの値を合計する
                double totalVal = 0;
                int totalcnt = 0;
                int totalnum = 0;

                string strTotal;
                string strVal;

                foreach (DataGridViewCell dgvCell in dataGridView.SelectedCells)
                {
                    // Null and blank cells are skipped. totalcnt counts the cells that remain,
                    // totalVal adds their converted values, and totalnum counts only the cells
                    // that are numeric.
                    if (CommonMotions.chkObjectIsNull(dataGridView.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex]))
                        continue;
                    if (CommonMotions.chkCellBlank(dataGridView.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value))
                        continue;

                    totalcnt++;
                    totalVal += CommonMotions.cnvDouble(dataGridView.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value);

                    if (CommonMotions.chkNumeric(dataGridView.Rows[dgvCell.RowIndex].Cells[dgvCell.ColumnIndex].Value, false))
                        totalnum++;

                }

                //選択行が２行以上で、合計金額が数値の場合は情報表示
                if (totalcnt <= 1 || totalVal == 0 || totalnum == 0)
                {
                    // Nothing is shown when there is at most one non-blank cell, when the sum is 0
                    // or when no cell is numeric. For example, selecting 1200, 800 and 500.5 gives
                    // totalcnt 3, totalnum 3 and totalVal 2500.5, so the label is shown.
                    return;
                }

                // A whole-number sum is truncated and formatted with "#,#". A sum with a fraction
                // switches to two decimals, so 2500.5 becomes "2,500.50".
                strTotal = CommonMotions.cnvTruncate(totalVal).ToString("#,#");
                if (totalVal - Math.Floor(totalVal) != 0)
                {
                    strTotal = totalVal.ToString("#,#.00");
                }

                // The average divides by the numeric count only, then truncates: 2500.5 / 3 gives
                // 833. The arguments are passed in this order: average, cell count, total.
                strVal = string.Format(CommonDefine.s_CalculateCellFormat,
                    CommonMotions.cnvTruncate(totalVal / totalnum).ToString("#,#"),
                    totalcnt.ToString("#,#"),
                    strTotal);

                lblCellTotal.Text = strVal;
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// DataGridView右クリック時にメニュー表示処理
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right-button clicks open the context menu. Left clicks pass through to normal
            // selection.
            if (e.Button != MouseButtons.Right)
                return;
            dgvMaster_ContextMenu(sender, e);
        }

        /// <summary>
        /// 行追加処理
        /// </summary>
        /// <remarks></remarks>
        private void btnLineAdd_Click(object sender, EventArgs e)
        {
            AddLineData();
            // After AddLineData, the remembered highlighted row index is moved down by one. The
            // next SelectionChanged then restores the default colours on that shifted index.
            m_BeforeGridRow++;
        }

        /// <summary>
        /// 行削除処理
        /// </summary>
        /// <remarks></remarks>
        private void btnLineDel_Click(object sender, EventArgs e)
        {
            DelLineData();
        }

        /// <summary>
        /// 上繰上り処理
        /// </summary>
        /// <remarks></remarks>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            UpLineData();
        }

        /// <summary>
        /// 下繰下り処理
        /// </summary>
        /// <remarks></remarks>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            DownLineData();
        }


        /// <summary>
        /// その他画面処理
        /// </summary>
        /// <remarks></remarks>
        private void btnOtherProc_Click(object sender, EventArgs e)
        {
            try
            {
                // Unsaved edits are saved before the menu opens.
                if (m_bChengeAns)
                {
                    DataEntryProcess();
                }

                // Passing the menu's negative height as the Y offset places its top edge above the
                // button, so the menu opens just above it.
                int iHeight = m_ProcessContextMenuStrip.Height * -1;

                //上隣りに表示
                m_ProcessContextMenuStrip.Show(btnOtherProc, new Point(0, iHeight));
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// 入力処理
        /// </summary>
        /// <remarks></remarks>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            // When saving fails, the screen stays open and no completion message is shown.
            if (!DataEntryProcess())
            {
                return;
            }

            //親画面が無い場合は子画面を閉じる
            if (!m_SubForm)
            {
                // The flag is true only when this is not a sub-form screen. It is the only thing
                // that differs between the two cases before Close.
                m_CloseingProcessOn = true;
            }
            else
            {
                m_CloseingProcessOn = false;
            }

            CommonMotions.EntryEndMessage("工事予算書データ");
            Close();
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <remarks></remarks>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            // When removal fails, the screen stays open.
            if (!DataRemoveProcess())
                return;

            //親画面が無い場合は子画面を閉じる
            if (!m_SubForm)
            {
                m_CloseingProcessOn = true;
            }
            else
            {
                m_CloseingProcessOn = false;
            }

            CommonMotions.RemoveEndMessage("工事予算書データ");
            Close();
        }

        /// <summary>
        /// 申請処理
        /// </summary>
        /// <remarks></remarks>
        private void btnPetition_Click(object sender, EventArgs e)
        {
            IOConstructionBudget ioConstructionBudget = new IOConstructionBudget();

            try
            {
                // The approval values are checked first, then pending edits are saved.
                // OperationConfirmation then chooses between OneApprovalProcess and
                // PettionProcess. Any false result keeps the screen open.
                if (!CheckApprovalValue())
                    return;

                if (m_bChengeAns && !DataEntryProcess())
                    return;

                if (CommonMotions.OperationConfirmation())
                {
                    if (!OneApprovalProcess())
                        return;
                }
                else
                {
                    if (!PettionProcess())
                        return;
                }

                // Both flags are set before Close, so they are already in place when the closing
                // logic runs.
                m_ParentEnd = true;
                //他の子画面も終了する
                m_CloseingProcessOn = false;
                this.Close();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
            finally{
                // The finally block closes the IO object on every path, including early returns
                // and logged exceptions.
                ioConstructionBudget.close();
                ioConstructionBudget = null;
            }
        }

        /// <summary>
        /// 承認ボタン処理
        /// 承認の帳票に値を渡して、帳票画面を表示する
        /// </summary>
        /// <remarks></remarks>
        private void btnApproval_Click(object sender, EventArgs e)
        {

            try
            {
                if (!CheckApprovalValue())
                    return;

                // Unsaved edits are saved before the report is queued. If saving fails, nothing is
                // queued and the screen stays open.
                if (m_bChengeAns && !DataEntryProcess())
                    return;

                // This takes the next process slot for process 205 and appends the construction
                // code, approval code and order number, in that order. First throws if no approval
                // entry is named as requested; the catch logs it and the screen stays open.
                int intProcessNo = ClsExcute.NextProcess(205);   //工事情報承認帳票

                //工事情報基本ID
                ClsExcute.ProcControlPara[intProcessNo].IntExecParameter.Add(m_ConstructionBaseInfo.ConstructionCode);
                //承認コード
                int intAppcode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                ClsExcute.ProcControlPara[intProcessNo].IntExecParameter.Add(intAppcode);
                //承認順
                ClsExcute.ProcControlPara[intProcessNo].IntExecParameter.Add(CommonDefine.s_Default_OrderNo);


                // Unlike the approval, hold and rejection handlers, this path does not call
                // ClsExcute.ClearProcess, so the process prepared above is left in place.
                m_ParentEnd = true;
                //他の子画面も終了する
                m_CloseingProcessOn = false;
                this.Close();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }

        }

        /// <summary>
        /// 実行予算書切替処理
        /// </summary>
        /// <remarks></remarks>
        private void btnChangeExpenses_Click(object sender, EventArgs e)
        {
            DspChangeExpens();
        }

        /// <summary>
        /// 承認ボタン処理
        /// </summary>
        private void btnOnApproval_Click(object sender, System.EventArgs e)
        {
            // The approval screen object is created only to call ApprovalDataUpDate. It is
            // disposed in finally on every path.
            FrmApprovalScreen ofrmApprovalScreen = new FrmApprovalScreen();

            try
            {
                // The approval values are checked before the confirmation dialog. Answering No
                // leaves all data unchanged.
                if (!CheckApprovalValue())
                    return;

                //案件を承認しますか Yes/No
                if (MessageBox.Show("案件を承認します、よろしいでしょうか？", "承認確認",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    //Noの場合は処理終了
                    return;
                }

                //工事情報基本ID
                ofrmApprovalScreen.ConstructionCode = m_ConstructionCode;
                //承認コード
                ofrmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                //承認順
                ofrmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;
                // This writes the Approval status. The same two trailing flags, false and true,
                // are also passed by the hold and rejection handlers.
                if (!ofrmApprovalScreen.ApprovalDataUpDate((int)enumApprovalStatus.Approval, false, true))
                {
                    MessageBox.Show("承認に失敗しました。", "承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                CommonMotions.EntryEndMessage("承認", "");

                // Approval, hold and rejection all clear the pending processes through
                // ClsExcute.ClearProcess before closing the screen.
                m_ParentEnd = true;
                //他の子画面も終了する
                ClsExcute.ClearProcess();

                m_CloseingProcessOn = false;
                Close();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
            finally{
                ofrmApprovalScreen.Dispose();
                ofrmApprovalScreen = null;
            }
        }

        /// <summary>
        /// 保留ボタン処理
        /// </summary>
        /// <remarks></remarks>
        private void btnOnHold_Click(object sender, System.EventArgs e)
        {
            FrmApprovalScreen ofrmApprovalScreen = new FrmApprovalScreen();

            try
            {
                // Unlike approval, hold runs no CheckApprovalValue check. The confirmation dialog
                // is the only gate.
                if (MessageBox.Show("案件を保留とします、よろしいでしょうか？", "保留確認"
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                ofrmApprovalScreen.ConstructionCode = m_ConstructionCode;
                ofrmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                ofrmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;
                // This writes the Hold status. On failure an error dialog is shown and the screen
                // stays open.
                if (!ofrmApprovalScreen.ApprovalDataUpDate((int)enumApprovalStatus.Hold, false, true))
                {
                    MessageBox.Show("保留に失敗しました。", "保留エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                CommonMotions.EntryEndMessage("保留", "");

                m_ParentEnd = true;
                ClsExcute.ClearProcess();
                m_CloseingProcessOn = false;
                Close();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
            finally{
                ofrmApprovalScreen.Dispose();
                ofrmApprovalScreen = null;
            }
        }

        /// <summary>
        /// 不承認ボタン処理
        /// </summary>
        /// <remarks></remarks>
        private void btnNotApproval_Click(object sender, System.EventArgs e)
        {
            FrmApprovalScreen ofrmApprovalScreen = new FrmApprovalScreen();

            try
            {
                // Only the final approver can reject. ConstrAppLastOrder is called with the
                // logged-in person code, and the check runs before the confirmation dialog.
                if (!ClsCommonApproval.ConstrAppLastOrder(m_ConstructionCode
                                                        , 3
                                                        , CommonDefine.s_Default_OrderNo
                                                        , CommonMotions.LoginUserData.PersonCode))
                {
                    MessageBox.Show("最終承認資格者以外は不承認にできません。"
                                            , "不承認不可"
                                            , MessageBoxButtons.OK
                                            , MessageBoxIcon.Hand);
                    return;
                }

                //案件を不承認しますか Yes/No
                if (MessageBox.Show("案件を不承認します、よろしいでしょうか？", "不承認確認"
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }

                ofrmApprovalScreen.ConstructionCode = m_ConstructionCode;
                //承認コード
                ofrmApprovalScreen.ApprovalCode = ClsExcute.AppovalList.First(x => x.Value.Equals("工事予算書承認")).Key;
                //承認順
                ofrmApprovalScreen.OrderNo = CommonDefine.s_Default_OrderNo;
                // This writes the NotApproval status. On failure an error dialog is shown and the
                // screen stays open.
                if (!ofrmApprovalScreen.ApprovalDataUpDate((int)enumApprovalStatus.NotApproval, false, true))
                {
                    MessageBox.Show("不承認に失敗しました。", "不承認エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                CommonMotions.EntryEndMessage("不承認", "");

                m_ParentEnd = true;
                ClsExcute.ClearProcess();
                m_CloseingProcessOn = false;
                Close();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
            finally{
                ofrmApprovalScreen.Dispose();
                ofrmApprovalScreen = null;
            }
        }

        /// <summary>
        /// 人件費入力方法切替処理
        /// </summary>
        /// <remarks></remarks>
        private void Grp1radioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //他で入力を選択した時のみテキストボックス入力可
                textBox1.Enabled = false;
                // The manual amount box is disabled and emptied on every change, so an amount
                // typed earlier is lost when another mode is chosen.
                textBox1.Text = "";

                // During initialisation, the only action is to enable the box for manual mode. No
                // recalculation runs and the change flag is not set.
                if (m_bInitFlg)
                {
                    if (radioButton3.Checked)
                    {
                        textBox1.Enabled = true;
                        textBox1.Focus();
                    }
                    return;
                }

                DateTime[] dtvPeriod = new DateTime[2];
                // SetNowPeriodStartEnd fills the two-element array through ref. The filled array
                // is passed to the cost calculation.
                SetNowPeriodStartEnd(ref dtvPeriod);

                // radioButton1 recalculates the payroll rows and radioButton2 clears detail line
                // No8. radioButton3 enables manual entry and returns without recalculating; the
                // totals are refreshed when textBox_Validated runs.
                if (radioButton1.Checked)
                {
                    CreatePayrollCosts(false, dtvPeriod);
                }
                else if (radioButton2.Checked)
                {
                    ClearDetailLine((int)enumCBComNO.No8);
                }
                else if (radioButton3.Checked)
                {
                    textBox1.Enabled = true;
                    textBox1.Focus();
                    return;
                }


                // 人件費ボタン項目が切り変わったら、
                //　　粗利益額(工事収入-他原価)
                //　　純利益計算（粗利益-請負契約関係費・損害保険料・現場労働者災害補償保険等）
                //　　粗利益率（（粗利益÷工事収入）×100）
                //　　純利益率（（純利益÷工事収入）×100）
                //　　全体粗利益（全体÷全体）
                CreateGrossProfit(false);

                // The order matters. Net income is derived from gross profit, and the overall
                // total uses both, so running these out of order would use stale values.
                CreateNetIncome(false);

                CreateAllTotal(false);

                m_bChengeAns = true;
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// テキストボックスチェンジ処理
        /// </summary>
        /// <remarks></remarks>
        private void textBox_Validated(object sender, EventArgs e)
        {
            try
            {

                // This recalculates payroll and all the totals from the typed amount, but unlike
                // the radio handler it does not set m_bChengeAns.
                DateTime[] dtvPeriod = new DateTime[2];
                SetNowPeriodStartEnd(ref dtvPeriod);

                //人件費算出（工事予算書一覧に反映）
                CreatePayrollCosts(false, dtvPeriod);

                //粗利益額
                CreateGrossProfit(false);

                //純利益計算
                CreateNetIncome(false);

                //全体
                CreateAllTotal(false);

            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// 補助者人件費入力方法切替処理
        /// </summary>
        /// <remarks></remarks>
        private void Grp2radioButton_CheckedChanged(object sender, EventArgs e)
        {

            //他で入力を選択した時のみテキストボックス入力可
            textBox2.Enabled = false;
            textBox2.Text = "";

            // This mirrors Grp1radioButton_CheckedChanged for assistant costs: radioButton6 is the
            // manual mode, and during initialisation only the box is enabled. Exceptions are not
            // caught in this handler.
            if (m_bInitFlg)
            {
                if (radioButton6.Checked)
                {
                    textBox2.Enabled = true;
                    textBox2.Focus();
                }
                return;
            }

            DateTime[] dtvPeriod = new DateTime[2];
            SetNowPeriodStartEnd(ref dtvPeriod);

            // radioButton4 recalculates the assistant cost rows, radioButton5 clears detail line
            // No7, and radioButton6 waits for textBox2_Validated.
            if (radioButton4.Checked)
            {
                CreateAssistantCosts(false, dtvPeriod);
            }
            else if (radioButton5.Checked)
            {
                ClearDetailLine((int)enumCBComNO.No7);
            }
            else if (radioButton6.Checked)
            {
                textBox2.Enabled = true;
                textBox2.Focus();
                return;
            }

            // 人件費ボタン項目が切り変わったら、
            //　　粗利益額(工事収入-他原価)
            //　　純利益計算（粗利益-請負契約関係費・損害保険料・現場労働者災害補償保険等）
            //　　粗利益率（（粗利益÷工事収入）×100）
            //　　純利益率（（純利益÷工事収入）×100）
            //　　全体粗利益（全体÷全体）
            CreateGrossProfit(false);

            // Net income must follow gross profit, and the overall total must come last, as in the
            // first group.
            CreateNetIncome(false);

            CreateAllTotal(false);

            m_bChengeAns = true;
        }

        /// <summary>
        /// 補助者人件費手入力処理
        /// </summary>
        /// <remarks></remarks>
        private void textBox2_Validated(object sender, EventArgs e)
        {

            try
            {
                DateTime[] dtvPeriod = new DateTime[2];
                SetNowPeriodStartEnd(ref dtvPeriod);

                //補助者人件費算出（工事予算書一覧に反映）
                CreateAssistantCosts(false, dtvPeriod);

                //粗利益額
                CreateGrossProfit(false);

                //純利益計算
                CreateNetIncome(false);

                //全体
                CreateAllTotal(false);

            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// 現場監督者人件費手入力処理
        /// </summary>
        /// <remarks></remarks>
        private void textBox3_Validated(object sender, EventArgs e)
        {

            try
            {
                // The site supervisor cost rows are recalculated from the typed amount, then the
                // same three totals follow in the same order.
                DateTime[] dtvPeriod = new DateTime[2];
                SetNowPeriodStartEnd(ref dtvPeriod);

                //現場監督者人件費算出（工事予算書一覧に反映）
                CreateInstructorCosts(false, dtvPeriod);

                //粗利益額
                CreateGrossProfit(false);

                //純利益計算
                CreateNetIncome(false);

                //全体
                CreateAllTotal(false);

            }
            catch (Exception Err)
            {
                logger.ErrorFormat("{0}：{1}：{2}", "システムエラー", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        /// <summary>
        /// DataGridView行ヘッダーへの行数の表示
        /// </summary>
        /// <remarks></remarks>
        private void dgvAllDisplay_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header painting is delegated to DrawTitlePaining for every cell paint event.
            DrawTitlePaining(e);
        }

        /// <summary>
        /// ヘルプバーのヘルプボタン
        /// </summary>
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only one help window is open at a time. helpfrm stays non-null until
                // FrmHelp_FormClosed clears it.
                if (helpfrm != null)
                {
                    return;
                }

                helpfrm = new FrmHelp();
                // The closed handler is subscribed before Show, so closing the window always
                // resets helpfrm.
                helpfrm.FormClosed += new FormClosedEventHandler(this.FrmHelp_FormClosed);

                helpfrm.ProcessNo = s_CurrentProcessNo;
                // Showing with this form as owner keeps the help window above it.
                helpfrm.Show(this); //オーナーフォームを指定する

            }
            catch (Exception Err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), Err.Message);
                helpfrm.Dispose();
                helpfrm = null;
            }
        }

        /// <summary>
        /// ヘルプ画面が閉じた時に実行するイベントハンドラです。
        /// </summary>
        private void FrmHelp_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Disposing and nulling here lets btnHelp_Click open a new help window. GC.Collect
                // forces a collection, and Activate brings this form back to the front.
                helpfrm.Dispose();
                helpfrm = null;
                GC.Collect();
                //最前面に戻す
                Activate();
            }
            catch (Exception Err)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), Err.Message);
            }
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on the managed
            // path, when disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
#endregion
