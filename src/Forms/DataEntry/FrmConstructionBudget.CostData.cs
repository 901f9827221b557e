/*
 * Fills the cost sheet grid dgvAllDisplay with a construction budget laid out as numbered groups:
 * a title row, the detail rows and a spacer row for each group. InitDispData rebuilds the whole
 * sheet from the saved construction budget tables, calling InitDispDataTitle at each group change.
 * The paired _Budget and _Estimate methods each build one group from the project's own budget
 * tables or from the estimate tables. Each builder appends rows to the end of the grid, so the
 * order of calls sets the layout. Many of them store grid positions in the shared array
 * m_CostsRowCount for other code to use later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using log4net;
using log4net.Core;
using log4net.Repository.Hierarchy;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB;
using ProcessManagement.Forms.CustomControls;
using IOAccess = ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 帳票表示ＦＯＲＭ
    /// </summary>
    /// <remarks>
    /// 帳表形式で見積金額を表示させるＦＯＲＭです
    /// </remarks>
    public partial class FrmConstructionBudget : Form
    {
        /// <summary>
        /// 見積金額表示のフォームを表示処理
        /// </summary>
        /// <param name="DetailRec"></param>
        /// <param name="GroupNo"></param>
        private void InitDispDataTitle(ConstructionBudgetDetail DetailRec, int GroupNo)
        {
            // A true value means this group gets no title row and the method returns after its
            // bookkeeping. A false value ends in CreateTitleRow. Groups 1 to 5 get a title row,
            // and so does any GroupCount outside 1 to 15, because no case matches it.
            bool bTitleCreate = false;
            DataGridViewEX dgv = dgvAllDisplay;

            // Each case records a grid row position in m_CostsRowCount: groups 1 to 3 use slot 0,
            // group 4 uses slot 1, group 5 uses slot 2, group 10 uses slot 3 and groups 11 to 15
            // use slots 4 to 8. Groups 6 to 9 record nothing.
            switch (DetailRec.GroupCount)
            {
                case 1: //共通仮設
                case 2: //商品条件
                // For groups 1 to 3 the value is the index of the last row already in the grid,
                // taken before this group's title is added. When several of these groups come in
                // turn, each one overwrites slot 0 and the last one wins.
                case 3: //外注
                    // 最終行の取得
                    m_CostsRowCount[0] = dgv.RowCount - 1;
                    bTitleCreate = false;
                    break;

                case 4: //自社施工
                    // The spacer row is added before RowCount is read, so the stored count is the
                    // index at which the title row appended below will land, and the spacer
                    // separates it from the group above.
                    AddEmptyRow();
                    // 最終行の取得
                    m_CostsRowCount[1] = dgv.RowCount;
                    bTitleCreate = false;
                    break;

                case 5: //支給品
                    AddEmptyRow();
                    // 最終行の取得
                    m_CostsRowCount[2] = dgv.RowCount;
                    bTitleCreate = false;
                    break;

                case 6: //処分費
                    AddEmptyRow();
                    bTitleCreate = true;
                    break;

                case 7: //仮設材費
                case 8: //消耗品費
                case 9: //機械経費資料
                    bTitleCreate = true;
                    break;

                // Group 10 gets no spacer and no title. RowCount here is the index that the next
                // appended row, the group's own data row, will receive.
                case 10:
                    // 最終行の取得
                    m_CostsRowCount[3] = dgv.RowCount;
                    bTitleCreate = true;
                    break;

                case 11: //工事粗利益
                    AddEmptyRow();
                    // 最終行の取得
                    m_CostsRowCount[4] = dgv.RowCount;
                    bTitleCreate = true;
                    break;

                case 12: //工事原価(A)
                    AddEmptyRow();
                    // 最終行の取得
                    m_CostsRowCount[5] = dgv.RowCount;
                    bTitleCreate = true;
                    break;

                case 13: //技術料・補助者
                    // 最終行の取得
                    m_CostsRowCount[6] = dgv.RowCount;
                    bTitleCreate = true;
                    break;

                case 14: //技術料・起工
                    // 最終行の取得
                    m_CostsRowCount[7] = dgv.RowCount;
                    bTitleCreate = true;
                    break;

                case 15: //現場代理人処理
                    // 最終行の取得
                    m_CostsRowCount[8] = dgv.RowCount;
                    bTitleCreate = true;
                    break;
            }

            // true skips the title row. Only the spacer rows and m_CostsRowCount entries set above
            // take effect.
            if (bTitleCreate == true)
            {
                return;
            }

            // s_GroupTitle is indexed directly by the group number, so it must hold an entry for
            // every GroupCount that reaches this line.
            CreateTitleRow(DetailRec.GroupCount, s_GroupTitle[DetailRec.GroupCount]);
        }

        /// <summary>
        /// 帳票フォームに表示するデータを取得
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        /// <remarks>
        /// 帳表フォームに明細データの情報を表示する
        /// </remarks>
        private bool InitDispData()
        {
            // 見積書情報ヘッダー読込み
            IOAccess.IOConstructionBudget ioClass = new IOAccess.IOConstructionBudget();
            // 見積書情報明細読込み
            IOAccess.IOConstructionBudgetDetail ioDetailClass = new IOAccess.IOConstructionBudgetDetail();

            try
            {
                StringBuilder sqlDmy = new StringBuilder();
                // The primary key condition for m_ConstructionCode is built once. It is reused
                // unchanged for the header read and then extended for the detail read.
                sqlDmy.Append(ioClass.CreatePrimarykeyString(m_ConstructionCode));
                ConstructionBudget HeaderRec = new ConstructionBudget();
                // If the header read fails, the method returns false before any grid row is added.
                if (ioClass.SelectAction(sqlDmy.ToString(), ref HeaderRec, true) == false)
                {
                    return false;
                }

                // The detail query keeps the header's key condition and adds ordering. The loop
                // below depends on rows arriving in ascending GroupCount so that each group forms
                // one unbroken run.
                sqlDmy.Append(" ORDER BY GroupCount ASC, LineCount ASC");
                List<ConstructionBudgetDetail> Detailrec = new List<ConstructionBudgetDetail>();
                if (ioDetailClass.SelectAction(sqlDmy.ToString(), ref Detailrec, true) == false)
                {
                    return false;
                }
                // With no detail rows the sheet is not built at all, and the method returns false
                // before the first title row is added.
                if (Detailrec.Count == 0)
                {
                    return false;
                }

                // iSeqNo numbers the rows within the current group. It restarts at 1 on every
                // group change.
                int iSeqNo = 1;
                // 最初にグループ見出し１をセットしておく
                int iGroup = 1;
                // The group 1 title is written here directly, not through InitDispDataTitle, so no
                // m_CostsRowCount slot is set for it at this point.
                CreateTitleRow(iGroup, s_GroupTitle[iGroup]);
                foreach (ConstructionBudgetDetail DetailRec in Detailrec)
                {
                    // A group break runs the title and bookkeeping logic for the incoming group
                    // before its first row is written.
                    if (iGroup != DetailRec.GroupCount)
                    {
                        // 工事原価以外の場合は 見出し行文字を残しておく
                        if (iGroup + 1 != DetailRec.GroupCount)
                        {
                            // 技術料共通の場合は必要ない
                            if (DetailRec.GroupCount < 12)
                            {
                                // This fills groups that have no detail rows, but only when the
                                // new group is below 12. Example: going from group 2 to group 5
                                // calls InitDispDataTitle for dummy groups 3 and 4, then for 5, so
                                // titles 3, 4 and 5 all appear. A jump into group 12 or higher
                                // fills nothing in between.
                                for (int ii = iGroup + 1; ii < DetailRec.GroupCount; ii++)
                                {
                                    ConstructionBudgetDetail rec = new ConstructionBudgetDetail();
                                    // 見出し行文字を残しておく変数から
                                    rec.GroupCount = ii;
                                    // 見出し行文字を残しておく
                                    InitDispDataTitle(rec, ii);
                                }
                            }
                        }
                        // 見出し行文字を残しておく
                        InitDispDataTitle(DetailRec, iGroup);
                        // iGroup advances only after the incoming group's title logic has run. The
                        // sequence then restarts, so the first row of each group is numbered
                        // "g-1".
                        iGroup = DetailRec.GroupCount;
                        iSeqNo = 1;
                    }

                    // The row array has one cell per GridColumn member. Cells that are not
                    // assigned below stay null in the grid.
                    object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];

                    // Groups below 6 get a "group-sequence" number: the second row of group 3
                    // shows "3-2". Groups 6 to 11 show only the group number, and groups 12 and
                    // above leave LineNo null.
                    if (DetailRec.GroupCount < 6)
                    {
                        inRec[(int)GridColumn.LineNo] = String.Format("{0}-{1}", DetailRec.GroupCount, iSeqNo);
                    }
                    else if (DetailRec.GroupCount < 12)
                    {
                        inRec[(int)GridColumn.LineNo] = String.Format("{0}", DetailRec.GroupCount);
                    }

                    inRec[(int)GridColumn.Select] = "*";

                    inRec[(int)GridColumn.GroupCode] = DetailRec.GroupCount;
                    inRec[(int)GridColumn.ComponentCode] = DetailRec.ComponentCode;
                    inRec[(int)GridColumn.ItemCode] = DetailRec.ItemCode;
                    inRec[(int)GridColumn.Composition] = DetailRec.FirstString;
                    inRec[(int)GridColumn.Specification] = DetailRec.SecondString;

                    inRec[(int)GridColumn.CompanyType] = DetailRec.CompanyType;
                    inRec[(int)GridColumn.SubCode] = DetailRec.CompanyCode;
                    inRec[(int)GridColumn.CompanyName] = DetailRec.CompanyName;

                    // Estimate and negotiated amounts are shown only for groups 2, 3 and 4. In the
                    // other groups those cells stay null.
                    if ((DetailRec.GroupCount == 2) || (DetailRec.GroupCount == 3) || (DetailRec.GroupCount == 4))
                    {
                        inRec[(int)GridColumn.EstimateAmount] = DetailRec.EstimatePrice.ToString("#,0");
                        inRec[(int)GridColumn.NegoPrice] = DetailRec.NegotiationPrice.ToString("#,0");
                    }

                    inRec[(int)GridColumn.OrderDesirePrice] = DetailRec.OrderDesiredAmount.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePrice] = DetailRec.ExecutionAmount.ToString("#,0");
                    // The rate is the execution amount passed through CalculattionPercent and
                    // shown with two decimals.
                    inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(DetailRec.ExecutionAmount).ToString("0.00");
                    // s_NegoStr is indexed by NegotiateFlg. A flag outside its range throws, which
                    // is caught below and makes the whole load return false.
                    inRec[(int)GridColumn.NegoStatus] = s_NegoStr[DetailRec.NegotiateFlg];

                    // 技術料共通の場合の処理と示別解説追加処理
                    double dNew_Man = CommonMotions.cnvDouble(m_DspLabelCtrl[(int)DspLblCtrlName.TotalPeriod].Text);
                    // dNew_Man is the period parsed from the TotalPeriod label. Groups 12 to 14
                    // write it into the specification text.
                    switch (DetailRec.GroupCount)
                    {
                        case 1:   //共通仮設
                            // When CalculateExpenss returns false, the group 1 row is not added.
                            // The sequence number is still used up, so the next row's number skips
                            // one.
                            if (CalculateExpenss(DetailRec, ref inRec) == false)
                            {
                                iSeqNo++;
                                continue;
                            }
                            CreateDataRow(inRec, true);
                            break;
                        case 14:    //技術料(起工提出者)
                            // Groups 12, 13 and 14 replace the specification only when the
                            // estimate price is nonzero. The text is built from the two-decimal
                            // period and a monthly cost. For group 14 that cost is
                            // m_CreatorMonthryCost times s_SalaryCorrection; groups 13 and 12 use
                            // the assistant and instructor costs as stored.
                            if (DetailRec.EstimatePrice != 0.0)
                            {
                                inRec[(int)GridColumn.Specification] = String.Format(CommonDefine.s_SalaryCostMonthlyFormat, dNew_Man.ToString("0.00"), (m_CreatorMonthryCost * CommonDefine.s_SalaryCorrection).ToString("#,0"));
                            }
                            CreateDataRow(inRec, false);
                            break;
                        case 13:    //技術料(補助技術者)
                            if (DetailRec.EstimatePrice != 0.0)
                            {
                                inRec[(int)GridColumn.Specification] = String.Format(CommonDefine.s_SalaryCostMonthlyFormat, dNew_Man.ToString("0.00"), m_AssistantMonthryCost.ToString("#,0"));
                            }
                            CreateDataRow(inRec, false);
                            break;
                        case 12:
                            if (DetailRec.EstimatePrice != 0.0)
                            {
                                inRec[(int)GridColumn.Specification] = String.Format(CommonDefine.s_SalaryCostMonthlyFormat, dNew_Man.ToString("0.00"), m_InstructorMonthryCost.ToString("#,0"));
                            }
                            CreateDataRow(inRec, false);
                            break;
                        case 11:    //工事粗利益
                            // Groups 11 and 15 do not use inRec. Their rows come from
                            // CreateGrossProfit and CreateNetIncome instead.
                            CreateGrossProfit(true);
                            break;
                        case 15:    //純利益
                            CreateNetIncome(true);
                            break;
                        default:
                            CreateDataRow(inRec, false);
                            break;
                    }
                    iSeqNo++;
                }
                // The grand total is added only after every detail row, so it follows the last
                // group.
                CreateAllTotal(true);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the calling method's name and turns into a false
                // return. Rows already added stay in the grid.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                // The finally block closes both readers on every path, including the early returns
                // above.
                ioClass.close();
                ioClass = null;
                ioDetailClass.close();
                ioDetailClass = null;
            }
        }

        /// <summary>
        /// 自見積データの存在確認
        /// </summary>
        /// <returns>true=存在する、false=存在しない</returns>
        /// <remarks>
        /// 基本情報が入っているテーブルを確認
        /// </remarks>
        private bool ExistBudgetData()
        {
            // 見積データボディ読込み
            IOAccess.IOEstimateBudget ioClass = new IOAccess.IOEstimateBudget();

            try
            {
                // The lookup uses the project's primary key condition only. The result is whether
                // that single select succeeds.
                string sSql = ioClass.CreatePrimarykeyString(m_ConstructionCode);

                EstimateBudget HeaderRec = new EstimateBudget();	// 見積データボディ
                if (ioClass.SelectAction(sSql, ref HeaderRec, true) == false)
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
                ioClass.close();
                ioClass = null;
            }
        }

        /// <summary>
        /// 明細から見積データ存在確認
        /// </summary>
        /// <returns>true=存在する、false=存在しない</returns>
        private bool ExistEstimateData()
        {
            // 見積データ明細情報
            IOAccess.IOEstimateData ioClass = new IOAccess.IOEstimateData();

            try
            {
                // The key string here takes a second argument of 0 as well as the construction
                // code. The existence check is the success of that select.
                string sSql = ioClass.CreatePrimarykeyString(m_ConstructionCode, 0);

                EstimateData Rec = new EstimateData();
                if (ioClass.SelectAction(sSql, ref Rec, true) == false)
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
                ioClass.close();
                ioClass = null;
            }
        }

        /// <summary>
        /// 共通仮設費（自見積のみ）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetCommonTempCosts_Budget()
        {
            // 見積データ明細
            IOAccess.IOEstimateBudgetDetail ioDetailClass = new IOAccess.IOEstimateBudgetDetail();

            // Each builder below appends its title row first, then its data rows, so the title
            // always sits just above the data it heads.
            try
            {
                // 見出し加工
                // 共通仮設
                CreateTitleRow(2, s_GroupTitle[2]);

                List <EstimateBudgetDetail> DetailRec = new List<EstimateBudgetDetail>();
                string sDmy = ioDetailClass.CreatePrimarykeyString(m_ConstructionCode, 0, 0);
                // Stored budget groups 4 and 5 are both shown under grid group 2, numbered "2-1",
                // "2-2" and so on in GROUPCOUNT then LINECOUNT order.
                sDmy += string.Format(" AND GROUPCOUNT IN ({0}, {1})", 4, 5);
                sDmy += " ORDER BY GROUPCOUNT, LINECOUNT";
                if (ioDetailClass.SelectAction(sDmy, ref DetailRec, true) == false)
                {
                    return false;
                }

                int iCounter = 1;
                foreach (EstimateBudgetDetail Rec in DetailRec)
                {
                    object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];

                    inRec[(int)GridColumn.LineNo] = String.Format("{0}-{1}", 2, iCounter);
                    inRec[(int)GridColumn.Select] = "*";
                    inRec[(int)GridColumn.GroupCode] = 2;
                    inRec[(int)GridColumn.ComponentCode] = Rec.ComponentCode;
                    inRec[(int)GridColumn.ItemCode] = Rec.ItemCode;
                    inRec[(int)GridColumn.Composition] = Rec.FirstString;
                    inRec[(int)GridColumn.Specification] = Rec.SecondString;
                    inRec[(int)GridColumn.EstimateAmount] = Rec.EstimatePrice.ToString("#,0");
                    inRec[(int)GridColumn.NegoPrice] = Rec.NegotiationPrice.ToString("#,0");
                    // The order-desired, execution and rate columns all come from the negotiated
                    // price, not the estimate price.
                    inRec[(int)GridColumn.OrderDesirePrice] = Rec.NegotiationPrice.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePrice] = Rec.NegotiationPrice.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(Rec.NegotiationPrice).ToString("0.00");

                    CreateDataRow(inRec, false);
                    iCounter++;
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
                ioDetailClass.close();
                ioDetailClass = null;
                // The spacer row is added in finally, so it appears even when the select fails or
                // throws.
                AddEmptyRow();
            }
        }

        /// <summary>
        /// 共通仮設（見積時）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetCommonTempCosts_Estimate()
        {
            // 見積データ明細
            IOAccess.IOEstimateDataDetail ioDetailClass = new IOAccess.IOEstimateDataDetail();

            try
            {
                // 見出し加工
                // 共通仮設
                CreateTitleRow(2, s_GroupTitle[2]);

                // The filter takes the project's rows for the common-temporary component and for
                // the company key s_AmountMoney[1].Key. Rows come in page then line order.
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                sb.AppendFormat(" AND COMPONENTCODE = {0}", m_CommonCosts.CommonTemporyPublic);
                sb.AppendFormat(" AND CompanyCode = {0}", CommonDefine.s_AmountMoney[1].Key);
                sb.Append(" ORDER BY PageCount, LineCount");

                List <EstimateDataDetail> DetailRec = new List<EstimateDataDetail>();
                if (ioDetailClass.SelectAction(sb.ToString(), ref DetailRec, true) == false)
                {
                    return false;
                }

                int iCounter = 1;
                foreach (EstimateDataDetail Rec in DetailRec)
                {
                    object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];

                    inRec[(int)GridColumn.LineNo] = String.Format("{0}-{1}", 2, iCounter);
                    inRec[(int)GridColumn.Select] = "*";
                    inRec[(int)GridColumn.GroupCode] = 2;
                    inRec[(int)GridColumn.ComponentCode] = Rec.ComponentCode;
                    inRec[(int)GridColumn.ItemCode] = Rec.ItemCode;
                    inRec[(int)GridColumn.Composition] = Rec.ItemName;
                    // Estimate-time rows have no company and no negotiated price, so those cells
                    // get fixed "0" or empty values. The line total fills the remaining amount
                    // columns.
                    inRec[(int)GridColumn.CompanyType] = "0";
                    inRec[(int)GridColumn.SubCode] = "0";
                    inRec[(int)GridColumn.CompanyName] = "";

                    inRec[(int)GridColumn.EstimateAmount] = Rec.LineTotal.ToString("#,0");
                    inRec[(int)GridColumn.NegoPrice] = "0";

                    inRec[(int)GridColumn.OrderDesirePrice] = Rec.LineTotal.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePrice] = Rec.LineTotal.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(Rec.LineTotal).ToString("0.00");

                    CreateDataRow(inRec, false);
                    iCounter++;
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
                ioDetailClass.close();
                ioDetailClass = null;
                AddEmptyRow();
            }
        }

        /// <summary>
        /// 外注明細費用作成（自見積のみ）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetOutSourceCosts_Budget()
        {
            // 見積データ明細
            IOAccess.IOEstimateBudgetDetail ioDetailClass = new IOAccess.IOEstimateBudgetDetail();

            try
            {
                // 見出し加工
                // 外注費
                CreateTitleRow(3, s_GroupTitle[3]);
                // This is the last row index right after the title row is added.
                // InitDispDataTitle's group 3 case writes the same slot.
                m_CostsRowCount[0] = dgvAllDisplay.RowCount - 1;

                ArrayList alOutSource = new ArrayList();

                // The select lists fourteen columns, and index 13 is the company name from the
                // subcontractor master. The LEFT JOIN keeps budget rows whose company code has no
                // master entry.
                string sSql = "SELECT";
                sSql += "  A.ConstructionCode";
                sSql += ", A.GroupCount";
                sSql += ", A.LineCount";
                sSql += ", A.ComponentCode";
                sSql += ", A.ItemCode";
                sSql += ", A.CompanyCode";
                sSql += ", A.FirstString";
                sSql += ", A.SecondString";
                sSql += ", A.EstimatePrice";
                sSql += ", A.NegotiationPrice";
                sSql += ", A.Notes";
                sSql += ", DATE_FORMAT(A.EntryDate, '%Y/%m/%d %H:%i:%s')";
                sSql += ", DATE_FORMAT(A.UpdateDate, '%Y/%m/%d %H:%i:%s')";
                sSql += ", B.COMPANYNAME FROM ESTIMATEBUDGETDETAIL A";
                sSql += " LEFT JOIN SUBCONTRACTORMASTER B ON B.COMPANYCODE = A.COMPANYCODE";
                sSql += string.Format(" Where A.ConstructionCode = {0}", m_ConstructionCode);
                // Stored budget group 1 is shown here as grid group 3.
                sSql += string.Format(" AND A.GROUPCOUNT = {0} ", 1);
                if (ioDetailClass.ExecuteReader(sSql, ref alOutSource, true) == false)
                {
                    return false;
                }

                int iCounter = 1;
                foreach (object[] Recs in alOutSource)
                {
                    object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];

                    EstimateBudgetDetail Rec = new EstimateBudgetDetail();
                    // Reader2Struct fills the struct from the raw row, while Recs stays available
                    // so the joined master name can be read by index.
                    ioDetailClass.Reader2Struct(Recs, ref Rec);

                    inRec[(int)GridColumn.LineNo] = String.Format("{0}-{1}", 3, iCounter);
                    inRec[(int)GridColumn.Select] = "*";
                    inRec[(int)GridColumn.GroupCode] = 3;
                    inRec[(int)GridColumn.ComponentCode] = Rec.ComponentCode;
                    inRec[(int)GridColumn.ItemCode] = Rec.ItemCode;
                    // Composition takes SecondString and CompanyName takes FirstString, the
                    // opposite of how the other budget builders map these two fields.
                    inRec[(int)GridColumn.Composition] = Rec.SecondString;
                    inRec[(int)GridColumn.CompanyType] = 1;
                    inRec[(int)GridColumn.SubCode] = Rec.CompanyCode;
                    inRec[(int)GridColumn.CompanyName] = Rec.FirstString;

                    inRec[(int)GridColumn.EstimateAmount] = Rec.EstimatePrice.ToString("#,0");
                    inRec[(int)GridColumn.NegoPrice] = Rec.NegotiationPrice.ToString("#,0");

                    inRec[(int)GridColumn.OrderDesirePrice] = Rec.NegotiationPrice.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePrice] = Rec.NegotiationPrice.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(Rec.NegotiationPrice).ToString("0.00");

                    // 外注先マスタの会社名列
                    int iDmy = 13;
                    // CompanyType 1 marks a row whose company code found a master name, and 2
                    // marks one where column 13 converts to an empty string. This overrides the 1
                    // set above.
                    if (CommonMotions.cnvString(Recs[iDmy]).Length != 0)
                    {
                        inRec[(int)GridColumn.CompanyType] = 1;
                    }
                    else
                    {
                        inRec[(int)GridColumn.CompanyType] = 2;
                    }

                    CreateDataRow(inRec, false);
                    iCounter++;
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
                ioDetailClass.close();
                ioDetailClass = null;
                AddEmptyRow();
            }
        }

        /// <summary>
        /// 外注明細費用作成（見積時）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetOutSourceCosts_Estimate()
        {
            // 見積データ明細
            IOAccess.IOEstimateDataDetail ioDetailClass = new IOAccess.IOEstimateDataDetail();

            try
            {
                // 見出し加工
                // 外注費
                CreateTitleRow(3, s_GroupTitle[3]);
                // Same slot 0 bookkeeping as the budget variant: the last row index right after
                // the title.
                m_CostsRowCount[0] = dgvAllDisplay.RowCount - 1;

                // Columns by index are 0 company code, 1 component code, 2 item code, 3 company
                // name, 4 item name, 5 page title and 6 summed line total. The inner join to the
                // subcontractor master drops company codes that have no master entry.
                string sSql = "SELECT A.COMPANYCODE, A.COMPONENTCODE, A.ITEMCODE, C.COMPANYNAME, A.ITEMNAME, B.PAGETITLE, SUM(A.LINETOTAL)";
                sSql += " FROM ESTIMATEDATADETAIL A, ESTIMATEDATABODY B, SUBCONTRACTORMASTER C";
                sSql += string.Format(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // Company 0 and the company key s_AmountMoney[1].Key are excluded. Those lines
                // belong to the own-work and common-temporary groups instead.
                sSql += string.Format(" And (A.COMPANYCODE != 0 And A.COMPANYCODE != {0})", CommonDefine.s_AmountMoney[1].Key);
                sSql += " AND A.CONSTRUCTIONCODE = B.CONSTRUCTIONCODE AND A.PAGECOUNT = B.PAGECOUNT";
                sSql += " AND A.COMPANYCODE = C.COMPANYCODE";
                sSql += " GROUP BY A.COMPANYCODE, A.COMPONENTCODE, A.ITEMCODE, C.COMPANYNAME, A.ITEMNAME, B.PAGETITLE";
                sSql += " ORDER BY A.COMPANYCODE, A.COMPONENTCODE";

                ArrayList alOutSource = new ArrayList();
                if (ioDetailClass.ExecuteReader(sSql, ref alOutSource, true) == false)
                {
                    return false;
                }

                // Rows are ordered by company, and one grid row is written per company at each
                // company-code break. iCompanyCode starts at the first row's code so the first row
                // does not trigger a break.
                int iCompanyCode = 0, iDmyCode = -1, rDmyCode = -1;
                if (alOutSource.Count != 0)
                {
                    iCompanyCode = CommonMotions.cnvInt(((object[])alOutSource[0])[0]);
                }
                int iCounter = 1;
                Double dTotal = 0.0;
                String sComponent = String.Empty, sItemName = String.Empty, sItemRelation = String.Empty;
                foreach (object[] Rec in alOutSource)
                {
                    // On a break the previous company's row is written, then the totals, the name
                    // lists and both break keys reset. Resetting the keys to -1 makes the next
                    // row's names always append.
                    if (iCompanyCode != CommonMotions.cnvInt(Rec[0]))
                    {   // 外注コードがブレイクしたら出力
                        SetOutSourceCosts_Estimate_Row(iCounter, sItemName, sItemRelation, iCompanyCode, sComponent, dTotal);
                        dTotal = 0.0;
                        sComponent = String.Empty;
                        sItemName = String.Empty;
                        sItemRelation = String.Empty;
                        iCompanyCode = CommonMotions.cnvInt(Rec[0]);
                        // 内訳項目
                        iDmyCode = -1;
                        // 現場内訳項目
                        rDmyCode = -1;
                        iCounter++;			// 次KEY項目
                    }
                    // Example for company 7: rows (component 1, item 1, "A", "P1", 100), (1, 2,
                    // "A", "P2", 50) and (2, 2, "B", "P2", 30) give a total of 180. The item names
                    // become "A", the link string, then "B". The page titles become "P1", the link
                    // string, then "P2".
                    dTotal += CommonMotions.cnvInt(Rec[6]);
                    // This holds the company name, not a component. It is passed as the
                    // CompanyName argument of the row writer.
                    sComponent = CommonMotions.cnvString(Rec[3]);

                    // 「内訳」リンク表示
                    // 内訳項目コードと現場内訳項目コードが
                    // ブレイクするとリンク文字列を追加する。
                    if (iDmyCode != CommonMotions.cnvInt(Rec[1]))
                    {
                        // An item name is appended only when the component code differs from the
                        // previous row's. A code that comes back after a different one is appended
                        // again.
                        if (sItemName.Length != 0)
                        {
                            sItemName += s_LinkFixString.Trim();
                        }
                        sItemName += CommonMotions.cnvString(Rec[4]);
                        iDmyCode = CommonMotions.cnvInt(Rec[1]);
                    }
                    // Page titles are collected the same way but keyed on item code. In the row
                    // writer they end up in the Composition column.
                    if (rDmyCode != CommonMotions.cnvInt(Rec[2]))
                    {
                        if (sItemRelation.Length != 0)
                        {
                            sItemRelation += s_LinkFixString.Trim();
                        }
                        sItemRelation += CommonMotions.cnvString(Rec[5]);
                        rDmyCode = CommonMotions.cnvInt(Rec[2]);
                    }
                }
                // 残り行よみだし（レコードが０でないこと）
                if (dTotal != 0)
                {
                    // The last company is written only if its total is nonzero. An empty result
                    // set also writes nothing here. Companies written at a break have no such
                    // check.
                    SetOutSourceCosts_Estimate_Row(iCounter, sItemName, sItemRelation, iCompanyCode, sComponent, dTotal);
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
                ioDetailClass.close();
                ioDetailClass = null;
                AddEmptyRow();
            }
        }

        /// <summary>
        /// 外注費グリッド行項目を書き込み（見積作成時）
        /// </summary>
        /// <param name="icnt">外注費の連番</param>
        /// <param name="ComponentName">リンク名ひとつ目</param>
        /// <param name="ItemName">リンク名ふたつ目</param>
        /// <param name="CompanyCode">外注先コード</param>
        /// <param name="CompanyName">外注先名称</param>
        /// <param name="SumaryValue">合計金額</param>
        private void SetOutSourceCosts_Estimate_Row(
            int icnt
            , String ComponentName
            , String ItemName
            , int CompanyCode
            , String CompanyName
            , Double SumaryValue)
        {
            // The page-title list goes to Composition and the item-name list goes to
            // Specification, because the caller passes them in that order.
            object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];

            inRec[(int)GridColumn.Select] = "*";
            inRec[(int)GridColumn.LineNo] = String.Format("{0}-{1}", 3, icnt);
            inRec[(int)GridColumn.GroupCode] = 3;
            inRec[(int)GridColumn.Composition] = ItemName;
            inRec[(int)GridColumn.Specification] = ComponentName;
            inRec[(int)GridColumn.CompanyType] = 1;
            inRec[(int)GridColumn.SubCode] = CompanyCode;
            inRec[(int)GridColumn.CompanyName] = CompanyName;

            inRec[(int)GridColumn.EstimateAmount] = SumaryValue.ToString("#,0");
            inRec[(int)GridColumn.NegoPrice] = "0";

            inRec[(int)GridColumn.OrderDesirePrice] = SumaryValue.ToString("#,0");
            inRec[(int)GridColumn.ExecutePrice] = SumaryValue.ToString("#,0");
            inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(SumaryValue).ToString("0.00");

            CreateDataRow(inRec, false);

            // グリッドで当該行より上の行で、
            // 保持されている[明細の名称]と比較して
            // 当該行の[明細の名称]と一致した場合、
            // 内容をブランクに変更する。
            DataGridViewRow tagRow = dgvAllDisplay.Rows[dgvAllDisplay.RowCount - 1];
            // tagRow is taken as the grid's last row, which is the one CreateDataRow has just
            // appended.
            DataGridViewRow preRow = tagRow;
            // The scan walks upward and stops at index 1, so row 0 is never compared. It looks for
            // the nearest row with a nonempty Composition.
            for (int i = tagRow.Index - 1; i > 0; i--)
            {
                if (CommonMotions.cnvString(dgvAllDisplay.Rows[i].Cells[(int)GridColumn.Composition].Value).Length != 0)
                {
                    // フォーメーションコンポジションがブランクでなければ『前行のデータ』となる
                    preRow = dgvAllDisplay.Rows[i];
                    break;
                }
            }
            String s1 = CommonMotions.cnvString(tagRow.Cells[(int)GridColumn.Composition].Value);
            String s2 = CommonMotions.cnvString(preRow.Cells[(int)GridColumn.Composition].Value);
            // A matching Composition is blanked so that repeated page titles in consecutive
            // outsourcing rows show only once. If no row above has text, preRow is the new row
            // itself, so the comparison matches and its own Composition is cleared.
            if (s1.Equals(s2))
            {
                tagRow.Cells[(int)GridColumn.Composition].Value = "";
            }
        }

        /// <summary>
        /// 自社施工明細費作成（自見積のみ）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetMyConstructionCosts_Budget()
        {
            // 見積データ明細
            IOAccess.IOEstimateBudgetDetail ioDetailClass = new IOAccess.IOEstimateBudgetDetail();

            try
            {
                // 見出し加工
                // 自社施工費
                CreateTitleRow(4, s_GroupTitle[4]);
                // 前回表示行数取得
                m_CostsRowCount[1] = dgvAllDisplay.RowCount - 1;

                // Stored budget group 2 is shown as grid group 4, in whatever order the select
                // returns.
                List <EstimateBudgetDetail> DetailRec = new List<EstimateBudgetDetail>();
                string sDmy = ioDetailClass.CreatePrimarykeyString(m_ConstructionCode, 0, 0);
                sDmy += string.Format(" AND GROUPCOUNT = {0} ", 2);
                if (ioDetailClass.SelectAction(sDmy, ref DetailRec, true) == false)
                {
                    return false;
                }

                int iCounter = 1;
                foreach (EstimateBudgetDetail Rec in DetailRec)
                {
                    object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];

                    inRec[(int)GridColumn.LineNo] = String.Format("{0}-{1}", 4, iCounter);
                    inRec[(int)GridColumn.Select] = "*";
                    inRec[(int)GridColumn.GroupCode] = 4;
                    inRec[(int)GridColumn.ComponentCode] = Rec.ComponentCode;
                    inRec[(int)GridColumn.ItemCode] = Rec.ItemCode;
                    inRec[(int)GridColumn.Composition] = Rec.FirstString;
                    inRec[(int)GridColumn.Specification] = Rec.SecondString;
                    inRec[(int)GridColumn.EstimateAmount] = Rec.EstimatePrice.ToString("#,0");
                    inRec[(int)GridColumn.NegoPrice] = Rec.NegotiationPrice.ToString("#,0");
                    inRec[(int)GridColumn.OrderDesirePrice] = Rec.NegotiationPrice.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePrice] = Rec.NegotiationPrice.ToString("#,0");
                    inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(Rec.NegotiationPrice).ToString("0.00");

                    CreateDataRow(inRec, false);
                    iCounter++;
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
                ioDetailClass.close();
                ioDetailClass = null;
                AddEmptyRow();
            }
        }

        /// <summary>
        /// 自社施工明細費作成（見積時）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetMyConstructionCosts_Estimate()
        {
            // 見積データ明細
            IOAccess.IOEstimateDataDetail ioDetailClass = new IOAccess.IOEstimateDataDetail();

            try
            {
                // 見出し加工
                // 自社施工費
                CreateTitleRow(4, s_GroupTitle[4]);
                // 前回表示行数取得
                m_CostsRowCount[1] = dgvAllDisplay.RowCount - 1;

                // Columns by index are 0 component name, 1 item name, 2 summed line total, 3
                // component code, 4 item code and 5 spec name.
                StringBuilder sb = new StringBuilder("SELECT B.COMPONENTNAME, A.ITEMNAME, SUM(A.LINETOTAL), A.COMPONENTCODE, A.ITEMCODE, A.SPECNAME");
                sb.Append(" FROM ESTIMATEDATADETAIL A, COMPONENTMASTER B");
                sb.AppendFormat(" WHERE A.CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                // Only own-work lines are kept: not the common-temporary component, MYEXPENSESFLG
                // 0 and the company key s_AmountMoney[1].Key. The join to the component master
                // drops codes that have no master entry.
                sb.AppendFormat(" AND A.COMPONENTCODE != {0}", m_CommonCosts.CommonTemporyPublic);
                sb.Append(" And A.MYEXPENSESFLG = 0");
                sb.AppendFormat(" And A.COMPANYCODE = {0}", CommonDefine.s_AmountMoney[1].Key);
                sb.Append(" And A.COMPONENTCODE = B.COMPONENTCODE");
                // Grouping includes PageCount and LineCount, so each detail line stays its own
                // grid row and the SUM covers just that line.
                sb.Append(" GROUP BY B.COMPONENTNAME, A.COMPONENTCODE, A.ITEMNAME, A.ITEMCODE, A.SPECNAME, A.PageCount, A.LineCount");
                sb.Append(" ORDER BY A.COMPONENTCODE, A.ITEMCODE, A.PAGECOUNT, A.LINECOUNT");

                ArrayList alOutSource = new ArrayList();
                if (ioDetailClass.ExecuteReader(sb.ToString(), ref alOutSource, true) == false)
                {
                    return false;
                }

                int iCounter = 1;
                foreach (object[] Rec in alOutSource)
                {
                    object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];

                    inRec[(int)GridColumn.Select] = "*";
                    inRec[(int)GridColumn.LineNo] = String.Format("{0}-{1}", 4, iCounter);
                    inRec[(int)GridColumn.GroupCode] = 4;
                    inRec[(int)GridColumn.ComponentCode] = CommonMotions.cnvInt(Rec[3]);
                    inRec[(int)GridColumn.ItemCode] = CommonMotions.cnvInt(Rec[4]);
                    inRec[(int)GridColumn.Composition] = CommonMotions.cnvString(Rec[1]).Trim();
                    inRec[(int)GridColumn.Specification] = CommonMotions.cnvString(Rec[5]).Trim();
                    inRec[(int)GridColumn.CompanyType] = "0";
                    inRec[(int)GridColumn.SubCode] = "0";
                    inRec[(int)GridColumn.CompanyName] = "";

                    // The summed total is shown through cnvInt, while the rate below uses
                    // cnvDouble of the same value.
                    inRec[(int)GridColumn.EstimateAmount] = CommonMotions.cnvInt(Rec[2]).ToString("#,0");
                    inRec[(int)GridColumn.NegoPrice] = "0";

                    inRec[(int)GridColumn.OrderDesirePrice] = CommonMotions.cnvInt(Rec[2]).ToString("#,0");
                    inRec[(int)GridColumn.ExecutePrice] = CommonMotions.cnvInt(Rec[2]).ToString("#,0");
                    inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(CommonMotions.cnvDouble(Rec[2])).ToString("0.00");

                    CreateDataRow(inRec, false);
                    iCounter++;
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
                ioDetailClass.close();
                ioDetailClass = null;
                AddEmptyRow();
            }
        }

        /// <summary>
        /// 処分費作成（自見積のみ）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetDisposeCosts_Budget()
        {
            // 見積データ明細
            IOAccess.IOEstimateBudgetDetail ioDetailClass = new IOAccess.IOEstimateBudgetDetail();

            try
            {
                // The disposal component code is the default. It is replaced by the first matching
                // row's code when one exists.
                int sComponentCode = m_CommonCosts.MaterialDisposalPublic;
                double EstimatePrice = 0.0;
                double Amount = 0.0;

                // 商品条件から値を取得する
                StringBuilder sb = new StringBuilder("SELECT COMPONENTCODE ,FIRSTSTRING, SECONDSTRING, ESTIMATEPRICE, NEGOTIATIONPRICE");
                sb.Append(" FROM ESTIMATEBUDGETDETAIL");
                sb.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                sb.AppendFormat(" AND COMPONENTCODE = {0}", sComponentCode);
                ArrayList alOutSource = new ArrayList();
                if (ioDetailClass.ExecuteReader(sb.ToString(), ref alOutSource, true) == false)
                {
                    return false;
                }

                // Only the first matching row is used. With no rows the group 10 line is still
                // written, with zero amounts.
                if (alOutSource.Count != 0)
                {
                    object[] ConstructionRec = (object[])alOutSource[0];
                    sComponentCode = CommonMotions.cnvInt(ConstructionRec[0]);
                    // Column 3 is the estimate price and column 4 the negotiated price. Both pass
                    // through cnvInt before being held as doubles.
                    EstimatePrice = CommonMotions.cnvInt(ConstructionRec[3]);
                    Amount = CommonMotions.cnvInt(ConstructionRec[4]);
                }

                object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];
                inRec[(int)GridColumn.Select] = "*";
                // Group 10 is a single line with no title row and no spacer. Its label comes from
                // s_GroupTitle[10].
                inRec[(int)GridColumn.LineNo] = 10;
                inRec[(int)GridColumn.GroupCode] = 10;
                inRec[(int)GridColumn.ComponentCode] = sComponentCode;
                inRec[(int)GridColumn.Composition] = s_GroupTitle[10];
                inRec[(int)GridColumn.EstimateAmount] = EstimatePrice.ToString("#,0");
                inRec[(int)GridColumn.NegoPrice] = Amount.ToString("#,0");
                inRec[(int)GridColumn.OrderDesirePrice] = Amount.ToString("#,0");
                inRec[(int)GridColumn.ExecutePrice] = Amount.ToString("#,0");
                inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(Amount).ToString("0.00");

                CreateDataRow(inRec, false);
                // After the append this is the index of the group 10 row, the same row
                // InitDispDataTitle records in slot 3 before appending it.
                m_CostsRowCount[3] = dgvAllDisplay.RowCount - 1;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ioDetailClass.close();
                ioDetailClass = null;
            }
        }

        /// <summary>
        /// 処分費作成（見積時）
        /// </summary>
        /// <returns>true=正常、false=エラー</returns>
        private bool SetDisposeCosts_Estimate()
        {
            // 見積データ明細
            IOAccess.IOEstimateData ioEstDataClass = new IOAccess.IOEstimateData();

            try
            {
                // Same first-row rule as the budget variant, but the price comes from PRICEVALUE
                // in the estimate data table.
                int sComponentCode = m_CommonCosts.MaterialDisposalPublic;
                double EstimatePrice = 0.0;

                // 見積データから値を取得する
                StringBuilder sb = new StringBuilder("SELECT COMPONENTCODE, ITEMNAME, SPECNAME, PRICEVALUE, FIXEDITEMCODE");
                sb.Append(" FROM ESTIMATEDATA");
                sb.AppendFormat(" WHERE CONSTRUCTIONCODE = {0}", m_ConstructionCode);
                sb.AppendFormat(" AND COMPONENTCODE = {0}", sComponentCode);
                sb.Append(" ORDER BY COMPONENTCODE");
                ArrayList alOutSource = new ArrayList();
                if (ioEstDataClass.ExecuteReader(sb.ToString(), ref alOutSource, true) == false)
                {
                    return false;
                }

                if (alOutSource.Count != 0)
                {
                    object[] ConstructionRec = (object[])alOutSource[0];
                    sComponentCode = CommonMotions.cnvInt(ConstructionRec[0]);
                    EstimatePrice = CommonMotions.cnvDouble(ConstructionRec[3]);
                }

                object[] inRec = new object[Enum.GetNames(typeof(GridColumn)).Length];
                inRec[(int)GridColumn.Select] = "*";
                inRec[(int)GridColumn.LineNo] = 10;
                inRec[(int)GridColumn.GroupCode] = 10;
                inRec[(int)GridColumn.ComponentCode] = sComponentCode;
                inRec[(int)GridColumn.ItemCode] = "";
                inRec[(int)GridColumn.Composition] = s_GroupTitle[10];
                inRec[(int)GridColumn.EstimateAmount] = EstimatePrice.ToString("#,0");
                // Estimate data has no negotiated price, so the one value fills the estimate,
                // negotiated, order-desired and execution columns.
                inRec[(int)GridColumn.NegoPrice] = EstimatePrice.ToString("#,0");
                inRec[(int)GridColumn.OrderDesirePrice] = EstimatePrice.ToString("#,0");
                inRec[(int)GridColumn.ExecutePrice] = EstimatePrice.ToString("#,0");
                inRec[(int)GridColumn.ExecutePriceRate] = CalculattionPercent(EstimatePrice).ToString("0.00");

                CreateDataRow(inRec, false);
                // Slot 3 again points at the single group 10 row just appended.
                m_CostsRowCount[3] = dgvAllDisplay.RowCount - 1;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return false;
            }
            finally
            {
                ioEstDataClass.close();
                ioEstDataClass = null;
            }
        }

        /// <summary>
        /// 支給品費作成
        /// </summary>
        /// <param name="bCreate">true=SetPurchaseCosts1で作成、false=SetPurchaseCosts2で作成</param>
        private void CreatePurchaseCosts(Boolean bCreate)
        {
            try
            {
                // bCreate chooses which of the two purchase builders fills the rows.
                if (bCreate == true)
                {
                    SetPurchaseCosts1();
                }
                else
                {
                    SetPurchaseCosts2();
                }

                // 今回の行数
                m_CostsRowCount[2] = dgvAllDisplay.RowCount - 2;
                // The row count minus two is stored in slot 2 before the spacer is added. If the
                // chosen builder throws, both that step and the spacer are skipped.
                AddEmptyRow();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not passed on. The caller gets no signal that the
                // purchase rows failed.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
