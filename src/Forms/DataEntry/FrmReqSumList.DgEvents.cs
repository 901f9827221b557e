/*
 * Manages rows of the dgvData grid for the request-summary form: it inserts a company or
 * construction row, renumbers groups, passes selected detail rows to a FrmConstructionLedger
 * dialog, and recomputes summary rows. Rows are found by fixed cell indices: 3 is the row state, 4
 * is a flag where only 1 counts, 5 is the RowsTypeDef, 11 is the company code and 13 is the
 * construction code. CalcSmallTotal and CalcConsumptionTax read the visible 明細 rows of one group.
 * ShoukeiSanshutu writes their results into the group's 小計 row and the row below it, and
 * SetSubGoukei copies 小計 values into other summary rows. Every method catches exceptions, logs
 * them and returns -1, false, 0 or nothing.
 */
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmReqSumList
    {
        /// <summary>
        /// 行追加
        /// </summary>
        private void GridCompanyInProject(int SelConstrCode, string SelConstrName, ref int nNewMakeRowIndex)
        {
            // Adds a row for the current row's company. It finds the company's head row, inserts
            // through MakeNewRow at the company's 小計 row position, marks the new row Added and
            // returns its index through nNewMakeRowIndex. That index stays unchanged whenever the
            // method returns early or fails.
            ProcessManagement.DB.IOAccess.IOBillingDataDetail CBill =
                              new ProcessManagement.DB.IOAccess.IOBillingDataDetail();
            try
            {
                // 行追加位置の検索
                CustomControls.DataGridViewEX dgvEx = dgvData;
                // With no current row, CurrentRow is null and the cell access throws; the catch
                // only logs it.
                DataGridViewRow CurRow = dgvEx.CurrentRow;
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[11].Value);
                int nConstrCode = CommonMotions.cnvInt(CurRow.Cells[13].Value);
                string strConstrName = CommonMotions.cnvString(CurRow.Cells[15].Value);

                // ResetNo writes a number into column 9 only on the first row of each group and,
                // in company mode, keeps the name in column 12 only there too; this filter looks
                // for that head row of the company.
                var FindRows = dgvEx.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[11].Value) == nCompanyCode
                                  && CommonMotions.cnvString(x.Cells[12].Value).Length > 0
                                  && CommonMotions.cnvInt(x.Cells[9].Value) > 0).ToArray();

                // No head row means nothing is inserted.
                if (FindRows.Count() < 1)
                {
                    return;
                }
                string strCompnyName = CommonMotions.cnvString(FindRows[0].Cells[12].Value);
                // The new row goes at the index of this company's visible 小計 row. MakeNewRow takes
                // that index by ref, and the following lines treat the value it leaves there as
                // the new row's index.
                int nInsertRowDNo = SearchRowIndex(11, nCompanyCode, RowsTypeDef.小計);
                // Column 6 of the head row is the group number that ResetNo writes; it goes in the
                // argument slot where GridProjectInProject passes GetMaxGoukeiSeqNo.
                int nPrice = CommonMotions.cnvInt(FindRows[0].Cells[6].Value);
                int[] nRowCol = new int[2];
                MakeNewRow(nCompanyCode, strCompnyName, SelConstrCode,
                    0, nRowCol, ref nInsertRowDNo, nPrice, nInsertRowDNo, SelConstrName);

                DataGridViewRow row = dgvEx.Rows[nInsertRowDNo]; // 新規追加行
                // Column 3 holds the row state. Added rows are picked up by the non-dialog branch
                // of SetTargetCompanyList, while SearchRowNewIndexCompany and
                // SearchRowIndexProject skip only Deleted rows.
                row.Cells[3].Value = DataRowState.Added;
                if (SelConstrCode > 0)
                {
                    // Column 117 is set to 1 only when a construction was selected (code above 0).
                    row.Cells[117].Value = 1;
                }
                nNewMakeRowIndex = nInsertRowDNo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                // Because this sits in finally, close runs on every path, the early return
                // included.
                CBill.close(); CBill = null;
            }
        }
        private void GridProjectInProject(int SelConstrCode, string SelConstrName, ref int nNewMakeRowIndex)
        {
            // Adds a row for construction SelConstrCode plus its total rows from MakeGoukeiGyo. If
            // a visible, non-deleted 明細 row for that construction already exists, the grid only
            // scrolls to it and nNewMakeRowIndex stays unchanged.
            ProcessManagement.DB.IOAccess.IOBillingDataDetail CBill =
                              new ProcessManagement.DB.IOAccess.IOBillingDataDetail();
            try
            {
                // 行追加位置の検索
                CustomControls.DataGridViewEX dgvEx = dgvData;
                DataGridViewRow CurRow = dgvEx.CurrentRow;

                var FindRows = dgvEx.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[13].Value) == SelConstrCode
                                  && CommonMotions.cnvInt(x.Cells[4].Value) == 1
                                  && CommonMotions.cnvInt(x.Cells[5].Value) == (int)RowsTypeDef.明細
                                  && cnvRowState(x.Cells[3].Value) != DataRowState.Deleted
                                   ).ToArray();
                if (FindRows.Count() > 0)
                {
                    int nRowIndex = FindRows[0].Index;
                    dgvEx.FirstDisplayedScrollingRowIndex = nRowIndex;
                    return;
                }
                // For the insert position, a selected construction uses the head row of the
                // current row's construction (read from column 13 of the current row, not from
                // SelConstrCode). With no construction selected, it uses the visible 小計 row whose
                // construction code is 0.
                int nInsertRowDNo = 0;
                // 現場での行の場合
                if (SelConstrCode > 0)
                {
                    int nConstrCode = CommonMotions.cnvInt(CurRow.Cells[13].Value);
                    nInsertRowDNo = SearchRowIndexProject(nConstrCode);
                }
                else
                {
                    nInsertRowDNo = SearchRowIndex(13, 0, RowsTypeDef.小計);
                }
                // The same value feeds MakeNewRow and MakeGoukeiGyo, so the new row and its total
                // rows share it.
                int nCnt = GetMaxGoukeiSeqNo();
                int[] nRowCol = new int[2];
                MakeNewRow(0, string.Empty, SelConstrCode,
                    0, nRowCol, ref nInsertRowDNo, nCnt, nInsertRowDNo, SelConstrName);

                DataGridViewRow row = dgvEx.Rows[nInsertRowDNo]; // 新規追加行
                row.Cells[0].Value = 0;
                row.Cells[3].Value = DataRowState.Added;
                if (SelConstrCode > 0)
                {
                    row.Cells[117].Value = 1;
                }
                // 合計行の追加
                MakeGoukeiGyo(dgvEx, SelConstrCode, nCnt, false, nInsertRowDNo + 1);
                nNewMakeRowIndex = nInsertRowDNo;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                CBill.close(); CBill = null;
            }
        }

        /// <summary>
        /// 入力画面の表示
        /// </summary>
        private bool DispSelectLedger(int nCompnyCode, int nConstrCode, FrmConstructionLedger frmLedger, ref int[] nRowCol)
        {
            // Fills the ledger's BillDetailList in dialog mode, sets the ledger up as a sub form
            // for the selected month and company, and shows it modally. Cancel returns false with
            // nRowCol untouched. Otherwise elements 0 and 1 receive TargetDetailNo and
            // TargetColumn, so the caller must pass at least two elements. An exception also gives
            // false.
            try
            {
                // Runs before ShowDialog so the dialog opens with its detail list already filled.
                SetTargetCompanyList(nCompnyCode, nConstrCode, frmLedger, true);
                frmLedger.SubForm = true;
                frmLedger.ConstructionCode = nConstrCode;
                frmLedger.ReqSumDialogFlag = true;
                frmLedger.ReqSumTargetMonth = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);
                frmLedger.ReqSumCompany = nCompnyCode;
                frmLedger.ShowDialog();
                // The ledger's EndButton, not the ShowDialog return value, decides whether this
                // counts as cancel.
                if (DialogResult.Cancel.Equals(frmLedger.EndButton))
                {
                    return false;
                }
                nRowCol[0] = frmLedger.TargetDetailNo;
                nRowCol[1] = frmLedger.TargetColumn;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 入力画面へのデータ受渡し
        /// </summary>
        private void SetTargetCompanyList(int nCompnyCode, int nSelConstrCode,
             FrmConstructionLedger frm2, bool bDialog = true)
        {

            // Rebuilds frm2.BillDetailList from grid rows. In dialog mode it takes the 明細 rows of
            // one company and construction; otherwise it takes the construction's 明細 rows in state
            // Added or Modified, across all companies. Each row becomes a BillingDataDetail
            // holding column 11 as CompanyCode, column 106 as ConstructionRowCnt and column 24 as
            // BillPrice.
            try
            {
                CustomControls.DataGridViewEX dgvEx = dgvData;
                DataGridViewRow[] SelectRows = null;
                if (bDialog)
                {
                    // All matched rows share one company code, so this OrderBy on column 11 keeps
                    // grid order, since LINQ OrderBy is stable.
                    SelectRows = dgvEx.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[11].Value) == nCompnyCode
                                     && CommonMotions.cnvInt(x.Cells[13].Value) == nSelConstrCode
                                     && CommonMotions.cnvInt(x.Cells[5].Value) == (int)RowsTypeDef.明細)
                              .OrderBy(y => CommonMotions.cnvInt(y.Cells[11].Value)).ToArray();
                }
                else
                {
                    // Column 4 is not checked in this branch. Sorting on column 11 groups the rows
                    // by company and keeps grid order within each company.
                    SelectRows = dgvEx.Rows.Cast<DataGridViewRow>()
                       .Where(x => CommonMotions.cnvInt(x.Cells[13].Value) == nSelConstrCode
                              && ((cnvRowState(x.Cells[3].Value) == DataRowState.Added)
                              || (cnvRowState(x.Cells[3].Value) == DataRowState.Modified))
                              && CommonMotions.cnvInt(x.Cells[5].Value) == (int)RowsTypeDef.明細)
                       .OrderBy(y => CommonMotions.cnvInt(y.Cells[11].Value)).ToArray();
                }
                // Cleared first so repeated calls replace the list instead of appending; when
                // nothing matches, the list ends empty.
                frm2.BillDetailList.Clear();
                foreach (DataGridViewRow row in SelectRows)
                {
                    ProcessManagement.DataModel.BillingDataDetail CData =
                        new ProcessManagement.DataModel.BillingDataDetail();
                    CData.CompanyCode = CommonMotions.cnvInt(row.Cells[11].Value);
                    CData.ConstructionRowCnt = CommonMotions.cnvInt(row.Cells[106].Value);
                    CData.BillPrice = CommonMotions.cnvInt(row.Cells[24].Value);
                    frm2.BillDetailList.Add(CData);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 現場 NO の再取得
        /// </summary>
        private void ResetNo()
        {
            // Renumbers visible 明細 rows (column 4 equal to 1) in grid order. The grouping code is
            // the company (column 11) when rdbCompany is checked, otherwise the construction
            // (column 13). A new group starts whenever the code differs from the previous counted
            // row, so the same code in two separate runs gets two numbers.
            try
            {
                int SearchCol = -1;
                int SetCol = -1;
                if (rdbCompany.Checked)
                {
                    SearchCol = 11;
                    SetCol = 12;
                }
                else
                {
                    SearchCol = 13;
                    SetCol = 15;
                }

                CustomControls.DataGridViewEX dgvEx = dgvData;
                // NoIndex is post-incremented from 1 and ProjectIndex pre-incremented from 0, so
                // both give 1, 2, 3 to successive groups. Example: codes 5, 5, 7 give column 9 the
                // values 1, empty, 2 and column 6 the values 1, 1, 2.
                int NoIndex = 1; // 業者 NO
                int ProjectIndex = 0; // 現場 No
                int CheckCompany = -1;
                foreach (DataGridViewRow row in dgvEx.Rows)
                {
                    // The direct int casts need columns 5 and 4 to hold boxed ints. Any other
                    // value, null included, throws; the catch logs it, and rows already visited
                    // keep their new numbers.
                    if ((int)row.Cells[5].Value == (int)RowsTypeDef.明細 && 1 == (int)row.Cells[4].Value)
                    {
                        int nCheckCol = CommonMotions.cnvInt(row.Cells[SearchCol].Value);
                        if (CheckCompany != nCheckCol) //項番を取得
                        {
                            CheckCompany = nCheckCol;
                            // 業者/現場 No
                            row.Cells[9].Value = NoIndex++;
                            // 現場 No
                            row.Cells[6].Value = ++ProjectIndex;
                        }
                        else // 項番を取得以外を初期化
                        {
                            row.Cells[9].Value = string.Empty;

                            // In construction mode, a follower row whose construction code is
                            // below 1 keeps its column 6 and name cell. Any other follower takes
                            // the group number and has its name cell (12 or 15) cleared, leaving
                            // the name only on the head row.
                            if (!rdbProject.Checked || CommonMotions.cnvInt(row.Cells[13].Value) >= 1)
                            {
                                row.Cells[6].Value = ProjectIndex;
                                row.Cells[SetCol].Value = string.Empty;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 総合計行のIndexを取得
        /// </summary>
        private int SearchLastTotalRowIndex()
        {
            try
            {
                CustomControls.DataGridViewEX dgvEx = dgvData;
                int type = (int)RowsTypeDef.総合計;
                // Unlike SearchRowIndex, neither column 4 nor any code column is checked here.
                DataGridViewRow[] FindRows = dgvEx.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[5].Value) == type).ToArray();
                int nRowDataIndex = -1;
                if (FindRows.Length > 0)
                {
                    // The last grand total row in grid order, and -1 when there is none.
                    nRowDataIndex = FindRows[FindRows.Length - 1].Index;
                }
                return nRowDataIndex;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// 行IndexLine取得
        /// </summary>
        private int SearchRowIndex(int CodeCol, int Code, RowsTypeDef RowType)
        {
            // Returns the grid index of the topmost row whose CodeCol cell equals Code, whose
            // column 4 is 1 and whose column 5 is RowType, or -1 if there is none. The summary-row
            // lookups in this class go through it, so when a group has two such rows, the upper
            // one is used.
            try
            {
                CustomControls.DataGridViewEX dgvEx = dgvData;
                int type = (int)RowType;
                DataGridViewRow[] FindRows = dgvEx.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[CodeCol].Value) == Code
                                  && CommonMotions.cnvInt(x.Cells[4].Value) == 1
                                  && CommonMotions.cnvInt(x.Cells[5].Value) == type).ToArray();

                return (FindRows.Count() == 0) ? -1 : FindRows[0].Index;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Returns the grid index of the company's head row: the non-deleted, visible 明細 row with a
        /// non-empty column 12. It takes the row with the lowest column 8 value rather than the
        /// topmost one, and returns -1 if none matches.
        /// </summary>
        private int SearchRowNewIndexCompany(int nCompCode)
        {
            try
            {
                var FindRows = dgvData.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[11].Value) == nCompCode
                                  && CommonMotions.cnvString(x.Cells[12].Value).Length > 0
                                  && CommonMotions.cnvInt(x.Cells[4].Value) == 1
                                  && CommonMotions.cnvInt(x.Cells[5].Value) == (int)RowsTypeDef.明細
                                  && cnvRowState(x.Cells[3].Value) != DataRowState.Deleted
                                  ).OrderBy(y => CommonMotions.cnvInt(y.Cells[8].Value)).ToArray();
                if (FindRows.Count() < 1)
                {
                    return -1;
                }
                return FindRows[0].Index;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Does the same search for a construction, matching column 13 and requiring a non-empty
        /// column 15. GridProjectInProject uses the result, -1 included, as its insert position.
        /// </summary>
        private int SearchRowIndexProject(int ConstrCode)
        {
            try
            {
                // 同じ現場の業者がいないか行を検索する
                var FindRows = dgvData.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[13].Value) == ConstrCode
                                  && CommonMotions.cnvString(x.Cells[15].Value).Length > 0
                                  && CommonMotions.cnvInt(x.Cells[4].Value) == 1
                                  && CommonMotions.cnvInt(x.Cells[5].Value) == (int)RowsTypeDef.明細
                                  && cnvRowState(x.Cells[3].Value) != DataRowState.Deleted
                                 ).OrderBy(y => CommonMotions.cnvInt(y.Cells[8].Value)).ToArray();
                if (FindRows.Count() < 1)
                {
                    return -1;
                }
                return FindRows[0].Index;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Counts the payment detail records stored under the key built from company,
        /// m_SelTargetDate, SeqNo, LineCount and 1. Returns that count (0 when none), or -1 after
        /// an error message box when SelectAction fails or after logging an exception, so callers
        /// must tell -1 apart from 0.
        /// </summary>
        private int CheckPaymentDataDetail(int CompanyCode, int SeqNo, int LineCount)
        {
            ProcessManagement.DB.IOAccess.IOPaymentDataDetail CPaydetail =
                                new ProcessManagement.DB.IOAccess.IOPaymentDataDetail();
            CustomControls.DataGridViewEX dgvEx = dgvData;
            try
            {
                List<ProcessManagement.DataModel.PaymentDataDetail> DetailList =
                  new List<ProcessManagement.DataModel.PaymentDataDetail>();
                string strPriKey = CPaydetail.CreatePrimarykeyString(
                    CompanyCode, m_SelTargetDate, SeqNo, LineCount, 1);

                if (!CPaydetail.SelectAction(strPriKey, ref DetailList, true))
                {
                    MessageBox.Show("データ確認に失敗しました", "現場削除",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                }
                return DetailList.Count;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
            finally
            {
                CPaydetail.close(); CPaydetail = null;
            }
        }

        /// <summary>
        /// 小計行データ取得
        /// </summary>
        private void setGoukei_DataDisp(CustomControls.DataGridViewEX dgv, int GoukeiCd, int TargetColumn)
        {
            // Recomputes every summary row of one group. TargetColumn here is the column holding
            // the group code and GoukeiCd is the code; the helpers receive them as their code
            // column and code. The order is carry-over per row, column sums for 20–31, copies into
            // summary rows and tax rows, then setGoukei.
            try
            {
                // 各項目請求額を計算
                var FindRows = dgv.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowType].Value) == (int)RowsTypeDef.明細
                                  && CommonMotions.cnvInt(x.Cells[TargetColumn].Value) != int.MaxValue
                                  && CommonMotions.cnvInt(x.Cells[TargetColumn].Value) >= 0
                                  && CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowVisible].Value) == (int)RowVisibleDef.Visible
                                  && CommonMotions.cnvInt(x.Cells[TargetColumn].Value) == GoukeiCd)
                              .OrderBy(m => CommonMotions.cnvInt(m.Cells[(int)DispColumn.No].Value))
                              .ThenBy(q => CommonMotions.cnvInt(q.Cells[(int)DispColumn.SeqNo].Value)).ToArray();
                // The rows come sorted by DispColumn.No, then SeqNo, so SetJikaiKurikosi runs on
                // them in display-number order.
                foreach (DataGridViewRow row in FindRows)
                {
                    SetJikaiKurikosi(row);
                }

                // 内訳行 小計
                ShoukeiSanshutu(20, TargetColumn, GoukeiCd);
                // Columns 20 through 31 are summed into the 小計 row, and for 20 and 24–27
                // ShoukeiSanshutu also writes the tax into the row below it. These sums must exist
                // before the copies below, which read the 小計 row.
                ShoukeiSanshutu(21, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(22, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(23, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(24, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(25, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(26, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(27, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(28, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(29, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(30, TargetColumn, GoukeiCd);
                ShoukeiSanshutu(31, TargetColumn, GoukeiCd);

                // 小計行と消費税の同期
                int nColBase = 20;
                // Enum.GetValues yields RowsTypeDef in ascending value order. Skipping 明細 and 小計
                // and stopping at 協力金, the 消費税 row gets the tax of column 20. Each other type
                // takes the 小計 row's next column into its column 20: the first such type gets
                // column 21, the second 22, the third 23, and later types are counted but not
                // copied.
                int nTargetCol = 21;
                foreach (RowsTypeDef rowType in Enum.GetValues(typeof(RowsTypeDef)))
                {
                    if (rowType == RowsTypeDef.明細) continue;
                    if (rowType == RowsTypeDef.小計) continue;
                    if (rowType == RowsTypeDef.協力金)
                    {
                        break;
                    }
                    if (rowType == RowsTypeDef.消費税)
                    {
                        long nTaxVal = CalcConsumptionTax(nColBase, TargetColumn, GoukeiCd);
                        int nLowIndex = SearchRowIndex(TargetColumn, GoukeiCd, rowType);
                        if (nLowIndex >= 0)
                        {
                            dgv[nColBase, nLowIndex].Value = nTaxVal.ToString("#,0");
                        }
                    }
                    else
                    {
                        if (nTargetCol >= 21
                                   && nTargetCol <= 23)
                        {
                            SetSubGoukei(dgv, nColBase, nTargetCol, 10, GoukeiCd, rowType);
                        }
                        nTargetCol++;
                    }
                }

                // 消費税項目( 金額順 )
                int[] ints = new int[]
                    { 24, 25, 26, 27
                    };
                // For each of columns 24–27, the tax of that column goes into the group's 消費税 row.
                // The inner enum loop acts only at 消費税, so each column is written once, and this
                // loop has no stop at 協力金.
                for (int i = 0; i < ints.Length; i++)
                {
                    foreach (RowsTypeDef rowType in Enum.GetValues(typeof(RowsTypeDef)))
                    {
                        if (rowType == RowsTypeDef.明細) continue;
                        if (rowType == RowsTypeDef.小計) continue;

                        if (rowType == RowsTypeDef.消費税)
                        {
                            long nTaxVal = CalcConsumptionTax(ints[i], TargetColumn, GoukeiCd);
                            int nLowIndex = SearchRowIndex(TargetColumn, GoukeiCd, rowType);
                            if (nLowIndex >= 0)
                            {
                                dgv[ints[i], nLowIndex].Value = nTaxVal.ToString("#,0");
                            }
                        }
                    }
                }
                // 同期
                nColBase = 24;
                // Here 消費税 is skipped as well and there is no stop. The first four remaining types
                // in value order take column 24 from the 小計 row's columns 28, 29, 30 and 31 in
                // turn, so the fourth receives column 31.
                nTargetCol = 28;
                foreach (RowsTypeDef rowType in Enum.GetValues(typeof(RowsTypeDef)))
                {
                    if (rowType == RowsTypeDef.明細) continue;
                    if (rowType == RowsTypeDef.小計) continue;
                    if (rowType == RowsTypeDef.消費税) continue;

                    if (nTargetCol >= 28
                               && nTargetCol <= 31)
                    {
                        SetSubGoukei(dgv, nColBase, nTargetCol, 10, GoukeiCd, rowType);
                    }
                    nTargetCol++;
                }

                // Runs last, after every summary row of the group has been refreshed.
                setGoukei(TargetColumn, GoukeiCd);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 協力金の計算
        /// </summary>
        private void SetKyoryokukin(int RowIndex, int Code_Column)
        {
            // Recomputes one row's contribution value and refreshes its group's summary rows;
            // Code_Column is the column holding the group code. Column 31 receives column 24 ×
            // SystemMasterData.CooperationRate / 100 passed through cnvTruncate, but only when
            // column 33 reads 1. Example: 50000 at a rate of 3 gives 1500 before cnvTruncate.
            try
            {
                // A negative index, such as -1 from a search that found nothing, makes this do
                // nothing.
                if (RowIndex < 0) { return; }
                CustomControls.DataGridViewEX dgvEx = dgvData;
                DataGridViewRow row = dgvEx.Rows[RowIndex];
                if (row == null) { return; }
                // Both cells are zeroed before the recompute; column 27 is not refilled here, and
                // column 31 stays 0 unless column 33 reads 1.
                row.Cells[31].Value = 0;
                row.Cells[27].Value = 0;
                double dAmountRem = CommonMotions.cnvDouble(row.Cells[24].Value);
                double dRate = CommonMotions.SystemMasterData.CooperationRate / 100.0;
                double dKyoryokuKin = CommonMotions.cnvTruncate(dAmountRem * dRate);
                int intChkListItem = CommonMotions.cnvInt(row.Cells[33].Value);
                if (intChkListItem != int.MaxValue)
                {
                    if (intChkListItem == 1) // チェックしたていたら
                    {
                        row.Cells[31].Value = dKyoryokuKin.ToString("#,0");
                    }
                }
                // 次回より繰り越し列の差し込み
                SetJikaiKurikosi(row);

                // 業者が変わったら合計行のみ同期
                SetSubGoukei(dgvEx, 24, 31, Code_Column,
                             CommonMotions.cnvInt(row.Cells[Code_Column].Value), RowsTypeDef.協力金);

                // 合計行の再取得
                ShoukeiSanshutu(24, Code_Column, CommonMotions.cnvInt(row.Cells[Code_Column].Value));
                // Columns 24 and 31 of the 小計 row are re-summed here. The copy into the 協力金 row
                // above ran before this re-sum and so carries the old total; the same copy repeats
                // at the end to carry the new one. The sum for column 24 also rewrites the tax in
                // the row below the 小計 row.
                ShoukeiSanshutu(31, Code_Column, CommonMotions.cnvInt(row.Cells[Code_Column].Value));

                // 消費税は、請求金額に消費税を乗算したもの
                int cd = CommonMotions.cnvInt(row.Cells[Code_Column].Value);
                // The tax of column 24 is also written into the group's 消費税 row, found by its own
                // search, but only when that row's index is above 0.
                long nTaxVal = CalcConsumptionTax(24,
                                                 Code_Column, cd);
                int nLowIndex = SearchRowIndex(Code_Column,
                               CommonMotions.cnvInt(row.Cells[Code_Column].Value), RowsTypeDef.消費税);
                // 業者集約で表示している時
                if (nLowIndex > 0)
                {
                    dgvEx[24, nLowIndex].Value = nTaxVal.ToString("#,0");
                }
                // 応諾金の同期
                SetSubGoukei(dgvEx, 24, 31, Code_Column,
                             CommonMotions.cnvInt(row.Cells[Code_Column].Value), RowsTypeDef.協力金);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 小計行の同期
        /// </summary>
        private void SetSubGoukei(CustomControls.DataGridViewEX dgv, int ToColIndex, int FromColIndex,
                                  int Code_Column, int Code, RowsTypeDef SetRow)
        {
            // Copies the 小計 row's FromColIndex cell into the ToColIndex cell of the same group's
            // SetRow row. Both row indices come from dgvData through SearchRowIndex and are
            // applied to dgv, and nothing changes if either row is missing. The value is copied as
            // it stands, so a "#,0" string from ShoukeiSanshutu stays a string.
            try
            {
                // 小計のIndex
                int leftIndex = SearchRowIndex(Code_Column, Code, SetRow);
                int nLowIndex = SearchRowIndex(Code_Column, Code, RowsTypeDef.小計);
                if (leftIndex < 0 || nLowIndex < 0)
                {
                    return;
                }
                dgv[ToColIndex, leftIndex].Value = dgv[FromColIndex, nLowIndex].Value;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 小計の計算
        /// </summary>
        private long CalcSmallTotal(int TargetColumn, int Code_Column, int Code)
        {
            // Sums cnvInt of TargetColumn over the group's visible 明細 rows. Enumerable.Sum over
            // ints is checked, so a total beyond int range throws OverflowException and the method
            // returns 0; the long return type only widens an int result.
            long lTotal = 0;
            try
            {
                lTotal = dgvData.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[Code_Column].Value) == Code
                                     && CommonMotions.cnvInt(x.Cells[5].Value) == (int)RowsTypeDef.明細
                                     && CommonMotions.cnvInt(x.Cells[4].Value) == 1)
                              .Sum(y => CommonMotions.cnvInt(y.Cells[TargetColumn].Value));
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                lTotal = 0;
            }
            return lTotal;
        }
        private long CalcConsumptionTax(int TargetColumn, int Code_Column, int Code)
        {
            // Computes the tax of TargetColumn over the group's visible 明細 rows. Each row's amount
            // times the rate goes through cnvRound and the results are added, so the total is a
            // sum of per-row results, not one result over the column sum.
            long lTotal = 0;
            try
            {
                // Index( 列:請求額 , 行データ)
                var Current = dgvData.Rows.Cast<DataGridViewRow>()
                              .Where(x => CommonMotions.cnvInt(x.Cells[Code_Column].Value) == Code
                                     && CommonMotions.cnvInt(x.Cells[5].Value) == (int)RowsTypeDef.明細
                                     && CommonMotions.cnvInt(x.Cells[4].Value) == 1).ToArray();
                // 一行ごとの計算
                long TaxTotal = 0;
                // cmbTargetMonth holds a yyyymm number: dividing by 100 gives the year and the
                // remainder gives the month. sdate is yyyymm × 100 plus the month's day count,
                // which is the month's last day as yyyymmdd. AdaptationConsumptionTax receives
                // sdate, and its result is divided by 100 to give the rate.
                int ym = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);
                int y = CommonMotions.cnvTruncate(ym / 100);
                int m = ym - y * 100;

                // A month outside 1–12 makes DaysInMonth throw ArgumentOutOfRangeException, and
                // the method then returns 0.
                int sdate = ym * 100 + DateTime.DaysInMonth(y, m);
                double dTaxRate = CommonMotions.AdaptationConsumptionTax(sdate) / 100.0; //10%を想定

                foreach (DataGridViewRow rowItem in Current)
                {
                    double dTotal = CommonMotions.cnvDouble(rowItem.Cells[TargetColumn].Value);
                    TaxTotal = TaxTotal + CommonMotions.cnvRound(dTotal * dTaxRate);
                }
                lTotal = TaxTotal;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat(
                    "システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                lTotal = 0;
            }
            return lTotal;
        }
        /// <summary>
        /// 小計行の算出
        /// </summary>
        private void ShoukeiSanshutu(int TargetColumn, int Code_Column, int Code)
        {
            // Writes the group's sum of TargetColumn into its 小計 row as a "#,0" string, so 1234567
            // becomes "1,234,567". Only columns 20–32 are handled, and nothing happens when the
            // grid has one row or fewer or when the group has no visible 小計 row.
            CustomControls.DataGridViewEX dgvEx = dgvData;
            try
            {
                // 内訳部分には未設定
                if (dgvEx.RowCount <= 1)
                {
                    return;
                }
                // 範囲外は対象にしない
                if (TargetColumn < 20)
                {
                    return;
                }
                if (33 <= TargetColumn)
                {
                    return;
                }
                //小計行が存在するか
                int SmallRowCell = SearchRowIndex(Code_Column, Code, RowsTypeDef.小計);
                if (SmallRowCell < 0)
                {
                    return;
                }

                // 指定列の総計算
                long total = CalcSmallTotal(TargetColumn, Code_Column, Code);
                dgvEx[TargetColumn, SmallRowCell].Value = total.ToString("#,0");

                // 対象項目ごとの算出
                if (TargetColumn == 20
                    || ((24 <= TargetColumn) && (TargetColumn <= 27)))
                {
                    // For column 20 and columns 24–27, the tax goes into the row directly below
                    // the 小計 row, which the layout must provide. If 小計 is the last row, the index
                    // is out of range: the exception is logged and the sum written above stays.
                    DataGridViewRow row = dgvEx.Rows[SmallRowCell + 1]; // 小計の次の行
                    long cnvTax = CalcConsumptionTax(TargetColumn, Code_Column, Code);
                    row.Cells[TargetColumn].Value = cnvTax.ToString("#,0");
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
