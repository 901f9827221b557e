/*
 * Builds the budget-cost rows of the dgvAllDisplay grid from budget detail lists and from database
 * sums. Each row builder fills an object[] sized to the grid's column count, puts values in fixed
 * column slots and passes it to CreateDataRow. Several builders save the index of the row they add
 * in m_CostsRowCount. Later steps find their target row through those indices, so the rows must
 * exist first. GetEstimateNormalManege and GetEstimateFieldManage write estimate sums into column
 * 12 of such rows. CreateNetIncome reads totals back off the grid through GetDetailTotal and
 * GetLoopBeginValue, then adds or refreshes the net row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmConstructionLedger : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appends one group-1 expense row built from a record whose slots 2, 3, 4 and 6 hold
        /// component code, rate, price and name. nDataCnt is passed by ref, so consecutive calls
        /// number the rows "1-1", "1-2" and so on. For example, nDataCnt 0 gives key "1-1" and
        /// leaves nDataCnt at 1.
        /// </summary>
        private void SetInitExpenses(object[] ObjCurRec, ref int nDataCnt)
        {
            // As in every method here, any exception is logged with the calling method's name and
            // then swallowed, so a failed call simply adds no row.
            try
            {
                int RepoCode = CommonMotions.cnvInt(ObjCurRec[2]);
                int PriceVal = CommonMotions.cnvInt(ObjCurRec[4]);
                double RateVal = CommonMotions.cnvDouble(ObjCurRec[3]);
                string CostName = CommonMotions.cnvString(ObjCurRec[6]);

                var control = this.dgvAllDisplay;
                object[] RowData = new object[control.Columns.Count];
                int nGrpNo = 1;

                RowData[0] = string.Format("{0}-{1}", nGrpNo, ++nDataCnt);
                RowData[2] = "*";
                RowData[4] = nGrpNo;
                RowData[5] = RepoCode;
                // The label carries the rate with two decimals. For example, a name with rate 12.5
                // shows as "Name(12.50%)".
                RowData[7] = string.Format("{0}({1}%)", CostName, RateVal.ToString("0.00"));
                RowData[9] = 0;
                RowData[10] = 0;
                // The "#,#" format shows a price of 0 as an empty string, not "0". For example,
                // 1234567 becomes "1,234,567".
                RowData[13] = PriceVal.ToString("#,#");
                RowData[14] = RateVal.ToString("0.00");
                RowData[19] = "1";
                RowData[21] = "0";
                RowData[30] = PriceVal.ToString("#,#");
                RowData[25] = m_ConstructionCode;

                // The trailing columns are addressed relative to ColumnCount, so they keep their
                // place at the end of the grid. In this row the price goes to ColumnCount-4 and
                // "0" to ColumnCount-3.
                int point = control.ColumnCount - 4;
                RowData[point] = PriceVal.ToString("#,#");
                point = control.ColumnCount - 3;
                RowData[point] = "0";

                CreateDataRow(RowData);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        /// <summary>
        /// Sums estimate PriceValue for the two general-management component codes and writes the
        /// total into column 12 of the row found through m_CostsRowCount[0]. The sum covers this
        /// construction and every linked fluctuation construction whose first expense approval step
        /// has finished.
        /// </summary>
        private void GetEstimateNormalManege()
        {
            IOEstimateData ioData = new IOEstimateData();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" SUM(A.PriceValue)");
                sb.Append(" From estimatedata As A");
                sb.Append(" Where");
                sb.Append(" (");
                // The construction code and enum values are inserted into the SQL text by string
                // formatting rather than as parameters. All of them are ints here.
                sb.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
                // The subquery adds the FluctuationCode of each constructionlink row for this
                // construction, but only when processapproval has a finished, sequence-1,
                // expense-kind approval for that code.
                sb.Append(" Or A.ConstructionCode IN (");
                sb.Append(" Select");
                sb.Append(" B.FluctuationCode");
                sb.Append(" From constructionlink As B");
                sb.Append(" Inner Join processapproval As C");
                sb.Append("        On C.ConstructionCode = B.FluctuationCode");
                sb.AppendFormat(" And C.ApprovalCode = {0}", (int)CommonDefine.AppDivisionKind.ApprExpenses);
                sb.Append("       And C.SeqNo = 1");
                sb.AppendFormat(" And C.ApprovalStatus = {0}", (int)CommonDefine.AppStatus.Finish);
                sb.AppendFormat(" Where B.ConstructionCode = {0})", m_ConstructionCode);
                sb.Append(")");
                sb.AppendFormat(" And A.ComponentCode in ({0}, {1})",
                                    m_CommonCosts.NormalManagementPublic,
                                    m_CommonCosts.NormalManagementPrivate);
                ArrayList objLst = new ArrayList();
                bool bSelect = ioData.ExecuteReader(sb.ToString(), ref objLst, true);
                if (!bSelect)
                {
                    return;
                }
                // The aggregate query yields one row, so the loop keeps that row's value. Amount
                // stays 0 when no row comes back.
                int Amount = 0;
                foreach (object[] objCurRec in objLst)
                {
                    Amount = CommonMotions.cnvInt(objCurRec[0]);
                }

                // The target is the row just above the index held in slot 0, clamped to 0. For
                // example, slot 0 = 5 gives row 4, and slot 0 = 0 gives row 0. A row at that index
                // must exist, otherwise the indexer throws and the error is only logged.
                int nRowNo = m_CostsRowCount[0]- 1;
                if(nRowNo < 0)
                {
                    nRowNo = 0;
                }
                dgvAllDisplay.Rows[nRowNo].Cells[12].Value = Amount.ToString("#,#");
                dgvAllDisplay.Rows[nRowNo].Cells[12].ToolTipText = "一　般　管　理　費";
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                ioData.close();
                ioData = null;
            }
        }
        /// <summary>
        /// Same estimate sum as GetEstimateNormalManege, but for the two field-management component
        /// codes. The total is written above the first person-cost row recorded in m_CostsRowCount.
        /// </summary>
        private void GetEstimateFieldManage()
        {
            IOEstimateData ioData = new IOEstimateData();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select");
                sb.Append(" SUM(A.PriceValue)");
                sb.Append(" From estimatedata As A");
                sb.Append(" Where");
                sb.Append(" (");
                sb.AppendFormat(" A.ConstructionCode = {0}", m_ConstructionCode);
                sb.Append(" Or A.ConstructionCode IN (");
                sb.Append(" Select");
                sb.Append(" B.FluctuationCode");
                sb.Append(" From constructionlink As B");
                sb.Append(" Inner Join processapproval As C");
                sb.Append("        On C.ConstructionCode = B.FluctuationCode");
                sb.AppendFormat(" And C.ApprovalCode = {0}", (int)CommonDefine.AppDivisionKind.ApprExpenses);
                sb.Append("       And C.SeqNo = 1");
                sb.AppendFormat(" And C.ApprovalStatus = {0}", (int)CommonDefine.AppStatus.Finish);
                sb.AppendFormat(" Where B.ConstructionCode = {0})", m_ConstructionCode);
                sb.Append(")");
                sb.AppendFormat(" And A.ComponentCode in ({0}, {1})",
                                    m_CommonCosts.FieldManagementPublic,
                                    m_CommonCosts.FieldManagementPrivate);
                ArrayList objLst = new ArrayList();
                bool bSelect = ioData.ExecuteReader(sb.ToString(), ref objLst, true);
                if (!bSelect)
                {
                    return;
                }
                int Amount = 0;
                foreach (object[] objCurRec in objLst)
                {
                    Amount = CommonMotions.cnvInt(objCurRec[0]);
                }

                // Slots 8, 9 and 10 are tried in that order, and the first non-zero one wins. For
                // example, slot 8 = 0 and slot 9 = 20 select row 19. When all three are 0, row 0
                // is used.
                int nRowNo = 0;
                if (m_CostsRowCount[8] > 0)
                {
                    nRowNo = m_CostsRowCount[8] - 1;
                }
                else if (m_CostsRowCount[9] > 0)
                {
                    nRowNo = m_CostsRowCount[9] - 1;
                }
                else if (m_CostsRowCount[10] > 0)
                {
                    nRowNo = m_CostsRowCount[10] - 1;
                }

                dgvAllDisplay.Rows[nRowNo].Cells[12].Value = Amount.ToString("#,#");
                dgvAllDisplay.Rows[nRowNo].Cells[12].ToolTipText = "現　場　管　理　費";
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                ioData.close();
                ioData = null;
            }
        }
        /// <summary>
        /// Reloads m_ExpensesList with one {name, rate, component code} entry per budget detail
        /// line of this construction. Each name comes from the division master entry whose code
        /// matches the line's component code.
        /// </summary>
        private void GetBudgetExpensesList()
        {
            IOConstructionBudgetDetail ioDetail = new IOConstructionBudgetDetail();
            try
            {
                // First() throws if no division entry has this name. The exception is logged and
                // m_ExpensesList is left as it was.
                int DivisionCode = 
                    DataModel.DivisionMaster.DivisionMasterCode.Where(x => x.Value.Equals("施工経費区分登録")).First().Key;
                
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT B.NAMESTRING, A.AMOUNTCONFIGRATE, A.COMPONENTCODE");
                sb.Append(" FROM CONSTRUCTIONBUDGETDETAIL A, DIVISIONMASTER B");
                // The key string supplies the condition on alias A from the construction code and
                // the values 1 and 0. The AND clauses that follow rely on it opening the WHERE
                // clause.
                sb.Append(ioDetail.CreatePrimarykeyString(m_ConstructionCode, 1, 0, "A"));
                sb.AppendFormat(" AND B.DIVISIONCODE = {0}", DivisionCode);
                sb.Append(" AND B.NAMECODE = A.COMPONENTCODE");
                // Ordering by LINECOUNT keeps the list in detail-line order.
                sb.Append(" ORDER BY A.LINECOUNT");
                ArrayList objLst = new ArrayList();
                bool bSelect = ioDetail.ExecuteReader(sb.ToString(), ref objLst, true);
                if (!bSelect) 
                { 
                    return; 
                }
                // The list is cleared only after a successful, non-empty query. A failed or empty
                // query leaves the previous entries in place.
                if (objLst.Count == 0) 
                { 
                    return; 
                }

                this.m_ExpensesList.Clear();
                foreach (object[] objCurRec in objLst)
                {
                    this.m_ExpensesList.Add(new object[] { CommonMotions.cnvString(objCurRec[0]),
                                                            CommonMotions.cnvDouble(objCurRec[1]),
                                                            CommonMotions.cnvInt(objCurRec[2])});
                } 
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                ioDetail.close();
                ioDetail = null;
            }
        }
        /// <summary>
        /// Adds group 2: a title row plus one data row per detail whose group is 2, 3 or 4. Nothing
        /// is added when no detail matches.
        /// </summary>
        private void DispDataFromConstructionBudget2(List<ConstructionBudgetDetail> FromData)
        {
            try
            {
                List<ConstructionBudgetDetail> DetailList = new List<ConstructionBudgetDetail>();

                SetBudgetDataFromList(FromData, ref DetailList, new int[] { 2, 3, 4 });

                if (DetailList.Count == 0)
                {
                    return;
                }

                var control = this.dgvAllDisplay;
                int nGrpNo = 2;
                int nDataCnt = 0;
                CreateTitleRow(nGrpNo, s_GroupTitle[nGrpNo]);
                // Right after the title is created, RowCount - 1 is the last row's index. That
                // index is stored in slot 1.
                m_CostsRowCount[1] = control.RowCount - 1;
                int DetailNo = 1;
                foreach (ConstructionBudgetDetail objDr in DetailList)
                {
                    object[] RowData = new object[control.Columns.Count];
                    // Row keys run "2-1", "2-2" and so on. DetailNo in column 29 carries the same
                    // 1-based counter.
                    RowData[0] = string.Format("{0}-{1}", nGrpNo, ++nDataCnt);
                    RowData[2] = "*";
                    RowData[4] = nGrpNo;
                    RowData[5] = objDr.ComponentCode;
                    RowData[6] = objDr.ItemCode;
                    RowData[7] = objDr.FirstString;
                    RowData[8] = objDr.SecondString;
                    RowData[9] = objDr.CompanyType;
                    RowData[10] = objDr.CompanyCode;
                    RowData[11] = objDr.CompanyName;
                    // "#,0" shows zero as "0", unlike the "#,#" used in SetInitExpenses.
                    RowData[12] = objDr.EstimatePrice.ToString("#,0");
                    RowData[13] = objDr.ExecutionAmount.ToString("#,0");
                    RowData[14] = objDr.AmountConfigRate.ToString("0.00");
                    RowData[25] = m_ConstructionCode;
                    RowData[19] = "1";
                    RowData[21] = "0";
                    RowData[28] = 0;
                    RowData[29] = DetailNo;

                    // ColumnCount-4 always gets "0". ColumnCount-3 gets the execution amount only
                    // when it is positive, otherwise it stays null.
                    int Point = control.ColumnCount - 4;
                    RowData[Point] = "0";
                    if (objDr.ExecutionAmount > 0)
                    {
                        Point = control.ColumnCount - 3;
                        RowData[Point] = objDr.ExecutionAmount.ToString("#,0");
                    }
                    CreateDataRow(RowData);

                   
                    DetailNo++;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        /// <summary>
        /// Adds block 3: a title row, then six rows in a fixed order keyed "3-1" to "3-6". The
        /// order is group 7, the purchase-cost summary, then groups 6, 8, 9 and 10. Each call
        /// records its row index in a different m_CostsRowCount slot, so the order decides which
        /// index lands where.
        /// </summary>
        private void DispDataFromConstructionBudget3(List<ConstructionBudgetDetail> DetailList)
        {
            try
            {
                int nDataCnt = 0;
                int nGrpNo = 3;
                CreateTitleRow(nGrpNo, s_GroupTitle[4]+"　　等");
                // The pre-increment runs before each call, so the first row gets DataNo 1.
                GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                        7,
                                                        ++nDataCnt);
                DispPurchaseCostsFromConstructionBudget(DetailList, nGrpNo, ++nDataCnt);
                GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                        6,
                                                        ++nDataCnt);
                GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                        8,
                                                        ++nDataCnt);
                GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                        9,
                                                        ++nDataCnt);
                GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                        10,
                                                        ++nDataCnt);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

        }
        /// <summary>
        /// Adds one summary row that totals estimate, execution and rate over every detail in group
        /// 5. The row is shown under display group 4 and titled s_GroupTitle[4]. Its key uses the
        /// block and counter passed in, for example "3-2".
        /// </summary>
        private void DispPurchaseCostsFromConstructionBudget(List<ConstructionBudgetDetail> FromData,
                                                                int BlockCnt,
                                                                int icnt)
        {
            try
            {
                double EstimatePrice = 0;
                double ExecutionAmount = 0;
                double AmountConfigRate = 0;
                // The three sums come back through ref parameters, so they start at 0 and stay 0
                // when no group-5 detail exists.
                SumBudgetDataFromList(FromData, 
                                        ref EstimatePrice, 
                                        ref ExecutionAmount,
                                        ref AmountConfigRate, 
                                        new int[] { 5 });
                var control = this.dgvAllDisplay;
                int nGrpNo = 4;
                var Array = new object[] { EstimatePrice, ExecutionAmount, AmountConfigRate };
                // RowCount is read before the row is added, so slot 2 holds the index this new row
                // will get.
                m_CostsRowCount[2] = control.RowCount;
                object[] RowData = new object[control.Columns.Count];
                RowData[0] = string.Format("{0}-{1}", BlockCnt, icnt);
                RowData[2] = "*";
                RowData[4] = nGrpNo;
                RowData[7] = s_GroupTitle[nGrpNo];
                // Amounts are converted to int for display, while the rate keeps two decimals.
                // Column 5 is left empty, because this row stands for several details.
                RowData[12] = CommonMotions.cnvInt(Array[0]).ToString("#,0");
                RowData[13] = CommonMotions.cnvInt(Array[1]).ToString("#,0");
                RowData[14] = CommonMotions.cnvDouble(Array[2]).ToString("0.00");
                RowData[19] = "1";
                RowData[21] = "0";
                RowData[25] = m_ConstructionCode;
                
                int point = control.ColumnCount - 4;
                RowData[point] = "0";
                point = control.ColumnCount - 3;
                RowData[point] = CommonMotions.cnvInt(Array[1]).ToString("#,0");

                CreateDataRow(RowData);

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

        }
        /// <summary>
        /// Adds one row for a single budget group. It uses the first detail of GroupNo, or a fresh
        /// detail when none exists, so every group always gets a row. The switch maps the stored
        /// group to a display group, sets the title and records the new row's index in
        /// m_CostsRowCount before the row is added.
        /// </summary>
        private void GetDispDataFromConstructionBudget(List<ConstructionBudgetDetail> FromData,
                                                        int BlockNo, int GroupNo, int DataNo)
        {
            try
            {
                List<ConstructionBudgetDetail> DetailList = new List<ConstructionBudgetDetail>();
                bool bExists = SetBudgetDataFromList(FromData, ref DetailList, new int[] { GroupNo });
                ConstructionBudgetDetail Data;
                if (bExists)
                {
                    // Only the first matching detail is used; any further details of the same
                    // group are not shown.
                    Data = DetailList[0];
                }
                else
                {
                    Data = new ConstructionBudgetDetail();
                }

                var control = this.dgvAllDisplay;

                object[] RowData = new object[control.Columns.Count];

                // Mapping from stored group to display group and slot: 7→3 (slot 4), 6→5 (slot 3),
                // 8→6 (slot 5), 9→7 (slot 6), 10→8 (slot 7), 12→9 (slot 8), 13→10 (slot 9), 14→11
                // (slot 10). Any other group gets display group 0 and no slot.
                switch (GroupNo)
                {
                    case 6:
                        m_CostsRowCount[3] = control.RowCount;
                        GroupNo = 5;
                        Data.FirstString = s_GroupTitle[5];
                        break;
                    case 7:
                        m_CostsRowCount[4] = control.RowCount;
                        GroupNo = 3;
                        Data.FirstString = s_GroupTitle[3];
                        break;
                    case 8:
                        m_CostsRowCount[5] = control.RowCount;
                        GroupNo = 6;
                        Data.FirstString = s_GroupTitle[6];
                        break;
                    case 9:
                        m_CostsRowCount[6] = control.RowCount;
                        GroupNo = 7;
                        Data.FirstString = s_GroupTitle[7];
                        break;
                    case 10:
                        m_CostsRowCount[7] = control.RowCount;
                        GroupNo = 8;
                        Data.FirstString = s_GroupTitle[8];
                        break;
                    case 12:
                        // Slots 8 to 10 are written only while still 0, so a repeated call keeps
                        // the first index. Slots 3 to 7 are overwritten on every call.
                        if (m_CostsRowCount[8] == 0)
                        {
                            m_CostsRowCount[8] = control.RowCount;
                        }
                        GroupNo = 9;
                        {
                            // For person groups, SetFirstStringName sets the title and
                            // CreatePersonCosts fills the salary columns. It receives the remapped
                            // display group 9, 10 or 11.
                            SetFirstStringName(GroupNo, ref Data);
                            CreatePersonCosts(GroupNo, Data, bExists, ref RowData);
                            // Group 9 clears SecondString when CheckLeaderOrUser returns true.
                            // Groups 10 and 11 clear it when it returns false.
                            if (CheckLeaderOrUser())
                            {
                                Data.SecondString = string.Empty;
                            }
                        }
                        break;
                    case 13:
                        if (m_CostsRowCount[9] == 0)
                        {
                            m_CostsRowCount[9] = control.RowCount;
                        }
                        GroupNo = 10;
                        {
                            SetFirstStringName(GroupNo, ref Data);
                            CreatePersonCosts(GroupNo, Data, bExists, ref RowData);
                            if (!CheckLeaderOrUser())
                            {
                                Data.SecondString = string.Empty;
                            }
                        }
                        break;
                    case 14:
                        if (m_CostsRowCount[10] == 0)
                        {
                            m_CostsRowCount[10] = control.RowCount;
                        }
                        GroupNo = 11;
                        {
                            SetFirstStringName(GroupNo, ref Data);
                            CreatePersonCosts(GroupNo, Data, bExists, ref RowData);
                            if (!CheckLeaderOrUser())
                            {
                                Data.SecondString = string.Empty;

                            }
                        }
                        break;
                    default:
                        // Display group 0 rows are still counted by GetDetailTotal, whose filter
                        // is group < 12. GetLoopBeginValue skips them, because it needs group 1 or
                        // higher.
                        GroupNo = 0;
                        break;
                }

                RowData[0] = string.Format("{0}-{1}", BlockNo, DataNo);
                RowData[2] = "*";
                RowData[4] = GroupNo;
                RowData[5] = Data.ComponentCode;
                RowData[7] = Data.FirstString;
                RowData[8] = Data.SecondString;
                RowData[9] = Data.CompanyType;
                RowData[10] = Data.CompanyCode;
                RowData[11] = Data.CompanyName;
                RowData[12] = Data.EstimatePrice.ToString("#,0");
                RowData[13] = Data.ExecutionAmount.ToString("#,0");
                RowData[14] = Data.AmountConfigRate.ToString("0.00");
                RowData[19] = "1";
                RowData[21] = "0";
                RowData[25] = m_ConstructionCode;

                // Unlike DispDataFromConstructionBudget2, ColumnCount-3 here always receives the
                // execution amount, "0" included.
                int point = control.ColumnCount - 4;
                RowData[point] = "0";
                point = control.ColumnCount - 3;
                RowData[point] = Data.ExecutionAmount.ToString("#,0");

                CreateDataRow(RowData);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        /// <summary>
        /// Adds block 4: the personnel title row, then the person-cost rows, then the
        /// field-management sum. Groups 12 and 13 appear only for the three listed product types,
        /// so the numbering is "4-1" to "4-3" for those types and just "4-1" otherwise.
        /// </summary>
        private void DispDataFromConstructionBudget4(List<ConstructionBudgetDetail> DetailList)
        {
            try
            {
                int nDataCnt = 0;
                int nGrpNo = 4;

                CreateTitleRow(nGrpNo, s_PersonnelExpensesGroup);
                switch (ProductDefine.ProductType)
                {
                    case (int)ProductDefine.ProductTypeDef.Originals:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType1:
                    case (int)ProductDefine.ProductTypeDef.ProductsModelType2_1:
                        GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                        12,
                                                        ++nDataCnt);
                        GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                        13,
                                                        ++nDataCnt);
                        break;
                }
                GetDispDataFromConstructionBudget(DetailList, nGrpNo,
                                                14,
                                                ++nDataCnt);
                // This has to run after the person rows, because the target row is found through
                // slots 8 to 10, which those rows just set.
                GetEstimateFieldManage();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// Fills the salary columns of a person row: flag in 22, days in 23, costs in 27, 1 in 24
        /// and a maker kind in 9. When the detail exists, the values come from the
        /// ConstructionBudget record for this construction. Otherwise the flag is 1 and days are 0.
        /// </summary>
        private void CreatePersonCosts(int GroupNo, ConstructionBudgetDetail DetailRec,
                                        bool bExists, ref object[] RowData)
        {
            IOConstructionBudget ioRecord = new IOConstructionBudget();
            try
            {
                // A detail with CompanyCode 0 returns at once and leaves RowData untouched. This
                // includes the fresh detail built when a group has no data.
                if (DetailRec.CompanyCode == 0) { return; }

                var control = this.dgvAllDisplay;
                int nSalaryFlg = 0;
                int nSalaryDays = 0;
                if (bExists)
                {
                    string SelectKey = ioRecord.CreatePrimarykeyString(m_ConstructionCode);
                    ConstructionBudget ObjCurRec = new ConstructionBudget();
                    ioRecord.SelectAction(SelectKey, ref ObjCurRec, true);
                    // GroupNo is the display group here: 11 reads the creator fields, 10 the
                    // assistant fields and 9 the instructor fields.
                    switch (GroupNo)
                    {
                        case 11:
                            nSalaryFlg = ObjCurRec.SalaryFlg;
                            nSalaryDays = ObjCurRec.SalaryDays;
                            RowData[27] = ObjCurRec.CreatorCosts;
                            break;
                        case 10:
                            // With no assistant assigned, the flag is forced to 1, but the day
                            // count is still read from the record. The instructor case below works
                            // the same way.
                            if (ObjCurRec.AssistantCode == 0)
                            {
                                nSalaryFlg = 1;
                            }
                            else
                            {
                                nSalaryFlg = ObjCurRec.A_SalaryFlg;
                            }
                            nSalaryDays = ObjCurRec.A_SalaryDays;
                            RowData[27] = ObjCurRec.AssistantCosts;
                            break;
                        case 9:
                            if (ObjCurRec.InstructorCode == 0)
                            {
                                nSalaryFlg = 1;
                            }
                            else
                            {
                                nSalaryFlg = ObjCurRec.I_SalaryFlg;
                            }
                            nSalaryDays = ObjCurRec.I_SalaryDays;
                            RowData[27] = ObjCurRec.InstructorCosts;
                            break;
                    }
                }
                else
                {
                    nSalaryFlg = 1;
                    nSalaryDays = 0;
                }
                RowData[22] = nSalaryFlg;
                RowData[23] = nSalaryDays;
                RowData[24] = 1;
                RowData[9] = (int)CommonDefine.MakerKindFlg.Maker;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            finally
            {
                ioRecord.close();
                ioRecord = null;
            }
        }
        /// <summary>
        /// Totals grid columns for the net-income calculation. Column 12 is summed over every
        /// chosen row. Columns 13 and 14 skip rows whose column 1 converts to true. ColumnCount-4
        /// and ColumnCount-3 give TotalValue and ResultValue, and MTotal gets one sum per column
        /// from NormalCost to the last column.
        /// </summary>
        private void GetDetailTotal(ref int EstimateValue,
                                        ref int ExecValue, 
                                        ref double PercentValue,
                                        ref int TotalValue,
                                        ref int ResultValue,
                                        ref int[] MTotal)
        {
            try
            {
                var control = this.dgvAllDisplay;
                int TotalPoint = control.ColumnCount - 4;
                int ResultPoint = control.ColumnCount - 3;

                DataGridViewRow[] rows = null;
                int nGrpNo = 4;

                // Slot 11 is 0 until the net row exists; after that, rows of group 12 and above
                // are left out so the net row does not count itself.
                if (m_CostsRowCount[11] == 0)
                {
                    rows = control.Rows.Cast<DataGridViewRow>().ToArray();
                }
                else
                {
                    rows = control.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvInt(x.Cells[nGrpNo].Value) <
                                                                12).ToArray();
                }

                EstimateValue = rows.Sum(y => CommonMotions.cnvInt(y.Cells[12].Value));
                ExecValue = rows.Where(x => !CommonMotions.cnvBool(x.Cells[1].Value)).Sum(y => CommonMotions.cnvInt(y.Cells[13].Value));
                PercentValue = rows.Where(x => !CommonMotions.cnvBool(x.Cells[1].Value)).Sum(y => CommonMotions.cnvDouble(y.Cells[14].Value));
                TotalValue = rows.Sum(y => CommonMotions.cnvInt(y.Cells[TotalPoint].Value));
                ResultValue = rows.Sum(y => CommonMotions.cnvInt(y.Cells[ResultPoint].Value));

                // MTotal is zeroed first and must hold at least ColumnCount - NormalCost entries.
                // CreateNetIncome sizes it to exactly that.
                Array.Clear(MTotal, 0, MTotal.Length);
                int i = (int)CommonDefine.SalryStartKind.NormalCost;
                int nCnt = 0;
                // Sum runs at once on each pass, so the lambda that captures i reads the current
                // column before i is incremented.
                for (; i < control.ColumnCount; nCnt++)
                {
                    MTotal[nCnt] = rows.Sum(y => CommonMotions.cnvInt(y.Cells[i].Value));
                    i++;
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

        }
        /// <summary>
        /// Sums a per-row cost over data rows of groups 1 to 11 whose column 1 does not convert to
        /// true. Column 15 is used when non-zero, otherwise column 13. For example, one row with 15
        /// = 0 and 13 = 500 and another with 15 = 700 give 1,200. The net row (group 12) is
        /// excluded, so the result is the same before and after it exists.
        /// </summary>
        private long GetLoopBeginValue()
        {
            try
            {
                long LoopBegin = 0;
                foreach (DataGridViewRow row in this.dgvAllDisplay.Rows)
                {
                    int GroupCount = CommonMotions.cnvInt(row.Cells[4].Value);
                    if (GroupCount >= 1 && 
                        11 >= GroupCount)
                    {
                        if (!CommonMotions.cnvBool(row.Cells[1].Value))
                        {
                            int PurchaseValue = CommonMotions.cnvInt(row.Cells[15].Value);
                            int ExecutionAmount = CommonMotions.cnvInt(row.Cells[13].Value);
                            if (PurchaseValue != 0)
                            {
                                LoopBegin += PurchaseValue;
                            }
                            else
                            {
                                LoopBegin += ExecutionAmount;
                            }
                        }
                    }
                }
                return LoopBegin;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Adds the net profit row (group 12) from the contract price less the grid totals.
        /// Example: a contract of 10,000,000 against budget totals of 9,200,000 gives 800,000. It
        /// must run after every cost row has been added, and only once, because it records its row
        /// index in slot 11. With bCreateRow false it refreshes that row in place.
        /// </summary>
        private void CreateNetIncome(bool bCreateRow)
        {
            try
            {
                var control = this.dgvAllDisplay;

                // The contract price is parsed from the text of display label 7.
                int ContractPrice = CommonMotions.cnvInt(m_DspLabelCtrl[7].Text);
                int BudgetPrice = 0;
                int BudgetPrice2 = 0;
                double BudgetPercent = 0;
                int TotalValue = 0;
                int ResultValue = 0;

                int ncolumnCount = (control.ColumnCount) - (int)CommonDefine.SalryStartKind.NormalCost;
                int[] MTotal = new int[ncolumnCount];

                GetDetailTotal(ref BudgetPrice, 
                                ref BudgetPrice2,
                                ref BudgetPercent,
                                ref TotalValue,
                                ref ResultValue,
                                ref MTotal);

                long LoopBgCount = GetLoopBeginValue();

                // Three margins are computed against the contract. Estimate and execution totals
                // go to columns 12 and 13, and the column 15/13 cost sum gives RealBalance. For
                // example, 10,000,000 against 9,500,000 shows 500,000 in column 15.
                int NetPrice = ContractPrice - BudgetPrice;
                int NetPrice2 = ContractPrice - BudgetPrice2;
                long RealBalance = ContractPrice - LoopBgCount;

                object[] RowData = new object[control.Columns.Count];

                RowData[2] = "*";
                RowData[4] = 12;
                RowData[7] = s_GroupTitle[12];
                RowData[12] = NetPrice.ToString("#,0");
                RowData[13] = NetPrice2.ToString("#,0");
                RowData[14] = CalculattionPercent(NetPrice2).ToString("0.00");
                RowData[15] = RealBalance.ToString("#,0");
                RowData[19] = "1";
                RowData[25] = m_ConstructionCode;

                // Refresh mode overwrites only columns 12 to 15 of the row held in slot 11, so a
                // net row must already have been created.
                if (!bCreateRow)
                {
                    for (int i = 12; i <= 15; i++) control.Rows[m_CostsRowCount[11]].Cells[i].Value = RowData[i];
                    return;
                }
                CreateDataRow(RowData);
                // With slot 11 set, later GetDetailTotal calls filter out the net row.
                int nRowCount = control.RowCount - 1;
                m_CostsRowCount[11] = nRowCount;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// Returns the position of the first entry whose ComponentCode field equals nCode. For
        /// example, codes [5, 8, 8] with nCode 8 give 1. No match also returns 0, the same as a
        /// match at the first entry.
        /// </summary>
        private int RowCountPoint(int nCode, ArrayList DetailList)
        {
            try
            {
                int nRowPoint = 0;
                int Cnt = 0;
                foreach (object Data in DetailList)
                {
                    if (CommonMotions.cnvInt(((object[])Data)[(int)CommonDefine.ConsCostList.ComponentCode]) == nCode)
                    {
                        nRowPoint = Cnt;
                        break;
                    }
                    Cnt++;
                }
                return nRowPoint;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
        }
        /// <summary>
        /// Sums the order prices of this construction's ledger detail lines sourced from
        /// construction nCode, in groups 2 to 8. A line with a positive matched order price uses
        /// that price, otherwise its ExecutionAmount. The result is 0 when the query fails or
        /// returns nothing.
        /// </summary>
        private long GetPurchaseValue(int nCode)
        {
            IOConstructionLedgerDetail ioDetail = new IOConstructionLedgerDetail();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append("Select");
                strSQL.Append(" SUM(CASE WHEN ifnull(Odr.OrdersLinePrice, 0) > 0 THEN ifnull(Odr.OrdersLinePrice, 0)");
                strSQL.Append(" ELSE A.ExecutionAmount END) As OrderPrice");
                strSQL.Append(" From constructionledgerdetail As A");
                // The subquery takes base-group order lines of order nCode sourced from this
                // construction. It grosses each price up by the statutory welfare rate held on the
                // matching Table1-group line. For example, 90,000 at rate 10 gives 90,000 / 90 ×
                // 100 = 100,000.
                strSQL.Append("      LEFT JOIN(Select OdrA.ConstructionCode");
                strSQL.Append("                      , OdrA.SourceDetailCnt");
                strSQL.Append("                      , ROUND(");
                // When no Table1 line matches, the rate is NULL and the whole expression becomes
                // NULL. ifnull then turns it into 0, so the line falls back to ExecutionAmount.
                strSQL.Append("                      ((OdrA.OrdersLinePrice / (100.0 - OdrB.StatutoryWelfareRate)) * 100.0)");
                strSQL.Append("                      , 0) As OrdersLinePrice");
                strSQL.Append("                From PurchaseOrderDetail As OdrA");
                strSQL.Append("                LEFT JOIN  PurchaseOrderDetail As OdrB");
                strSQL.Append("                      On OdrB.ConstructionCode = OdrA.ConstructionCode");
                strSQL.Append("                      And OdrB.SeqNo = OdrA.SeqNo");
                strSQL.AppendFormat("                And OdrB.GroupCount = {0}",
                                                        (int)CommonDefine.PoGrpCnt.Table1);
                strSQL.AppendFormat("          Where OdrA.ConstructionCode = {0}", nCode);
                strSQL.AppendFormat("          And OdrA.SourceCode = {0}", m_ConstructionCode);
                strSQL.AppendFormat("          And OdrA.GroupCount = {0}) As Odr", (int)CommonDefine.PoGrpCnt.Base);
                // Each order line is matched to a ledger detail by source construction and detail
                // count.
                strSQL.AppendFormat("    ON Odr.ConstructionCode = A.SourceCode",
                                                        (int)CommonDefine.PoGrpCnt.Base);
                strSQL.AppendFormat("    And Odr.SourceDetailCnt = A.DetailCount",
                                                        (int)CommonDefine.PoGrpCnt.Base);
                strSQL.AppendFormat(" Where A.ConstructionCode = {0}", m_ConstructionCode);
                strSQL.AppendFormat(" And A.SourceCode = {0}", nCode);
                // Both bounds are strict, so only groups 2 to 8 are included.
                strSQL.AppendFormat(" And ({0} < A.GroupCount", 1);
                strSQL.AppendFormat(" And A.GroupCount < {0})", 9);
                ArrayList objLst = new ArrayList();
                bool bSelect = ioDetail.ExecuteReader(strSQL.ToString(), ref objLst, true);
                if (!bSelect)
                {
                    return 0;
                }

                if (objLst.Count < 1) { return 0; }

                return CommonMotions.cnvLong(((object[])objLst[0])[0]);

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
            finally
            {
                ioDetail.close();
                ioDetail = null;
            }
        }
    }
}
