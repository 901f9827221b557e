/*
 * Runs the ledger screen's side tasks. It opens the travel-and-purchase entry form from a context
 * menu and tracks it in the shared ClsExcute.SubFormHandleList, closing this screen too when that
 * child reports ParentEnd. It also turns the grid into a billing dialog or read-only billing view:
 * billing details are written into month columns, rows are coloured, and the chosen detail number
 * and column go back through m_TargetDetailNo, m_TargetColumn and m_EndButton. Joined-construction
 * handling either deletes the source constructions' ledger tables in four parallel transactions or
 * strips their rows from the grid and saves again. Maintenance helpers reload purchase amounts and
 * record the completion date.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 工事詳細台帳：他画面の起動・請求書作成用表示・結合解除
    /// </summary>
    public partial class FrmConstructionLedger
    {
        #region 他画面の起動
        /// <summary>
        /// この画面の処理番号
        /// </summary>
        private static int s_CurrentProcessNo = (int)ClsExcute.ProcessExecuteNo.ConstructionLedger;

        /// <summary>
        /// プロセスコンテクストメニュー作成
        /// </summary>
        private void CreateProcessContextMenu(bool bSubForm)
        {
            try
            {
                // The menu is rebuilt from empty on each call, so repeated calls never add
                // duplicate items; its caption is the shared process name with every "－" removed.
                m_ProcessContextMenuStrip.Items.Clear();
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem(
                    ClsExcute.ProcessExecuteName[(int)ClsExcute.ProcessExecuteNo.TAndPCosts].Replace("－", ""),
                    null, new EventHandler(ProcessExecute_TAndPCosts)));
                // 参照で開いた場合は入力画面を開かない
                m_ProcessContextMenuStrip.Enabled = !m_EditLock;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 交通費・購入品等入力画面起動
        /// </summary>
        private void ProcessExecute_TAndPCosts(object sender, EventArgs e)
        {
            try
            {
                // The child form is tracked in a fixed slot of the shared handle list rather than
                // in a field of this form, so every caller looks in the same place.
                int FormIdx = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts TAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // A non-null handle means the form is already open; it is brought forward instead,
                // so at most one instance lives in the slot.
                if (TAndPCosts != null)
                {
                    TAndPCosts.Activate();
                    return;
                }

                TAndPCosts = new FrmTAndPCosts();
                // The close handler is attached before ProcExec_TAndPCosts receives the form, so
                // the handle release and the parent-close check run however the child is closed.
                TAndPCosts.FormClosed += FrmTAndPCostsClosed;
                // Passes this construction, the logged-in user's department and person codes, this
                // screen's process number, the edit lock and this form as parent.
                ClsOtherProc.ProcExec_TAndPCosts(ref TAndPCosts, m_ConstructionCode,
                    CommonMotions.LoginUserData.DepartmentCode, CommonMotions.LoginUserData.PersonCode,
                    s_CurrentProcessNo, m_EditLock, this);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 交通費・購入品等入力画面終了
        /// </summary>
        private void FrmTAndPCostsClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                int FormIdx = (int)ClsExcute.ProcIndex.TAndPCosts;
                FrmTAndPCosts TAndPCosts = (FrmTAndPCosts)ClsExcute.SubFormHandleList[FormIdx].SubFormHandle;
                // ParentEnd is read before ProcFormClose releases the slot, because the form is
                // reached only through that slot.
                bool ParentEnd = TAndPCosts.ParentEnd;
                ClsOtherProc.ProcFormClose(FormIdx);
                if (ParentEnd)
                {
                    // Cleared before Close so this screen's own close runs with the flag off once
                    // the child has asked for the whole chain to end.
                    m_CloseingProcessOn = false;
                    Close();
                }
                else
                {
                    Activate();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 下位プロセスの終了
        /// </summary>
        private void TerminatingProcess()
        {
            try
            {
                // Walks every slot of the shared list and acts only on occupied entries whose
                // ProcessNo equals this screen's number, leaving other screens' children
                // untouched.
                for (int i = 0; i < ClsExcute.SubFormHandleList.Length; i++)
                {
                    PreserveSubFormHandle pshandle = ClsExcute.SubFormHandleList[i];
                    if (pshandle.ProcessNo != s_CurrentProcessNo || pshandle.SubFormHandle == null)
                    {
                        continue;
                    }
                    // The entry whose index equals this screen's number is only emptied, with
                    // handle null and ProcessNo 0, and not closed; every other matching child is
                    // closed and then released with ProcFormClose.
                    if (i == s_CurrentProcessNo)
                    {
                        pshandle.SubFormHandle = null;
                        pshandle.ProcessNo = 0;
                    }
                    else
                    {
                        pshandle.SubFormHandle.Close();
                        ClsOtherProc.ProcFormClose(i);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 請求書作成用の表示
        /// <summary>
        /// 請求書作成ダイアログとして表示する（明細と月を選ばせる）
        /// </summary>
        private void InitReqSumDialog()
        {
            // Cancel is the default result, so closing the dialog any other way reports cancel;
            // only ReqSumSelectOutPut and ReqSumNewMakeOutPut switch it to OK.
            m_EndButton = DialogResult.Cancel;
            btnDataEntry.Visible = false;
            btnDataDelete.Visible = false;
            btnComplate.Visible = false;
            btnRestore.Visible = false;
            btnOtherProc.Visible = false;
            // Edit, delete, complete, restore and other-process buttons are hidden and only the
            // select and create buttons remain, so the dialog can end only through the two output
            // methods.
            btnSelect.Visible = true;
            btnCreate.Visible = true;
            grpExample1.Visible = true;
            // Bill amounts are written into the grid first, then the row colours are applied to
            // the filled rows.
            SetSumReqData();
            DefaultALLRowChangeColor();
        }

        /// <summary>
        /// 請求入力の参照表示にする
        /// </summary>
        private void InitReqSumDsp()
        {
            btnDataEntry.Visible = false;
            btnDataDelete.Visible = false;
            btnComplate.Visible = false;
            btnRestore.Visible = false;
            grpExample1.Visible = true;
            SetSumReqData();
            // Unlike the dialog, the other-process button and the select/create buttons are left
            // as they are, and the grid is placed under SeeModeLock instead of being recoloured.
            SeeModeLock(false);
        }

        /// <summary>
        /// 請求先の行を色分けする（請求先：黄、引出し済：水色）
        /// </summary>
        private void SetReqSumDialogRowColor(DataGridViewRow CurRow)
        {
            Color BackColor = Color.White;
            // Only rows whose column 10 holds the billing company get a colour. The colours come
            // from the legend labels, so the grid always matches the legend. Example: for a
            // company row with detail count 3, if m_BillDetailList has an entry with
            // ConstructionRowCnt 3 for the same company, the row takes lblReqSumType02's colour,
            // otherwise lblReqSumType01's; every other row is white.
            if (CommonMotions.cnvInt(CurRow.Cells[10].Value) == m_ReqSumCompany)
            {
                BackColor = lblReqSumType01.BackColor;
                int nDetailNo = CommonMotions.cnvInt(CurRow.Cells[(int)GridColumn.DetailCount].Value);
                if (m_BillDetailList.Any(x => x.ConstructionRowCnt == nDetailNo && x.CompanyCode == m_ReqSumCompany))
                {
                    BackColor = lblReqSumType02.BackColor;
                }
            }
            foreach (DataGridViewCell cell in CurRow.Cells)
            {
                cell.Style.BackColor = BackColor;
                // Foreground is forced to black on every cell, overriding any earlier cell
                // colouring.
                cell.Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 新規行に請求先の業者を設定する
        /// </summary>
        private void SetCompanyData(DataGridViewRow Row)
        {
            IOMSubContractor SubDB = new IOMSubContractor();
            try
            {
                SubContractorMaster Rec = new SubContractorMaster();
                // Reads the subcontractor master for m_ReqSumCompany; the three cells are then
                // filled with 1, the company code and the name read from Rec.
                SubDB.SelectAction(SubDB.CreatePrimarykeyString(m_ReqSumCompany), ref Rec, true);
                Row.Cells[9].Value = 1;
                Row.Cells[10].Value = m_ReqSumCompany;
                Row.Cells[11].Value = Rec.CompanyName;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // The connection is closed in finally, so it is released whether the lookup
                // succeeds or throws.
                SubDB.close();
                SubDB = null;
            }
        }

        /// <summary>
        /// 引き渡された請求明細の金額を台帳の行・列に表示する
        /// </summary>
        private bool SetSumReqData()
        {
            try
            {
                // Each bill is placed at most once: only bills of this construction whose column
                // lies between DspPayment and the last grid column are used, and the loop stops at
                // the first row with 2 in column 4 whose detail count equals the bill's
                // ConstructionRowCnt.
                foreach (BillingDataDetail Bill in m_BillDetailList)
                {
                    if (Bill.ConstructionCode != m_ConstructionCode) continue;
                    if (Bill.ConstructionColCnt < (int)GridColumn.DspPayment
                        || dgvAllDisplay.ColumnCount <= Bill.ConstructionColCnt) continue;
                    foreach (DataGridViewRow Row in dgvAllDisplay.Rows)
                    {
                        if (CommonMotions.cnvInt(Row.Cells[4].Value) == 2
                            && CommonMotions.cnvInt(Row.Cells[(int)GridColumn.DetailCount].Value) == Bill.ConstructionRowCnt)
                        {
                            // Prices are shown with thousand separators, e.g. 1234567 becomes
                            // "1,234,567", and RowReCalculate then updates the row from the
                            // changed column; bills with no matching row are skipped without
                            // notice.
                            Row.Cells[Bill.ConstructionColCnt].Value = Bill.BillPrice.ToString("#,0");
                            RowReCalculate(Row, Row.Index, Bill.ConstructionColCnt);
                            break;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // False is returned only when an exception is thrown; skipped bills still give
                // true.
                return false;
            }
        }

        /// <summary>
        /// 請求対象月の列
        /// </summary>
        private int GetReqSumTargetColumn()
        {
            // m_ReqSumTargetMonth holds year*100+month, so dividing by 100 gives the year and the
            // remainder gives the month, and day 01 completes the date string.
            DateTime dtTarget = CommonMotions.cnvDate(string.Format("{0}/{1}/01", m_ReqSumTargetMonth / 100, m_ReqSumTargetMonth % 100));
            string strHeader = YearMonthFormat(dtTarget.Year, dtTarget.Month);
            // Month columns run from DspPayment up to, but excluding, the last four columns; the
            // header is matched as exact text, and -1 is returned when no header equals the
            // formatted month.
            for (int i = (int)GridColumn.DspPayment; i < dgvAllDisplay.ColumnCount - 4; i++)
            {
                if (dgvAllDisplay.Columns[i].HeaderText.Equals(strHeader))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 選択した明細行と列を返す
        /// </summary>
        private bool ReqSumSelectOutPut()
        {
            DataGridViewRow Row = dgvAllDisplay.CurrentRow;
            // The current row must have 2 in column 4 and belong to the billing company; otherwise
            // an error box is shown and no result is set.
            if (Row == null || CommonMotions.cnvInt(Row.Cells[4].Value) != 2
                || CommonMotions.cnvInt(Row.Cells[10].Value) != m_ReqSumCompany)
            {
                MessageBox.Show("請求先の明細行を選択してください。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            int nColumn = dgvAllDisplay.CurrentCell.ColumnIndex;
            // When the current cell lies outside the month columns, the target month's column is
            // used instead, which is -1 if that month has no column.
            if (nColumn < (int)GridColumn.DspPayment || dgvAllDisplay.ColumnCount - 4 <= nColumn)
            {
                nColumn = GetReqSumTargetColumn();
            }
            // The caller reads the detail number and column only after m_EndButton becomes OK, so
            // these are set together just before it.
            m_TargetDetailNo = CommonMotions.cnvInt(Row.Cells[(int)GridColumn.DetailCount].Value);
            m_TargetColumn = nColumn;
            m_EndButton = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// 請求先の新しい明細行を作り、その行と請求対象月の列を返す
        /// </summary>
        private bool ReqSumNewMakeOutPut()
        {
            DataGridViewRow Row = dgvAllDisplay.CurrentRow;
            if (Row == null || CommonMotions.cnvInt(Row.Cells[4].Value) != 2)
            {
                MessageBox.Show("外注費の行を選択してください。", "選択エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // AddLineData adds the line, and the current row is read again afterwards, so the
            // detail number comes from the row that is current after the add, not from the row the
            // user had selected.
            AddLineData();
            Row = dgvAllDisplay.CurrentRow;
            m_TargetDetailNo = CommonMotions.cnvInt(Row.Cells[(int)GridColumn.DetailCount].Value);
            // The new line always uses the target month's column, whatever cell was selected.
            m_TargetColumn = GetReqSumTargetColumn();
            // If DataEntryProcess(false) fails, m_EndButton stays Cancel although the target
            // fields are already set.
            if (!DataEntryProcess(false))
            {
                return false;
            }
            m_EndButton = DialogResult.OK;
            return true;
        }
        #endregion

        #region 結合
        /// <summary>
        /// 結合元工事の請求額を請求行に積み上げる
        /// </summary>
        private bool SetJoinData_BillingValue(int ConstrCode, int DataSource)
        {
            try
            {
                // Only sources of type LEDGER carry amounts to add; any other source returns true
                // and leaves the grid unchanged.
                if (DataSource != (int)ITEMSOURCE_DEFINE.LEDGER)
                {
                    return true;
                }
                DataGridViewRow BillRow = dgvAllDisplay.Rows[m_CostsRowCount[(int)CostsRowLine.BillingLine]];
                List<ConstructionLedgerExcute> ExcuteList = new List<ConstructionLedgerExcute>();
                // Loads the source construction's execute records with key (ConstrCode, 14, 0, 0);
                // a failed select returns false before any cell is changed.
                if (!OuterExcuteDB.SelectAction(OuterExcuteDB.CreatePrimarykeyString(ConstrCode, 14, 0, 0), ref ExcuteList, false))
                {
                    return false;
                }
                foreach (ConstructionLedgerExcute Rec in ExcuteList)
                {
                    string strMonth = YearMonthFormat(Rec.TargetMonth.Year, Rec.TargetMonth.Month);
                    for (int i = (int)GridColumn.DspPayment; i < dgvAllDisplay.ColumnCount - 4; i++)
                    {
                        if (strMonth.Equals(dgvAllDisplay.Columns[i].HeaderText))
                        {
                            // Amounts are added to what the billing row already shows, so several
                            // joined sources accumulate, e.g. a cell "1,000" plus a payment of 500
                            // becomes "1,500"; records whose month has no column are dropped.
                            BillRow.Cells[i].Value = (CommonMotions.cnvDouble(BillRow.Cells[i].Value) + Rec.PaymentAmount).ToString("#,0");
                            break;
                        }
                    }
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
        /// 結合元工事の台帳を整理する
        /// 結合時：結合先に積み上げた結合元工事の台帳を削除する
        /// 取消時（SetRollBackFlg）：結合元工事の明細を結合先の台帳から外して登録する
        /// </summary>
        private bool RemoveJoinLedgerData()
        {
            // m_RollBackJoinLedger chooses between deleting the joined constructions' stored
            // tables and removing their rows from this ledger's grid.
            if (!m_RollBackJoinLedger)
            {
                IOConstructionLedger LedgerDB = new IOConstructionLedger();
                IOConstructionLedgerDetail DetailDB = new IOConstructionLedgerDetail();
                IOConstructionLedgerExcute ExcuteDB = new IOConstructionLedgerExcute();
                IOConstrLedgerExpenses ExpensesDB = new IOConstrLedgerExpenses();
                try
                {
                    // Each of the four tables has its own connection and transaction, all opened
                    // before any delete so that one failure can roll all four back.
                    LedgerDB.connect(); LedgerDB.beginTran();
                    DetailDB.connect(); DetailDB.beginTran();
                    ExcuteDB.connect(); ExcuteDB.beginTran();
                    ExpensesDB.connect(); ExpensesDB.beginTran();
                    foreach (int nCode in m_JoiningCodeList)
                    {
                        // Deletes the ledger, detail, execute and expenses data of each joined
                        // code; the first failing delete stops the loop, rolls back all four and
                        // returns false.
                        if (!LedgerDB.DeleteAction(LedgerDB.CreatePrimarykeyString(nCode), false)
                            || !DetailDB.DeleteAction(DetailDB.CreatePrimarykeyString(nCode, 0, 0), false)
                            || !ExcuteDB.DeleteAction(ExcuteDB.CreatePrimarykeyString(nCode, 0, 0, 0), false)
                            || !ExpensesDB.DeleteAction(ExpensesDB.CreatePrimarykeyString(nCode), false))
                        {
                            LedgerDB.rollback(); DetailDB.rollback(); ExcuteDB.rollback(); ExpensesDB.rollback();
                            return false;
                        }
                    }
                    // The four commits are issued one after another only after every code has been
                    // deleted.
                    LedgerDB.commit(); DetailDB.commit(); ExcuteDB.commit(); ExpensesDB.commit();
                    return true;
                }
                catch (Exception ex)
                {
                    logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                    return false;
                }
                finally
                {
                    // All four connections are closed on every path, including the early false
                    // return.
                    LedgerDB.close(); DetailDB.close(); ExcuteDB.close(); ExpensesDB.close();
                }
            }
            try
            {
                m_OnVisible = false;
                // The grid is reloaded with m_OnVisible off before rows are filtered, so the
                // filter works on freshly loaded data.
                InitFormLoad();
                // Iterating from the last row keeps the indices of rows not yet visited valid
                // while rows are removed.
                for (int i = dgvAllDisplay.RowCount - 1; i >= 0; i--)
                {
                    int nSource = CommonMotions.cnvInt(dgvAllDisplay.Rows[i].Cells[(int)GridColumn.SourceCode].Value);
                    // Removes rows whose source code is a joined construction and whose column 4
                    // value is below 9; rows with 9 or more stay.
                    if (m_JoiningCodeList.Contains(nSource) && CommonMotions.cnvInt(dgvAllDisplay.Rows[i].Cells[4].Value) < 9)
                    {
                        dgvAllDisplay.Rows.RemoveAt(i);
                    }
                }
                // The result is whatever saving the filtered grid through DataEntryProcess(false)
                // returns.
                return DataEntryProcess(false);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }
        #endregion

        #region 非表示処理
        /// <summary>
        /// 画面を表示せずに台帳を処理するとき、画面操作のイベントを外す
        /// </summary>
        public void RemoveAllEvent()
        {
            // After this call none of these grid or form handlers run, so it has to be called
            // before the grid is filled if their effects are to be avoided; Load, Shown and
            // FormClosing are detached as well.
            dgvAllDisplay.CellDoubleClick -= dgvAllDisplay_CellDoubleClick;
            dgvAllDisplay.CellEnter -= dgvAllDisplay_CellEnter;
            dgvAllDisplay.CellPainting -= dgvAllDisplay_CellPainting;
            dgvAllDisplay.CellValidated -= dgvAllDisplay_CellValidated;
            dgvAllDisplay.CellValueChanged -= dgvAllDisplay_CellValueChanged;
            dgvAllDisplay.CurrentCellDirtyStateChanged -= dgvAllDisplay_CurrentCellDirtyStateChanged;
            dgvAllDisplay.SelectionChanged -= dgvAllDisplay_SelectionChanged;
            dgvAllDisplay.KeyDown -= dgvAllDisplay_KeyDown;
            dgvAllDisplay.MouseUp -= dgvAllDisplay_MouseUp;
            this.FormClosing -= FrmConstructionLedger_FormClosing;
            this.Load -= FrmConstructionLedger_Load;
            this.Shown -= FrmConstructionLedger_Shown;
            this.KeyDown -= FrmConstructionLedger_KeyDown;
        }
        #endregion

        #region 保守ボタン
        /// <summary>
        /// 注文書の金額を読み直して支払残を再計算する
        /// </summary>
        private void PurchaseLineUpdate()
        {
            // Amounts are reloaded first so that RowAllCalcPayResult recalculates remaining
            // payments from the fresh figures.
            InitDataLoad();
            RowAllCalcPayResult();
            // Marks the ledger as changed, since the recalculated values differ from what was
            // loaded.
            m_bChengeAns = true;
        }

        /// <summary>
        /// 入力完了した台帳の完了日を工事基本情報に設定する
        /// </summary>
        private void SetBaseCompDate()
        {
            // Runs only when the completion label shows the second entry of s_ComplateString; in
            // every other state nothing is written.
            if (!lblComplate.Text.Equals(s_ComplateString[1]))
            {
                return;
            }
            // The completion date stored is the current local time at the moment of the call.
            ClsChangeBaseInfoData.SetLedgerComplateDate(m_ConstructionCode, DateTime.Now);
        }
        #endregion
    }
}
