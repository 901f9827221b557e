/*
 * Builds the summary part of the construction ledger grid `dgvAllDisplay` and the query that loads
 * its detail data. It adds net income rows per source code, a grand total row, billing, deposit
 * and current-profit rows, group title rows and display numbers. `m_CostsRowCount` is shared
 * state: it holds the grid row index of each summary row, at slot 11 (first net income row), 12
 * (grand total), 13 (billing), 14 (current profit) and 15 (deposit). Later methods read those
 * slots, so the call order matters: `CreateNetIncome2` runs before `CreateAllTotal`,
 * `CreateAllTotal` before `SetBudgetOverrun`, and both the grand total and billing rows must exist
 * before `CreateCurrentProfit` or `CalculateCurrentProfit`. Every method catches its own
 * exceptions and logs them instead of rethrowing.
 */
using System;
using System.Text;
using log4net;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using ProcessManagement.Common;
using System.Collections.Generic;
using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionLedger : Form
    {
        /// <summary>
        /// Adds one read-only net income row (group 12) per entry of `m_SourceCodeList`, then a
        /// combined total row when there is more than one source. Each source's amounts come from
        /// extra columns that follow the detail table's own columns, located by offsets from
        /// `baseColumn`. If `DetailList` rows follow the SELECT built in `CreateGetDataSQL`, offset
        /// 4 is OrdersDecisionPrice, offsets 5, 7, 9 and 11 are the four budget SumOdrVal values,
        /// and offsets 6, 8, 10 and 12 are the four SumExecVal values.
        /// </summary>
        private void CreateNetIncome2(ArrayList DetailList)
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                // The count of `TableColumn` names is where the appended query columns start in
                // each detail array.
                int baseColumn = Enum.GetNames(typeof(IOConstructionLedgerDetail.TableColumn)).Length;
                // Stays -1 until the first row is added; afterwards it holds that row's grid
                // index.
                int firstRow = -1;
                int colorIndex = 0;
                // One array is reused for every source and cleared on each pass, so no value leaks
                // between sources.
                long[] profits = new long[3];
                int rowCount = 0;
                // These four lists collect each source's values in loop order so
                // `CreateNetIncome2Total` can sum them.
                List<long> orderList = new List<long>();
                List<long> estimateList = new List<long>();
                List<long> executionList = new List<long>();
                List<long> purchaseList = new List<long>();
                foreach (int sourceCode in m_SourceCodeList)
                {
                    // `RowCountPoint` returns the index in `DetailList` of the row used for this
                    // source code; a non-array element there makes the cast throw, which the catch
                    // logs.
                    int point = RowCountPoint(sourceCode, DetailList);
                    object[] detail = (object[])DetailList[point];

                    long orderValue = CommonMotions.cnvLong(detail[baseColumn + 4]);
                    orderList.Add(orderValue);

                    // The estimate cost is the sum of the four order-side budget figures.
                    long estimateValue = CommonMotions.cnvLong(detail[baseColumn + 5])
                                       + CommonMotions.cnvLong(detail[baseColumn + 7])
                                       + CommonMotions.cnvLong(detail[baseColumn + 9])
                                       + CommonMotions.cnvLong(detail[baseColumn + 11]);
                    estimateList.Add(estimateValue);

                    // The execution cost is the sum of the four execution-side budget figures.
                    long executionValue = CommonMotions.cnvLong(detail[baseColumn + 6])
                                        + CommonMotions.cnvLong(detail[baseColumn + 8])
                                        + CommonMotions.cnvLong(detail[baseColumn + 10])
                                        + CommonMotions.cnvLong(detail[baseColumn + 12]);
                    executionList.Add(executionValue);

                    // The purchase cost is `GetPurchaseValue` for this source plus the execution
                    // values at offsets 6 and 12 only. The other two execution figures are left
                    // out.
                    long generalValue = CommonMotions.cnvLong(detail[baseColumn + 6]);
                    long fieldValue = CommonMotions.cnvLong(detail[baseColumn + 12]);
                    long purchaseValue = GetPurchaseValue(sourceCode) + generalValue + fieldValue;
                    purchaseList.Add(purchaseValue);

                    // Example: order 1,000,000, estimate 800,000, execution 850,000, purchase
                    // 700,000 give profits of 200,000, 150,000 and 300,000.
                    Array.Clear(profits, 0, profits.Length);
                    profits[0] = orderValue - estimateValue;
                    profits[1] = orderValue - executionValue;
                    profits[2] = orderValue - purchaseValue;

                    object[] rowData = new object[dgv.Columns.Count];
                    rowData[2] = "*";
                    rowData[4] = 12;
                    // Only the first source's row carries the group title, so the block shows one
                    // heading.
                    if (colorIndex < 1) rowData[7] = s_GroupTitle[12];
                    rowData[12] = profits[0].ToString("#,0");
                    rowData[13] = profits[1].ToString("#,0");
                    // Only the execution-based profit gets a percentage, formatted with two
                    // decimals.
                    rowData[14] = CalculattionPercent(profits[1]).ToString("0.00");
                    rowData[15] = profits[2].ToString("#,0");
                    rowData[19] = "1";
                    rowData[25] = sourceCode;
                    // Rows after the first get 1 in column 21. While `firstRow` is still -1 the
                    // test fails, so the first row leaves it unset.
                    if (firstRow > 0) rowData[21] = 1;

                    CreateDataRow(rowData);
                    int lastRow = dgv.RowCount - 1;
                    // The first added row's index is kept, and it is stored in slot 11 below for
                    // `CreateAllTotal`.
                    if (firstRow < 0) firstRow = lastRow;
                    dgv.Rows[lastRow].ReadOnly = true;
                    // Each source's number cell gets the next colour from `DefineColorList`, by
                    // loop position.
                    dgv.Rows[lastRow].Cells[0].Style.BackColor = CommonDefine.DefineColorList[colorIndex];
                    colorIndex++;
                    rowCount++;
                }
                // With an empty source list this stores -1.
                m_CostsRowCount[11] = firstRow;

                // With one source the single row is already the total, so no extra row is added.
                if (rowCount > 1)
                {
                    CreateNetIncome2Total(m_SourceCodeList[0], orderList, estimateList, executionList, purchaseList);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Appends the net profit total row (group 12) for several sources. Each profit is the
        /// summed order value minus the summed cost of one kind. Example: orders 500 and 300 with
        /// estimates 400 and 200 give 800 - 600 = 200 in column 12. The row's source column takes
        /// `CurCode`, which the caller passes as the first source code.
        /// </summary>
        private void CreateNetIncome2Total(int CurCode, List<long> OrderVal, List<long> EstVal, List<long> ExecVal, List<long> PurVal)
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                long[] profits = new long[3];
                profits[0] = OrderVal.Sum() - EstVal.Sum();
                profits[1] = OrderVal.Sum() - ExecVal.Sum();
                profits[2] = OrderVal.Sum() - PurVal.Sum();

                object[] rowData = new object[dgv.Columns.Count];
                rowData[2] = "*";
                rowData[4] = 12;
                // The title literal is spaced with ideographic spaces (U+3000) to match the other
                // full-width titles.
                rowData[7] = "純\u3000利\u3000益\u3000合\u3000計";
                rowData[12] = profits[0].ToString("#,0");
                rowData[13] = profits[1].ToString("#,0");
                rowData[14] = CalculattionPercent(profits[1]).ToString("0.00");
                rowData[15] = profits[2].ToString("#,0");
                rowData[19] = "1";
                rowData[25] = CurCode;
                CreateDataRow(rowData);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Shows the budget overrun in label 12: the sum of the grand total row's last two cells,
        /// coloured red when negative. Example: -50,000 and 20,000 give -30,000 in red. It reads
        /// `m_CostsRowCount[12]`, so the grand total row must already exist.
        /// </summary>
        private void SetBudgetOverrun()
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                int rowIndex = m_CostsRowCount[12];
                int column1 = dgv.ColumnCount - 2;
                int value1 = CommonMotions.cnvInt(dgv.Rows[rowIndex].Cells[column1].Value);
                int column2 = dgv.ColumnCount - 1;
                int value2 = CommonMotions.cnvInt(dgv.Rows[rowIndex].Cells[column2].Value);
                int overrun = value1 + value2;
                m_DspLabelCtrl[12].Text = overrun.ToString("#,0");
                if (overrun < 0)
                    m_DspLabelCtrl[12].ForeColor = Color.Red;
                else
                    m_DspLabelCtrl[12].ForeColor = Color.Black;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Builds or refreshes the grand total row (group 13). `GetDetailTotal` fills the totals
        /// through ref parameters, and the first net income row then adds its estimate, execution
        /// and purchase cells. With `bCreateRow` true an empty separator row and a new styled row
        /// are appended and their index is saved in slot 12. With false the existing row at slot 12
        /// is overwritten in place. Both paths end by updating the overrun label.
        /// </summary>
        private void CreateAllTotal(bool bCreateRow)
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                int estimateTotal = 0;
                int executionTotal = 0;
                double rateTotal = 0d;
                int totalAmount = 0;
                int balanceAmount = 0;
                // One slot for each column from 30 to the end of the grid, in column order.
                int[] monthTotals = new int[dgv.ColumnCount - 30];
                GetDetailTotal(ref estimateTotal, ref executionTotal, ref rateTotal, ref totalAmount, ref balanceAmount, ref monthTotals);

                // The purchase total starts from `GetLoopBeginValue` rather than from a detail
                // sum.
                long purchaseTotal = GetLoopBeginValue();
                // Only the first net income row is read here, not the multi-source total row.
                int netIncomeRow = m_CostsRowCount[11];
                estimateTotal += CommonMotions.cnvInt(dgv.Rows[netIncomeRow].Cells[12].Value);
                executionTotal += CommonMotions.cnvInt(dgv.Rows[netIncomeRow].Cells[13].Value);
                purchaseTotal += CommonMotions.cnvInt(dgv.Rows[netIncomeRow].Cells[15].Value);

                if (bCreateRow)
                {
                    AddEmptyRow();
                    object[] rowData = new object[dgv.Columns.Count];
                    rowData[2] = "*";
                    rowData[4] = 13;
                    rowData[7] = s_GroupTitle[13];
                    rowData[12] = estimateTotal.ToString("#,0");
                    rowData[13] = executionTotal.ToString("#,0");
                    rowData[14] = CalculattionPercent(executionTotal).ToString("0.00");
                    rowData[15] = purchaseTotal.ToString("#,0");
                    int monthIndex = 0;
                    // This loop writes month totals into every column from 30 on, including the
                    // last four. The total and balance columns are then overwritten, while the
                    // last two columns keep their `monthTotals` values, which `SetBudgetOverrun`
                    // adds.
                    for (int i = 30; i < dgv.ColumnCount; i++)
                    {
                        rowData[i] = monthTotals[monthIndex++].ToString("#,0");
                    }
                    int totalColumn = dgv.ColumnCount - 4;
                    rowData[totalColumn] = totalAmount.ToString("#,0");
                    int balanceColumn = dgv.ColumnCount - 3;
                    rowData[balanceColumn] = balanceAmount.ToString("#,0");
                    CreateDataRow(rowData);

                    int lastRow = dgv.RowCount - 1;
                    m_CostsRowCount[12] = lastRow;
                    dgv.Rows[lastRow].ReadOnly = true;
                    // Cell 17 is set to 2 on this row only.
                    dgv.Rows[lastRow].Cells[17].Value = 2;
                    // Doubles the row height and the number cell's font size. The rest of the row
                    // keeps the default font.
                    dgv.Rows[lastRow].Height = dgv.RowTemplate.Height * 2;
                    float fontSize = dgv.DefaultCellStyle.Font.Size;
                    Font bigFont = new Font(dgv.DefaultCellStyle.Font.FontFamily, fontSize * 2f);
                    dgv.Rows[lastRow].Cells[0].Style.Font = bigFont;
                    // Every cell is drawn white on black.
                    for (int i = 0; i < dgv.Columns.Count; i++)
                    {
                        dgv.Rows[lastRow].Cells[i].Style.ForeColor = Color.White;
                        dgv.Rows[lastRow].Cells[i].Style.BackColor = Color.Black;
                    }
                }
                else
                {
                    int totalRow = m_CostsRowCount[12];
                    dgv.Rows[totalRow].Cells[12].Value = estimateTotal.ToString("#,0");
                    dgv.Rows[totalRow].Cells[13].Value = executionTotal.ToString("#,0");
                    dgv.Rows[totalRow].Cells[14].Value = CalculattionPercent(executionTotal).ToString("0.00");
                    dgv.Rows[totalRow].Cells[15].Value = purchaseTotal.ToString("#,0");
                    int monthIndex = 0;
                    for (int i = 30; i < dgv.ColumnCount; i++)
                    {
                        dgv.Rows[totalRow].Cells[i].Value = monthTotals[monthIndex++].ToString("#,0");
                    }
                    int totalColumn = dgv.ColumnCount - 4;
                    dgv.Rows[totalRow].Cells[totalColumn].Value = totalAmount.ToString("#,0");
                    int balanceColumn = dgv.ColumnCount - 3;
                    dgv.Rows[totalRow].Cells[balanceColumn].Value = balanceAmount.ToString("#,0");
                }

                // Runs on both paths so the overrun label always matches the row just written.
                SetBudgetOverrun();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the existing current-profit row at slot 14 from the grand total row (slot 12)
        /// and the billing row (slot 13). Each month column shows cumulative billing minus
        /// cumulative cost up to that month. The total column shows billing minus the absolute
        /// grand total.
        /// </summary>
        private void CalculateCurrentProfit()
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                int totalColumn = dgv.ColumnCount - 4;
                int allTotalRow = m_CostsRowCount[12];
                int allTotalValue = CommonMotions.cnvInt(dgv.Rows[allTotalRow].Cells[totalColumn].Value);
                int billingRow = m_CostsRowCount[13];
                int billingValue = CommonMotions.cnvInt(dgv.Rows[billingRow].Cells[totalColumn].Value);
                int profitRow = m_CostsRowCount[14];

                int costSum = 0;
                int billingSum = 0;
                // Example: costs 100 and 200 with billing 0 and 250 give -100 in column 30 and -50
                // in column 31. The format "#,#" prints an empty cell when the running result is
                // 0.
                for (int i = 30; i < totalColumn; i++)
                {
                    costSum += CommonMotions.cnvInt(dgv.Rows[allTotalRow].Cells[i].Value);
                    billingSum += CommonMotions.cnvInt(dgv.Rows[billingRow].Cells[i].Value);
                    dgv.Rows[profitRow].Cells[i].Value = (billingSum - costSum).ToString("#,#");
                }
                // A negative grand total is made positive so it is subtracted as a cost. Example:
                // -600 against billing 1,000 gives 400.
                if (allTotalValue < 0) allTotalValue *= -1;
                int profit = billingValue - allTotalValue;
                dgv.Rows[profitRow].Cells[totalColumn].Value = profit.ToString("#,0");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Appends the current-profit row (group 15) for `m_ConstructionCode` and stores its index
        /// in slot 14. The total column is filled before the row is created, using the same rule as
        /// `CalculateCurrentProfit`. The cumulative month cells are written afterwards, directly
        /// into the new grid row. The grand total and billing rows must already exist.
        /// </summary>
        private void CreateCurrentProfit()
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                object[] rowData = new object[dgv.Columns.Count];
                rowData[2] = "*";
                rowData[4] = 15;
                rowData[7] = s_GroupTitle[15];
                rowData[19] = "1";
                rowData[25] = m_ConstructionCode;

                int totalColumn = dgv.ColumnCount - 4;
                int allTotalRow = m_CostsRowCount[12];
                int allTotalValue = CommonMotions.cnvInt(dgv.Rows[allTotalRow].Cells[totalColumn].Value);
                int billingRow = m_CostsRowCount[13];
                int billingValue = CommonMotions.cnvInt(dgv.Rows[billingRow].Cells[totalColumn].Value);
                if (allTotalValue < 0) allTotalValue *= -1;
                rowData[totalColumn] = (billingValue - allTotalValue).ToString("#,0");
                CreateDataRow(rowData);

                int lastRow = dgv.RowCount - 1;
                m_CostsRowCount[14] = lastRow;

                int costSum = 0;
                int billingSum = 0;
                // Same cumulative rule as in `CalculateCurrentProfit`: each cell holds billing
                // minus cost summed from column 30 up to that column.
                for (int i = 30; i < totalColumn; i++)
                {
                    costSum += CommonMotions.cnvInt(dgv.Rows[allTotalRow].Cells[i].Value);
                    billingSum += CommonMotions.cnvInt(dgv.Rows[billingRow].Cells[i].Value);
                    dgv.Rows[lastRow].Cells[i].Value = (billingSum - costSum).ToString("#,#");
                }
                DefaultRowChangeColor(lastRow);
                dgv.Rows[lastRow].ReadOnly = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the billing row's total cell as the sum of month columns 30 through
        /// `ColumnCount - 5`. The last four columns are left out, so the total never adds itself
        /// in.
        /// </summary>
        private void CalculateBillingAmount()
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                int totalColumn = dgv.ColumnCount - 4;
                int billingRow = m_CostsRowCount[13];
                int total = 0;
                for (int i = 30; i < dgv.ColumnCount - 4; i++)
                {
                    total += CommonMotions.cnvInt(dgv.Rows[billingRow].Cells[i].Value);
                }
                dgv.Rows[billingRow].Cells[totalColumn].Value = total.ToString("#,0");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Appends the billing row (group 14) after an empty separator row and records its index in
        /// slot 13. Stored monthly records for key (`m_ConstructionCode`, 14, 0, 0) are read in
        /// ColumnCount order. Each record is placed under the month column whose header equals its
        /// `YearMonthFormat` text. Records with no matching column are skipped and left out of the
        /// total. If two records share a month, the cell shows the later amount while the total
        /// counts both. The database object is closed in `finally` whether or not the load fails.
        /// </summary>
        private void CreateBillingAmount()
        {
            IOConstructionLedgerExcute ledgerDB = new IOConstructionLedgerExcute();
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                AddEmptyRow();
                object[] rowData = new object[dgv.Columns.Count];
                rowData[2] = "*";
                rowData[4] = 14;
                rowData[7] = s_GroupTitle[14];
                rowData[19] = "1";
                rowData[21] = "0";
                rowData[26] = "0";
                rowData[25] = m_ConstructionCode;

                string strSQL = ledgerDB.CreatePrimarykeyString(m_ConstructionCode, 14, 0, 0);
                // Sorting by ColumnCount makes later records for the same column the ones that
                // stay visible.
                strSQL += " ORDER BY ColumnCount ASC";
                List<ConstructionLedgerExcute> excuteList = new List<ConstructionLedgerExcute>();
                ledgerDB.SelectAction(strSQL, ref excuteList, true);

                int total = 0;
                foreach (ConstructionLedgerExcute rec in excuteList)
                {
                    string yearMonth = YearMonthFormat(rec.TargetMonth.Year, rec.TargetMonth.Month);
                    for (int i = 30; i < dgv.ColumnCount; i++)
                    {
                        // Only the first column whose header matches takes the amount; the `break`
                        // stops the search there.
                        if (yearMonth.Equals(dgv.Columns[i].HeaderText))
                        {
                            rowData[i] = rec.PaymentAmount.ToString("#,0");
                            total += (int)rec.PaymentAmount;
                            break;
                        }
                    }
                }
                int totalColumn = dgv.ColumnCount - 4;
                rowData[totalColumn] = total.ToString("#,0");
                CreateDataRow(rowData);

                int lastRow = dgv.RowCount - 1;
                m_CostsRowCount[13] = lastRow;
                DefaultRowChangeColor(lastRow);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ledgerDB.close();
                ledgerDB = null;
            }
        }

        /// <summary>
        /// Appends the deposit row (group 16) the same way as the billing row, but from key group
        /// 16 and with no separator row before it. Its index goes to slot 15.
        /// </summary>
        private void CreateDepositAmount()
        {
            IOConstructionLedgerExcute ledgerDB = new IOConstructionLedgerExcute();
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                object[] rowData = new object[dgv.Columns.Count];
                rowData[2] = "*";
                rowData[4] = 16;
                rowData[7] = s_GroupTitle[16];
                rowData[19] = "1";
                rowData[21] = "0";
                rowData[26] = "0";
                rowData[25] = m_ConstructionCode;

                string strSQL = ledgerDB.CreatePrimarykeyString(m_ConstructionCode, 16, 0, 0);
                strSQL += " ORDER BY ColumnCount ASC";
                List<ConstructionLedgerExcute> excuteList = new List<ConstructionLedgerExcute>();
                ledgerDB.SelectAction(strSQL, ref excuteList, true);

                int total = 0;
                foreach (ConstructionLedgerExcute rec in excuteList)
                {
                    string yearMonth = YearMonthFormat(rec.TargetMonth.Year, rec.TargetMonth.Month);
                    for (int i = 30; i < dgv.ColumnCount; i++)
                    {
                        if (yearMonth.Equals(dgv.Columns[i].HeaderText))
                        {
                            rowData[i] = rec.PaymentAmount.ToString("#,0");
                            total += (int)rec.PaymentAmount;
                            break;
                        }
                    }
                }
                int totalColumn = dgv.ColumnCount - 4;
                rowData[totalColumn] = total.ToString("#,0");
                CreateDataRow(rowData);

                int lastRow = dgv.RowCount - 1;
                m_CostsRowCount[15] = lastRow;
                DefaultRowChangeColor(lastRow);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                ledgerDB.close();
                ledgerDB = null;
            }
        }

        /// <summary>
        /// Adds a group's title row when a group starts, and sets `Block` and `icnt` for
        /// `SetDisplayNo`. Groups 1 to 3 each open a block and restart numbering at 1; groups 2 and
        /// 3 add a separator row first. Groups 4 to 8 change nothing, so their rows keep numbering
        /// under block 3, whose title is built from group 4's title. Groups 9 to 11 share one
        /// block-4 title, created only by whichever of them comes first. Any other group sets
        /// `Block` to 0.
        /// </summary>
        private void SetFirstTitle(int GroupNo, ref int Block, ref int icnt)
        {
            try
            {
                switch (GroupNo)
                {
                    case 1:
                        Block = 1;
                        CreateTitleRow(GroupNo, s_GroupTitle[GroupNo]);
                        icnt = 1;
                        break;
                    case 2:
                        AddEmptyRow();
                        Block = 2;
                        CreateTitleRow(GroupNo, s_GroupTitle[GroupNo]);
                        icnt = 1;
                        break;
                    case 3:
                        AddEmptyRow();
                        string title = s_GroupTitle[4] + "\u3000\u3000等";
                        Block = 3;
                        CreateTitleRow(GroupNo, title);
                        icnt = 1;
                        break;
                    case 9:
                    case 10:
                    case 11:
                        // When the shared title already exists, `Block` and `icnt` are kept, so
                        // numbering continues across groups 9 to 11.
                        if (CheckPaymentTitle()) break;
                        AddEmptyRow();
                        Block = 4;
                        // Passes `Block` (4) as the group rather than `GroupNo`, which matches the
                        // group value `CheckPaymentTitle` searches for.
                        CreateTitleRow(Block, s_PersonnelExpensesGroup);
                        icnt = 1;
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        break;
                    default:
                        Block = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Reports whether the block 4 title row (group 4, title flag "1") already exists.
        /// </summary>
        private bool CheckPaymentTitle()
        {
            try
            {
                DataGridViewEX dgv = dgvAllDisplay;
                bool found = false;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // A linear scan of every grid row, stopping at the first match.
                    if (CommonMotions.cnvInt(row.Cells[(int)GridColumn.GroupCount].Value) == 4 && CommonMotions.cnvString(row.Cells[(int)GridColumn.GroupTitle].Value) == "1")
                    {
                        found = true;
                        break;
                    }
                }
                return found;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // A failure is reported as "not found", so the caller would add the title.
                return false;
            }
        }

        /// <summary>
        /// Writes the display number into `RowData[0]`. In group 2, join-title rows and rows with
        /// no text, no company and zero amounts get no number. An independent row gets
        /// "GroupCount-n" and becomes the parent for the rows after it. A dependent row gets
        /// "parent-k" and has column 19 cleared and column 20 set to 1. Groups 1 and 3 to 11 get
        /// "Block-icnt". Any other group gets no number.
        /// </summary>
        private void SetDisplayNo(ConstructionLedgerDetail DetailRec, int GroupNo, ref int Block, ref int icnt, ref object[] RowData, ref string strParentNo, ref int childNo)
        {
            try
            {
                switch (GroupNo)
                {
                    case 2:
                        if (DetailRec.JoinTitleFlg == 1) break;
                        if (DetailRec.FirstString.Length == 0
                            && DetailRec.SecondString.Length == 0
                            && DetailRec.CompanyName.Length == 0
                            && DetailRec.EstimatePrice == 0d
                            && DetailRec.ExecutionAmount == 0d) break;

                        if (DetailRec.IndependentFlg == 1)
                        {
                            string dispNo = string.Format("{0}-{1}", DetailRec.GroupCount, icnt++);
                            RowData[0] = dispNo;
                            strParentNo = dispNo;
                            // Resetting to 1 with the pre-increment below means the first child
                            // gets suffix 2. Example: parent "2-3" is followed by "2-3-2" and
                            // "2-3-3".
                            childNo = 1;
                        }
                        else
                        {
                            RowData[0] = string.Format("{0}-{1}", strParentNo, ++childNo);
                            RowData[19] = "";
                            RowData[20] = 1;
                        }
                        break;
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        RowData[0] = string.Format("{0}-{1}", Block, icnt++);
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Shows or hides the progress bar and disables the form while it is shown. It does nothing
        /// when the form is not visible, so a call made before the form appears leaves both
        /// unchanged.
        /// </summary>
        private void DispProgressBar(bool bDsp)
        {
            try
            {
                if (!this.Visible) return;

                if (bDsp)
                {
                    DataProgressBar.Visible = bDsp;
                    DataProgressBar.BringToFront();
                    // Minimum, Maximum and Value all start at 0, so the range is set elsewhere
                    // before progress can show.
                    DataProgressBar.Minimum = 0;
                    DataProgressBar.Maximum = 0;
                    DataProgressBar.Value = 0;
                }
                else
                {
                    // The bar is filled before it is hidden.
                    DataProgressBar.Value = DataProgressBar.Maximum;
                    DataProgressBar.SendToBack();
                    DataProgressBar.Visible = bDsp;
                }
                this.Enabled = !bDsp;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Appends, without clearing, the SELECT that loads every ledger detail row of
        /// `m_ConstructionCode` together with its monthly execution records and budget sums.
        /// Several result columns share the names SumOdrVal and SumExecVal, so readers must take
        /// them by position after `A.*`, as `CreateNetIncome2` does. Values are written into the
        /// text directly, not passed as parameters.
        /// </summary>
        private void CreateGetDataSQL(ref StringBuilder strcmd)
        {
            try
            {
                strcmd.Append("SELECT");
                strcmd.Append("  A.*");
                strcmd.Append(", B.TARGETMONTH");
                strcmd.Append(", B.PAYMENTAMOUNT");
                strcmd.Append(", ifnull(Odr.OrdersLinePrice, 0) As OrderPrice");
                strcmd.Append(", ifnull(Odr2.StatutoryWelfareRate, 0.0) As WelfareRate");
                // A positive budget decision price takes precedence; otherwise the base info price
                // is used.
                strcmd.Append(", CASE WHEN BudgetHead.OrdersDecisionPrice > 0 THEN BudgetHead.OrdersDecisionPrice");
                strcmd.Append("  ELSE BASE.OrdersDecisionPrice END As OrdersDecisionPrice");
                strcmd.Append(", Budget1.SumOdrVal");
                strcmd.Append(", Budget1.SumExecVal");
                strcmd.Append(", Budget2.SumOdrVal");
                strcmd.Append(", Budget2.SumExecVal");
                strcmd.Append(", Budget3.SumOdrVal");
                strcmd.Append(", Budget3.SumExecVal");
                strcmd.Append(", Budget4.SumOdrVal");
                strcmd.Append(", Budget4.SumExecVal");
                strcmd.Append(", B.ColumnCount");
                strcmd.Append(" FROM CONSTRUCTIONLEDGERDETAIL AS A");
                // An inner join, so a detail whose SourceCode has no base info row is left out of
                // the result.
                strcmd.Append("   INNER JOIN CONSTRUCTIONBASEINFO AS BASE");
                strcmd.Append("         ON BASE.CONSTRUCTIONCODE = A.SourceCode");
                // A left join, so a detail appears once per monthly record, or once with null
                // month and amount when it has none.
                strcmd.Append("   LEFT JOIN CONSTRUCTIONLEDGEREXCUTE AS B");
                strcmd.Append("         ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strcmd.Append("         AND B.GROUPCOUNT = A.GROUPCOUNT");
                strcmd.Append("         AND B.LINECOUNT = A.LINECOUNT");
                // Matches the purchase order line by swapping the roles of the two construction
                // codes, restricted to order group 0.
                strcmd.Append("   LEFT JOIN PurchaseOrderDetail As Odr");
                strcmd.Append("         ON Odr.ConstructionCode = A.SourceCode");
                strcmd.Append("         And Odr.SourceCode = A.ConstructionCode");
                strcmd.Append("         And Odr.SourceDetailCnt = A.DetailCount");
                strcmd.AppendFormat("   And Odr.GroupCount = {0}", 0);
                // This test sits inside the join condition, so details with DetailCount 0 still
                // appear, with OrderPrice 0.
                strcmd.Append("         And A.DetailCount > 0");
                // The welfare rate comes from group 9 of the same purchase order, found by
                // matching SeqNo.
                strcmd.Append("   LEFT JOIN PurchaseOrderDetail As Odr2");
                strcmd.Append("         ON Odr2.ConstructionCode = Odr.ConstructionCode");
                strcmd.Append("         And Odr2.SeqNo = Odr.SeqNo");
                strcmd.AppendFormat("   And Odr2.GroupCount = {0}", 9);
                strcmd.Append("   LEFT JOIN constructionbudget As BudgetHead");
                strcmd.Append("         ON BudgetHead.ConstructionCode = A.SourceCode");

                // Budget1: execution sum of budget group 1. Its order value is the estimate total
                // for the two normal-management component codes from `m_CommonCosts`.
                strcmd.Append("   LEFT JOIN(Select Bdd.ConstructionCode, EstSum.PriceValue As SumOdrVal, SUM(Bdd.ExecutionAmount) As SumExecVal");
                strcmd.Append("             From ConstructionBudgetdetail As Bdd");
                strcmd.Append("                  Left Join(Select EstSumA.ConstructionCode, SUM(EstSumA.EstimatePrice) AS PriceValue From estimatebudgetdetail As EstSumA");
                strcmd.AppendFormat("                      Where EstSumA.ConstructionCode = {0}", m_ConstructionCode);
                strcmd.AppendFormat("                      And EstSumA.ComponentCode in ({0}, {1})) As EstSum", m_CommonCosts.NormalManagementPublic, m_CommonCosts.NormalManagementPrivate);
                strcmd.Append("                       On EstSum.ConstructionCode = Bdd.ConstructionCode");
                strcmd.AppendFormat("       Where Bdd.ConstructionCode = {0}", m_ConstructionCode);
                strcmd.AppendFormat("       AND Bdd.GroupCount = {0}", 1);
                // All four budget subqueries filter on `m_ConstructionCode` but join on
                // `A.SourceCode`, so they attach only to rows whose SourceCode equals
                // `m_ConstructionCode`; other rows get nulls.
                strcmd.Append("             Group By Bdd.ConstructionCode) As Budget1 ON Budget1.ConstructionCode = A.SourceCode");

                // Budget2 sums estimate and execution over budget groups 2 to 4.
                strcmd.Append("   LEFT JOIN(Select Bdd.ConstructionCode, SUM(Bdd.EstimatePrice) As SumOdrVal, SUM(Bdd.ExecutionAmount) As SumExecVal");
                strcmd.Append("             From ConstructionBudgetdetail As Bdd");
                strcmd.AppendFormat("       WHERE Bdd.ConstructionCode = {0}", m_ConstructionCode);
                strcmd.AppendFormat("       AND Bdd.GroupCount In ({0}, {1}, {2})", 2, 3, 4);
                strcmd.Append("             Group By Bdd.ConstructionCode) As Budget2 ON Budget2.ConstructionCode = A.SourceCode");

                // Budget3 sums estimate and execution over budget groups 5 to 10.
                strcmd.Append("   LEFT JOIN(Select Bdd.ConstructionCode, SUM(Bdd.EstimatePrice) As SumOdrVal, SUM(Bdd.ExecutionAmount) As SumExecVal");
                strcmd.Append("             From ConstructionBudgetdetail As Bdd");
                strcmd.AppendFormat("       WHERE Bdd.ConstructionCode = {0}", m_ConstructionCode);
                strcmd.AppendFormat("       AND Bdd.GroupCount In ({0}, {1}, {2}, {3}, {4}, {5})", 5, 6, 7, 8, 9, 10);
                strcmd.Append("             Group By Bdd.ConstructionCode) As Budget3 ON Budget3.ConstructionCode = A.SourceCode");

                // Budget4: execution sum of groups 12 to 14. Its order value is the estimate data
                // total for the two field-management component codes.
                strcmd.Append("   LEFT JOIN(Select Bdd.ConstructionCode, EstSum.PriceValue As SumOdrVal, SUM(Bdd.ExecutionAmount) As SumExecVal");
                strcmd.Append("             From ConstructionBudgetdetail As Bdd");
                strcmd.Append("                  Left Join(Select EstSumA.ConstructionCode, SUM(EstSumA.PriceValue) AS PriceValue From estimatedata As EstSumA");
                strcmd.AppendFormat("                      Where EstSumA.ConstructionCode = {0}", m_ConstructionCode);
                strcmd.AppendFormat("                      And EstSumA.ComponentCode in ({0}, {1})) As EstSum", m_CommonCosts.FieldManagementPublic, m_CommonCosts.FieldManagementPrivate);
                strcmd.Append("                       On EstSum.ConstructionCode = Bdd.ConstructionCode");
                strcmd.AppendFormat("       WHERE Bdd.ConstructionCode = {0}", m_ConstructionCode);
                strcmd.AppendFormat("       AND Bdd.GroupCount In ({0}, {1}, {2})", 12, 13, 14);
                strcmd.Append("             Group By Bdd.ConstructionCode) As Budget4 ON Budget4.ConstructionCode = A.SourceCode");

                strcmd.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // Ordering by group, line and detail keeps each detail's monthly records together
                // and in column order.
                strcmd.Append(" ORDER BY A.GROUPCOUNT ASC, A.LINECOUNT ASC, A.DETAILCOUNT ASC, B.COLUMNCOUNT ASC");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
