/*
 * Builds and maintains the invoice grid dgv1 for one construction. Fixed header rows come first,
 * then a pair of rows per construction (an amount row and a tax row), then footer rows for
 * deposits. Invoice number n sits in column n + 8, and m_nMaxOrderNo is the newest invoice.
 * SetRequestDispDataBody inserts the detail row pairs from the newest invoice's data.
 * SetRequestDispDataOrder fills each invoice column and appends one approval state per invoice to
 * m_lstOrderState. SetRequestDispDataHead and GetbtnAddEnabled read that list by index, so they
 * need it filled first. AddRequest appends a new invoice copied from the newest one, and
 * AcceptData reads the grid back and saves it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using ProcessManagement.Forms.CustomControls;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmRequestInput : System.Windows.Forms.Form
    {
        #region "画面表示関係"

        /// <summary>
        /// 請求書表示
        ///     補足）初めて表示される場合、過去の全ての請求データが表示される
        /// </summary>
        private void SetRequestDispDataHead()
        {
            // Any exception is logged and swallowed, so the grid keeps whatever was set before the
            // failure and the caller carries on.
            try
            {
                int nTGCol = 0;
                int nRow = 0;

                nRow = 7;
                // 出来高金額
                long lRequestDecision = dgv1.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[1].Value) != 0 && CommonMotions.cnvInt(x.Cells[1].Value) != 4 && CommonMotions.cnvInt(x.Cells[6].Value) == 1 && CommonMotions.cnvInt(x.Cells[2].Value) > 0)
                    .Sum(y => CommonMotions.cnvInt(y.Cells[5].Value));
                // 増減金額
                long lRequestIncrease = dgv1.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[1].Value) != 0 && CommonMotions.cnvInt(x.Cells[1].Value) != 4 && CommonMotions.cnvInt(x.Cells[6].Value) == 2 && CommonMotions.cnvInt(x.Cells[2].Value) > 0)
                    .Sum(y => CommonMotions.cnvInt(y.Cells[5].Value));

                // A row counts toward the totals only if column 1 (row type) is neither 0 nor 4
                // and column 2 (construction code) is positive. Column 6 then picks the amount
                // rows (1) or the tax rows (2), and the sums are taken over column 5. For example,
                // one construction with 1,000,000 on its amount row and 100,000 on its tax row
                // gives row 2 = 1,100,000, row 3 = 1,000,000 and row 4 = 100,000.
                nTGCol = 5;
                // 請求総額
                SetAmount(nTGCol, 2, lRequestDecision + lRequestIncrease);
                // 出来高請求額
                SetAmount(nTGCol, 3, lRequestDecision);
                // 増減請求額
                SetAmount(nTGCol, 4, lRequestIncrease);

                // Needs m_lstRequestHead and m_lstOrderState to hold at least m_nMaxOrderNo
                // entries. A shorter list throws inside the loop, and the exception is only
                // logged.
                for (int i = 0; i < m_nMaxOrderNo; i++)
                {
                    // The first invoice is in column 9, so invoice i + 1 is at column 9 + i, which
                    // matches the order-number + 8 rule used elsewhere.
                    nTGCol = 9 + i;
                    // 請求書うちの定数部分＋請求番列部分のReadOnlyプロパティ初期化
                    for (int j = 0; j < 6; j ++)
                    {
                        // Rows 0 to 5 of an invoice column hold only computed or header values, so
                        // they are always locked here.
                        dgv1.Rows[j].Cells[nTGCol].ReadOnly = true;
                    }

                    RequestHead item = m_lstRequestHead[i];

                    // RequestMonth holds year times 100 plus month. Dividing by 100 gives the
                    // year, and the remainder gives the month.
                    string sReqMonth = String.Format("{0}年{1}月",
                                                        CommonMotions.cnvTruncate(item.RequestMonth / 100),
                                                        item.RequestMonth % 100);

                    // A value below 2000, such as zero, cannot hold a year times 100, so the
                    // current year and month are shown instead.
                    if (item.RequestMonth < 2000)
                        sReqMonth = String.Format("{0}年{1}月", DateTime.Now.Year, DateTime.Now.Month);

                    dgv1.Rows[0].Cells[nTGCol].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgv1.Rows[0].Cells[nTGCol].Value = sReqMonth;

                    // Row 6 is the billing-date row, the same row that GetEditType reports as type
                    // 4.
                    dgv1.Rows[6].Cells[nTGCol].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    DataGridViewRow row = dgv1.Rows[6];
                    
                    // 請求日が初期値だったら本日に今日の日付を設定。
                    if (item.BillingDate.Date == DateTime.MinValue.Date)
                        row.Cells[nTGCol].Value = DateTime.Now.ToShortDateString();
                    else
                        row.Cells[nTGCol].Value = item.BillingDate.ToShortDateString();

                    // The cell is first opened and then set from the edit flag, so that its
                    // editability follows m_bEdit alone before the approval check below.
                    row.Cells[nTGCol].ReadOnly = false;
                    row.Cells[nTGCol].ReadOnly = (m_bEdit ? false : true);

                    // 承認済みなら変更不可
                    if (m_lstOrderState[i] == (int)ProcessManagement.Common.CommonDefine.ApprovalStatus.Approved)
                    {
                        // An approved invoice keeps its billing date locked even in edit mode.
                        row.Cells[nTGCol].ReadOnly = true;
                    }

                    // Row 5 shows the invoice's UnpaidAmount and is never editable.
                    nRow = 5; // 前請求額

                    SetAmount(nTGCol, nRow, item.UnpaidAmount);
                    dgv1.Rows[nRow].Cells[nTGCol].ReadOnly = true;

                    // 承認状態
                    int nApprovalState = m_lstOrderState[i];

                    // Walks the detail pairs from row 7 in steps of two. It stops at the first row
                    // whose column 2 is below 1, so the rows after the details must carry no
                    // construction code.
                    nRow = 7;
                    while (true)
                    {
                        DataGridViewRow rowConn1 = dgv1.Rows[nRow];
                        DataGridViewRow rowConn2 = dgv1.Rows[nRow + 1];

                        if (CommonMotions.cnvInt(rowConn1.Cells[2].Value) < 1)
                        {
                            break;
                        }

                        // Both rows of a pair share one editability: open in edit mode, then
                        // locked again below if the invoice is approved.
                        rowConn1.Cells[nTGCol].ReadOnly = (m_bEdit ? false : true);
                        rowConn2.Cells[nTGCol].ReadOnly = (m_bEdit ? false : true);

                        // 承認済みなら変更不可
                        if (nApprovalState == (int)ProcessManagement.Common.CommonDefine.ApprovalStatus.Approved)
                        {
                            rowConn1.Cells[nTGCol].ReadOnly = true;
                            rowConn2.Cells[nTGCol].ReadOnly = true;
                        }

                        nRow += 2;
                    }

                    // The per-invoice totals use the same row filter as the contract totals above
                    // but sum this invoice's column. They fill rows 2 to 4 of the column, just as
                    // rows 2 to 4 of column 5 hold the contract totals.
                    lRequestDecision = 0;
                    lRequestIncrease = 0;

                    //  工事請求額
                    lRequestDecision = dgv1.Rows.Cast<DataGridViewRow>()
                        .Where(x => CommonMotions.cnvInt(x.Cells[1].Value) != 0 && CommonMotions.cnvInt(x.Cells[1].Value) != 4 && CommonMotions.cnvInt(x.Cells[6].Value) == 1 && CommonMotions.cnvInt(x.Cells[2].Value) > 0)
                        .Sum(y => CommonMotions.cnvInt(y.Cells[nTGCol].Value));
                    //  消費税
                    lRequestIncrease = dgv1.Rows.Cast<DataGridViewRow>()
                        .Where(x => CommonMotions.cnvInt(x.Cells[1].Value) != 0 && CommonMotions.cnvInt(x.Cells[1].Value) != 4 && CommonMotions.cnvInt(x.Cells[6].Value) == 2 && CommonMotions.cnvInt(x.Cells[2].Value) > 0)
                        .Sum(y => CommonMotions.cnvInt(y.Cells[nTGCol].Value));

                    SetAmount(nTGCol, 2, lRequestDecision + lRequestIncrease);
                    SetAmount(nTGCol, 3, lRequestDecision);
                    SetAmount(nTGCol, 4, lRequestIncrease);
                }
            }
            catch (Exception e)
            {
                // The same log-and-continue pattern is used by every method here. Callers cannot
                // tell that a failure happened except through the log.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

            return;
        }
        /// <summary>
        /// 請求データの表示
        /// </summary>
        private void SetRequestDispDataBody()
        {
            try
            {
                // 請求書の情報表示前の行数（定数部分）を取得
                int nRow = s_GridHeadertitle.Count();
                // Only the newest invoice's dictionaries decide which rows exist. AddRequestOrder
                // copies the same keys into every new invoice, so older invoices map onto the same
                // rows.
                Dictionary<int, RequestData> dicReqData = m_lstRequestData[(m_nMaxOrderNo - 1)];
                Dictionary<int, List<RequestDataDetail>> dicData = m_lstRequestDataDetail[(m_nMaxOrderNo - 1)];
                // The keys are copied into a list first, and rows are built in that key order.
                // SetRequestDispDataOrder later relies on this order when it matches details to
                // rows.
                List<int> lstKeys = new List<int>(dicData.Keys);

                int i = 0;
                foreach (int nKey in lstKeys)
                {
                    List<RequestDataDetail> lstData;

                    // A missing key, parent record or base info ends the whole method at once. Any
                    // row pairs already inserted stay in the grid.
                    if (dicData.TryGetValue(nKey, out lstData) == false)
                        return;
                    RequestData reqData;
                    // The parent RequestData is found through the first detail's
                    // MainConstructionCode, so each detail list must hold at least one entry.
                    if (dicReqData.TryGetValue(lstData[0].MainConstructionCode, out reqData) == false)
                        return;

                    foreach (RequestDataDetail detail in lstData)
                    {
                        ConstructionBaseInfo item;
                        if (m_dicConstructionBaseInfo.TryGetValue(detail.ConstructionCode, out item) == false)
                            return;

                        // Inserts an amount row and a tax row together. Both start with type 3,
                        // and then only the first row is changed to 1 or 2, so the second row
                        // keeps type 3, which GetEditType treats as a tax row.
                        dgv1.Rows.Insert(nRow, 2);
                        DataGridViewRow addRow = dgv1.Rows[nRow];
                        DataGridViewRow addRow2 = dgv1.Rows[nRow + 1];
                        addRow.Cells[1].Value = 3;
                        addRow2.Cells[1].Value = 3;

                        // Kind 0 is the main construction. It takes its name and note from the
                        // parent RequestData and gets type 1, and its note cell is editable only
                        // in edit mode.
                        if ((detail.ConstructionKind) == 0)
                        {
                            addRow.Cells[4].Value = reqData.ConstructionName;
                            addRow.Cells[3].Value = s_ConstrTypeName[(detail.ConstructionKind)];

                            addRow.Cells[1].Value = 1;
                            addRow.Cells[4].ReadOnly = false;
                            addRow.Cells[GetColGroup2(-1)].Value = reqData.Note;
                            addRow.Cells[GetColGroup2(-1)].ReadOnly = (m_bEdit ? false : true);
                        }
                        else
                        {
                            string strName = String.Empty;

                            // When no name is found, TryGetValue leaves strName null, and the name
                            // cell is shown empty.
                            m_dicConstructionName.TryGetValue(detail.ConstructionCode, out strName);

                            addRow.Cells[4].Value = strName;
                            addRow.Cells[3].Value = s_ConstrTypeName[(detail.ConstructionKind)];
                            addRow.Cells[1].Value = 2;
                        }

                        // Both rows carry the construction code in column 2. Column 6 marks the
                        // amount row as 1 and the tax row as 2, which is what the total filters in
                        // SetRequestDispDataHead select on.
                        addRow.Cells[2].Value = detail.ConstructionCode;
                        addRow.Cells[7].Value = s_BillTypeName[0];
                        addRow.Cells[7].Style.ForeColor = Color.Black;
                        addRow.Cells[6].Value = 1;

                        addRow2.Cells[2].Value = detail.ConstructionCode;
                        addRow2.Cells[7].Value = s_BillTypeName[1];
                        addRow2.Cells[7].Style.ForeColor = Color.Black;
                        addRow2.Cells[6].Value = 2;
                        // The tax row never takes a note.
                        addRow2.Cells[GetColGroup2(-1)].ReadOnly = true;

                        // Column 5 holds the contract amount: the price excluding tax on the
                        // amount row, and on the tax row the tax-included price minus that price.
                        // For example, 1,100,000 and 1,000,000 give 100,000.
                        long amount = (long)item.OrdersDecisionPrice;

                        SetAmount(5, nRow, amount);

                        amount = (long)item.OrdersDecisionPriceInTax - (long)item.OrdersDecisionPrice;

                        SetAmount(5, nRow + 1, amount);

                        //  最終行。ループ終了時の値が最終行になる
                        m_nMaxRowNo = nRow + 1;

                        //  2で割り切れるの行にのみ色付け
                        if (i % 2 == 0)
                        {
                            // i counts every detail pair across all keys, so the stripes alternate
                            // white and light blue per construction pair rather than per key.
                            addRow.DefaultCellStyle.BackColor = Color.White;
                            addRow2.DefaultCellStyle.BackColor = Color.White;
                        }
                        else
                        {
                            addRow.DefaultCellStyle.BackColor = Color.LightBlue;
                            addRow2.DefaultCellStyle.BackColor = Color.LightBlue;
                        }

                        nRow += 2;
                        ++i;
                    }
                }

                // Commits any cell edit in progress so that the new values are in the grid.
                dgv1.EndEdit();

                return;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        /// <summary>
        /// 請求内訳（入金）の表示
        /// </summary>
        private void SetRequestDispDataFooter()
        {
            try
            {
                int i;
                // Totals across all invoices, shown later in column 8.
                long lDepositAmountTotal = 0;
                long lDiscountAmountTotal = 0;
                long lDiscrepancyTotal = 0;

                // 請求明細と入金明細を表示する準備が整った
                for (i = 0; i < m_lstRequestHead.Count; i++)
                {
                    // Invoice i + 1 again maps to column 9 + i. m_lstDepDataDetail,
                    // m_lstDepositDate and m_lstDepositState must each be as long as
                    // m_lstRequestHead.
                    int nTargetedPos = i + 9;

                    DepositDataDetail depDataDetail = m_lstDepDataDetail[i];
                    RequestHead reqHead = m_lstRequestHead[i];
                    // The footer rows are found through GetRowGroup2 with offsets -5 to -1. Offset
                    // -5 is the deposit date, and the others follow the labels below.
                    DataGridViewCell cnvCell = dgv1[nTargetedPos, GetRowGroup2(-5)];

                    // Cleared first, so an unset deposit date (DateTime.MinValue) shows as blank.
                    cnvCell.Value = string.Empty;

                    // 入金日が設定されていた場合
                    if (m_lstDepositDate[i].Date != DateTime.MinValue.Date)
                    {
                        // Any deposit state other than Request draws the date in white instead of
                        // black.
                        cnvCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        cnvCell.Value = m_lstDepositDate[i].ToString("yyyy/MM/dd");
                    }

                    // 確認済みの時はセルを黒色に表示
                    if (m_lstDepositState[i] == (int)ProcessManagement.Common.CommonDefine.DepositState.Request)
                        cnvCell.Style.ForeColor = Color.Black;
                    else
                        cnvCell.Style.ForeColor = Color.White;

                    // Deduction is the discount plus CnstrPrice, fees and other adjustments. The
                    // deposit is the deposit plus its tax. Difference = deposit + deduction −
                    // invoice total. For example, an invoice of 1,100,000 paid as 1,000,000 +
                    // 90,000 tax with 10,000 in fees gives a difference of 0.
                    long lDiscountAmount = depDataDetail.DiscountAmount + depDataDetail.CnstrPrice + depDataDetail.Fees + depDataDetail.OtherAdjustments;
                    long lDepositAmount = depDataDetail.DepositAmount + depDataDetail.TaxAmount;
                    long lDiscrepancy = (lDepositAmount + lDiscountAmount) - reqHead.RequestTotalAmount;

                    // Running totals for column 8. The difference total is also subtracted from
                    // m_lUnpaidAmount after the loop.
                    lDepositAmountTotal += lDepositAmount;
                    lDiscountAmountTotal += lDiscountAmount;
                    lDiscrepancyTotal += lDiscrepancy;

                    // 入金額
                    SetAmount(nTargetedPos, GetRowGroup2(-4), lDepositAmount);
                    // 控除額
                    SetAmount(nTargetedPos, GetRowGroup2(-3), lDiscountAmount);
                    // 差額
                    SetAmount(nTargetedPos, GetRowGroup2(-2), lDiscrepancy);
                    // 入金備考
                    if (m_lstDepositState[i] == (int)ProcessManagement.Common.CommonDefine.DepositState.Request)
                    {
                        // Only confirmed deposits get the note text. Other states leave the note
                        // cell as it was.
                        dgv1[nTargetedPos, GetRowGroup2(-1)].Value = "確認済";
                        dgv1[nTargetedPos, GetRowGroup2(-1)].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                }

                // 合計金額を表示する
                SetAmount(8, GetRowGroup2(-4), lDepositAmountTotal);
                // Column 8 holds the totals across invoices. Because the line after these calls
                // subtracts the difference total from m_lUnpaidAmount, each extra call of this
                // method subtracts it again.
                SetAmount(8, GetRowGroup2(-3), lDiscountAmountTotal);
                SetAmount(8, GetRowGroup2(-2), lDiscrepancyTotal);

                // 差額合計を未入金額に反映
                m_lUnpaidAmount -= lDiscrepancyTotal;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 請求額合計取得
        /// </summary>
        /// <returns>lv            請求書単位の合計値</returns>
        private long GetSumOrderAllVal()
        {
            try
            {
                // Rows strictly between 6 and GetFootderCount() are the detail rows. Both the
                // amount row and the tax row of each pair are added, from the newest invoice's
                // column m_nMaxOrderNo + 8, so values typed in before saving are included. It
                // returns 0 if an error occurs.
                int spos = 6, epos = GetFootderCount();

                // 現時点。新規作成した請求金額も含まれる
                return dgv1.Rows.Cast<DataGridViewRow>()
                    .Where(x => spos < x.Index && x.Index < epos)
                    .Sum(y => CommonMotions.cnvLong(y.Cells[m_nMaxOrderNo + 8].Value));
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 請求書情報を表示
        /// 請求書プロパティ初期化、請求月表示、提出日表示、申請者表示、状態
        ///     (連請のみ）金額の表示
        /// </summary>
        private void SetRequestDispDataOrder()
        {
            try
            {
                for (int i = 0; i < m_nMaxOrderNo; i++)
                {
                    int cnvCell = i + 9;
                    // Each invoice column is filled from the first detail row, right after the
                    // fixed header rows.
                    int nRow = s_GridHeadertitle.Count();
                    // A new invoice with no RequestNo keeps the Input state. A saved invoice
                    // (RequestNo > 0) gets its state from the approval records by order number.
                    int nApproval = (int)ProcessManagement.Common.CommonDefine.ApprovalStatus.Input;
                    Dictionary<int, List<RequestDataDetail>> lstData = m_lstRequestDataDetail[i];
                    RequestHead item = m_lstRequestHead[i];

                    dgv1.Columns[cnvCell].HeaderCell.Style.ForeColor = Color.Black;
                    if (item.RequestNo > 0)
                    {
                        nApproval = GetApprovalState(item.ReqConstructionCode, item.OrderNo);
                        SetRequestMonthAndApprovalState(item.OrderNo, item.RequestMonth, nApproval);
                    }
                    else
                    {
                        // An unsaved invoice is labelled by its position i + 1, since its
                        // RequestHead has no usable order number.
                        SetRequestMonthAndApprovalState(i + 1, 0, nApproval);
                    }

                    // 承認状態を表示用リストに追加
                    m_lstOrderState.Add(nApproval);

                    // m_lstOrderState has just received this invoice's state, so index i matches
                    // column 9 + i. Calling this method again appends more entries instead of
                    // replacing them.
                    dgv1.Columns[cnvCell].Visible = true;

                    // Stops at the first row with no construction code in column 2. A code that is
                    // not in this invoice's dictionary skips one pair and goes on.
                    while (true)
                    {
                        // 明細を見つける。存在しない場合は終了
                        if (CommonMotions.cnvInt(dgv1[2, nRow].Value) == 0)
                            break;

                        // 工事コード取得 
                        int key = CommonMotions.cnvInt(CommonMotions.cnvString(dgv1[2, nRow].Value));
                        List<RequestDataDetail> lstDetail = null;

                        // The row that matches a key receives all of that key's details in list
                        // order, each detail taking the next pair. This lines up because
                        // SetRequestDispDataBody inserted one pair per detail in the same order.
                        lstData.TryGetValue(key, out lstDetail);
                        if (lstDetail == null)
                        {
                            nRow += 2;
                            continue;
                        }

                        // 工事ごと請求データを設定する
                        for (int j = 0; j < lstDetail.Count; j++)
                        {
                            SetAmount(cnvCell, nRow, lstDetail[j].RequestAmount);
                            SetAmount(cnvCell, nRow + 1, lstDetail[j].TaxAmount);

                            //  入力中の場合は編集可に。
                            if (nApproval == (int)ProcessManagement.Common.CommonDefine.ApprovalStatus.Input)
                            {
                                // Only invoices still in input get editable amount cells, and only
                                // in edit mode. Approved or other states leave the cells as they
                                // were.
                                dgv1[cnvCell, nRow].ReadOnly = (m_bEdit ? false : true);
                                dgv1[cnvCell, nRow + 1].ReadOnly = (m_bEdit ? false : true);
                            }

                            nRow += 2;
                            continue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            return;
        }

        private void SetRequestMonthAndApprovalState(int nOrderNo, int nRequestMonth, int nState)
        {
            try
            {
                // Order number n goes to column n + 8, so order 1 lands in column 9. Row 1 of that
                // column shows the approval state.
                int nColumn = nOrderNo + 8;

                DataGridViewCell FormCell = dgv1[nColumn, 1];

                // 承認状態を表示
                if ((nState == (int)ProcessManagement.Common.CommonDefine.ApprovalStatus.Input) ||
                    (nState == (int)ProcessManagement.Common.CommonDefine.ApprovalStatus.NotApproved))
                    FormCell.Value = "入力中";
                else if (ProductDefine.ProductType == 1)
                    FormCell.Value = CommonDefine.ApprovalStatusString2[nState];
                else
                    FormCell.Value = CommonDefine.ApprovalStatusString[nState];

                dgv1[nColumn, 1].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 案件決済一覧表 承認情報  1件取得
        /// </summary>
        /// <returns>承認状態</returns>
        private int GetApprovalState(int nConstructionCode, int nOrderNo)
        {
            // Returns Input when there is no record for the order number or no step with SeqNo 1.
            int nRet = (int)CommonDefine.ApprovalStatus.Input;
            try
            {
                List<ProcessApproval> item;

                // 存在しない場合は入力中のステータス
                if (m_dicProcessApproval.TryGetValue(nOrderNo, out item) == false)
                    return nRet;

                // 順番 = 1のモノを探す（予定、実際の場合があるので...）
                ProcessApproval[] tempApproval = item
                    .Cast<ProcessApproval>()
                    .Where(x => x.SeqNo == 1)
                    .OrderBy(y => y.SeqNo)
                    .ToArray();

                // Only the SeqNo 1 step decides the state. If several match, the first after the
                // sort is used.
                if (tempApproval.Length < 1)
                    return nRet;

                nRet = tempApproval[0].ApprovalStatus;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

            return nRet;
        }
        #endregion

        #region "表示移動切替関係"

        // 追加の可否判断
        private bool GetbtnAddEnabled()
        {
            try
            {
                // Adding is allowed only in edit mode, on a ledger that is not complete, after the
                // newest invoice is approved, and while an amount remains to bill.
                if (m_bEdit == false)
                    return false;
                if (m_ConstructionLedger.ComplateFlg == (int)CommonDefine.ConstructionState.Complate)
                    return false;
                if (m_lstOrderState[(m_nMaxOrderNo - 1)] != (int)CommonDefine.ApprovalStatus.Approved)
                    return false;

                // Row 3 column 5 holds the total billable amount excluding tax. The remainder is
                // that total minus the row 3 values of every invoice column. For example,
                // 1,000,000 billed as 400,000 and 500,000 leaves 100,000, so adding is allowed.
                DataGridViewRow addRow = dgv1.Rows[3];
                long lRequestAmount = CommonMotions.cnvLong(addRow.Cells[5].Value);
                long lAmount = 0;
                for (int i = 9; i < (9 + m_nMaxOrderNo); i++)
                {
                    lAmount += CommonMotions.cnvLong(addRow.Cells[i].Value);
                }
                // m_lInvoiceRemaining is stored as a side effect, even when the method returns
                // false because nothing remains.
                m_lInvoiceRemaining = lRequestAmount - lAmount;
                if (m_lInvoiceRemaining > 0L)
                    return true;

                return false;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        // 削除の可否判断
        private bool GetbtnDelRequestEnabled()
        {
            try
            {
                // Deleting depends only on whether the newest invoice's approval state is
                // Approved.
                RequestHead rHead = m_lstRequestHead[(m_nMaxOrderNo - 1)];
                bool bRet = false;

                // 承認状態取得
                int nState = GetApprovalState(rHead.ReqConstructionCode, rHead.OrderNo);

                // ステータスが承認済みである場合に削除可能
                if ((int)CommonDefine.ApprovalStatus.Approved == nState)
                    bRet = true;

                return bRet;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        // 取下げ可否判断
        private bool GetbtnCancelDspvisible()
        {
            // Returns true when at least one row in removerequest exists for m_ConstructionCode.
            // The reader is closed in finally, whatever the outcome.
            IORemoveRequest ioRemove = new IORemoveRequest();

            try
            {
                StringBuilder sbSql = new StringBuilder();

                sbSql.Append("Select");
                sbSql.Append(" A.RemoveDate");
                sbSql.Append(", A.RemovePersonCode");
                sbSql.Append(", B.PersonName");
                sbSql.Append(", A.RemoveComment");
                sbSql.Append(", A.RemoveNo");
                sbSql.Append(", A.ReqConstructionCode");
                sbSql.Append(" From removerequest As A");
                sbSql.Append(" left Join personinchargemaster As B");
                sbSql.Append("       On B.PersonCode = A.RemovePersonCode");
                // The construction code is formatted directly into the SQL text.
                sbSql.AppendFormat(" Where A.ReqConstructionCode = {0}", m_ConstructionCode);

                ArrayList objList = new ArrayList();
                // A failed read is reported as "not visible", just like finding no rows.
                if (!ioRemove.ExecuteReader(sbSql.ToString(), ref objList, true))
                    return false;

                if (objList.Count < 1)
                    return false;
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                ioRemove.close();
                ioRemove = null;
            }
        }

        /// <summary>
        /// 編集時数値セルかどうか
        /// </summary>
        /// <param name="tcol">対象列</param>
        /// <param name="trow">対象行</param>
        /// <returns>結果 true:編集可能 false:編集不可</returns>
        private bool IsEditNumCell(int tcol, int trow)
        {
            // Only the newest invoice column is numeric-editable, for rows 7 up to m_nMaxRowNo,
            // which is the last detail row that SetRequestDispDataBody set.
            bool bRet = false;

            // (m_nMaxOrderNo + 8)は最新の請求書の列を表す。
            if ((tcol == (m_nMaxOrderNo + 8)) &&
                (6 < trow) && (trow <= m_nMaxRowNo))
            {
                return true;
            }

            return bRet;
        }

        /// <summary>
        /// 編集タイプを返す
        /// </summary>
        /// <param name="tcol">対象列</param>
        /// <param name="trow">対象行</param>
        /// <returns>編集タイプ 0:編集不可
        ///                     1:工事名称のみ編集可
        ///                     2:数値セルが編集可（請求額）
        ///                     3:備考のみ編集可
        ///                     4:請求日の行</returns>
        private int GetEditType(int tcol, int trow)
        {
            // 請求日の行
            if (trow == 6)
                return 4;

            // 2列目の番号を見て何の行かを判断する
            int nType = CommonMotions.cnvInt(dgv1.Rows[trow].Cells[1].Value);

            // タイプの値によってタイプが何を指しているかは以下参照
            // 1:1段目の工事
            // 2:2段目以降の工事
            // 3:消費税
            if (nType == 0)
                return 0;

            // Row types 0, 3 and 4 are never editable. This covers fixed rows, tax rows and other
            // non-construction rows.
            if (nType == 4)
                return 0;

            // Columns up to 8 hold the name, labels, contract amount and totals. Within a
            // construction row, the note column gives 3 and the invoice columns 9 up to the note
            // column give 2. For example, column 9 on a main construction row returns 2.
            if (nType == 3)
                return 0;

            // 工事名称、請求項目名、契約額、番号の列は編集不可
            if (tcol <= 8)
                return 0;

            // 工事名称の列
            if (tcol == 4)
                return 1;

            // 備考の列
            if (tcol == GetColGroup2(-1))
                return 3;

            // 請求金額の列
            if ((8 < tcol) && (tcol < GetColGroup2(-1)))
                return 2;

            return 0;
        }

        // ラベル表示変更(分併ラベル)
        private void BillingLabel()
        {
            // A BillingSplitFlg of 1 shows the separate-billing label, and any other value shows
            // the combined-order label, so exactly one of the two is visible.
            if (m_BaseConstructionBaseInfo.BillingSplitFlg == 1)
            {
                SeparateBillingLabel.Visible = true;
                CombinedOrderLabel.Visible = false;
            }
            else
            {
                SeparateBillingLabel.Visible = false;
                CombinedOrderLabel.Visible = true;
            }
        }
        #endregion

        #region "データ追加関係"
        /// <summary>
        /// 請求書の追加ボタンのリンク先サブルーチン
        /// </summary>
        private void AddRequest()
        {
            try
            {
                // 現在の請求回数に追加する分１回追加する
                int cnvCell = m_nMaxOrderNo + 8;
                // Before the new column is added, the newest column is locked from the first row
                // after the HeaderRowIndex entries down to the last detail row.
                int nMax = System.Enum.GetNames(typeof(HeaderRowIndex)).Length;

                for (int i = nMax; i <= m_nMaxRowNo; i++)
                {
                    dgv1[cnvCell, i].ReadOnly = true;
                }

                // 請求内容
                AddRequestOrder();

                // Read again because AddRequestOrder has just raised m_nMaxOrderNo, so this now
                // points to the new invoice's column.
                cnvCell = m_nMaxOrderNo + 8;

                // 新規分請求書のInitializeCellをして情報の作成を行う
                SetHeaderCountData(m_nMaxOrderNo);

                // 階段状に色付け2行ごと
                int sCol1, eCol1;

                // The stripes are reapplied from row 7 to the footer, two rows at a time, so each
                // construction pair shares one colour.
                sCol1 = 0;
                eCol1 = GetFootderCount();

                // 請求明細の背景色指定
                // ここから　工事名称～消費税
                for (int i = 7; i < eCol1; i += 2)
                {
                    DataGridViewRow con1 = dgv1.Rows[i];
                    DataGridViewRow con2 = dgv1.Rows[i + 1];

                    if (sCol1 % 2 == 0)
                    {
                        con1.DefaultCellStyle.BackColor = Color.White;
                        con2.DefaultCellStyle.BackColor = Color.White;
                    }
                    else
                    {
                        con1.DefaultCellStyle.BackColor = Color.LightBlue;
                        con2.DefaultCellStyle.BackColor = Color.LightBlue;
                    }

                    sCol1++;
                }

                // ここまで　工事名称～消費税

                // 新規請求列の編集可否を設定する
                for (int i = 6; i <= m_nMaxRowNo; i++)
                {
                    // The new column is editable from the billing-date row 6 down to the last
                    // detail row in edit mode.
                    dgv1[cnvCell, i].ReadOnly = (m_bEdit ? false : true);
                }

                // Keeps m_lstOrderState aligned with the new column, which GetbtnAddEnabled reads
                // through m_nMaxOrderNo - 1.
                m_lstOrderState.Add((int)CommonDefine.ApprovalStatus.Input);

                dgv1[cnvCell, 1].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv1[cnvCell, 1].Value = "入力中";

                txtOrderer.ReadOnly = (m_bEdit ? false : true);
                dgv1[cnvCell, 6].Value = DateTime.Today.ToShortDateString();
                dgv1[cnvCell, 6].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // The label shows the new invoice count.
                lblReqOrder.Text = String.Format(s_CntTemplate, m_nMaxOrderNo);

                // Resets the values tracked for the previous month and amount.
                m_nOldRequestMonth = 0;
                m_lOldRequestAmount = 0;

                dgv1.Refresh();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 請求情報追加処理
        ///  請求情報と配下の請求明細を追加
        /// </summary>
        private void AddRequestOrder()
        {
            try
            {
                // The old count indexes the previous newest invoice. The count is raised first, so
                // the new invoice's OrderNo is the new count.
                int nMaxOrderNo = m_nMaxOrderNo;

                m_nMaxOrderNo++;

                // The new head takes its orderer name and construction name from the previous
                // newest invoice, and its billing date is today.
                RequestHead reqHead = m_lstRequestHead[(nMaxOrderNo - 1)];
                RequestHead item = new RequestHead();

                item.ReqConstructionCode = m_ConstructionCode;
                item.OrderNo = m_nMaxOrderNo;
                item.OrderersDivision = m_BaseConstructionBaseInfo.OrderersDivision;
                item.OrderersCode = m_BaseConstructionBaseInfo.OrderersCode;
                item.OrderersName = reqHead.OrderersName;           // 初期値　主請負者名称      
                item.ReqConstructionName = reqHead.ReqConstructionName; // 初期値　主請負者の工事名称    
                item.BillingDate = DateTime.Today.Date;

                m_lstRequestHead.Add(item);

                Dictionary<int, RequestData> dicForm = m_lstRequestData[(nMaxOrderNo - 1)];
                Dictionary<int, RequestData> dicTo = new Dictionary<int,RequestData>();

                // Only the structure is copied (codes, name and contract amount), so the new
                // invoice starts with no billed amounts.
                CopyRequestDataDic(dicForm, ref dicTo);
                m_lstRequestData.Add(dicTo);

                Dictionary<int, List<RequestDataDetail>> dicDetailForm = m_lstRequestDataDetail[(nMaxOrderNo - 1)];
                Dictionary<int, List<RequestDataDetail>> dicDetailTo = new Dictionary<int, List<RequestDataDetail>>();

                CopyRequestDetailDic(dicDetailForm, ref dicDetailTo);
                m_lstRequestDataDetail.Add(dicDetailTo);

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// The target must not already hold any of the source keys, since Add throws on a duplicate
        /// key. AddRequestOrder always passes a new, empty dictionary.
        /// </summary>
        private void CopyRequestDataDic(Dictionary<int, RequestData> dicDataForm, ref Dictionary<int, RequestData> dicDataTo)
        {
            // 工事台帳コードキーだけを Listにとる
            List<int> lstKey = new List<int>(dicDataForm.Keys);
            foreach (int key in lstKey)
            {
                RequestData DataForm = null;

                if (dicDataForm.TryGetValue(key, out DataForm) == false)
                    continue;

                RequestData item = new RequestData();
                item.MainConstructionCode = DataForm.MainConstructionCode;
                item.ConstructionName = DataForm.ConstructionName;
                item.ContractAmount = DataForm.ContractAmount;

                dicDataTo.Add(key, item);
            }
        }

        /// <summary>
        /// Each detail keeps only its main code, construction code and kind. Amount fields are left
        /// at their defaults, so the new invoice's cells start empty.
        /// </summary>
        private void CopyRequestDetailDic(Dictionary<int, List<RequestDataDetail>> dicDetailFrom, ref Dictionary<int, List<RequestDataDetail>> dicDetailTo)
        {
            List<int> lstDetailKey = new List<int>(dicDetailFrom.Keys);
            foreach (int key in lstDetailKey)
            {
                List<RequestDataDetail> lstDetailForm = null;

                if (dicDetailFrom.TryGetValue(key, out lstDetailForm) == false)
                    continue;

                List<RequestDataDetail> lstDetailTo = new List<RequestDataDetail>();

                foreach (RequestDataDetail rDataDetail in lstDetailForm)
                {
                    RequestDataDetail item = new RequestDataDetail();
                    item.MainConstructionCode = rDataDetail.MainConstructionCode;
                    item.ConstructionCode = rDataDetail.ConstructionCode;
                    item.ConstructionKind = rDataDetail.ConstructionKind;

                    lstDetailTo.Add(item);
                }

                dicDetailTo.Add(key, lstDetailTo);
            }

        }

        #endregion

        /// <summary>
        /// 請求書修正処理
        /// </summary>
        public bool AcceptData()
        {
            // 入力された情報を取得
            if (SetDispData() == false)
                return false;
            // 請求書情報を保存
            // 請求情報と紐づく請求明細情報を保存
            bool bResult = SaveDispData();

            // 請求書保存に失敗したら戻る
            if (bResult == false)
                return false;

            // 変更フラグ解除
            m_bDirty = false;
            // m_bDirty is cleared only after both reading the grid and saving succeed, so a
            // failure leaves the form marked as changed.
            return true;
        }

        /// <summary>
        /// 入力された情報を取得
        /// </summary>
        private bool SetDispData()
        {
            // SetRequestHead's result is not checked. The outcome comes from SetRequestData alone,
            // or is false if an exception is thrown.
            try
            {
                // 請求情報を一時的に取得
                SetRequestHead();
                // 請求明細情報を一時的に取得
                return SetRequestData();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }
    }
}
