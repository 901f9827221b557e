/*
 * Builds the lower groups of the budget grid dgvAllDisplay, group by group. Most methods read
 * estimate rows from the database through an IO class, wrap each row in an EstimateBudgetDetail
 * tagged with a group number, add it with DisplayGridData under a running line number, add up the
 * prices, and finish with a title-named total line from CreateTotalLine. They share the
 * construction code, the component and item codes in m_CommonCosts, the GroupTitle texts and the
 * grid itself. Rows are only appended, so several methods treat RowCount - 1 as the row just
 * added, and the calculated rows keep their index in m_CommonItemLine, m_FieldItemLine and
 * m_UsualItemLine. Errors are logged and not rethrown, and the IO objects are closed in finally
 * blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;
using ProcessManagement.Forms.CustomControls;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    ///工事予算書画面表示
    /// </summary>
    public partial class FrmEstimateBudget : Form
    {
        /// <summary>
        /// 自社工事の場合は外部工事金額を表示しない
        /// </summary>
        private void GetEstimateDataMyConstruction()
        {
            // The reader is created before the try so that the finally block can reach it and
            // close it whichever way the method ends.
            IOEstimateDataDetail data = new IOEstimateDataDetail();
            try
            {
                // 自社工事
                StringBuilder strSql = new StringBuilder();
                // The loop below reads the columns by position: 0 is the component name, 1 the
                // item name, 2 the summed line total, 3 the component code and 4 the item code.
                strSql.Append("SELECT B.COMPONENTNAME,A.ITEMNAME,SUM(A.LINETOTAL),A.COMPONENTCODE,A.ITEMCODE");
                strSql.Append(" FROM ESTIMATEDATADETAIL A, COMPONENTMASTER B");
                // The construction code is formatted straight into the SQL text, and so are the
                // other codes below.
                strSql.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // The common temporary component is left out here; SetCommonTemporary and
                // SetPublicCommonTemporary read that component into their own groups.
                strSql.AppendFormat(" AND A.COMPONENTCODE != {0}", m_CommonCosts.CommonTemporyPublic);
                // Only rows with MYEXPENSESFLG 0 are summed.
                strSql.Append(" And A.MYEXPENSESFLG = 0");
                // The company code must equal the key of the second entry of s_AmountMoney.
                strSql.AppendFormat(" And A.COMPANYCODE = {0}", CommonDefine.s_AmountMoney[1].Key);
                // This join sits in the WHERE clause, so detail rows whose component code has no
                // COMPONENTMASTER row drop out of the sums.
                strSql.Append(" And A.COMPONENTCODE = B.COMPONENTCODE");
                // PageCount is part of the grouping, so the same component and item on different
                // pages gives separate rows, each with its own sum.
                strSql.Append(" GROUP BY B.COMPONENTNAME, A.COMPONENTCODE, A.ITEMNAME, A.ITEMCODE, A.PageCount");
                // Sorting on component code first keeps each component's rows together, which the
                // chkVlu test in the loop needs so that the name is shown once per component.
                strSql.Append(" ORDER BY A.COMPONENTCODE, A.ITEMCODE, A.PAGECOUNT");
                ArrayList reList = new ArrayList();
                // ExecuteReader fills reList with one object array per row. When the read fails or
                // gives no rows, nothing is added: no blank line, no title and no total.
                if (!data.ExecuteReader(strSql.ToString(), ref reList, true)) return;
                if (reList.Count == 0) return;

                // 2行目以上が有ったら１行空白を入れる
                if (this.dgvAllDisplay.RowCount > 2) InsertBlankLine(1);
                // The group 2 title goes in before the first data row of the group.
                DispTitle(GroupTitle[2], 1);

                // chkVlu holds the component code of the previous row. It starts at 0, so the
                // first row shows its name unless its own component code is 0.
                int chkVlu = 0;
                double dblValu = 0.0;
                double sumEsmTotal = 0.0;
                string strCell1 = string.Empty;
                string strCell2 = string.Empty;
                int ItemCode = 0;
                // Line numbers start at 1 inside each group. The other methods follow the same
                // rule.
                int grdLin = 1;

                foreach (object[] data1 in reList)
                {
                    int compCode = CommonMotions.cnvInt(data1[3]);
                    // The component name is shown only on the first row of each component code;
                    // strCell1 is cleared after every row so later rows of that component leave it
                    // blank.
                    if (chkVlu != compCode)
                    {
                        // A null component name leaves strCell1 empty, because it was cleared
                        // after the previous row.
                        if (!CommonMotions.chkObjectIsNull(data1[0]))
                        {
                            strCell1 = data1[0].ToString();
                        }
                        chkVlu = compCode;
                    }
                    // strCell2 is not cleared between rows, so a null item name repeats the name
                    // of the row before.
                    if (!CommonMotions.chkObjectIsNull(data1[1]))
                    {
                        strCell2 = data1[1].ToString().Trim();
                    }
                    // The summed total goes through CommonMotions.cnvInt before it is stored as a
                    // double.
                    dblValu = CommonMotions.cnvInt(data1[2]);
                    ItemCode = CommonMotions.cnvInt(data1[4]);
                    EstimateBudgetDetail listData = new EstimateBudgetDetail();
                    // GroupCount 2 matches the GroupTitle index used for the title and the total.
                    listData.GroupCount = 2;
                    listData.ComponentCode = compCode;
                    listData.ItemCode = ItemCode;
                    listData.FirstString = strCell1;
                    listData.SecondString = strCell2;
                    listData.EstimatePrice = dblValu;
                    // Estimate and negotiation prices start equal. The same total is passed for
                    // both columns of the total line.
                    listData.NegotiationPrice = dblValu;

                    // grdLin numbers the rows within this group, starting at 1.
                    this.DisplayGridData(grdLin++, listData);
                    // The running sum covers only the rows shown, and it feeds the group total
                    // below.
                    sumEsmTotal += dblValu;
                    strCell1 = string.Empty;
                }

                // 外部工事合計
                string groupTotalName = GroupTitle[2] + s_TotaFixlName;

                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, sumEsmTotal, sumEsmTotal, 1, 2);

            }
            catch (Exception exp)
            {
                // When an exception is caught after some rows are added, those rows stay in the
                // grid without a total line.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // Runs on the early returns too, so the reader is always closed.
                data.close();
                // Clearing the local reference has no effect beyond this method.
                data = null;
            }
        }

        /// <summary>
        /// 仮設諸経費
        /// </summary>
        private void SetCommonTemporary()
        {
            // Both IO objects are created before the try so that the finally block closes both.
            IOEstimateDataDetail data = new IOEstimateDataDetail();
            IOMConstructionItem dataItem = new IOMConstructionItem();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Only the condition and the order are built here. SelectAction takes this text
                // and fills reList with EstimateDataDetail objects.
                strSql.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}"
                    , m_ConstructionCode);
                strSql.AppendFormat(" AND COMPONENTCODE = {0}"
                    , m_CommonCosts.CommonTemporyPublic);
                // Rows with company code 0 are excluded from this group.
                strSql.Append(" AND COMPANYCODE != 0");
                // Page then line order keeps the rows in the order they have in the estimate.
                strSql.Append(" ORDER BY PageCount, LineCount");
                List<EstimateDataDetail> reList = new List<EstimateDataDetail>();
                // 見積データ明細表読み込み
                if (!data.SelectAction(strSql.ToString(), ref reList, true)) return;
                // On a failed read or an empty result the group is skipped, including its blank
                // lines and title.
                if (reList.Count == 0) return;

                // 仮設諸経費表示
                InsertBlankLine(2);
                // The title uses GroupTitle[3], the same title SetPublicCommonTemporary uses.
                DispTitle(GroupTitle[3], 1);
                double dblValu = 0;
                int grdLin = 1;

                foreach (EstimateDataDetail data1 in reList)
                {
                    // 定型項目ビューワ(DataGridViewEX)データ作成・表示
                    EstimateBudgetDetail eBuDetail = new EstimateBudgetDetail();
                    // Each row is tagged as group 3, and its component code is fixed to the common
                    // temporary component, which matches the query filter.
                    eBuDetail.GroupCount = 3;
                    eBuDetail.ComponentCode = m_CommonCosts.CommonTemporyPublic;
                    eBuDetail.ItemCode = data1.ItemCode;
                    eBuDetail.FirstString = data1.ItemName;
                    // The stored line total is used as is for both prices.
                    eBuDetail.EstimatePrice = data1.LineTotal;
                    eBuDetail.NegotiationPrice = data1.LineTotal;

                    DisplayGridData(grdLin++, eBuDetail);
                    // dblValu is the group total here, not a per-row value.
                    dblValu += data1.LineTotal;
                }

                // 仮設諸経費合計
                string groupTotalName = GroupTitle[3] + s_TotaFixlName;
                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, dblValu, dblValu, 1, 3);

            }
            catch (Exception exp)
            {
                // Errors are logged with the method name and message only. The caller carries on
                // with the rest of the grid.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // The reader and the item IO object are closed in the order they were created.
                data.close();
                data = null;
                dataItem.close();
                dataItem = null;
            }
        }

        /// <summary>
        /// 共通仮設　共通分設定
        /// </summary>
        private void SetPublicCommonTemporary()
        {
            IOEstimateDataDetail data = new IOEstimateDataDetail();
            IOMConstructionItem dataItem = new IOMConstructionItem();
            try
            {
                // The blank lines and the group 3 title go in before any read, so they appear even
                // when the later read fails.
                InsertBlankLine(2);
                DispTitle(GroupTitle[3], 1);

                // The fixed common items (group 4) are built right under the group 3 title, before
                // the piled-up rows of group 5.
                SetPublicCommonTempFix();

                // This condition matches the one in SetCommonTemporary except for the added
                // ITEMCODE filter.
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}"
                    , m_ConstructionCode);
                strSql.AppendFormat(" AND COMPONENTCODE = {0}"
                    , m_CommonCosts.CommonTemporyPublic);
                // Only the piled-up item of the common temporary component is read here.
                strSql.AppendFormat(" AND ITEMCODE = {0}"
                    , m_CommonCosts.PileUpComTempoPublic);
                strSql.Append(" AND COMPANYCODE != 0");
                strSql.Append(" ORDER BY PageCount, LineCount");
                // There is no count check after the read. An empty result still adds the group 5
                // title and a zero group 5 total, while a failed read returns with no group 5 and
                // no group 3 total line.
                List<EstimateDataDetail> reList = new List<EstimateDataDetail>();
                // 見積データ明細表読み込み
                if (!data.SelectAction(strSql.ToString(), ref reList, true)) return;
                // 1行空白を入れる
                InsertBlankLine(1);
                // Group 5 is nested under the group 3 title, after the rows that
                // SetPublicCommonTempFix built.
                DispTitle(GroupTitle[5], 1);
                // The counter restarts at 1 for group 5, apart from the group 4 numbering.
                int i = 1;
                double dblValu = 0.0;

                foreach (EstimateDataDetail data1 in reList)
                {
                    // 仮設諸経費（共通分）作成
                    EstimateBudgetDetail eBuDetail = new EstimateBudgetDetail();
                    // Group 5 rows keep the item code of each estimate row, with the component
                    // code fixed to the common temporary one.
                    eBuDetail.GroupCount = 5;
                    eBuDetail.ComponentCode = m_CommonCosts.CommonTemporyPublic;
                    eBuDetail.ItemCode = data1.ItemCode;
                    eBuDetail.FirstString = data1.ItemName;
                    eBuDetail.EstimatePrice = data1.LineTotal;
                    eBuDetail.NegotiationPrice = data1.LineTotal;

                    // 定型項目ビューワ(DataGridViewEX)データ作成・表示
                    DisplayGridData(i++, eBuDetail);
                    // The group 5 total is also passed as the negotiation total, unlike group 4,
                    // whose negotiation total is passed as 0.
                    dblValu += data1.LineTotal;
                }
                // 仮設諸経費（共通分）合計
                string groupTotalText = GroupTitle[5] + s_TotaFixlName;

                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalText, dblValu, dblValu, 1, 5);

                // 仮設諸経費（共通分）合計
                groupTotalText = GroupTitle[3] + s_TotaFixlName;

                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalText, 0, 0, 1, 3);
            }
            catch (Exception exp)
            {
                // When an error is logged partway through, the group 3 total line may be missing,
                // and SetCommontemprartTotal then finds no row to update.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // Both IO objects are closed even though the group 4 rows are read by
                // SetPublicCommonTempFix with its own reader.
                data.close();
                data = null;
                dataItem.close();
                dataItem = null;
            }
        }

        /// <summary>
        /// Puts the sum of groups 4 and 5 into the group 3 total row, once for each radio button
        /// mode.
        /// </summary>
        private void SetCommontemprartTotal()
        {
            //仮設諸経費の共通分を取得する
            int iCOMCOM = 0;

            // The scan covers every grid row, including titles, blank lines and data rows, and
            // only the two marker columns decide a match.
            foreach (DataGridViewRow rw in this.dgvAllDisplay.Rows)
            {
                // Stops at the first row whose column 11 is 1 and column 1 is 3.
                if (CommonMotions.cnvInt(rw.Cells[11].Value) == 1 && CommonMotions.cnvInt(rw.Cells[1].Value) == 3)
                {
                    // Only the first matching row is kept. Later rows with the same markers are
                    // left unchanged.
                    iCOMCOM = rw.Index;

                    break;
                }
            }

            // Index 0 is treated as not found, so a match on the first row is ignored.
            if (iCOMCOM == 0) return;

            // The totals are read once with radioButton1 checked and once with radioButton2
            // checked; the earlier state of radioButton1 is put back afterwards.
            bool b = this.radioButton1.Checked;
            // Both sums come from GetGroupTotalFromGrid, and only the checked radio button differs
            // between the two reads.
            this.radioButton1.Checked = true;
            // Group 4 holds the fixed common items and group 5 the piled-up items, as built in
            // SetPublicCommonTemporary.
            double dblEsm = GetGroupTotalFromGrid(4) + GetGroupTotalFromGrid(5);
            // The second pair of group totals is read with radioButton2 checked.
            this.radioButton2.Checked = true;
            double dblNdm = GetGroupTotalFromGrid(4) + GetGroupTotalFromGrid(5);

            // Only radioButton1 is set back. When b was false, radioButton1 stays unchecked and
            // radioButton2 keeps the check set above.
            this.radioButton1.Checked = b;

            // Values are written as text with thousands separators and no decimals, e.g. 1234567.4
            // becomes "1,234,567".
            this.dgvAllDisplay.Rows[iCOMCOM].Cells[8].Value = dblEsm.ToString("#,0");
            this.dgvAllDisplay.Rows[iCOMCOM].Cells[9].Value = dblNdm.ToString("#,0");
        }

        /// <summary>
        /// 共通仮設の確定項目の作成
        /// </summary>
        private void SetPublicCommonTempFix()
        {
            // This method opens its own reader for the common cost link table.
            IOMCommonCostLinkMS data = new IOMCommonCostLinkMS();
            try
            {
                // dgvEsm is only a shorter name for the same grid.
                DataGridViewEX dgvEsm = this.dgvAllDisplay;

                // 仮設の確定共通分(見積書へ現場打ち込みP)
                double dblEsm = CalcCommonTemporary(true);
                // CalcCommonTemporary is called with true and then with false, and the two results
                // go to columns 8 and 9 of the title row.
                double dblNdm = CalcCommonTemporary(false);

                // The group 4 title is added first so that the calculated values can be placed on
                // it.
                DispTitle(GroupTitle[4], 1);

                // 共通仮設確定項目作成
                m_CommonItemLine = dgvEsm.Rows.Count - 1;
                // Rows.Count - 1 is the row DispTitle just added, so the calculated amounts sit on
                // the group 4 title row. m_CommonItemLine keeps that index for other methods.
                dgvEsm.Rows[m_CommonItemLine].Cells[8].Value = dblEsm.ToString("#,0");
                dgvEsm.Rows[m_CommonItemLine].Cells[9].Value = dblNdm.ToString("#,0");

                // Both price cells get the calculated-value colors, which mark them apart from the
                // data rows.
                dgvEsm.Rows[m_CommonItemLine].Cells[8].Style.BackColor = s_CommonCalculatedValueBColor;
                dgvEsm.Rows[m_CommonItemLine].Cells[8].Style.ForeColor = s_CommonCalculatedValueFColor;
                dgvEsm.Rows[m_CommonItemLine].Cells[9].Style.BackColor = s_CommonCalculatedValueBColor;
                dgvEsm.Rows[m_CommonItemLine].Cells[9].Style.ForeColor = s_CommonCalculatedValueFColor;

                // Only column 9 is locked; column 8 on this row stays editable.
                dgvEsm.Rows[m_CommonItemLine].Cells[9].ReadOnly = true;

                StringBuilder strSql = new StringBuilder();
                // Columns by position: 0 large code, 1 middle code, 2 large name, 3 middle name, 4
                // comment text, 5 display order, 6 summed total or 0.
                strSql.Append("SELECT A.LARGECODE, A.MIDDLECODE, B.LARGENAME, C.MIDDLENAME, C.COMMENTTEXT, C.DISPLAYORDER, IFNULL(D.TOTAL, 0)");
                strSql.Append(" FROM COMMONCOSTLINKMS A");
                // The subquery is grouped by component and item and joined on both, so each fixed
                // item takes only its total under the common temporary component (A.LARGECODE).
                strSql.Append(" LEFT JOIN (SELECT E.COMPONENTCODE, E.ITEMCODE, SUM(E.LINETOTAL) TOTAL FROM ESTIMATEDATADETAIL E");
                // The subquery covers only the current construction, so totals from other
                // constructions never reach these rows.
                strSql.AppendFormat(" WHERE E.CONSTRUCTIONCODE = {0} GROUP BY E.COMPONENTCODE, E.ITEMCODE) D ON A.LARGECODE = D.COMPONENTCODE AND A.ITEMCODE = D.ITEMCODE", m_ConstructionCode);
                // The name tables are joined by comma after the LEFT JOIN, so link rows without a
                // matching large or middle master row drop out.
                strSql.Append(", COMMONCOSTLARGE B");
                strSql.Append(", COMMONCOSTMIDDLE C");
                // Only the link rows of the common temporary component are listed.
                strSql.AppendFormat(" WHERE A.LARGECODE = {0}", m_CommonCosts.CommonTemporyPublic);
                strSql.Append(" AND A.LARGECODE = B.LARGECODE");
                strSql.Append(" AND A.LARGECODE = C.LARGECODE");
                strSql.Append(" AND A.MIDDLECODE = C.MIDDLECODE");
                // Grouping on all selected columns removes duplicate rows from the joins.
                strSql.Append(" GROUP BY A.LARGECODE, A.MIDDLECODE, B.LARGENAME, C.MIDDLENAME, C.COMMENTTEXT, C.DISPLAYORDER, IFNULL(D.TOTAL, 0)");
                // Rows follow the display order set in the middle table.
                strSql.Append(" ORDER BY C.DISPLAYORDER");

                ArrayList reList = new ArrayList();
                // On a failed read or no link rows, the method returns after the title and its
                // calculated values, with no group 4 total line.
                if (!data.ExecuteReader(strSql.ToString(), ref reList, true)) return;
                if (reList.Count == 0) return;

                int grdLin = 1;
                double dblValu = 0.0;

                // One grid row is added for each link row, including items whose total is 0.
                foreach (object[] data1 in reList)
                {
                    // IFNULL in the query gives 0 for items with no estimate lines.
                    double chokki = CommonMotions.cnvDouble(data1[6].ToString());

                    // Each row is tagged as group 4, which SetCommontemprartTotal reads back
                    // through GetGroupTotalFromGrid(4).
                    EstimateBudgetDetail listData = new EstimateBudgetDetail();
                    listData.GroupCount = 4;
                    // The component code comes from the large code and the item code from the
                    // middle code.
                    listData.ComponentCode = CommonMotions.cnvInt(data1[0].ToString());
                    listData.ItemCode = CommonMotions.cnvInt(data1[1].ToString());
                    // The middle name is the first text and the comment text the second.
                    listData.FirstString = data1[3].ToString();
                    listData.SecondString = data1[4].ToString();
                    // The same total fills both prices of the row.
                    listData.EstimatePrice = chokki;
                    listData.NegotiationPrice = chokki;

                    this.DisplayGridData(grdLin++, listData);
                    // This sum goes into the group 4 total line as the estimate total.
                    dblValu += chokki;
                }
                //各列の最下段に集計行を造る
                string groupTotalName = GroupTitle[4] + s_TotaFixlName;

                // The negotiation total of this group is passed as 0, not the row sum.
                CreateTotalLine(groupTotalName, dblValu, 0d, 1, 4);
            }
            catch (Exception exp)
            {
                // On an error the title row may already hold its calculated values without any
                // item rows.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // Only this method's own reader is closed here.
                data.close();
                data = null;
            }
        }

        /// <summary>
        /// 見積仕入高合計
        /// </summary>
        private void SetEstimatePurchasePrice()
        {
            try
            {
                // Nothing is read from the database. The method always adds the blank lines, the
                // title, one row and a zero total.
                InsertBlankLine(2);
                DispTitle(GroupTitle[9], 1);
                // 定型項目ビューワ(DataGridViewEX)データ作成・表示
                EstimateBudgetDetail eBuDetail = new EstimateBudgetDetail();
                // The single row is tagged as group 9, and its first text repeats the group title.
                eBuDetail.GroupCount = 9;
                eBuDetail.FirstString = GroupTitle[9];
                // Only the negotiation price is set explicitly, to 0.
                eBuDetail.NegotiationPrice = 0.0;

                // The row is numbered 1, the only row of the group.
                DisplayGridData(1, eBuDetail);

                DataGridViewEX dgvEsm = this.dgvAllDisplay;
                // The row just added by DisplayGridData is the last one in the grid.
                int r = dgvEsm.RowCount - 1;
                // The purchase price cell in column 8 is read-only, so it can only be set by code.
                dgvEsm.Rows[r].Cells[8].ReadOnly = true;
                // Only the back color changes here. The fore color is left as it is, unlike the
                // calculated title rows.
                dgvEsm.Rows[r].Cells[8].Style.BackColor = s_CommonCalculatedValueBColor;

                string groupTotalName = GroupTitle[9] + s_TotaFixlName;
                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, 0, 0, 1, 9);
            }
            catch (Exception exp)
            {
                // There is no IO object in this method, so there is nothing to close in a finally
                // block.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 見積データ表読込(直接経費)
        /// </summary>
        private void GetEstimateDataExpenss()
        {
            // dataComp is closed in finally together with the estimate reader.
            IOEstimateData data = new IOEstimateData();
            IOMComponent dataComp = new IOMComponent();
            try
            {
                StringBuilder srtSql = new StringBuilder();
                // Columns by position: 0 component code, 1 item name, 2 spec name, 3 price, 4
                // fixed item code. The two methods after this one read the same columns.
                srtSql.Append("SELECT COMPONENTCODE, ITEMNAME, SPECNAME, PRICEVALUE, FIXEDITEMCODE");
                srtSql.Append(" FROM ESTIMATEDATA");
                srtSql.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}"
                    , m_ConstructionCode);
                // The parentheses keep the three exclusions together, so disposal, site management
                // and general management components are all left out.
                srtSql.AppendFormat(" AND (COMPONENTCODE <> {0}"
                    , m_CommonCosts.MaterialDisposalPublic);
                srtSql.AppendFormat(" AND COMPONENTCODE <> {0}"
                    , m_CommonCosts.FieldManagementPublic);
                // The closing parenthesis ends the group of exclusions opened two lines above.
                srtSql.AppendFormat(" AND COMPONENTCODE <> {0})"
                    , m_CommonCosts.NormalManagementPublic);
                // Only rows with InputFlg 1 are taken as direct expenses.
                srtSql.AppendFormat(" AND InputFlg = {0}"
                    , 1);
                // Rows keep the line order of the estimate.
                srtSql.Append(" ORDER BY LineCount");
                ArrayList redList = new ArrayList();
                // A failed read or an empty result skips the whole group, with no blank lines or
                // title.
                if (!data.ExecuteReader(srtSql.ToString(), ref redList, true)) return;
                if (redList.Count == 0) return;

                // 1行空白を入れる
                InsertBlankLine(2);
                // The title uses GroupTitle[10], which the row tags and the total name share.
                DispTitle(GroupTitle[10], 1);

                int grdLin = 1;
                double dblValu = 0.0;
                double sumExpenTotal = 0.0;
                foreach (object[] data1 in redList)
                {
                    // The price is converted with CommonMotions.cnvInt before it is stored in the
                    // double.
                    dblValu = CommonMotions.cnvInt(data1[3]);

                    string itemName = string.Empty;
                    string specName = string.Empty;
                    // These defaults stand whenever a column is null: empty texts and component
                    // code 0.
                    int componentCode = 0;

                    if (!CommonMotions.chkObjectIsNull(data1[1]))
                    {
                        itemName = data1[1].ToString();
                    }
                    if (!CommonMotions.chkObjectIsNull(data1[2]))
                    {
                        specName = data1[2].ToString();
                    }
                    // A null component code leaves 0 on the row.
                    if (!CommonMotions.chkObjectIsNull(data1[0]))
                    {
                        componentCode = CommonMotions.cnvInt(data1[0]);
                    }

                    // The fixed item code is converted without a null check and becomes the row's
                    // item code.
                    int itemCode = CommonMotions.cnvInt(data1[4]);

                    EstimateBudgetDetail listData = new EstimateBudgetDetail();
                    // Group 10 is the tag for direct expense rows.
                    listData.GroupCount = 10;
                    listData.ComponentCode = componentCode;
                    listData.ItemCode = itemCode;
                    listData.FirstString = itemName;
                    listData.SecondString = specName;
                    listData.EstimatePrice = dblValu;
                    listData.NegotiationPrice = dblValu;

                    // Each row is added as soon as it is built, so the grid order follows
                    // LineCount.
                    this.DisplayGridData(grdLin++, listData);

                    // The group total adds up the converted prices, the same values shown on each
                    // row.
                    sumExpenTotal += dblValu;
                    // Reset so the next row starts from zero.
                    dblValu = 0.0;
                }
                //各列の最下段に集計行を造る
                string groupTotalName = GroupTitle[10] + s_TotaFixlName;
                CreateTotalLine(groupTotalName, sumExpenTotal, sumExpenTotal, 1, 10);
            }
            catch (Exception exp)
            {
                // A caught error leaves the rows added so far without a group total.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // Both IO objects are closed. Setting them to null only clears the locals.
                data.close();
                data = null;
                dataComp.close();
                dataComp = null;
            }
        }

        /// <summary>
        /// 見積データ表読込(産業廃棄物処理費)
        /// </summary>
        private void GetEstimateDataDispose()
        {
            IOEstimateData data = new IOEstimateData();
            try
            {
                StringBuilder srtSql = new StringBuilder();
                srtSql.Append("SELECT COMPONENTCODE, ITEMNAME, SPECNAME, PRICEVALUE, FIXEDITEMCODE");
                srtSql.Append(" FROM ESTIMATEDATA");
                srtSql.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}"
                    , m_ConstructionCode);
                // Only rows of the material disposal component are read, the first of the three
                // components that GetEstimateDataExpenss leaves out.
                srtSql.AppendFormat(" AND COMPONENTCODE = {0}"
                    , m_CommonCosts.MaterialDisposalPublic);
                // Every row has the same component code, so this order leaves the row order to the
                // database.
                srtSql.Append(" ORDER BY COMPONENTCODE");
                ArrayList redList = new ArrayList();
                if (!data.ExecuteReader(srtSql.ToString(), ref redList, true)) return;
                // No blank lines or title are added when the read fails or finds nothing.
                if (redList.Count == 0) return;

                // 1行空白を入れる
                InsertBlankLine(2);
                // Group 11 gets its own title and total, after the direct expense group.
                DispTitle(GroupTitle[11], 1);

                int grdLin = 1;
                double dblValu = 0.0;
                double sumExpenTotal = 0.0;

                foreach (object[] data1 in redList)
                {
                    // The price goes through cnvInt as in the direct expense group.
                    dblValu = CommonMotions.cnvInt(data1[3]);

                    string itemName = string.Empty;
                    string specName = string.Empty;
                    int componentCode = 0;

                    if (!CommonMotions.chkObjectIsNull(data1[1]))
                    {
                        itemName = data1[1].ToString();
                    }
                    if (!CommonMotions.chkObjectIsNull(data1[2]))
                    {
                        specName = data1[2].ToString();
                    }
                    if (!CommonMotions.chkObjectIsNull(data1[0]))
                    {
                        componentCode = CommonMotions.cnvInt(data1[0]);
                    }

                    // The fixed item code is stored as the item code without a null check.
                    int itemCode = CommonMotions.cnvInt(data1[4]);

                    EstimateBudgetDetail listData = new EstimateBudgetDetail();
                    // Rows are tagged with group 11, the index of the title and the total.
                    listData.GroupCount = 11;
                    listData.ComponentCode = componentCode;
                    listData.ItemCode = itemCode;
                    listData.FirstString = itemName;
                    listData.SecondString = specName;
                    listData.EstimatePrice = dblValu;
                    listData.NegotiationPrice = dblValu;

                    this.DisplayGridData(grdLin++, listData);

                    // The group total is the sum of the same converted values shown on the rows.
                    sumExpenTotal += dblValu;
                    // dblValu is reset after each row, and the next row assigns it again before
                    // use.
                    dblValu = 0.0;
                }

                //各列の最下段に集計行を造る
                string groupTotalName = GroupTitle[11] + s_TotaFixlName;
                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, sumExpenTotal, sumExpenTotal, 1, 11);
            }
            catch (Exception exp)
            {
                // Errors are logged and swallowed, so the caller's next group is still built.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // The reader is closed whether the method returned early, finished or caught an
                // error.
                data.close();
                data = null;
            }
        }

        /// <summary>
        /// 見積データ表読込(端数)
        /// </summary>
        private void GetEstimateDataFraction()
        {
            // The reader is created before the try so that the finally block can close it.
            IOEstimateData data = new IOEstimateData();
            // The lookup below uses First, which throws when no TotalTitleName entry has that
            // value; the catch then logs it, and no fraction group is shown.
            try
            {
                // 端数処理取得
                string strFraction = FrmEstimateInput.TotalTitleName.First(x => x.Value.Equals("端\u3000数\u3000処\u3000理")).Key;
                // The query has no ORDER BY, so the database decides the row order.
                StringBuilder srtSql = new StringBuilder();
                srtSql.Append("SELECT COMPONENTCODE, ITEMNAME, SPECNAME, PRICEVALUE, FIXEDITEMCODE");
                srtSql.Append(" FROM ESTIMATEDATA");
                srtSql.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}"
                    , m_ConstructionCode);
                // The key is quoted because FixedItemCode is compared as text.
                srtSql.AppendFormat(" AND FixedItemCode = '{0}'"
                    , strFraction);
                // Rows are matched by fixed item code, not by component, so fraction rows of any
                // component are included.
                ArrayList redList = new ArrayList();
                if (!data.ExecuteReader(srtSql.ToString(), ref redList, true)) return;
                if (redList.Count == 0) return;

                // 1行空白を入れる
                InsertBlankLine(2);
                // The fraction group comes after the disposal group and uses GroupTitle[12].
                DispTitle(GroupTitle[12], 1);

                DataGridViewEX dgvEsm = this.dgvAllDisplay;

                int grdLin = 1;
                double dblValu = 0.0;
                double sumExpenTotal = 0.0;

                foreach (object[] data1 in redList)
                {
                    // The price is converted with cnvInt, like the two groups above.
                    dblValu = CommonMotions.cnvInt(data1[3]);

                    string itemName = string.Empty;
                    string specName = string.Empty;
                    int componentCode = 0;

                    if (!CommonMotions.chkObjectIsNull(data1[1]))
                    {
                        itemName = data1[1].ToString();
                    }
                    if (!CommonMotions.chkObjectIsNull(data1[2]))
                    {
                        specName = data1[2].ToString();
                    }
                    if (!CommonMotions.chkObjectIsNull(data1[0]))
                    {
                        componentCode = CommonMotions.cnvInt(data1[0]);
                    }

                    // The fixed item code is again converted without a null check.
                    int itemCode = CommonMotions.cnvInt(data1[4]);

                    EstimateBudgetDetail listData = new EstimateBudgetDetail();
                    // Each fraction row is tagged as group 12.
                    listData.GroupCount = 12;
                    listData.ComponentCode = componentCode;
                    listData.ItemCode = itemCode;
                    listData.FirstString = itemName;
                    listData.SecondString = specName;
                    listData.EstimatePrice = dblValu;
                    listData.NegotiationPrice = dblValu;

                    this.DisplayGridData(grdLin++, listData);
                    // The group total adds the rows in the order they are shown.
                    sumExpenTotal += dblValu;
                    dblValu = 0.0;

                    // Each fraction row is locked in both price columns right after it is added.
                    int r = dgvEsm.RowCount - 1;
                    // Both price cells of the new row become read-only, so neither price can be
                    // edited on these rows.
                    dgvEsm.Rows[r].Cells[8].ReadOnly = true;
                    dgvEsm.Rows[r].Cells[9].ReadOnly = true;
                }

                // 端数処理合計
                string groupTotalName = GroupTitle[12] + s_TotaFixlName;
                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, sumExpenTotal, sumExpenTotal, 1, 12);
            }
            catch (Exception exp)
            {
                // The method name comes from CommonMotions.GetMethodName(1) for the log text.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // The reader is closed here in all cases.
                data.close();
                data = null;
            }
        }

        /// <summary>
        /// 工種によって仮設諸経費の計算をする・しない
        /// </summary>
        /// <returns>
        ///  -1     : 工事種別対象外
        ///   0     : 新設工事
        ///   1     : 修繕工事
        /// </returns>
        private int GetConstructionTypeToExecNo()
        {
            try
            {
                // rcvValue stays -1 unless the type is found in one of the two lists.
                int rcvValue = -1;
                // bol records whether the first list matched, so the second list is searched only
                // when it did not.
                bool bol = false;

                // New-construction types are checked first, so a type found in both lists gives 0.
                foreach (int n in m_CommonCosts.CreateConstrType)
                {
                    if (n == m_ConstructionBaseInfo.ConstructionType)
                    {
                        rcvValue = 0;
                        bol = true;

                        break;
                    }
                }

                // 上の工事種別でなかったら
                if (!bol)
                {
                    // Repair types are checked only when the type is not a new-construction type.
                    foreach (int n in m_CommonCosts.RepairConstrType)
                    {
                        if (n == m_ConstructionBaseInfo.ConstructionType)
                        {
                            rcvValue = 1;
                            bol = true;

                            break;
                        }
                    }
                }

                // The result is 0, 1 or -1, as listed in the summary.
                return rcvValue;
            }
            catch (Exception exp)
            {
                // The error is logged before the -1 fallback is returned.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);

                // On any error the type is treated as not covered, so no common temporary costs
                // are shown.
                return -1;
            }
        }

        /// <summary>
        /// 工種によって仮設諸経費の計算をする・しない
        /// </summary>
        private void GetCommonTemporary()
        {
            try
            {
                // A result of 0 or 1 is passed to DisplayCostCalculation. The other branch does
                // not use it.
                int iTemptype = GetConstructionTypeToExecNo();
                // Types outside both lists get no common temporary section.
                if (iTemptype < 0) return;

                // bol is set when the logged-in user has the admin person code or the security
                // rank of the first SecurityRankList entry.
                bool bol = false;
                int i = 0;

                // i is 0, so only the first entry of SecurityRankList qualifies besides the admin
                // code.
                if (CommonMotions.LoginUserData.PersonCode == CommonDefine.AdminCode
                    || CommonMotions.LoginUserSecurity.SecRank == CommonDefine.SecurityRankList[i].Key)
                {
                    // Either condition alone is enough.
                    bol = true;
                }

                if (bol)
                {
                    // Admin users and users of that rank get the cost calculation view; everyone
                    // else gets SetCommonValueType1.
                    DisplayCostCalculation(iTemptype);
                }
                else
                {
                    // Users who meet neither condition get this branch, even when the construction
                    // type is covered.
                    SetCommonValueType1();
                }

            }
            catch (Exception exp)
            {
                // Errors in either branch are logged here and the caller goes on.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 現場管理費の共通項目作成
        /// </summary>
        private void CreateFieldManageLine()
        {
            // The reader is created outside the try so that the finally block closes it.
            IOEstimateData data = new IOEstimateData();
            try
            {
                // 共通項目　表示行作成
                InsertBlankLine(2);
                // Blank lines and the group 6 title go in before the calculation, so the values
                // are placed on that title row.
                DispTitle(GroupTitle[6], 1);

                // 現場管理費の計算（注意　料金ベース ）
                double dblEsm = CalcCommonFieldManage(true);
                // The call with true fills column 8 and the call with false fills column 9.
                double dblNdm = CalcCommonFieldManage(false);

                DataGridViewEX dgvEsm = this.dgvAllDisplay;
                // The last row is the group 6 title just added, and the calculated values are
                // placed on it.
                m_FieldItemLine = dgvEsm.Rows.Count - 1;
                // The amounts are shown as text with thousands separators and no decimals.
                dgvEsm.Rows[m_FieldItemLine].Cells[8].Value = dblEsm.ToString("#,0");
                dgvEsm.Rows[m_FieldItemLine].Cells[9].Value = dblNdm.ToString("#,0");

                // The same calculated-value colors as the group 4 title row mark these cells.
                dgvEsm.Rows[m_FieldItemLine].Cells[8].Style.BackColor = s_CommonCalculatedValueBColor;
                dgvEsm.Rows[m_FieldItemLine].Cells[8].Style.ForeColor = s_CommonCalculatedValueFColor;
                dgvEsm.Rows[m_FieldItemLine].Cells[9].Style.BackColor = s_CommonCalculatedValueBColor;
                dgvEsm.Rows[m_FieldItemLine].Cells[9].Style.ForeColor = s_CommonCalculatedValueFColor;

                // Column 9 is locked, column 8 stays editable.
                dgvEsm.Rows[m_FieldItemLine].Cells[9].ReadOnly = true;

                // esmData starts as a new object and is filled by SelectAction.
                EstimateData esmData = new EstimateData();
                StringBuilder srtSql = new StringBuilder();
                // The key condition from CreatePrimarykeyString is narrowed to the field
                // management component.
                srtSql.Append(data.CreatePrimarykeyString(m_ConstructionCode, 0));
                srtSql.AppendFormat(" AND ComponentCode = {0}"
                    , m_CommonCosts.FieldManagementPublic);
                // The result of this read is not checked, so when no row is found the row shows
                // whatever esmData holds by default.
                data.SelectAction(srtSql.ToString(), ref esmData, true);

                // 定型項目ビューワ(DataGridViewEX)データ作成・表示
                EstimateBudgetDetail eBuDetail = new EstimateBudgetDetail();
                // The single data row is tagged as group 6, under the title that holds the
                // calculated values.
                eBuDetail.GroupCount = 6; //現場管理費
                // The component code comes from the common cost settings, not from the row that
                // was read.
                eBuDetail.ComponentCode = m_CommonCosts.FieldManagementPublic;
                eBuDetail.FirstString = esmData.ItemName;
                eBuDetail.EstimatePrice = esmData.PriceValue;
                eBuDetail.NegotiationPrice = esmData.PriceValue;

                // The row is numbered 1, the only data row in this group.
                DisplayGridData(1, eBuDetail);

                // 現場管理費合計
                string groupTotalName = GroupTitle[6] + s_TotaFixlName;

                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, dblEsm, 0d, 1, 6);
            }
            catch (Exception exp)
            {
                // A caught error may leave the title and its values without the data row or the
                // total line.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // The reader is closed on every path.
                data.close();
                data = null;
            }
        }

        /// <summary>
        /// (現場管理費)項目作成
        /// </summary>
        private void CreateFieldManagePileUpLine()
        {
            // The method reads nothing. It adds a title, one editable row and a zero total.
            try
            {
                // 共通項目　表示行作成
                InsertBlankLine(1);
                // One blank line keeps group 7 close to the field management group above.
                DispTitle(GroupTitle[7], 1);

                EstimateBudgetDetail eBuDetail = new EstimateBudgetDetail();
                // The row is tagged as group 7, has the field management component code and takes
                // the trimmed title as its text.
                eBuDetail.GroupCount = 7;
                eBuDetail.ComponentCode = m_CommonCosts.FieldManagementPublic;
                eBuDetail.FirstString = GroupTitle[7].Trim();

                // No prices are set on this row, so it starts with the EstimateBudgetDetail
                // defaults.
                DisplayGridData(1, eBuDetail);

                DataGridViewEX dgvEsm = this.dgvAllDisplay;
                // The row DisplayGridData just added is the last row of the grid.
                int r = dgvEsm.RowCount - 1;
                // Column 8 is made editable and given its own color so the piled-up field
                // management amount can be entered by hand.
                dgvEsm.Rows[r].Cells[8].Style.BackColor = s_FieldManagePileUpColor;
                dgvEsm.Rows[r].Cells[8].ReadOnly = false;

                // (現場管理費)項目合計
                string groupTotalName = GroupTitle[7] + s_TotaFixlName;
                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, 0, 0, 1, 7);

            }
            catch (Exception exp)
            {
                // Errors are logged with the method name, as in the other methods.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 一般管理費の共通項目作成
        /// </summary>
        private void CreateUsualManageLine()
        {
            // The reader is created outside the try so that it is closed in finally.
            IOEstimateData data = new IOEstimateData();
            try
            {
                // 共通項目　表示行作成
                InsertBlankLine(2);
                // The group 8 title is added first, and the calculated values go onto that row.
                DispTitle(GroupTitle[8], 1);

                // 一般管理費の計算（注意　料金ベース ）
                double dblEsm = CalcCommonUsualManage(true);
                // As with field management, true gives the column 8 value and false the column 9
                // value.
                double dblNdm = CalcCommonUsualManage(false);

                DataGridViewEX dgvEsm = this.dgvAllDisplay;
                // The last row is the group 8 title just added, and the calculated values are
                // placed on it.
                m_UsualItemLine = dgvEsm.Rows.Count - 1;
                // m_UsualItemLine keeps the index of this title row for use outside this method.
                dgvEsm.Rows[m_UsualItemLine].Cells[8].Value = dblEsm.ToString("#,0");
                dgvEsm.Rows[m_UsualItemLine].Cells[9].Value = dblNdm.ToString("#,0");

                // These cells get the calculated-value colors.
                dgvEsm.Rows[m_UsualItemLine].Cells[8].Style.BackColor = s_CommonCalculatedValueBColor;
                dgvEsm.Rows[m_UsualItemLine].Cells[8].Style.ForeColor = s_CommonCalculatedValueFColor;
                dgvEsm.Rows[m_UsualItemLine].Cells[9].Style.BackColor = s_CommonCalculatedValueBColor;
                dgvEsm.Rows[m_UsualItemLine].Cells[9].Style.ForeColor = s_CommonCalculatedValueFColor;

                // Column 9 is locked, column 8 stays editable.
                dgvEsm.Rows[m_UsualItemLine].Cells[9].ReadOnly = true;

                // When SelectAction finds no row, esmData keeps whatever it holds after
                // construction.
                EstimateData esmData = new EstimateData();
                StringBuilder srtSql = new StringBuilder();
                // The key condition is narrowed to the general management component.
                srtSql.Append(data.CreatePrimarykeyString(m_ConstructionCode, 0));
                srtSql.AppendFormat(" AND ComponentCode = {0}"
                    , m_CommonCosts.NormalManagementPublic);
                // The result of this read is not checked, so when no row is found the row shows
                // whatever esmData holds by default.
                data.SelectAction(srtSql.ToString(), ref esmData, true);

                // 定型項目ビューワ(DataGridViewEX)データ作成・表示
                EstimateBudgetDetail eBuDetail = new EstimateBudgetDetail();
                // Group 8 rows carry the general management component code from the common cost
                // settings.
                eBuDetail.GroupCount = 8; // 一般管理費
                eBuDetail.ComponentCode = m_CommonCosts.NormalManagementPublic;
                eBuDetail.FirstString = esmData.ItemName;
                eBuDetail.EstimatePrice = esmData.PriceValue;
                eBuDetail.NegotiationPrice = esmData.PriceValue;

                // The row is numbered 1 as the only data row of the group.
                DisplayGridData(1, eBuDetail);

                // 一般管理費合計
                string groupTotalName = GroupTitle[8] + s_TotaFixlName;
                // 合計行の作成仕上げ
                CreateTotalLine(groupTotalName, dblEsm, 0d, 1, 8);
            }
            catch (Exception exp)
            {
                // On an error the title row may keep its values without the data row or total.
                logger.ErrorFormat("システムエラー：{0}：{1}"
                    , CommonMotions.GetMethodName(1), exp.Message);
            }
            finally
            {
                // The reader is closed on every path.
                data.close();
                data = null;
            }
        }
    }
}
