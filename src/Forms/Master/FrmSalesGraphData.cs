/*
 * Edits the sales graph rows of one business period in a grid and saves them to the SALESGRAPHDATA
 * table. On Load, InitDataLoad works out the period range for the spinner and DispGridData fills
 * the grid for the selected period. Any edit, row insert or row move sets m_bChengeAns, and every
 * reload clears it. Registering runs DispFeildCheck, then SalesGraphDataEntry replaces the whole
 * period in one transaction, then reloads. Deleting removes a single stored row by code and
 * period, then reloads. Closing asks for confirmation while the flag is set, and EditLock only has
 * an effect if it is set before Load runs.
 */
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ProcessManagement.Forms.Master
{
    public partial class FrmSalesGraphData : Form
    {
        private const int s_ListMaxLineCount = 40;
        /// <summary>
        /// Unsaved-change flag. Cell edits, row inserts and up/down moves set it. DispGridData's
        /// finally block and a successful register or delete clear it. FormClosing and
        /// btnLineDelete_Click read it before they discard edits.
        /// </summary>
        private bool m_bChengeAns = false;
        /// <summary>
        /// Holds the number of records the last DispGridData call loaded, which excludes padding
        /// rows and the input row.
        /// </summary>
        private int m_initDataCount = 0;
        /// <summary>
        /// When true, FormClosing returns at once, with no change prompt and no
        /// ClsExcute.BackProcess call.
        /// </summary>
        private bool m_EndButton = false;
        /// <summary>
        /// Read only in FrmSalesGraphData_Load, so a value assigned after the form has loaded does
        /// not switch it to read-only.
        /// </summary>
        private bool m_EditLock = false;
        public bool EditLock
        {
            get { return m_EditLock; }
            set { m_EditLock = value; }
        }
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region メソッド
        public FrmSalesGraphData()
        {
            InitializeComponent();
        }

        ~FrmSalesGraphData()
        {
            try
            {
                // Any exception here is logged and not rethrown, because an exception escaping a
                // finalizer would end the process.
                GC.Collect();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmSalesGraphData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This early return also skips ClsExcute.BackProcess below.
            if (m_EndButton == true)
            {
                return;
            }
            if (m_bChengeAns)
            {
                // Answering No cancels the close and keeps the form open with its edits. Yes falls
                // through to BackProcess.
                if (MessageBox.Show("データに変更があります、登録せずに終了してよろしいでしょうか？", "終了確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            ClsExcute.BackProcess();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmSalesGraphData_Load(object sender, EventArgs e)
        {
            // The maximized bounds are pinned to the form's current position and size, so a
            // maximize request cannot enlarge the fixed layout.
            this.MaximizedBounds = new Rectangle(Left, Top, Width, Height);

            // 初期データ表示
            InitDataLoad();
            if (m_EditLock)
            {
                // Runs after the data load, so the locked form still shows the selected period's
                // rows.
                ExecReadOnly();
            }
        }

        /// <summary>
        /// グリッド位置のクリア
        /// </summary>
        /// <param name="iIndex"></param>
        private void SetRowClearData(int iIndex)
        {
            // All eight columns get an empty string rather than null. The null checks in
            // btnDispUp_Click, btnDispDown_Click, DispFeildCheck and SalesGraphDataEntry therefore
            // see this row differently from rows added with a plain Rows.Add().
            this.dgvMaster[(int)DispColumn.DisplayOrder, iIndex].Value = "";
            this.dgvMaster[(int)DispColumn.GraphDataCode, iIndex].Value = "";
            this.dgvMaster[(int)DispColumn.SalesDataDays, iIndex].Value = "";
            this.dgvMaster[(int)DispColumn.NameString, iIndex].Value = "";
            this.dgvMaster[(int)DispColumn.Value1, iIndex].Value = "";
            this.dgvMaster[(int)DispColumn.Value2, iIndex].Value = "";
            this.dgvMaster[(int)DispColumn.Value3, iIndex].Value = "";
            this.dgvMaster[(int)DispColumn.Value4, iIndex].Value = "";
        }

        /// <summary>
        /// 行番の再振り
        /// </summary>
        private void LineReNumbering()
        {
            // 行番を表示順になるように変更
            int iIndex = 1;
            // Visible rows are numbered from 1 in grid order, and hidden rows get "0". For
            // example, rows visible, hidden, visible become "1", "0", "2".
            foreach (DataGridViewRow dgvr in dgvMaster.Rows)
            {
                if (dgvr.Visible == true)
                {
                    dgvr.Cells[0].Value = (iIndex++).ToString();
                }
                else
                {
                    dgvr.Cells[0].Value = "0";
                }
            }
        }

        /// <summary>
        /// 行追加ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLineEntry_Click(object sender, EventArgs e)
        {
            // With no rows there is no CurrentRow to insert above, so the first row is appended
            // without asking for confirmation.
            if (dgvMaster.Rows.Count == 0)
            {
                dgvMaster.Rows.Add();
                SetRowClearData(0);
                LineReNumbering();
                valueChange(sender, e);
                dgvMaster.Focus();
                return;
            }
            if (MessageBox.Show("行を追加します", "追加確認", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            // Rows.Insert at the current index puts the blank row above the current row. If the
            // cursor is on row 3, the new row becomes row 3 and the old one moves to row 4.
            int inIndex = dgvMaster.CurrentRow.Index;
            dgvMaster.Rows.Insert(inIndex);
            SetRowClearData(inIndex);
            LineReNumbering();
            valueChange(sender, e);
            dgvMaster.Focus();
        }

        /// <summary>
        /// データ変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueChange(object sender, EventArgs e)
        {
            m_bChengeAns = true;
        }

        /// <summary>
        /// セル内値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A header cell raises the event with index -1, and the code ignores it.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // A null value leaves both the tooltip and the change flag untouched.
            if (dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }
            DataGridViewEX dgvEx = ((DataGridViewEX)sender);

            // The tooltip shows the full cell text, which helps when a long name is clipped by the
            // column width. The rows DispGridData adds also raise this event, but its finally
            // block clears the flag that the next line sets.
            dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = CommonMotions.cnvString(dgvMaster.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            m_bChengeAns = true;
        }

        /// <summary>
        /// 行削除ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLineDelete_Click(object sender, EventArgs e)
        {
            // The connection object is created before the try block so that the finally block can
            // always close it, including after the early returns.
            var IOSalesGraphData = new IOSalesGraphData();

            try
            {
                // Blank rows, such as padding rows and the input row, have nothing stored to
                // delete, so the button does nothing on them.
                if (CommonMotions.chkCellBlank(dgvMaster.CurrentRow.Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }
                // 削除後の再表示で未登録の変更は破棄されるため確認する
                if (m_bChengeAns && MessageBox.Show("データに変更があります、登録せずに削除してよろしいでしょうか？", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                if (MessageBox.Show("選択した行データを削除します。", "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
                {
                    return;
                }
                // The grid is rebuilt after the delete, so the top visible row is saved here and
                // restored afterwards.
                int inScrollIndex = dgvMaster.FirstDisplayedScrollingRowIndex;
                IOSalesGraphData.connect();
                IOSalesGraphData.beginTran();

                // The key comes from the hidden GraphDataCode cell that DispGridData filled from
                // the stored row, combined with the period currently shown in the spinner.
                string wkWhere = string.Format(" Where GraphDataCode = {0} And ConstructionPeriod = {1}", CommonMotions.cnvInt(dgvMaster.CurrentRow.Cells[(int)DispColumn.GraphDataCode].Value), numUDConstPro.Value);
                // The false argument and the explicit beginTran, commit and rollback calls here
                // show that the transaction is handled by this method.
                if (IOSalesGraphData.DeleteAction(wkWhere, false) == false)
                {
                    IOSalesGraphData.rollback();
                    MessageBox.Show("削除に失敗しました。", "削除エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                IOSalesGraphData.commit();

                // The reload discards all unsaved grid edits. That is why the change prompt above
                // comes before the delete.
                if (DispGridData() == false)
                {
                    return;
                }
                // If the reloaded grid has fewer rows than before, this assignment can throw, and
                // the catch block below logs the exception.
                dgvMaster.FirstDisplayedScrollingRowIndex = inScrollIndex;
                m_bChengeAns = false;
                CommonMotions.RemoveEndMessage("売上グラフ行データ");

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOSalesGraphData.close();
                IOSalesGraphData = null;
            }
        }

        /// <summary>
        /// データ登録ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDataEntry_Click(object sender, EventArgs e)
        {
            try
            {
                // DispFeildCheck colours the invalid cells and shows its own message, so this
                // method only needs to stop here.
                if (DispFeildCheck() == false)
                {
                    return;
                }
                if (MessageBox.Show("表示中のデータを登録します。", "登録確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                int inScrollIndex = dgvMaster.FirstDisplayedScrollingRowIndex;
                // A failed save keeps the grid as entered; only a saved grid is reloaded.
                if (SalesGraphDataEntry() == false)
                {
                    return;
                }
                if (DispGridData() == false)
                {
                    return;
                }
                dgvMaster.FirstDisplayedScrollingRowIndex = inScrollIndex;
                // DispGridData has already cleared the flag in its finally block. This assignment
                // keeps the form clean even if that changes.
                m_bChengeAns = false;
                ProcessManagement.Common.CommonMotions.EntryEndMessage("売上グラフデータ");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// セル入力開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMaster_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewEX dgvEx = ((DataGridViewEX)sender);
                // Read-only cells, such as the row number column or the whole grid under EditLock,
                // do not enter edit mode.
                if (dgvEx.CurrentCell.ReadOnly)
                {
                    return;
                }
                if (e.ColumnIndex == (int)DispColumn.NameString)
                {
                    // The IME is on for the name column, which takes Japanese text. For the amount
                    // columns it is disabled, so typed digits go straight into the cell.
                    dgvEx.ImeMode = ImeMode.On;
                }
                else
                {
                    dgvEx.ImeMode = ImeMode.Disable;
                }
                // BeginEdit(true) selects the whole cell text, so typing replaces the old value
                // instead of adding to it.
                dgvEx.BeginEdit(true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ↑ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Moving up from the first row is impossible. The same index test is repeated a
                // few lines below.
                if (dgvMaster.CurrentRow.Index == 0)
                {
                    return;
                }
                
                int index = dgvMaster.CurrentRow.Index;
                if (index == 0)
                {
                    return;
                }
                // A null name marks a padding row added by Rows.Add() without values, and a row is
                // never moved into or past one.
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[index - 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }
                // GridRowUpAction receives the column range GraphDataCode through Value4 (columns
                // 1 to 7), which leaves out column 0, the row number.
                dgvMaster.GridRowUpAction((int)DispColumn.GraphDataCode, (int)DispColumn.Value4);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// ↓ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispDown_Click(object sender, EventArgs e)
        {
            try
            {

                // When the current row is the last one, there is no row below it to move into.
                if (dgvMaster.CurrentRow.Index + 1 == dgvMaster.Rows.Count)
                {
                    return;
                }

                int index = dgvMaster.CurrentRow.Index;
                if (CommonMotions.chkObjectIsNull(dgvMaster.Rows[index + 1].Cells[(int)DispColumn.NameString].Value))
                {
                    return;
                }
                //空行は対象外
                if (CommonMotions.cnvString(dgvMaster.Rows[index + 1].Cells[(int)DispColumn.NameString].Value).Equals("") == true)
                {
                    return;
                }
                // This passes the same column range, GraphDataCode through Value4, as the upward
                // move.
                dgvMaster.GridRowDownAction((int)DispColumn.GraphDataCode, (int)DispColumn.Value4);
                m_bChengeAns = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        private void FrmSalesGraphData_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so the form sees every key before the focused
            // control does. Any key pressed while the grid is active, not only Tab, runs
            // GridLastLine.
            if (this.ActiveControl.Name.Equals("dgvMaster") == true)
            {
                this.GridLastLine();
                return;
            }
        }
        /// <summary>
        /// データロード
        /// </summary>
        private void InitDataLoad()
        {
            try
            {
                int iNowPeriod = CommonMotions.GetPeriodYear();
                int iMinPeriod = iNowPeriod;
                int iMaxPeriod = iNowPeriod;
                // Both bounds stay at the current period if the query fails or no period is
                // found. Min() on an empty array throws, and the exception is caught inside.
                GetPeriodYear(ref iMinPeriod, ref iMaxPeriod);
                // The range always takes in the current period, so a period newer than every
                // stored one can be selected and entered.
                numUDConstPro.Minimum = Math.Min(iMinPeriod, iNowPeriod);
                numUDConstPro.Maximum = Math.Max(iMaxPeriod, iNowPeriod);
                // Setting Minimum, Maximum or Value can raise ValueChanged and reload the grid
                // before the explicit load below.
                numUDConstPro.Value = iNowPeriod;
                // DispGridData clears the rows itself as well, and a ValueChanged-triggered reload
                // may already have filled the grid.
                dgvMaster.Rows.Clear();
                DispGridData();
                // Loading counts as no user edit, so the form opens clean.
                m_bChengeAns = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// グリッドチェック
        /// </summary>
        /// <returns></returns>
        private bool DispFeildCheck()
        {
            bool bAllCheck = true;
            bool bCheck = true;
            try
            {
                foreach (DataGridViewRow dgvr in dgvMaster.Rows)
                {
                    // Only rows with a non-empty name are validated. Padding rows and the blank
                    // input row are skipped, and those are the same rows that SalesGraphDataEntry
                    // does not save.
                    if (CommonMotions.chkObjectIsNull(dgvr.Cells[(int)DispColumn.NameString].Value) == false
                        && CommonMotions.cnvString(dgvr.Cells[(int)DispColumn.NameString].Value).Length != 0)
                    {
                        bCheck = true;
                        // 入力チェック
                        bCheck = CommonMotions.chkStringLength(dgvr.Cells[(int)DispColumn.NameString].Value.ToString(), 100, true);
                        CommonMotions.chgBackColor(dgvr.Cells[(int)DispColumn.NameString], bCheck,false);
                        // The &= keeps checking every row and column after the first failure, so
                        // all bad cells are coloured in a single pass.
                        bAllCheck &= bCheck;
                        // 金額書式チェック
                        for (int i = (int)DispColumn.Value1; i <= (int)DispColumn.Value4; i++)
                        {
                            bCheck = true;
                            // A null amount is not checked and counts as valid.
                            if (CommonMotions.chkObjectIsNull(dgvr.Cells[i].Value) == false)
                            {
                                //\マークを除く
                                string wkChk = CommonMotions.cnvString(dgvr.Cells[i].Value);
                                // IndexOf returns -1 when there is no backslash, and +1 makes that
                                // 0, so the whole string is checked. For example, "\1,234" is
                                // checked as "1,234", and "500" as "500".
                                bCheck = CommonMotions.chkNumeric(wkChk.Substring(wkChk.IndexOf(@"\")+1), false);
                            }
                            CommonMotions.chgBackColor(dgvr.Cells[i], bCheck,false);
                            bAllCheck &= bCheck;
                        }
                    }
                }
                if (bAllCheck == false)
                {
                    MessageBox.Show("入力エラーがあります、確認してください。", "データ確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return bAllCheck;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception counts as a failed check, so the save does not run.
                return false;
            }
        }

        /// <summary>
        /// GridData登録処理
        /// </summary>
        private bool SalesGraphDataEntry()
        {
            var IOSalesGraphData = new IOSalesGraphData();

            try
            {
                // Before the save, rows with a non-null name are renumbered in sequence. The
                // number written into the DisplayOrder column becomes both the stored display
                // order and the stored code below.
                int inLineCount = 0;
                // 表示順の採番
                foreach (DataGridViewRow dgvr in this.dgvMaster.Rows)
                {
                    if (CommonMotions.chkObjectIsNull(dgvr.Cells[(int)DispColumn.NameString].Value) == false)
                    {
                        dgvr.Cells[(int)DispColumn.DisplayOrder].Value = (++inLineCount).ToString();
                    }
                }

                IOSalesGraphData.connect();
                IOSalesGraphData.beginTran();

                string wkWhere = string.Format(" WHERE CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                // Saving replaces the whole period. All its rows are deleted, then the named rows
                // are reinserted in the same transaction, and a delete or insert failure rolls
                // back the whole save.
                if (IOSalesGraphData.DeleteAction(wkWhere, false) == false)
                {
                    IOSalesGraphData.rollback();
                    MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
				
                foreach (DataGridViewRow dgvr in this.dgvMaster.Rows)
                {
                    if (CommonMotions.chkObjectIsNull(dgvr.Cells[(int)DispColumn.NameString].Value) == false 
                        && CommonMotions.cnvString(dgvr.Cells[(int)DispColumn.NameString].Value).Length != 0)
                    {
                        var SalesGraphData = new SalesGraphData();

                        // The stored GraphDataCode is the row's new sequence number, not its
                        // previously loaded code, so codes are reassigned on every save. Three
                        // named rows become codes 1, 2 and 3.
                        SalesGraphData.GraphDataCode = CommonMotions.cnvInt(dgvr.Cells[(int)DispColumn.DisplayOrder].Value);
                        SalesGraphData.ConstructionPeriod = (int)numUDConstPro.Value;
                        // Every saved row is stamped with today's date, replacing the
                        // SalesDataDays value that was loaded into the hidden column.
                        SalesGraphData.SalesDataDays = DateTime.Now.Date;
                        SalesGraphData.DisplayOrder = CommonMotions.cnvInt(dgvr.Cells[(int)DispColumn.DisplayOrder].Value);
                        SalesGraphData.DataName = CommonMotions.cnvString(dgvr.Cells[(int)DispColumn.NameString].Value);

                        // The loop starts at 4, which equals DispColumn.Value1, and runs through
                        // Value4. The switch sends each column to its own field.
                        for (int i = 4; i <= (int)DispColumn.Value4; i++)
                        {
                            string wkData = CommonMotions.cnvString(dgvr.Cells[i].Value);
                            // This drops the currency backslash prefix the same way as
                            // DispFeildCheck. For example, "\12,000" becomes "12,000" before
                            // cnvInt.
                            wkData = wkData.Substring(wkData.IndexOf(@"\") + 1);
                            switch (i)
                            {
                                case (int)DispColumn.Value1:
                                    SalesGraphData.SalesAmount = CommonMotions.cnvInt(wkData);
                                    break;

                                case (int)DispColumn.Value2:
                                    SalesGraphData.AdministrativeExpense = CommonMotions.cnvInt(wkData);
                                    break;

                                case (int)DispColumn.Value3:
                                    SalesGraphData.GrossProfit = CommonMotions.cnvInt(wkData);
                                    break;

                                case (int)DispColumn.Value4:
                                    SalesGraphData.NetIncome = CommonMotions.cnvInt(wkData);
                                    break;
                            }
                        }
                        if (IOSalesGraphData.InsertOneAction(SalesGraphData, false) == false)
                        {
                            // Rolling back here also undoes the delete of the whole period above,
                            // so the stored data stays as it was before the save.
                            IOSalesGraphData.rollback();
                            MessageBox.Show("登録に失敗しました。", "登録エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                IOSalesGraphData.commit();
                return true;
            }
            catch (Exception ex)
            {
                // An exception returns false, and the caller then keeps the grid as entered and
                // does not reload it.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                IOSalesGraphData.close();
                IOSalesGraphData = null;
            }
        }

        /// <summary>
        /// グリッド表示
        /// </summary>
        private bool DispGridData()
        {
            var IOSalesGraphData = new IOSalesGraphData();
            List<SalesGraphData> SalesGraphData = new List<SalesGraphData>();
            try
            {

				
                // The rows are cleared first, so a failed query leaves an empty grid, and the
                // method returns false.
                dgvMaster.Rows.Clear();
                string wkWhere = string.Format(" WHERE CONSTRUCTIONPERIOD = {0} Order By DisplayOrder ASC", numUDConstPro.Value);

                if (IOSalesGraphData.SelectAction(wkWhere, ref SalesGraphData, true) == false)
                {
                    return false;
                }
                int indx = 0;
                foreach (SalesGraphData wk in SalesGraphData)
                {
                    // The columns are filled in DispColumn order. The amounts are shown with a
                    // backslash prefix and thousands separators, so 1234567 appears as
                    // "\1,234,567". The save and check code strips that prefix again.
                    dgvMaster.Rows.Add(indx + 1, wk.GraphDataCode, wk.SalesDataDays, wk.DataName, @"\" + wk.SalesAmount.ToString("#,##0"),
                                        @"\" + wk.AdministrativeExpense.ToString("#,##0"), @"\" + wk.GrossProfit.ToString("#,##0"), @"\" + wk.NetIncome.ToString("#,##0"));
                    dgvMaster.Rows[indx++].Cells[(int)DispColumn.NameString].ToolTipText = wk.DataName;
                }
                // All loaded rows are visible, so this writes the same 1-based numbers that
                // Rows.Add just placed in column 0.
                LineReNumbering();
                #region グリッドの初期表示
                // Short lists are padded with value-less rows up to s_MaxInitLineCountMastamente.
                // If that constant were 30, five records would get 25 padding rows, and the input
                // row below would bring the total to 31. A longer list gets only the input row.
                if (dgvMaster.Rows.Count <= CommonDefine.s_MaxInitLineCountMastamente)
                {
                    int iAddLine = CommonDefine.s_MaxInitLineCountMastamente - dgvMaster.Rows.Count;
                    for (int iCount = 0; iCount < iAddLine; iCount++)
                    {
                        dgvMaster.Rows.Add();
                    }
                }

                // 入力行追加
                dgvMaster.Rows.Add();
                // Only the last row gets empty strings. The padding rows stay null, which the null
                // checks in the move buttons treat as a boundary.
                SetRowClearData(dgvMaster.Rows.Count - 1);
                #endregion
                m_initDataCount = SalesGraphData.Count;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOSalesGraphData.close();
                IOSalesGraphData = null;
                // This runs after every load, including one triggered by a period change, so the
                // change flag is false even after the CellValueChanged events raised while the
                // rows were added.
                m_bChengeAns = false;
            }
            // The method returns true even when an exception was caught above. Only a SelectAction
            // failure returns false.
            return true;
        }

        /// <summary>
        /// 最終行でTabKey入力で行追加
        /// </summary>
        private void GridLastLine()
        {
            // A new row is appended only when the cursor is in the name column of the very last
            // row. It is renumbered so that it gets the next visible number.
            if (dgvMaster.CurrentCell.RowIndex == dgvMaster.Rows.Count - 1 && dgvMaster.CurrentCell.ColumnIndex == (int)DispColumn.NameString)
            {
                dgvMaster.Rows.Add();
                SetRowClearData(dgvMaster.Rows.Count - 1);
                LineReNumbering();
            }
        }
        /// <summary>
        /// 営業期の範囲取得
        /// </summary>
        private void GetPeriodYear(ref int min,ref int max)
        {
            var IOSalesGraphData = new IOSalesGraphData();
            try
            {
                // The query returns each stored period once, in ascending order.
                string strSQL = "SELECT CONSTRUCTIONPERIOD FROM SALESGRAPHDATA";
                strSQL = strSQL + " GROUP BY CONSTRUCTIONPERIOD";
                strSQL = strSQL + " ORDER BY CONSTRUCTIONPERIOD";
                ArrayList arRet = new ArrayList();
                if (IOSalesGraphData.ExecuteReader(strSQL, ref arRet, true) == false)
                {
                    return;
                }
                if (arRet.Count == 0)
                {
                    //売上グラフにデータが無いので、工事基本情報の表を使用
                    strSQL = strSQL.Replace("SALESGRAPHDATA", "CONSTRUCTIONBASEINFO");
                    // If SALESGRAPHDATA holds no rows, the same query is rerun against
                    // CONSTRUCTIONBASEINFO by replacing the table name in the SQL text.
                    if (IOSalesGraphData.ExecuteReader(strSQL, ref arRet, true) == false)
                    {
                        return;
                    }
                }
                int[] iWkArray = new int[arRet.Count];
                int iCount = 0;
                foreach (object[] iArray in arRet)
                {
                    // Each reader row is an object array, and its first element is the period
                    // column.
                    iWkArray[iCount++] = CommonMotions.cnvInt(iArray[0].ToString());
                }
                // When both queries return no rows, the array is empty and Min() throws. The
                // exception is logged, and the caller's bounds stay unchanged.
                min = iWkArray.Min();
                max = iWkArray.Max();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                IOSalesGraphData.close();
                IOSalesGraphData = null;
            }
            return;
        }
        private void ExecReadOnly()
        {
            try
            {
                // A read-only grid also makes dgvMaster_CellEnter return before BeginEdit. Every
                // editing button is hidden, and only btnEnd stays visible.
                dgvMaster.ReadOnly = true;
                btnDataEntry.Visible = false;
                btnLineDelete.Visible = false;
                btnLineEntry.Visible = false;
                btnDispDown.Visible = false;
                btnDispUp.Visible = false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        private void numUDConstPro_ValueChanged(object sender, EventArgs e)
        {
            // The grid is reloaded for the new period at once, without a change prompt, and the
            // reload clears the change flag. The spinner is ReadOnly, so the period can only be
            // changed with its arrows.
            DispGridData();
        }
        #endregion

        #region ENUM
        /// <summary>
        /// Each value must match the position of a column in the designer's Columns.AddRange order:
        /// Column1, Column7, Column8, Column2, Column3, Column4, Column5, Column6. Every cell
        /// access and the loop bounds Value1 to Value4 rely on that order.
        /// </summary>
        enum DispColumn : int
        {
            DisplayOrder = 0,           // 行番表示
            GraphDataCode,              // 売上グラフデータコード
            SalesDataDays,              // 売上年月
            NameString,                 // 名称
            Value1,                     // 売上
            Value2,                     // 販管・部署経費
            Value3,                     // 粗利益
            Value4,                     // 純利益(損益)
        }
        #endregion
    }
}
