/*
 * Recalculates edited rows of the ledger grid and merges the budget of a linked variable
 * construction, identified by m_AddingConstrCode, into the ledger already on screen.
 * RowReCalculate reformats the edited cell, sums the month columns into the total column at
 * ColumnCount-4 and derives the remaining amount at ColumnCount-3. It then refreshes the billing
 * amount, the grand totals and the profit. AdditionLedgerData rebuilds the display and then runs
 * the merge steps in a fixed order: apportioned expenses, construction rows, per-group totals and
 * labor rows. The merge steps find their target rows through the anchor indexes in
 * m_CostsRowCount, and SetCostsRowCount refreshes these after rows are inserted so that later
 * steps see the shifted positions.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using log4net;
using log4net.Config;

using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

#pragma warning disable 1591

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 元帳Form
    /// </summary>
    public partial class FrmConstructionLedger : Form
    {
        /// <summary>
        /// 編集される行のデータを再計算する
        /// </summary>
        /// <param name="CurRow"></param>
        /// <param name="RowIndex"></param>
        /// <param name="ColumnIndex"></param>
        private void RowReCalculate(DataGridViewRow CurRow, int RowIndex, int ColumnIndex)
        {
            // An edit is recalculated only when cells 17, 16 and 26 are all non-null and convert
            // to 0, and BlankLine does not report the row as blank. Any other row returns here
            // without a change.
            try
            {
                DataGridViewEX dgvDsp = this.dgvAllDisplay;

                if (CommonMotions.chkObjectIsNull(CurRow.Cells[17].Value))
                {
                    return;
                }
                if (CommonMotions.cnvInt(CurRow.Cells[17].Value) != 0)
                {
                    return;
                }

                if (CommonMotions.chkObjectIsNull(CurRow.Cells[16].Value))
                {
                    return;
                }
                if (CommonMotions.cnvInt(CurRow.Cells[16].Value) != 0)
                {
                    return;
                }

                if (CommonMotions.chkObjectIsNull(CurRow.Cells[26].Value))
                {
                    return;
                }

                if (CommonMotions.cnvInt(CurRow.Cells[26].Value) != 0)
                {
                    return;
                }

                if (this.BlankLine(RowIndex))
                {
                    return;
                }

                // The group id read here drives two choices below: whether the construction rate
                // is recalculated, and which branch fills the total and remaining columns.
                int iGroupId = CommonMotions.cnvInt(CurRow.Cells[(int)EColumnConstructionLedger4e.GroupId].Value);      // 工種
                switch (ColumnIndex)
                {
                    case (int)EColumnConstructionLedger4e.EstimatedAmount:
                        //金額を”,”ありで表示させる
                        CurRow.Cells[ColumnIndex].Value = CommonMotions.cnvInt(CurRow.Cells[ColumnIndex].Value).ToString("#,0");
                        break;
                    // Editing the real amount reformats it and, except for groups 14 and 15,
                    // recomputes ConstructionRate from it through CalculattionPercent. Rows of
                    // those two groups keep their previous rate.
                    case (int)EColumnConstructionLedger4e.RealAmount:
                        //比率を計算する
                        int iRealQuntity = CommonMotions.cnvInt(CurRow.Cells[ColumnIndex].Value);
                        CurRow.Cells[ColumnIndex].Value = iRealQuntity.ToString("#,0");
                        if (iGroupId != 14 && iGroupId != 15)
                        {
                            CurRow.Cells[(int)EColumnConstructionLedger4e.ConstructionRate].Value = CalculattionPercent(iRealQuntity).ToString("0.00");
                        }

                        break;
                    default:
                        // Any other edited column at or right of MonthKindStart, month cells
                        // included, is reformatted with thousands separators. Edited columns to
                        // the left of it are left as typed.
                        if ((int)EColumnConstructionLedger4e.MonthKindStart <= ColumnIndex)
                        {
                            CurRow.Cells[ColumnIndex].Value = CommonMotions.cnvInt(CurRow.Cells[ColumnIndex].Value).ToString("#,0");
                        }
                        break;
                }

                //今回支払額
                int iColumnIndex = dgvDsp.ColumnCount - 4;
                // The month sum covers MonthKindStart up to, but not including, ColumnCount-4, so
                // the trailing four columns never feed into it. With 30 columns it adds
                // MonthKindStart through 25 and skips 26 to 29.
                int iMonthTotel = 0;
                for (int iCnt = (int)EColumnConstructionLedger4e.MonthKindStart; iCnt < iColumnIndex; iCnt++)
                {
                    iMonthTotel += CommonMotions.cnvInt(CurRow.Cells[iCnt].Value);
                }

                // ColumnCount-3 receives the remaining amount. ColumnCount-1 is written only for
                // hatched rows further below.
                int iColumnIndex2 = dgvDsp.ColumnCount - 3;
                int iColumnIndex3 = dgvDsp.ColumnCount - 1;

                switch (iGroupId)
                {
                    // Apportioned-expense rows carry no remaining amount. The month sum becomes
                    // the total, the remaining column is forced to "0", and then SetOverPayment
                    // runs for the row.
                    case (int)CONSTRUCTIONGROUPINFO.GROUP_APPORTIONEDEXPENSES:
                        // 普通経費
                        CurRow.Cells[iColumnIndex].Value = iMonthTotel.ToString("#,0"); // TotalAmountPaid
                        CurRow.Cells[iColumnIndex2].Value = "0";                        // UnprocessedAmount
                        SetOverPayment(CurRow.Index);
                        break;
                    // Groups 12 and 14 leave their trailing columns untouched, so their totals do
                    // not follow month edits here.
                    case 12:
                        break;
                    case 14:
                        break;
                    default:
                        int iRealQuntity;   // 売上単価
                        int iRealAmountNext;   // 売上金額
                        // Other groups take the base amount from cell 13, replaced by cell 15 when
                        // that value is positive. The remaining amount is the base minus the month
                        // sum. For example, cell 13 = 500,000, cell 15 = 0 and months summing to
                        // 120,000 give a total of 120,000 and a remaining 380,000; months summing
                        // to 600,000 give -100,000.
                        iRealQuntity = CommonMotions.cnvInt(CurRow.Cells[15].Value);
                        iRealAmountNext = CommonMotions.cnvInt(CurRow.Cells[13].Value);
                        if (iRealQuntity > 0)
                        {
                            iRealAmountNext = iRealQuntity;
                        }

                        int iUnProcessedNext = iRealAmountNext - iMonthTotel;   // 残額
                        CurRow.Cells[iColumnIndex].Value = iMonthTotel.ToString("#,0");
                        CurRow.Cells[iColumnIndex2].Value = iUnProcessedNext.ToString("#,0");
                        // 網掛け列調整 START
                        if (CommonMotions.cnvBool(CurRow.Cells[(int)EColumnConstructionLedger4e.HatchingLineFlag].Value))
                        {
                            // 該当行の各項目の入力をしない
                            CurRow.Cells[iColumnIndex].Value = 0;
                            // For a row whose HatchingLineFlag converts to true, the total,
                            // remaining and last columns are overwritten with integer 0 in place
                            // of the strings just formatted.
                            CurRow.Cells[iColumnIndex2].Value = 0;
                            CurRow.Cells[iColumnIndex3].Value = 0;
                        }
                        // SetOverPayment runs for every row reaching this branch, hatched or not,
                        // after the trailing cells have their final values.
                        SetOverPayment(CurRow.Index);
                        // 網掛け列調整 END
                        break;
                }

                // The ledger-wide figures are refreshed only after this row's cells are settled:
                // billing amount first, then CreateAllTotal(false), then current profit.
                CalculateBillingAmount();
                CreateAllTotal(false);
                CalculateCurrentProfit();
            }
            catch (Exception ex)
            {
                // Any exception is logged with the calling method name and swallowed, so a failure
                // partway leaves the row with whatever cells were already written.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 指定行の網掛け行を選択不可にする
        /// </summary>
        private void InvalidLineOnOff()
        {
            // Works on the grid's current row. The last column is reset to "0". Then every column
            // from MonthKindStart onward, except ColumnCount-4, -3 and -2, becomes read-only when
            // HatchingLineFlag is true and editable otherwise.
            try
            {
                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                DataGridViewRow CurRow = dgvDsp.CurrentRow;

                bool isReadOnlyFlg = false;
                int ColumnIndex = dgvDsp.ColumnCount - 1;

                CurRow.Cells[ColumnIndex].Value = "0";

                // The flag cell is cast directly, so it must hold a boxed bool. A null or any
                // other type throws, which is only logged, and the last column has already been
                // reset by then.
                if ((bool)CurRow.Cells[(int)EColumnConstructionLedger4e.HatchingLineFlag].Value)
                {
                    isReadOnlyFlg = true;
                }

                int i_MonthTotal = dgvDsp.ColumnCount - 4;
                int RPTstatus = dgvDsp.ColumnCount - 3;
                int DirectMailsFlg = dgvDsp.ColumnCount - 2;

                // With 30 columns, columns 26, 27 and 28 keep their current read-only state, while
                // the month columns and column 29 follow the flag.
                for (int i = (int)EColumnConstructionLedger4e.MonthKindStart; i < dgvDsp.ColumnCount; i++)
                {
                    if ((i != i_MonthTotal) && (i != RPTstatus) && (i != DirectMailsFlg))
                    {
                        CurRow.Cells[i].ReadOnly = isReadOnlyFlg;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 配分率から金額を再計算する
        /// </summary>
        /// <param name="CurRow"></param>
        private void ReCalculateExpensess(DataGridViewRow CurRow)
        {
            // The amount is the header order price times the row's rate in cell 14 divided by 100,
            // truncated toward zero: 1,000,000 at 12.5 gives 125,000. The same amount goes to cell
            // 13, the first month column and the total column at ColumnCount-4, and the remaining
            // column is set to "0".
            try
            {
                int iSingleCost = CommonMotions.cnvInt(this.m_DspLabelCtrl[(int)ETitleRowFixedField4ce.Cc_Order_price].Text);
                double iRate = CommonMotions.cnvDouble(CurRow.Cells[14].Value);
                // The "#,#" format prints nothing for zero, so a zero rate or zero order price
                // leaves these cells as empty strings rather than "0".
                CurRow.Cells[13].Value = ((int)(iSingleCost * (iRate / 100))).ToString("#,#");
                CurRow.Cells[(int)EColumnConstructionLedger4e.MonthKindStart].Value = ((int)(iSingleCost * (iRate / 100))).ToString("#,#");
                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                int iTotalIdx = dgvDsp.ColumnCount - 4;
                CurRow.Cells[iTotalIdx].Value = ((int)(iSingleCost * (iRate / 100))).ToString("#,#");
                int iMinus = dgvDsp.ColumnCount - 3;
                CurRow.Cells[iMinus].Value = "0";
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 元工事（変動対象工事）関連の変動工事データが存在しているか？
        /// </summary>
        /// <returns></returns>
        private bool ExistFluctuationData()
        {
            // Returns true only when the count query succeeds and counts at least one row. A
            // failed query, a zero count or any exception gives false, and the connection is
            // closed in every case.
            IOConstructionLink conLinkSQL = new IOConstructionLink();
            try
            {
                string strSQL  = "" ;
                // The subquery collects the variable-construction codes that CONSTRUCTIONLINK
                // links to the current construction, joined with its PROCESSAPPROVAL rows of the
                // construction-budget approval kind. The order-number and status conditions are
                // appended after the subquery's closing parenthesis.
                strSQL += "SELECT COUNT(*) FROM CONSTRUCTIONBASEINFO" ;
                strSQL += " WHERE CONSTRUCTIONCODE" ;
                strSQL += " IN (SELECT A.FLUCTUATIONCODE" ;
                strSQL += " FROM CONSTRUCTIONLINK A, PROCESSAPPROVAL B";
                strSQL += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", this.m_ConstructionCode);
                strSQL += " AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE";
                strSQL += string.Format(" AND B.APPROVALCODE = {0})", (int)CommonDefine.ProcessKind.ConstructionBudget);
                strSQL += string.Format(" AND B.ORDERNO = {0}", CommonDefine.s_Default_OrderNo);
                // The excluded status value is looked up by its display label in
                // CommonDefine.ProjectsStatus. First throws if no entry carries that label, which
                // lands in the catch and yields false.
                strSQL += string.Format(" AND CONSTRUCTIONSTATUSFLG != {0}", CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key);
                ArrayList alRecodeSet = new ArrayList();
                if (!conLinkSQL.ExecuteReader(strSQL, ref alRecodeSet, true))
                {
                    return false;
                }
                // The count is read from the first column of the first returned record.
                if (CommonMotions.cnvInt(((object[])alRecodeSet[0])[0]) == 0)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                conLinkSQL.close();
                conLinkSQL = null;
            }
        }

        /// <summary>
        /// 下請 と 元請 再登録
        /// </summary>
        /// <returns></returns>
        private bool ReViewLedger4TAndPCost()
        {
            // Reloads the whole ledger through InitDataLoad and then sets m_bChengeAns to true.
            // The flag is set only if the reload did not throw, and false is returned only on an
            // exception.
            try
            {
                this.InitDataLoad();
                this.m_bChengeAns = true;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 変動工事追加
        /// </summary>
        /// <returns></returns>
        private bool AdditionLedgerData()
        {
            // The steps run in a fixed order because each builds on the grid left by the one
            // before. Settings and display objects are prepared, the screen is cleared, base info
            // and header are loaded, and the grid rows are cleared and refilled by InitDispData.
            // Only then are the rows of m_AddingConstrCode merged in.
            try
            {
                this.InitSettingLoad();
                this.SetDisplayObject();
                this.ClearDisplay();
                if (!this.GetBaseInfoData())
                {
                    return false;
                }
                if (!this.DispHeader())
                {
                    return false;
                }

                this.dgvAllDisplay.Rows.Clear();
                if (!this.InitDispData())
                {
                    return false;
                }
                // The first failing step returns false at once and skips the rest, leaving the
                // grid partly merged. SetAddData_Expeness and SetAddData_Construction also return
                // false when the variable construction has no lines for their groups, so such a
                // construction stops the addition here.
                if (!this.SetAddData_Expeness())
                {
                    return false;
                }
                if (!this.SetAddData_Construction())
                {
                    return false;
                }
                if (!this.SetAddData_OtherExpeness())
                {
                    return false;
                }
                if (!this.SetAddData_WorkingValue())
                {
                    return false;
                }

                // Totals are rebuilt only after every merge step, in the order all totals, billing
                // amount, current profit.
                this.CreateAllTotal(false);
                this.CalculateBillingAmount();
                this.CalculateCurrentProfit();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 変動の発注金額 を合算し、単体の工事金額として設定
        /// </summary>
        /// <returns></returns>
        private bool SetAddData_OrderPrice()
        {
            // Adds the OrdersDecisionPrice of the construction named by m_AddingConstrCode to the
            // order price shown in the header label. The sum is written back with a leading
            // backslash and thousands separators: if the label reads as 1,000,000 and the added
            // price is 250,000, it becomes \1,250,000. A failed select returns false without
            // touching the label.
            IOConstructionBaseInfo conBaseSQL = new IOConstructionBaseInfo();
            try
            {
                int iSingleCost = CommonMotions.cnvInt(this.m_DspLabelCtrl[(int)ETitleRowFixedField4ce.Cc_Order_price].Text);
                
                string strPrimaryKey = conBaseSQL.CreatePrimarykeyString(this.m_AddingConstrCode);
                ConstructionBaseInfo conBaseRec = new ConstructionBaseInfo();
                if (!conBaseSQL.SelectAction(strPrimaryKey, ref conBaseRec, true))
                {
                    return false;
                }
                // The decision price is cast to int, so any fractional part is dropped before the
                // addition.
                iSingleCost += (int)conBaseRec.OrdersDecisionPrice;
                this.m_DspLabelCtrl[(int)ETitleRowFixedField4ce.Cc_Order_price].Text = "\\" + iSingleCost.ToString("#,0");
                
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                conBaseSQL.close();
                conBaseSQL = null;
            }
        }

        /// <summary>
        /// SQLを作成
        /// </summary>
        /// <param name="ConstrCode"></param>
        /// <param name="strSQL"></param>
        private void CreateExpenessSQL(int ConstrCode, ref StringBuilder strSQL)
        {
            // Appends to the caller's builder without clearing it, so it expects an empty
            // StringBuilder. The select list order is fixed: 0 construction code, 1 decision
            // price, 2 component code, 3 rate, 4 execution amount, 5 CalcVal, 6 name.
            // SetAddData_Expeness reads each record by these positions.
            try
            {
                strSQL.Append("SELECT");
                strSQL.Append(" A.ConstructionCode");
                strSQL.Append(", B.OrdersDecisionPrice");
                strSQL.Append(", A.ComponentCode");
                strSQL.Append(", A.AmountConfigRate");                                      // AmountConfigRate： 配分率
                strSQL.Append(", A.ExecutionAmount");                                       // 実行金額
                // CalcVal is the order decision price times the rate percent, rounded to a whole
                // number: 2,000,000 at 3.5 gives 70,000.
                strSQL.Append(", ROUND(B.OrdersDecisionPrice * (A.AmountConfigRate / 100.0), 0) As CalcVal");
                strSQL.Append(", C.NameString");                                            // C部品名称
                strSQL.Append(" FROM CONSTRUCTIONBUDGETDETAIL A");                          // A工事予算テーブル詳細
                strSQL.Append(" Inner Join CONSTRUCTIONBUDGET As B");
                strSQL.Append("        On B.ConstructionCode = A.ConstructionCode");            // B工事予算
                // The inner join to divisionmaster keeps only detail lines whose component code
                // has a name under the LedgerExpensesKind division, so components without such a
                // name are not returned.
                strSQL.Append(" Inner Join divisionmaster As C");                           // C：部品名称を取得するため（工事部品マスター）
                strSQL.AppendFormat("  On C.DivisionCode = {0}", (int)CommonDefine.DivisionMaster.LedgerExpensesKind);    // 工事部品
                strSQL.Append("        And C.NameCode = A.ComponentCode");
                strSQL.AppendFormat(" Where A.ConstructionCode = {0}", ConstrCode);
                strSQL.AppendFormat(" AND A.GROUPCOUNT = {0}", (int)CONSTRUCTIONGROUPINFO.GROUP_APPORTIONEDEXPENSES);   // 普通経費 以外は表示しない
                strSQL.Append(" ORDER BY A.GroupCount ASC, A.LineCount ASC");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 変動の普通経費 追加工事
        /// </summary>
        /// <returns></returns>
        private bool SetAddData_Expeness()
        {
            // Merges the apportioned-expense budget lines of m_AddingConstrCode into the grid.
            // Each line's execution amount is added to the current month column of the existing
            // row with the same component code in cell 5, and that row's total is recomputed.
            // Lines with no matching row are handed to SetInitExpenses.
            IOConstructionBudgetDetail expensesSQL = new IOConstructionBudgetDetail();
            try
            {
                StringBuilder strSQL = new StringBuilder();

                // 工事コードを指定して処理（予算明細テーブルから）（レコードは複数あり）
                this.CreateExpenessSQL(this.m_AddingConstrCode, ref strSQL);

                ArrayList alRecodeSet = new ArrayList();
                if (!expensesSQL.ExecuteReader(strSQL.ToString(), ref alRecodeSet, true))
                {
                    return false;
                }
                if (alRecodeSet.Count < 1)
                {
                    // 追加する変動工事に普通経費が無ければ編集終了
                    return false;
                }

                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                int iGoupCount = (int)CONSTRUCTIONGROUPINFO.GROUP_APPORTIONEDEXPENSES;  // 普通経費
                int iSingleCost = CommonMotions.cnvInt(this.m_DspLabelCtrl[(int)ETitleRowFixedField4ce.Cc_Order_price].Text);
                // The target month column is MonthKindStart plus the month gap between the first
                // month header and the current month. The header text has 年 and 月 replaced by "/"
                // with "1" appended, forming a first-of-month date. If the first header is three
                // months before today, the amount lands in MonthKindStart+3. MonthDiff is
                // absolute, so a first header later than today also gives a positive offset.
                string strMonth = string.Format("{0}/{1}/1", System.DateTime.Now.Year, System.DateTime.Now.Month);
                int iMonth = (int)EColumnConstructionLedger4e.MonthKindStart + this.MonthDiff(CommonMotions.cnvDate(CommonMotions.cnvString(dgvDsp.Columns[(int)EColumnConstructionLedger4e.MonthKindStart].HeaderCell.Value).Replace("年", "/").Replace("月", "/") + "1"), CommonMotions.cnvDate(strMonth));
                int iTotalIdx = dgvDsp.ColumnCount - 4;
                // The search starts at the expense anchor m_CostsRowCount[0] and scans to the last
                // grid row, matching on group id and component code. The first match takes the
                // amount and ends the scan, so a later duplicate row never receives it.
                int iRow = this.m_CostsRowCount[0];
                bool blBasStatus = false;
                int curRow = 0;

                foreach (object[] AllData in alRecodeSet)
                {
                    blBasStatus = false;
                    int iCompanyCode = CommonMotions.cnvInt(AllData[2]);
                    int iAmount = CommonMotions.cnvInt(AllData[4]);

                    for (int Cnt = iRow; Cnt < dgvDsp.RowCount; Cnt++)
                    {
                        DataGridViewRow dgvRow = dgvDsp.Rows[Cnt];
                        // 対象工種判断 START
                        if (CommonMotions.cnvInt(dgvRow.Cells[(int)EColumnConstructionLedger4e.GroupId].Value) == iGoupCount
                            && CommonMotions.cnvInt(dgvRow.Cells[5].Value) == iCompanyCode)
                        {
                            int monthTotal = CommonMotions.cnvInt(dgvRow.Cells[iMonth].Value);
                            monthTotal += iAmount;
                            // The "#,#" format leaves the cell empty when the sum is zero.
                            dgvRow.Cells[iMonth].Value = monthTotal.ToString("#,#");

                            // 合計金額再計算  START
                            int totalCost = 0;
                            // The row total is rebuilt from every month cell before ColumnCount-4
                            // rather than incremented by iAmount, so it equals the sum of the
                            // month cells after this merge.
                            for (int colId = (int)EColumnConstructionLedger4e.MonthKindStart; colId < iTotalIdx; colId++)
                            {
                                totalCost += CommonMotions.cnvInt(dgvRow.Cells[colId].Value);
                            }
                            dgvRow.Cells[iTotalIdx].Value = totalCost.ToString("#,#");
                            // 合計金額再計算  END

                            blBasStatus = true; 

                            // curRow counts the lines handled and is passed by reference to
                            // SetInitExpenses, which may also advance it when it adds rows.
                            curRow++;
                            break;
                        }
                        // 対象工種判断 END
                    }

                    // 対象工事があならない場合の処理 START
                    if (blBasStatus == false)
                    {
                        this.SetInitExpenses(AllData, ref curRow);
                    }
                    // 対象工事があならない場合の処理 END
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                expensesSQL.close();
                expensesSQL = null;
            }
        }

        /// <summary>
        /// 月差を計算する
        /// </summary>
        /// <param name="dTime1"></param>
        /// <param name="dTime2"></param>
        /// <returns></returns>
        private int MonthDiff(DateTime dTime1, DateTime dTime2)
        {
            // Counts whole calendar months between the two dates in either order, ignoring days.
            // The earlier date's month is subtracted from the later one's, plus 12 per year of
            // difference. November of one year and February of the next give 2 + 12 - 11 = 3; two
            // dates in the same month give 0.
            DateTime dMinTime = DateTime.MinValue;
            DateTime dMaxTime = DateTime.MaxValue;

            if (dTime1 < dTime2)
            {
                dMinTime = dTime1;
                dMaxTime = dTime2;
            }
            else
            {
                dMinTime = dTime2;
                dMaxTime = dTime1;
            }

            return dMaxTime.Month + (dMaxTime.Year - dMinTime.Year) * 12 - dMinTime.Month;
        }

        /// <summary>
        /// 変動の工事Ｆ追加
        /// </summary>
        /// <returns></returns>
        private bool SetAddData_Construction()
        {
            // Adds the products-arrangement, labor-cost and cooperation-company budget lines of
            // m_AddingConstrCode as new rows after the existing products-arrangement rows. Before
            // that it refreshes the construction rate of those existing rows. An empty result
            // returns false, which stops AdditionLedgerData.
            IOConstructionBudgetDetail expensesSQL = new IOConstructionBudgetDetail();
            try
            {
                // 工事コードを指定して処理（予算明細テーブルから）
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(expensesSQL.CreatePrimarykeyString(this.m_AddingConstrCode, 0, 0, ""));
                strSQL.AppendFormat(" AND (GROUPCOUNT = {0}", (int)CONSTRUCTIONGROUPINFO.GROUP_PRODUCTSARRANGEMENT);
                strSQL.AppendFormat(" OR GROUPCOUNT = {0}", (int)CONSTRUCTIONGROUPINFO.GROUP_LABORCOST);
                strSQL.AppendFormat(" OR GROUPCOUNT = {0})", (int)CONSTRUCTIONGROUPINFO.GROUP_CONSTRUCTIONCOOPERATIONCOMPANY);
                strSQL.Append(" ORDER BY GroupCount ASC, LineCount ASC");
                List<ConstructionBudgetDetail> expList = new List<ConstructionBudgetDetail>();
                if (!expensesSQL.SelectAction(strSQL.ToString(), ref expList, true))
                {
                    return false;
                }
                if (expList.Count == 0)
                {
                    return false;
                }

                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                int iGoupCount = (int)CONSTRUCTIONGROUPINFO.GROUP_PRODUCTSARRANGEMENT;
                int iDataNo = 0;
                int iRow = this.m_CostsRowCount[1];

                // 累積額をリセットする ST
                int iSortRank = -1;
                // src holds every products-arrangement row in the grid and is used only for its
                // highest SortRank, so the new rows continue numbering from that maximum plus one.
                // If no such row exists, Max on the empty sequence throws and the catch returns
                // false.
                DataGridViewRow[] src = this.dgvAllDisplay.Rows.Cast<DataGridViewRow>().Where(x => CommonMotions.cnvInt(x.Cells[(int)EColumnConstructionLedger4e.GroupId].Value) == (int)CONSTRUCTIONGROUPINFO.GROUP_PRODUCTSARRANGEMENT).ToArray();
                // From the anchor m_CostsRowCount[1], the loop walks the contiguous run of
                // products-arrangement rows, recomputing each rate from its real amount. It stops
                // at the first row of another group. iSortRank ends at the last row of the run, or
                // stays -1 when the anchor row already belongs to another group.
                for (int l = iRow; l < this.dgvAllDisplay.RowCount; l++)
                {
                    DataGridViewRow Dr = this.dgvAllDisplay.Rows[l];

                    if (CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.GroupId].Value) !=
                        (int)CONSTRUCTIONGROUPINFO.GROUP_PRODUCTSARRANGEMENT)
                    {
                        break;
                    }

                    double riAmount = CommonMotions.cnvDouble(Dr.Cells[(int)EColumnConstructionLedger4e.RealAmount].Value);

                    Dr.Cells[(int)EColumnConstructionLedger4e.ConstructionRate].Value = this.CalculattionPercent(riAmount).ToString("0.00");
                    iSortRank = l;
                }

                int iSortRank1 = src.Max(y => CommonMotions.cnvInt(y.Cells[(int)EColumnConstructionLedger4e.SortRank].Value)) + 1;

                int iLineNo = 1;
                // The first new row goes right after the run. With a run ending at row 20,
                // CreateNewLine is asked for row 21, and each later line goes one row further
                // down.
                iSortRank += 1;

                foreach (ConstructionBudgetDetail conBudgetDetailRec in expList)
                {
                    // CreateNewLine takes the position by reference, and the row is then read at
                    // that same index, so each inserted row is filled in place.
                    this.dgvAllDisplay.CreateNewLine(ref iSortRank);

                    DataGridViewRow Dr = dgvDsp.Rows[iSortRank];
                    // Every new row gets the products-arrangement group in cells 0 and 4, numbered
                    // group-1, group-2 and so on, whichever of the three queried groups the line
                    // came from. Cell 25 records the source construction code.
                    Dr.Cells[0].Value = string.Format("{0}-{1}", iGoupCount, ++iDataNo);
                    Dr.Cells[2].Value = "*";			                                    // 該当工事での追加を意味する（変動とかではない）
                    Dr.Cells[4].Value = iGoupCount;                                         // Groupcount
                    Dr.Cells[7].Value = conBudgetDetailRec.FirstString;
                    Dr.Cells[8].Value = conBudgetDetailRec.SecondString;
                    Dr.Cells[(int)EColumnConstructionLedger4e.CompanyType].Value = conBudgetDetailRec.CompanyType;
                    Dr.Cells[10].Value = conBudgetDetailRec.CompanyCode;
                    Dr.Cells[11].Value = conBudgetDetailRec.CompanyName;
                    Dr.Cells[12].Value = conBudgetDetailRec.EstimatePrice.ToString("#,0");      // EstimatePrice
                    Dr.Cells[13].Value = conBudgetDetailRec.ExecutionAmount.ToString("#,0");    // ExecutionAmount
                    Dr.Cells[(int)EColumnConstructionLedger4e.ConstructionRate].Value = this.CalculattionPercent(conBudgetDetailRec.ExecutionAmount).ToString("0.00");    // AmountConfigRate
                    Dr.Cells[25].Value = this.m_AddingConstrCode;
                    Dr.Cells[19].Value = "1";
                    Dr.Cells[(int)EColumnConstructionLedger4e.LineCount].Value = iLineNo;
                    Dr.Cells[28].Value = 0;
                    Dr.Cells[(int)EColumnConstructionLedger4e.SortRank].Value = iSortRank1++;

                    // 請求合計 = 対象年月の請求金額
                    int iColumnIndex = dgvDsp.ColumnCount - 4;
                    Dr.Cells[iColumnIndex].Value = "0";

                    // 請求残額 = 工事経費 - 請求合計
                    int iColumnIndex1 = dgvDsp.ColumnCount - 3;
                    Dr.Cells[iColumnIndex1].Value = conBudgetDetailRec.ExecutionAmount.ToString("#,0");

                    Dr.Cells[16].Value = "0";
                    Dr.Cells[17].Value = "0";
                    Dr.Cells[18].Value = "0";
                    // iSortRank moves past the row just filled, keeping the new rows in budget
                    // order. The insertions shift every anchor below them, which is why
                    // SetCostsRowCount runs once all lines are in.
                    iSortRank++;
                }

                // 資金の部の行番号更新
                this.SetCostsRowCount();

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                expensesSQL.close();
                expensesSQL = null;
            }
        }

        /// <summary>
        /// 変動の工種による工事Ｆ 以外の金額反映
        /// </summary>
        /// <returns></returns>
        private bool SetAddData_OtherExpeness()
        {
            // Adds the single budget line of groups 7, material cost, 6, 8, 9 and 10 to their
            // anchor rows, in that order. The first group that fails stops the chain, and the
            // groups after it are not added.
            try
            {
                if (!this.SetAddData_ConstructionBudget(7))
                {
                    return false;
                }
                // 購入費
                if (!this.SetAddData_ConstructionBudget((int)CONSTRUCTIONGROUPINFO.GROUP_MATERIALCOST))
                {
                    return false;
                }
                if (!this.SetAddData_ConstructionBudget(6))
                {
                    return false;
                }
                if (!this.SetAddData_ConstructionBudget(8))
                {
                    return false;
                }
                if (!this.SetAddData_ConstructionBudget(9))
                {
                    return false;
                }
                if (!this.SetAddData_ConstructionBudget(10))
                {
                    return false;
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
        /// 変動の購入費 センタ金額
        /// </summary>
        /// <returns></returns>
        private bool SetAddData_PurchaseCosts()
        {
            // Sums estimate, execution amount and rate over the material-cost budget lines of
            // m_AddingConstrCode. The estimate and execution sums are added to the material anchor
            // row, and its construction rate is recomputed from the new execution total. No record
            // returns true without a change, and a failed query returns false.
            IOConstructionBudgetDetail PCostSQL = new IOConstructionBudgetDetail();
            try
            {
                string strSQL = "SELECT SUM(ESTIMATEPRICE), SUM(EXECUTIONAMOUNT), SUM(AMOUNTCONFIGRATE) FROM CONSTRUCTIONBUDGETDETAIL";
                strSQL += PCostSQL.CreatePrimarykeyString(this.m_AddingConstrCode, 0, 0, "");
                strSQL += string.Format(" AND GROUPCOUNT = {0}", (int)CONSTRUCTIONGROUPINFO.GROUP_MATERIALCOST);

                ArrayList alRecodeSet = new ArrayList();
                if (!PCostSQL.ExecuteReader(strSQL, ref alRecodeSet, true))
                {
                    return false;
                }
                if (alRecodeSet.Count == 0)
                {
                    return true;
                }

                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                object[] arrValue = (object[])alRecodeSet[0];
                int iRow = this.m_CostsRowCount[(int)EGoup4CE.Material];

                DataGridViewRow Dr = dgvDsp.Rows[iRow];
                // Grid values and sums are converted to int before adding. An existing real amount
                // of 800,000 plus a summed 150,000 gives 950,000, written back as "950,000".
                int[] iVal = {
                                 CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.EstimatedAmount].Value) + CommonMotions.cnvInt(arrValue[0])
                                 , CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.RealAmount].Value) + CommonMotions.cnvInt(arrValue[1])
                                 , CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.ConstructionRate].Value) + CommonMotions.cnvInt(arrValue[2])
                             };

                Dr.Cells[(int)EColumnConstructionLedger4e.EstimatedAmount].Value = iVal[0].ToString("#,0");
                Dr.Cells[(int)EColumnConstructionLedger4e.RealAmount].Value = iVal[1].ToString("#,0");
                Dr.Cells[(int)EColumnConstructionLedger4e.ConstructionRate].Value = this.CalculattionPercent(iVal[1]).ToString("0.00");

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                PCostSQL.close();
                PCostSQL = null;
            }
        }

        /// <summary>
        /// Adds the estimate and execution amount of one budget line of the given group from
        /// m_AddingConstrCode to that group's anchor row, then recomputes the row's rate. A missing
        /// line returns false. Groups 6 to 10 and material cost map to fixed m_CostsRowCount slots.
        /// Any other group leaves the row index at -1, so the row lookup throws and the catch
        /// returns false. A row with real amount 800,000 and a line of 200,000 ends at 1,000,000.
        /// </summary>
        private bool SetAddData_ConstructionBudget(int GroupNo)
        {
            IOConstructionBudgetDetail expensesSQL = new IOConstructionBudgetDetail();
            try
            {
                // 工事コードを指定して処理（予算明細テーブルから）
                string strSQL = expensesSQL.CreatePrimarykeyString(this.m_AddingConstrCode, 0, 0, "");
                strSQL += string.Format(" AND GROUPCOUNT = {0}", GroupNo);
                strSQL += " ORDER BY LineCount ASC";

                ConstructionBudgetDetail conBudgetDetailRec = new ConstructionBudgetDetail();
                if (!expensesSQL.SelectAction(strSQL, ref conBudgetDetailRec, true))
                {
                    return false;
                }

                int iRow = -1;
                switch (GroupNo)
                {
                    case 6:
                        iRow = this.m_CostsRowCount[3];
                        break;
                    case (int)CONSTRUCTIONGROUPINFO.GROUP_MATERIALCOST: // 購入費
                        iRow = this.m_CostsRowCount[(int)EGoup4CE.Material];
                        break;
                    case 7:
                        iRow = this.m_CostsRowCount[4];
                        break;
                    case 8:
                        iRow = this.m_CostsRowCount[5];
                        break;
                    case 9:
                        iRow = this.m_CostsRowCount[6];
                        break;
                    case 10:
                        iRow = this.m_CostsRowCount[7];
                        break;
                }

                DataGridViewRow Dr = this.dgvAllDisplay.Rows[iRow];
                int[] iVal = { CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.EstimatedAmount].Value) + (int)conBudgetDetailRec.EstimatePrice, CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.RealAmount].Value) + (int)conBudgetDetailRec.ExecutionAmount };

                Dr.Cells[(int)EColumnConstructionLedger4e.EstimatedAmount].Value = iVal[0].ToString("#,0");
                Dr.Cells[(int)EColumnConstructionLedger4e.RealAmount].Value = iVal[1].ToString("#,0");
                Dr.Cells[(int)EColumnConstructionLedger4e.ConstructionRate].Value = this.CalculattionPercent(iVal[1]).ToString("0.00");
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                expensesSQL.close();
                expensesSQL = null;
            }
        }

        /// <summary>
        /// Reads the budget header of m_AddingConstrCode for its salary flags and days and adds the
        /// personnel title row for block 4. It then merges the GROUP_OFFICIAL,
        /// GROUP_NONPERMANENTEMPLOYEE and GROUP_OTHERPERMANENTEMPLOYEE labor lines in that order.
        /// Each call gets the next data number, so rows newly inserted for them are numbered 4-1,
        /// 4-2 and 4-3. A failed header read or a failed labor step returns false.
        /// </summary>
        private bool SetAddData_WorkingValue()
        {
            IOConstructionBudget conBudgetSQL = new IOConstructionBudget();
            try
            {
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(conBudgetSQL.CreatePrimarykeyString(this.m_AddingConstrCode));

                ConstructionBudget conBudgetRec = new ConstructionBudget();
                if (!conBudgetSQL.SelectAction(strSQL.ToString(), ref conBudgetRec, true))
                {
                    return false;
                }

                int iBlockNo = 4;
                int iDataNo = 1;
                this.CreateTitleRow(iBlockNo, s_PersonnelExpensesGroup);

                // 労務費出力(常用／常用外／役員) 
                if (SetAddData_AddWorkingRow(
                    iBlockNo,
                    (int)CONSTRUCTIONGROUPINFO.GROUP_OFFICIAL,
                    iDataNo++,
                    conBudgetRec
                    ) == false)
                {
                    return false;
                }

                if (SetAddData_AddWorkingRow(
                    iBlockNo,
                    (int)CONSTRUCTIONGROUPINFO.GROUP_NONPERMANENTEMPLOYEE,
                    iDataNo++,
                    conBudgetRec
                    ) == false)
                {
                    return false;
                }

                if (SetAddData_AddWorkingRow(
                    iBlockNo,
                    (int)CONSTRUCTIONGROUPINFO.GROUP_OTHERPERMANENTEMPLOYEE,
                    iDataNo++,
                    conBudgetRec
                    ) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                conBudgetSQL.close();
                conBudgetSQL = null;
            }
        }

        /// <summary>
        /// Merges one labor budget line of m_AddingConstrCode into the grid. It either adds the
        /// line's amounts and salary days to an existing row for the same company, or inserts a new
        /// row at the end of that group's rows. It then refreshes the anchors with
        /// SetCostsRowCount. A group with no budget line returns true, so a missing labor group
        /// does not stop the addition.
        /// </summary>
        private bool SetAddData_AddWorkingRow(int BlockNo, int GroupNo, int DataNo, ConstructionBudget BudgetRec)
        {
            IOConstructionBudgetDetail expensesSQL = new IOConstructionBudgetDetail();
            try
            {
                // 工事コードを指定して処理（予算明細テーブルから）
                StringBuilder strSQL = new StringBuilder();
                strSQL.Append(expensesSQL.CreatePrimarykeyString(this.m_AddingConstrCode, 0, 0, ""));
                strSQL.Append(string.Format(" AND GROUPCOUNT = {0}", GroupNo));
                strSQL.Append(" ORDER BY LineCount ASC");

                ConstructionBudgetDetail conBudgetDetailRec = new ConstructionBudgetDetail();
                if (!expensesSQL.SelectAction(strSQL.ToString(), ref conBudgetDetailRec, true))
                {
                    return true;
                }

                int iRow = -1;
                // The budget group is translated to its display group id and anchor row, and
                // SetFirstStringName sets the record's first string for that id. A group outside
                // the three cases gets id 0 and keeps row -1.
                switch (GroupNo)
                {
                    case (int)CONSTRUCTIONGROUPINFO.GROUP_OFFICIAL: 
                        // 常用
                        iRow = this.m_CostsRowCount[(int)EGoup4CE.LPm];
                        GroupNo = (int)EGroup4AddCE.LaborCstPm;
                        this.SetFirstStringName(GroupNo, ref conBudgetDetailRec);
                        break;
                    case (int)CONSTRUCTIONGROUPINFO.GROUP_NONPERMANENTEMPLOYEE: 
                        // 常用外
                        iRow = this.m_CostsRowCount[(int)EGoup4CE.LPtm];
                        GroupNo = (int)EGroup4AddCE.LaborCstPtm;
                        this.SetFirstStringName(GroupNo, ref conBudgetDetailRec);
                        break;
                    case (int)CONSTRUCTIONGROUPINFO.GROUP_OTHERPERMANENTEMPLOYEE: 
                        // 役員
                        iRow = this.m_CostsRowCount[(int)EGoup4CE.LP];
                        GroupNo = (int)EGroup4AddCE.LaborCstP;
                        this.SetFirstStringName(GroupNo, ref conBudgetDetailRec);
                        break;
                    default:
                        GroupNo = 0;
                        break;
                }
                
                // 既存（固定）データ内に存在するか？
                bool blBSataus = false;
                DataGridViewEX dgvDsp = this.dgvAllDisplay;
                // The search walks the contiguous rows of the display group from its anchor and
                // stops at a matching company code or at the first row of another group. iRow
                // tracks the position, so it ends on the matching row or on the row just past the
                // group, which is where a new row is inserted.
                for (int iCheckRow = iRow; iCheckRow < dgvDsp.RowCount; iCheckRow++)
                {
                    DataGridViewRow CurRow = dgvDsp.Rows[iCheckRow];
                    if (CommonMotions.cnvInt(CurRow.Cells[(int)EColumnConstructionLedger4e.GroupId].Value) != GroupNo)
                    {
                        break;
                    }

                    if (CommonMotions.cnvInt(CurRow.Cells[(int)EColumnConstructionLedger4e.CompanyCode].Value) == conBudgetDetailRec.CompanyCode)
                    {
                        blBSataus = true;
                        break;
                    }

                    iRow++;
                }

                // 工事コードに設定されている出力指定を取得
                int iEmployee = 0;
                int iPayment = 0;
                // LaborCstPm takes I_SalaryFlg and I_SalaryDays, LaborCstPtm takes the A_ pair,
                // and LaborCstP takes the unprefixed pair. Any other id leaves both values at 0.
                switch (GroupNo)
                {
                    case (int)EGroup4AddCE.LaborCstPm:
                        iEmployee = BudgetRec.I_SalaryFlg;
                        iPayment = BudgetRec.I_SalaryDays;
                        break;
                    case (int)EGroup4AddCE.LaborCstPtm:
                        iEmployee = BudgetRec.A_SalaryFlg;
                        iPayment = BudgetRec.A_SalaryDays;
                        break;
                    case (int)EGroup4AddCE.LaborCstP:
                        iEmployee = BudgetRec.SalaryFlg;
                        iPayment = BudgetRec.SalaryDays;
                        break;
                }

                int iUiLineNo = 1;

                // 既存の行ならば見積・実行金額を加算する
                if (blBSataus == true)
                {
                    DataGridViewRow Dr = dgvDsp.Rows[iRow];
                    int iNum = CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.EmployeeDiv].Value);
                    // The existing row's EmployeeDiv decides how the incoming flag merges. A
                    // NoEnter row changes nothing. A No39 row adds the incoming days into Wd39
                    // only when the incoming flag is also No39, keeps Wd39 for NoEnter or Siwake,
                    // and clears it for any other value. A Siwake row switches to No39 and adds
                    // the days when the incoming flag is NoEnter or No39. Example: a No39 row with
                    // Wd39 = 10 and incoming No39 with 5 days ends at 15.
                    switch (iNum)
                    {
                        // 当該行が指定なしの場合
                        case (int)EWd.NoEnter:
                            break;
                        // 当該行が39Aの場合
                        case (int)EWd.No39:
                            switch (iEmployee)
                            {
                                // 39Aから指定なしに変更
                                case (int)EWd.NoEnter:
                                    break;
                                // 39Aから源泉に変更
                                case (int)EWd.Siwake:
                                    break;
                                // 39Aに変更無し
                                case (int)EWd.No39:
                                    int iAddWd39 = iPayment + CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.Wd39].Value);
                                    Dr.Cells[(int)EColumnConstructionLedger4e.Wd39].Value = iAddWd39;
                                    break;
                                default:
                                    Dr.Cells[(int)EColumnConstructionLedger4e.Wd39].Value = "";
                                    break;
                            }
                            break;
                        // 当該行が源泉の場合
                        case (int)EWd.Siwake:
                            switch (iEmployee)
                            {
                                // 源泉から指定なし・39Aに変更
                                case (int)EWd.NoEnter:
                                case (int)EWd.No39:
                                    int iAddWd39 = iPayment + CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.Wd39].Value);
                                    Dr.Cells[(int)EColumnConstructionLedger4e.Wd39].Value = iAddWd39;

                                    Dr.Cells[(int)EColumnConstructionLedger4e.EmployeeDiv].Value = (int)EWd.No39;
                                    break;
                            }
                            break;
                    }

                    // The matched row records the added construction code in GoupCountSub and
                    // accumulates the estimate and execution amounts. Its month, total and
                    // remaining columns are not recalculated here.
                    Dr.Cells[(int)EColumnConstructionLedger4e.GoupCountSub].Value = this.m_AddingConstrCode;
                    int iTotal = CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.EstimatedAmount].Value) + (int)conBudgetDetailRec.EstimatePrice;
                    int iRTotal = CommonMotions.cnvInt(Dr.Cells[(int)EColumnConstructionLedger4e.RealAmount].Value) + (int)conBudgetDetailRec.ExecutionAmount;
                    Dr.Cells[(int)EColumnConstructionLedger4e.EstimatedAmount].Value = iTotal.ToString("#,0");
                    Dr.Cells[(int)EColumnConstructionLedger4e.RealAmount].Value = iRTotal.ToString("#,0");
                }
                else    // 既存データで無いとき
                {
                    // A new row is built as an object array as wide as the grid, so unset columns
                    // stay null. Cells 22 and 23 carry the salary flag and days, the total starts
                    // at "0", and the remaining column equals the execution amount.
                    object[] oValue = new object[dgvDsp.Columns.Count];
                    oValue[0] = string.Format("{0}-{1}", BlockNo, DataNo);  /*番号*/
                    oValue[2] = "*";
                    oValue[4] = GroupNo;
                    oValue[7] = conBudgetDetailRec.FirstString;
                    oValue[8] = conBudgetDetailRec.SecondString;
                    oValue[9] = conBudgetDetailRec.CompanyType;
                    oValue[10] = conBudgetDetailRec.CompanyCode;
                    oValue[11] = conBudgetDetailRec.CompanyName;
                    oValue[12] = conBudgetDetailRec.EstimatePrice.ToString("#,0");       // EstimatePrice
                    oValue[13] = conBudgetDetailRec.ExecutionAmount.ToString("#,0");    // ExecutionAmount
                    oValue[14] = conBudgetDetailRec.AmountConfigRate.ToString("0.00");  // AmountConfigRate
                    oValue[19] = "1";
                    oValue[21] = iUiLineNo;
                    oValue[22] = iEmployee;
                    oValue[23] = iPayment;
                    oValue[25] = this.m_AddingConstrCode;
                    int iColumnIndex = dgvDsp.ColumnCount - 4;
                    oValue[iColumnIndex] = "0";
                    int iColumnIndex1 = dgvDsp.ColumnCount - 3;
                    oValue[iColumnIndex1] = conBudgetDetailRec.ExecutionAmount.ToString("#,0");
                    oValue[16] = "0";
                    oValue[17] = "0";
                    oValue[18] = "0";

                    // Inserting at iRow places the new row just after the existing rows of its
                    // group and pushes every later row down by one.
                    dgvDsp.Rows.Insert(iRow, oValue);
                }

                // 資金の部の行番号更新
                this.SetCostsRowCount();
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                expensesSQL.close();
                expensesSQL = null;
            }
        }
    }
}
