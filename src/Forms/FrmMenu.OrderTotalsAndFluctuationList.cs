/*
 * Builds two menu-screen views of construction projects from SQL text assembled here and read
 * through IOConstructionBaseInfo.ExecuteReader. ConstructionTotalCalc sums order-decision prices
 * for the period or year in numUDConstPro, groups them by department code in dgvOrderTotal, and
 * writes three totals to lblTotal01 to lblTotal03. DispFluctuationProjects lists parent projects
 * and their linked child projects in dgvFluctuationProjects. It shows one grid row per project,
 * separated by blank rows, and calls SetCellApprovalColor to colour each approval cell. Both
 * methods log any exception, then use finally to close the reader and pad the grid to a minimum
 * row count, so the grid is padded even when they return early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using System.Windows.Forms;



using ProcessManagement.Common;
using ProcessManagement.DB;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.DataModel;


using log4net;
using log4net.Config;
using log4net.Repository;

namespace ProcessManagement.Forms
{
    /// <summary>
    /// メニュー画面
    /// </summary>
    public partial class FrmMenu : Form
    {
        /// <summary>
        /// 予定受注高　会社別集計
        /// </summary>
        private void ConstructionTotalCalc()
        {
            // Opened for the single query below and closed in finally, whether the method returns
            // normally, early or through the catch.
            IOConstructionBaseInfo Access = new IOConstructionBaseInfo();
            var DataArray = new ArrayList();
            var dgv = dgvOrderTotal;
            try
            {
                var SQLString = new StringBuilder();
                // The column order here fixes the row indexes used later: 0 department code, 1
                // detail string, 2 display order, 3 project price, 4 ledger price.
                SQLString.Append("SELECT");
                SQLString.Append(" A.ConstrDepCode");
                SQLString.Append(", E.DetailString");
                SQLString.Append(", C.DISPLAYORDER AS DISPLAYORDER");
                SQLString.Append(", A.ORDERSDECISIONPRICE");
                SQLString.Append(", D.ORDERSDECISIONPRICE");
                SQLString.Append(" FROM CONSTRUCTIONBASEINFO AS A");
                // A LEFT JOIN, so a project with no matching detail row is still read, with a null
                // name in row[1].
                SQLString.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL AS E");
                SQLString.Append(" ON E.ConstructionCode = A.ConstructionCode");
                SQLString.AppendFormat(" AND E.DetailNo = {0}", 102);
                // The ledger price in row[4] is null when a project has no ledger row.
                SQLString.Append(" LEFT JOIN CONSTRUCTIONLEDGER AS D ON D.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                SQLString.Append(" LEFT JOIN DEPARTMENTMASTER AS C On C.DEPARTMENTCODE = A.ConstrDepCode");

                // The INNER JOIN keeps only projects that have a first-sequence approval of code 3
                // in status 2; the NOT EXISTS in the second half selects the complement.
                SQLString.Append(" INNER JOIN PROCESSAPPROVAL AS F");
                SQLString.Append("        On F.ConstructionCode = A.ConstructionCode");

                SQLString.AppendFormat("  AND F.ApprovalCode = {0}", 3);
                SQLString.Append("        AND F.SeqNo = 1");
                SQLString.AppendFormat("  AND F.ApprovalStatus = {0}", 2);

                // The same fragment and the same period filter are appended to both halves, so
                // together they cover one set of projects split only by the approval test.
                SQLString.Append(CreateConstructionProjectsSQL("A.", true));

                // The setting chooses whether numUDConstPro is matched against the period column
                // or the year column; both halves must use the same choice.
                if (CommonMotions.BasePeriodYear())
                {
                    SQLString.AppendFormat(" And A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    SQLString.AppendFormat(" And A.ConstructionYear = {0}", numUDConstPro.Value);
                }
                SQLString.AppendFormat(" AND A.JOINFLG != {0}", 2);      // 追加工事は含めない

                // The second SELECT returns projects in the same period that have no approved
                // first-sequence approval of code 3. UNION ALL keeps duplicate rows, so two projects
                // with identical department, name and amounts are both summed.
                SQLString.Append(" UNION ALL SELECT");
                SQLString.Append(" A.ConstrDepCode");
                SQLString.Append(", E.DetailString");
                SQLString.Append(", C.DISPLAYORDER AS DISPLAYORDER");
                SQLString.Append(", A.ORDERSDECISIONPRICE");
                SQLString.Append(", D.ORDERSDECISIONPRICE");
                SQLString.Append(" FROM CONSTRUCTIONBASEINFO AS A");
                SQLString.Append(" LEFT JOIN CONSTRUCTIONBASEINFODETAIL AS E");
                SQLString.Append(" ON E.ConstructionCode = A.ConstructionCode");
                SQLString.AppendFormat(" AND E.DetailNo = {0}", 102);
                SQLString.Append(" LEFT JOIN CONSTRUCTIONLEDGER AS D ON D.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                SQLString.Append(" LEFT JOIN DEPARTMENTMASTER AS C On C.DEPARTMENTCODE = A.ConstrDepCode");

                SQLString.Append(CreateConstructionProjectsSQL("A.", true));

                if (CommonMotions.BasePeriodYear())
                {
                    SQLString.AppendFormat(" And A.CONSTRUCTIONPERIOD = {0}", numUDConstPro.Value);
                }
                else
                {
                    SQLString.AppendFormat(" And A.ConstructionYear = {0}", numUDConstPro.Value);
                }
                SQLString.AppendFormat(" AND A.JOINFLG != {0}", 2);      // 追加工事は含めない
                //未承認を抽出

                SQLString.Append(" AND NOT EXISTS(SELECT * FROM PROCESSAPPROVAL AS F");
                SQLString.Append(" WHERE F.ConstructionCode = A.ConstructionCode");
                SQLString.AppendFormat("  AND F.ApprovalCode = {0}", 3);
                SQLString.Append("        AND F.SeqNo = 1");
                SQLString.AppendFormat("  AND F.ApprovalStatus = {0})", 2);

                // The ORDER BY applies to the whole union, through the DISPLAYORDER alias. Rows
                // therefore arrive in department display order, which fixes the order of DepList
                // and of the grid cells.
                SQLString.Append(" ORDER BY DISPLAYORDER");

                // --------------------レコードセットの取得
                if (!Access.ExecuteReader(SQLString.ToString(), ref DataArray, true))
                {
                    // On a failed read the labels and grid keep their earlier values; finally
                    // still closes the reader and pads the grid.
                    return;
                }

                // Reset only after a successful read, so an empty result shows zero totals.
                lblTotal01.Text = @"\0-";
                lblTotal02.Text = @"\0-";
                lblTotal03.Text = @"\0-";

                // w_lResult collects every row; w_lResult1 collects only rows whose department
                // code is below 1.
                Int64 w_lResult = 0;		//合計計算用変数
                Int64 w_lResult1 = 0;		//当年合計計算用変数
                Int32 DepCode = 0;
                var DepList = new List<DspDepVal>();

                var w_strConditions = string.Empty;

                // 集計して計算する
                foreach (object[] row in DataArray)
                {
                    //部課コード
                    DepCode = CommonMotions.cnvInt(row[0]);                      //常に会社別
                    // A department code below 1 adds only the project price from row[3] to both
                    // totals, without the ledger comparison, and it gets no grid cell.
                    if (DepCode < 1)
                    {
                        w_lResult += CommonMotions.cnvLong(row[3]);
                        w_lResult1 += CommonMotions.cnvLong(row[3]);
                        continue;
                    }

                    //部課名称
                    w_strConditions = CommonMotions.cnvString(row[1]);

                    //受注決定金額
                    var w_lPrice = CommonMotions.cnvLong(row[3]);
                    // Takes the larger of the project price and the ledger price. For example, 300
                    // and 350 give 350, and a null ledger price is compared through cnvLong.
                    if (w_lPrice < CommonMotions.cnvLong(row[4]))
                    {
                        w_lPrice = CommonMotions.cnvLong(row[4]);
                    }

                    w_lResult += w_lPrice;

                    //部課毎に集計
                    DspDepVal wCol = null;
                    // Grouping is by department code only. The name kept for a group is the row[1]
                    // value of the first row for that code.
                    if (DepList.Exists(x => x.DepCode == DepCode))
                    {
                        wCol = DepList.Find(x => x.DepCode == DepCode);
                    }

                    if (wCol == null)
                    {
                        DepList.Add(new DspDepVal(DepCode, w_strConditions, w_lPrice));
                    }
                    else
                    {
                        // Rows after the first for a code add into the existing entry's SunValue.
                        wCol.SunValue = wCol.SunValue + w_lPrice;
                    }
                }

                // Clears the old layout before the new row count is applied.
                dgv.Rows.Clear();

                //行数を決定
                var iAllLineCnt = CommonMotions.cnvRoundUp((double)DepList.Count / 4);

                //受注高集計の列数を切り替える
                dgv.Width = 1008;
                // At least two rows are always shown. With more than two rows, the grid is widened
                // to 1028.
                if (iAllLineCnt < 2)
                {
                    iAllLineCnt = 2;
                }
                if (iAllLineCnt > 2)
                {
                    dgv.Width = 1028;
                }
                // The division by 4 above matches the placement loop, which fits four name/amount
                // pairs into columns 0 to 7 of each row. For example, 9 departments need 3 rows.
                dgv.Rows.Add(iAllLineCnt);

                //摘要と金額をグリットにセット

                int pGridCntY = 0;
                int pGridCntX = 0;

                foreach (var wCol in DepList)
                {
                    //行オーバー時、改行
                    if (pGridCntX >= 8)
                    {
                        // Once all eight columns of a row are used, placement moves to column 0 of
                        // the next row. The ninth department therefore lands in row 1, column 0.
                        pGridCntY += 1;
                        pGridCntX = 0;
                    }

                    //行とカラム
                    if (pGridCntY != -1 || pGridCntX != -1)
                    {
                        //摘要
                        dgv.Rows[pGridCntY].Cells[pGridCntX].Value = wCol.DepName;
                        // The name cell is tinted and the amount goes in the cell to its right, so
                        // each department uses two adjacent columns.
                        dgv.Rows[pGridCntY].Cells[pGridCntX].Style.BackColor = Color.Aqua;
                        //金額
                        dgv.Rows[pGridCntY].Cells[pGridCntX + 1].Value = string.Format(@"\{0}-", wCol.SunValue.ToString("#,0"));

                        // Steps over the name/amount pair just written.
                        pGridCntX += 2;
                    }
                }

                // Worked example: a row with code 0 and price 100, plus a department row priced
                // 300 with ledger 350, gives 100, 350 and 450 for the three labels.
                lblTotal01.Text = string.Format(@"\{0}-", w_lResult1.ToString("#,0"));
                lblTotal02.Text = string.Format(@"\{0}-", (w_lResult - w_lResult1).ToString("#,0"));
                lblTotal03.Text = string.Format(@"\{0}-", w_lResult.ToString("#,0"));

                return;
            }
            catch (Exception ex)
            {
                // Errors are only logged; the labels and grid keep whatever was written before the
                // failure.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Runs on every exit path, including the early return after a failed read.
                Access.close();
                Access = null;

                //最低限ヘッダーの2行は表示したい
                if (dgv.RowCount < 2)
                {
                    // Adds rows only when fewer than two exist, so the two header rows are always
                    // visible.
                    dgv.RowCount += 2 - dgv.RowCount;
                }
            }
        }

        /// <summary>
        /// 承認グリッド列のセルの色付けを行う
        /// </summary>
        /// <param name="CurCell">カレントセル</param>
        /// <param name="iApprovalCode">承認コード</param>
        /// <param name="iApprovalStatus">状態</param>
        /// <param name="UnApproval">true:稟議未承認状態の文言を表示 false:色付けするのみ</param>
        private void SetCellApprovalColor(DataGridViewCell CurCell, int iApprovalCode, int iApprovalStatus, bool UnApproval = true)
        {
            try
            {
                // Status -1 marks a project with no approval record, as produced by the IFNULL in
                // DispFluctuationProjects. Such a cell gets no colour or tooltip.
                if (iApprovalStatus == -1)
                {
                    if (UnApproval)
                    {
                        // The placeholder text for a cell with no approval depends on the product
                        // type; when UnApproval is false, the cell is left untouched.
                        if (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.ProductsModelType1)
                        {
                            CurCell.Value = CommonDefine.PetitionButtonString2[0];
                        }
                        else
                        {
                            CurCell.Value = CommonDefine.PetitionButtonString[0];
                        }
                    }
                    return;
                }

                // The colour is chosen by approval code and the tooltip by status. If the tooltip
                // lookup fails, the colour has already been applied.
                CurCell.Style.BackColor = CommonDefine.DefineColorList[iApprovalCode];
                CurCell.ToolTipText = CommonDefine.ApprovalStatusString[iApprovalStatus];
            }
            catch (Exception ex)
            {
                // A failed lookup only leaves the cell partly styled; the exception is logged here
                // and does not reach the caller.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /// <summary>
        /// 案件変動状況
        /// </summary>
        private void DispFluctuationProjects()
        {
            // Both accessors are closed in finally, whatever path the method takes.
            IOConstructionBaseInfo Access = new IOConstructionBaseInfo();
            IOMDepartment AccessMDepartment = new IOMDepartment();
            var dgv = this.dgvFluctuationProjects;

            try
            {
                // The header of column 2 is set from the system master setting before any rows are
                // loaded.
                dgvFluctuationProjects.Columns[2].HeaderText = GridTitleString[CommonMotions.SystemMasterData.ConstructionNoBase];

                // Layout stays suspended until ResumeLayout in finally, so rows are added without
                // repeated relayout.
                dgvFluctuationProjects.SuspendLayout();
                dgvFluctuationProjects.Rows.Clear();

                GC.Collect();

                // The two status keys are looked up by their display text. First throws if a text
                // is missing, and the catch block then logs it.
                int NonOrderCode = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("非 受 注")).Key;
                int RequestConfirm = CommonDefine.ProjectsStatus.First(x => x.Value.Equals("請求確認")).Key;

                // --------------------SQL（親子・本体）
                var MyQuerry = new StringBuilder();
                // Select-list positions: 0 code, 1 period or year, 2 detail number, 3 detail
                // string, 4 status, 5 deadline, 6 to 9 person names, 10 department, 11 approval
                // code, 12 status (-1 if none), 13 code divided by 100, 14 code mod 100, then A.*
                // and Btbl.*.
                MyQuerry.Append("SELECT A.ConstructionCode");

                //期︳年度
                if (CommonMotions.BasePeriodYear())
                {
                    MyQuerry.Append(", A.ConstructionPeriod");
                }
                else
                {
                    MyQuerry.Append(", A.ConstructionYear");
                }

                MyQuerry.Append(", B.DETAILNO, B.DETAILSTRING, A.ConstructionStatusFlg,");
                MyQuerry.Append(" A.EstimatesSubmitDeadline, C.PERSONNAME, D.PERSONNAME, E.PERSONNAME, F.PERSONNAME, D.DepartmentCode,");
                MyQuerry.Append(" G.APPROVALCODE, IFNULL(G.APPROVALSTATUS, -1), TRUNCATE(A.ConstructionCode / 100, 0), MOD(A.ConstructionCode ,100), A.*, Btbl.*");
                MyQuerry.Append(" FROM CONSTRUCTIONBASEINFO A");

                var strSQL1 = new StringBuilder();
                // MyQuerry is kept unchanged so that the child half can reuse the same select list
                // after UNION.
                strSQL1.Append(MyQuerry.ToString());

                //案件検索フォーム参照　抽出条件有りは条件フィルター
                if (m_bConstrSearchFlg == true)
                {
                    // Called right after FROM and before the joins, in both halves, so a search
                    // filter limits parents and children alike. Its Where counterpart follows the
                    // WHERE conditions.
                    DispSearchDataSQL(ref strSQL1);
                }
                strSQL1.Append(" LEFT JOIN PERSONINCHARGEMASTER D ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                strSQL1.Append(" LEFT JOIN PERSONINCHARGEMASTER E ON E.PERSONCODE = A.CONSTRSUBPERSONCODE");
                strSQL1.Append(" LEFT JOIN PERSONINCHARGEMASTER F ON F.PERSONCODE = A.CONSTRUCTIONINSTRUCTOR");
                strSQL1.Append(" LEFT JOIN PeriodAvoidance As Btbl");
                strSQL1.Append("    On Btbl.ConstructionCode = A.ConstructionCode");
                strSQL1.Append("    And Btbl.ConstructionStatusFlg = A.ConstructionStatusFlg");

                // G groups approvals by code, sequence and status. A project whose first-sequence
                // records have several statuses yields one row per status, and the display loop
                // keeps only the first.
                strSQL1.Append(" LEFT JOIN (SELECT SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS, MAX(SG.APPROVALCODE) APPROVALCODE");
                strSQL1.Append("          FROM PROCESSAPPROVAL SG GROUP BY SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS) G");
                strSQL1.Append("    ON A.ConstructionCode = G.CONSTRUCTIONCODE AND G.SEQNO = 1");

                // The INNER JOIN on detail numbers up to 6 yields up to six rows per project and
                // drops projects with no such detail rows.
                strSQL1.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B");
                strSQL1.Append("    ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL1.AppendFormat(" AND B.DETAILNO <= {0}", 6);
                strSQL1.Append(" INNER JOIN PERSONINCHARGEMASTER C");
                strSQL1.Append("    ON C.PERSONCODE = A.SALESPERSONCODE");

                // The first half reads only parents.
                strSQL1.AppendFormat(" WHERE A.TYINGFLG = {0}", 2);           // 親だけ
                // A billing date equal to DateTime.MinValue counts as unbilled and is kept;
                // otherwise the billing date must fall after the same day one month ago.
                strSQL1.AppendFormat(" AND (DATE(A.BILLINGDATE) = DATE('{0}')", DateTime.MinValue.ToShortDateString());
                strSQL1.AppendFormat("   OR DATE(A.BILLINGDATE) > DATE('{0}'))", DateTime.Today.AddMonths(-1).ToShortDateString()); //前月まで対象
                strSQL1.AppendFormat(" AND A.ConstructionStatusFlg <> {0}", NonOrderCode);    // 非受注は表示しない
                strSQL1.AppendFormat(" AND A.ConstructionStatusFlg < {0}", RequestConfirm);   // 請求確認以降は表示しない

                //条件フィルター
                if (m_bConstrSearchFlg == true)
                {
                    // Applies the search conditions to this half; the same call follows the child
                    // half.
                    DispSearchDataSQLWhere(ref strSQL1);
                }

                //条件フィルター
                if (comboBox5.Items.Count > 0)
                {
                    // The department filter applies only when the combo has items and a positive
                    // value is selected. On first load the combo is empty, so every department is
                    // read.
                    var depno = CommonMotions.cnvInt(comboBox5.SelectedValue);
                    if (depno > 0)
                    {
                        strSQL1.AppendFormat(" AND A.ConstrDepCode = {0}", depno);
                    }
                }

                // --------------------SQL（子）
                strSQL1.AppendFormat(" UNION {0}", MyQuerry.ToString());

                //案件検索フォーム参照　抽出条件有りは条件フィルター
                if (m_bConstrSearchFlg == true)
                {
                    // The child half repeats the parent half's joins and filters. Because UNION
                    // removes identical rows, a row matching both halves appears once.
                    DispSearchDataSQL(ref strSQL1);
                }

                strSQL1.Append(" LEFT JOIN PERSONINCHARGEMASTER D ON D.PERSONCODE = A.CONSTRUCTIONPERSONCODE");
                strSQL1.Append(" LEFT JOIN PERSONINCHARGEMASTER E ON E.PERSONCODE = A.CONSTRSUBPERSONCODE");
                strSQL1.Append(" LEFT JOIN PERSONINCHARGEMASTER F ON F.PERSONCODE = A.CONSTRUCTIONINSTRUCTOR");
                strSQL1.Append(" LEFT JOIN (SELECT SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS, MAX(SG.APPROVALCODE) APPROVALCODE");
                strSQL1.Append("            FROM PROCESSAPPROVAL SG GROUP BY SG.CONSTRUCTIONCODE, SG.SEQNO, SG.APPROVALSTATUS) G");
                strSQL1.Append("       ON A.ConstructionCode = G.CONSTRUCTIONCODE AND G.SEQNO = 1");
                strSQL1.Append(" Left Join PeriodAvoidance As Btbl");
                strSQL1.Append("    On Btbl.ConstructionCode = A.ConstructionCode");
                strSQL1.Append("    And Btbl.ConstructionStatusFlg = A.ConstructionStatusFlg");

                strSQL1.Append(" INNER JOIN CONSTRUCTIONBASEINFODETAIL B");
                strSQL1.Append("       ON B.CONSTRUCTIONCODE = A.CONSTRUCTIONCODE");
                strSQL1.AppendFormat(" AND B.DETAILNO <= {0}", 6);
                strSQL1.Append(" INNER JOIN PERSONINCHARGEMASTER C ON C.PERSONCODE = A.SALESPERSONCODE");

                // The second half reads children, keeping only those that constructionlink ties to
                // a parent passing the same status and billing-date tests.
                strSQL1.AppendFormat(" WHERE A.TYINGFLG = {0}", 1);           // 子本体
                strSQL1.AppendFormat(" AND A.ConstructionStatusFlg <> {0}", NonOrderCode);    // 非受注は表示しない
                strSQL1.AppendFormat(" AND A.ConstructionStatusFlg <= {0}", RequestConfirm);  // 請求確認以降は表示しない
                strSQL1.AppendFormat(" AND (DATE(A.BILLINGDATE) = DATE('{0}')", DateTime.MinValue.ToShortDateString());
                strSQL1.AppendFormat("   OR DATE(A.BILLINGDATE) > DATE('{0}'))", DateTime.Today.AddMonths(-1).ToShortDateString()); //前月まで対象
                // The nested IN lists first the codes of qualifying parents, then the codes of the
                // children linked to them.
                strSQL1.Append(" AND A.ConstructionCode");
                strSQL1.Append("     in (SELECT ConstructionCode From constructionlink As Link");
                strSQL1.Append("                Where Link.FluctuationCode");
                strSQL1.Append("                in (SELECT AX.ConstructionCode From constructionbaseinfo As AX");
                strSQL1.AppendFormat("              Where AX.TyingFlg = {0}", 2);
                strSQL1.AppendFormat("              AND AX.ConstructionStatusFlg <> {0}", NonOrderCode);    // 非受注は表示しない
                strSQL1.AppendFormat("              AND AX.ConstructionStatusFlg <= {0}", RequestConfirm);  // 請求確認以降は表示しない
                strSQL1.AppendFormat("              AND (DATE(AX.BILLINGDATE) = DATE('{0}')", DateTime.MinValue.ToShortDateString());
                strSQL1.AppendFormat("                OR DATE(AX.BILLINGDATE) > DATE('{0}'))))", DateTime.Today.AddMonths(-1).ToShortDateString()); //前月まで対象

                //条件フィルター
                if (m_bConstrSearchFlg == true)
                {
                    DispSearchDataSQLWhere(ref strSQL1);
                }

                //条件フィルター
                if (comboBox5.Items.Count > 0)
                {
                    var depno = CommonMotions.cnvInt(comboBox5.SelectedValue);
                    if (depno > 0)
                    {
                        strSQL1.AppendFormat(" AND A.ConstrDepCode = {0}", depno);
                    }
                }

                // Ordering uses select-list positions: period or year descending, code divided by
                // 100 descending, code mod 100 ascending, one A.* column, then detail number.
                strSQL1.Append(" ORDER BY 2 Desc, 14 Desc, 15 Asc, 17 Asc, 3 ASC");

                //計上確定非表示指定
                Array.Clear(m_bDispFlag, 0, m_bDispFlag.Length);
                // Every display flag is cleared first, and then copy is turned off while reload
                // and search are turned on.
                m_bDispFlag[(int)DispButtonDef.btnCopyFlg] = false;
                m_bDispFlag[(int)DispButtonDef.btnReloadFlg] = true;
                m_bDispFlag[(int)DispButtonDef.btnSearchFlg] = true;

                // --------------------レコードセットの取得
                var DataArray = new ArrayList();

                //プログレスバー初期化処理
                DisplayControlProgressBar(true);

                // On a failed read or an empty result the method returns at once; finally still
                // pads the grid, restores layout and hides the progress bar.
                if (!Access.ExecuteReader(strSQL1.ToString(), ref DataArray, true))
                {
                    return;
                }

                // 1件も見つからなかった
                if (DataArray.Count == 0)
                {
                    return;
                }
                // The maximum is the number of query rows, and the bar advances once per project,
                // so its value never passes the maximum.
                MainProgressBar.Maximum = DataArray.Count;
                tabPage8.Update();

                // The combo is filled only when it is empty, from the department codes found in
                // this result.
                if (comboBox5.Items.Count < 1)
                {
                    //Combo用データの取得
                    var iDetailNoCnt = Enum.GetNames(typeof(FrmMenu.DBColumn5)).Length + 22;
                    var DepCodes = new List<int>();
                    CreateDepCodeArray(DataArray, iDetailNoCnt, ref DepCodes);

                    //Combo初期化
                    comboBox5.TextChanged -= new System.EventHandler(this.comboBox5_TextChanged);
                    // The handler is detached while the list is filled, so filling it does not
                    // raise comboBox5_TextChanged.
                    SetcmbDepartment(comboBox5, DepCodes);
                    comboBox5.TextChanged += new System.EventHandler(this.comboBox5_TextChanged);
                }

                int pCount = 1;
                var pList = new List<string>();
                // Seeded with the first row's period or year, so no separator row is added before
                // the first group.
                int pOldCoCode = CommonMotions.cnvInt(((object[])DataArray[0])[1]);
                int iBeforeCoCode = 0;

                // The display loop takes A.* as starting at this position, the number of DBColumn5
                // names.
                int iDetailNo1 = Enum.GetNames(typeof(FrmMenu.DBColumn5)).Length;
                int w_lGridRowCnt = 0;
                var CB = new ConstructionBaseInfo();
                var pDA = new PeriodAvoidance();

                int w_iConstrInfoFieldCnt = Enum.GetNames(typeof(IOConstructionBaseInfo.TableColumn)).Length;
                var pConstrInfoRec = new Object[w_iConstrInfoFieldCnt];

                // One position past the end of A.*. The PeriodAvoidance fields are read from here.
                var iConstrBaseFinishEndRCnt = iDetailNo1 + w_iConstrInfoFieldCnt + 1;
                foreach (object[] pRec in DataArray)
                {
                    //フィールドの取得
                    int pcvTyingCode = CommonMotions.cnvInt(pRec[0]);       // 工事番号
                    int pcvCoCode = CommonMotions.cnvInt(pRec[1]);          // 期／年度
                    string pcvSalesPerson = CommonMotions.cnvString(pRec[6]); // 営業担当者

                    string pcvConstPerson = CommonMotions.cnvString(pRec[7]); // 工事担当者
                    // An empty construction person shows the undecided text instead of a blank
                    // cell.
                    if (pcvConstPerson.Length == 0) pcvConstPerson = CommonDefine.s_UndecidedString;

                    string pcvInstructor = CommonMotions.cnvString(pRec[9]); // 工事指導員
                    string pcvSubPerson = CommonMotions.cnvString(pRec[8]); // 工事副担当者

                    var pcvDepCode = CommonMotions.cnvInt(pRec[10]);       // 担当部署コード
                    var pcvApprovalCode = CommonMotions.cnvInt(pRec[11]);   // 最大承認コード
                    string pcvApproval = string.Empty;
                    // Approval code 0 leaves the approval text blank. For ProductsModelType1, the
                    // approval wording is changed in the text shown.
                    if (pcvApprovalCode != 0)
                    {
                        pcvApproval = ClsExcute.AppovalList[pcvApprovalCode];
                        if (ProductDefine.ProductType == (int)ProductDefine.ProductTypeDef.ProductsModelType1)
                        {
                            pcvApproval = ClsExcute.AppovalList[pcvApprovalCode].Replace("承認", "確認");
                        }
                    }

                    var pApprovalStatus = CommonMotions.cnvInt(pRec[12]);  // 承認状態

                    // Only the first row of each run of one project code is displayed; its other
                    // detail rows were already read by getDetailStrings.
                    if (pcvTyingCode != iBeforeCoCode)
                    {
                        //行列を作る
                        if ((int)Math.Truncate((double)pcvTyingCode / 100) != (int)Math.Truncate((double)iBeforeCoCode / 100) && iBeforeCoCode != 0)
                        {
                            // A blank row separates projects whose code divided by 100 differs.
                            // For example, 12301 then 12302 stay together, while 12401 starts a
                            // new block.
                            dgv.Rows.Add();
                        }

                        // pList is refilled for this code, and its first five entries feed the
                        // department, address and building-count cells.
                        getDetailStrings(pcvTyingCode, DataArray, ref pList);

                        iBeforeCoCode = pcvTyingCode;
                        // The buffer is reused for every project, so it is cleared before the A.*
                        // values are copied into it.
                        Array.Clear(pConstrInfoRec, 0, pConstrInfoRec.Length);
                        for (int I = 0; I < w_iConstrInfoFieldCnt; I++)
                        {
                            pConstrInfoRec[I] = pRec[I + iDetailNo1];
                        }
                        Access.Reader2Struct(pConstrInfoRec, ref CB);

                        // The reused PeriodAvoidance object is overwritten with this project's
                        // values before being passed to DispErrorSubmittedDateRow.
                        pDA.ConstructionCode = CommonMotions.cnvInt(pRec[iConstrBaseFinishEndRCnt]);
                        pDA.ConstructionStatusFlg = CommonMotions.cnvInt(pRec[iConstrBaseFinishEndRCnt + 1]);
                        pDA.FieldNo = CommonMotions.cnvInt(pRec[iConstrBaseFinishEndRCnt + 1]);

                        // A change of period or year adds another blank row. It can follow the
                        // code-block separator, giving two blank rows.
                        if (pcvCoCode != pOldCoCode)
                        {
                            pOldCoCode = pcvCoCode;
                            dgv.Rows.Add();
                            w_lGridRowCnt++;
                        }

                        //------------------------------------------------------------------
                        //DataGridViewRowへ表示
                        //------------------------------------------------------------------
                        string pcvAmount = string.Empty;                                      // 受注金額
                        // A price of 0 leaves the amount cell empty; otherwise, for example,
                        // 1234567 shows as \1,234,567-.
                        if (CB.OrdersDecisionPrice != 0)
                        {
                            pcvAmount = @"\" + CB.OrdersDecisionPrice.ToString("#,#") + "-";
                        }
                        int pcvOrderPlaceFlg = CB.ConstructionStatusFlg;                // 工事状態フラグ
                        var pcvPeriod = 0;
                        if (CommonMotions.BasePeriodYear())
                        {
                            pcvPeriod = CB.ConstructionPeriod;                          // 案件期
                        }
                        else
                        {
                            pcvPeriod = CB.ConstructionYear;                            // 案件年度
                        }

                        // pCount numbers projects in display order, skipping blank separator rows.
                        var iAddRowIndex = dgv.Rows.Add(1);
                        DataGridViewRow w_DGVRow = dgv.Rows[iAddRowIndex];
                        w_DGVRow.Cells[0].Value = CB.ConstructionCode;                  // 工事番号
                        w_DGVRow.Cells[1].Value = pCount;                               // NO
                        w_DGVRow.Cells[2].Value = pcvPeriod;                            // 年度
                        w_DGVRow.Cells[3].Value = pList[0];                             // 担当部課
                        w_DGVRow.Cells[4].Value = string.Empty;                         // 取締役面談
                        w_DGVRow.Cells[5].Value = CommonDefine.ProjectsStatus[pcvOrderPlaceFlg];     // 受注確度
                        w_DGVRow.Cells[6].Value = pcvApproval;                          // 稟議
                        w_DGVRow.Cells[7].Value = pcvSalesPerson;                       // 営業担当者
                        w_DGVRow.Cells[8].Value = pcvConstPerson;                       // 工事担当者
                        w_DGVRow.Cells[9].Value = CommonMotions.cnvDateToUndecidedString(CB.OrderStartingDate);          // 受注開始日
                        w_DGVRow.Cells[10].Value = CommonMotions.cnvDateToUndecidedString(CB.OrderCompletionDate);        // 発注完了日
                        w_DGVRow.Cells[11].Value = pcvInstructor;                       // 工事指導員
                        w_DGVRow.Cells[12].Value = pcvSubPerson;                        // 工事副担当者
                        w_DGVRow.Cells[13].Value = pList[1] + pList[2] + pList[3];      // 建物住所
                        w_DGVRow.Cells[14].Value = pList[4];                            // 棟数
                        w_DGVRow.Cells[15].Value = pcvAmount;                           // 金額

                        var w_DataGridViewRow = dgv.Rows[iAddRowIndex];
                        // Receives the new row together with the project data and the
                        // period-avoidance data read for it.
                        DispErrorSubmittedDateRow(dgv, w_DataGridViewRow, CB, pDA);

                        w_lGridRowCnt++;

                        //承認ボタンの色を付ける
                        var w_DataGridViewCell = dgv.Rows[iAddRowIndex].Cells[6];
                        // Passing true writes the placeholder text when the project has no
                        // approval record.
                        SetCellApprovalColor(w_DataGridViewCell, pcvApprovalCode, pApprovalStatus, true);

                        //プログレスバーのメーター値を進める
                        MainProgressBar.Value = pCount++;
                        // pCount was posted as the bar value and then incremented, so the bar
                        // tracks displayed projects, not query rows.
                        MainProgressBar.Update();
                    }
                }
                // Automatic sizing is turned off once the rows are filled.
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                // The bar is filled at the end because fewer projects than query rows may have
                // been shown.
                MainProgressBar.Value = MainProgressBar.Maximum;
                MainProgressBar.Update();

                return;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return;
            }
            finally
            {
                // Pads with empty rows up to s_MaxInitLineCount; a longer list is left as it is.
                if (CommonDefine.s_MaxInitLineCount > dgv.RowCount)
                {
                    dgv.RowCount += CommonDefine.s_MaxInitLineCount - dgv.RowCount;
                }

                // Every column is made sortable before GridSortExcute runs on the filled grid.
                foreach (DataGridViewColumn item in dgv.Columns)
                {
                    item.SortMode = DataGridViewColumnSortMode.Automatic;
                }

                GridSortExcute(dgv);

                // Both accessors are closed here, so every return path releases them.
                Access.close();
                Access = null;

                AccessMDepartment.close();
                AccessMDepartment = null;

                // Matches the SuspendLayout at the start. Layout resumes on every exit path.
                dgvFluctuationProjects.ResumeLayout();

                DisplayControlProgressBar(false);
                // Clears the current cell, so the grid opens with no cell selected.
                dgv.CurrentCell = null;
            }
        }
    }
}
