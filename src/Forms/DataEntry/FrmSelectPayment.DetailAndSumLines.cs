/*
 * Fills and recalculates the deposit reconciliation grid dgvMaster from the in-memory list
 * m_depositOrderers. For each detail row, SetDetailLineRequest writes the request (bill) columns
 * and SetDetailLineDepositDetail writes the deposit-detail columns. SetDetailLineDepositDetail
 * then calls SetSameRequestValue, which puts the deposits-minus-bill difference on the first row
 * of each request. SetSumLineData formats an orderer summary row and runs
 * SetSumLineDataDepositDiff for each row that has a deposit month and sequence, which calls
 * DepositDataCalc and SetExpensesTotal to recompute fees and adjustments. It then calls
 * SetOrdersTotal to add the detail rows into the summary row. All ten methods catch exceptions and
 * log them rather than rethrow, so a failure leaves the grid partly updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DB.IOAccess;
using System.Text;
using System.Drawing;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 入金消込処理
    /// </summary>
    public partial class FrmSelectPayment : Form
    {
        /// <summary>
        /// グリッドに発注者情報を表示
        /// </summary>
        /// <param name="ordererRow">発注者情報を表示するグリッドの行オブジェクト</param>
        /// <param name="depositOrderer">発注者情報</param>
        private void SetDetailLineRequest(
            DataGridViewRow ordererRow
            , FrmSelectPayment.DepositOrderer depositOrderer
            )
        {
            // Any exception, such as an empty Requests list, is logged in the catch below and the
            // row keeps whatever cells were already written.
            try
            {
                // Only the first request of the orderer entry is shown; an empty list throws
                // before any cell is touched.
                Request request = depositOrderer.Requests[0];

                //工事コード
                ordererRow.Cells[(int)DispColumn.ConstructionCode].Value = request.ConstructionCode;

                //前の行と同じ請求書の場合は請求情報を表示しない
                if (ordererRow.Index > 0
                    && this.dgvMaster.RowCount > ordererRow.Index
                    && CommonMotions.cnvInt(this.dgvMaster.Rows[ordererRow.Index - 1].Cells[(int)DispColumn.RequestNo].Value) == request.RequestNo)
                {
                    // When the row above carries the same request number, only the construction
                    // code is written. The name, dates, bill amounts, category and person columns
                    // are then filled only on the first of consecutive rows for one request.
                    return;
                }

                //工事名
                // 指定請求書データは工事名が空で表示されています。
                ordererRow.Cells[(int)DispColumn.ConstructionName].Value = request.ConstructionName;

                //請求月度                
                ordererRow.Cells[(int)DispColumn.BillingDate].Value = request.BillCreationDate;

                //請求 税抜請求金額
                SetPrice(ordererRow.Cells, (int)DispColumn.BillPrice, request.BillPrice);
                //税額
                SetPrice(ordererRow.Cells, (int)DispColumn.TaxPrice, request.TaxPrice);

                // 輪番請求書データの請求今回金額に変更予定金額が含まれて表示されています。
                long lBillVal = request.BillPrice + request.TaxPrice;
                // Example: BillPrice 100000 and TaxPrice 10000 give 110000; if RequestMonth
                // differs from m_Select_TargetDate and PrevMonthValue is 30000, BillingAmount
                // shows 80000, while in the target month itself it shows the full 110000.
                if (request.RequestMonth != m_Select_TargetDate)
                {
                    long lBillAdvancedPaymentOtherVal = request.PrevMonthValue;
                    lBillVal -= lBillAdvancedPaymentOtherVal;
                }

                //今回金額
                SetPrice(ordererRow.Cells, (int)DispColumn.BillingAmount, lBillVal);

                // Only the two split flags set a label; any other value leaves the BillingCate
                // cell as it was.
                if (request.BillingCategoryLabel == (int)DataModel.ConstructionBaseInfo.BillingSplitFlgDef.AllOnBilling)
                {
                    //ラベル「完了後一括」が入る
                    ordererRow.Cells[(int)DispColumn.BillingCate].Value = "完了後一括";
                }
                else if (request.BillingCategoryLabel == (int)DataModel.ConstructionBaseInfo.BillingSplitFlgDef.SplitBilling)
                {
                    //ラベル「出来高分割」が入る
                    ordererRow.Cells[(int)DispColumn.BillingCate].Value = "出来高分割";
                    // Red is set only for split billing, and nothing in this method sets the
                    // colour back for the other category.
                    ordererRow.Cells[(int)DispColumn.BillingCate].Style.ForeColor = Color.Red;
                }

                //工事担当者コード
                ordererRow.Cells[(int)DispColumn.ConstructionPersonCode].Value = request.ConstructionPersonCode;
                // PersonName gets its fore colour later in SetDetailLineDepositDetail, from the
                // confirmation flag.
                ordererRow.Cells[(int)DispColumn.PersonName].Value = request.ConfirmationPersonName;

                //請求の時で使うデータは全部取得
                //工事担当者コード
                ordererRow.Cells[(int)DispColumn.ConstructionPersonCode].Value = request.ConstructionPersonCode;
                // These codes are stored on the row so later steps can read them from the grid
                // instead of from the request object.
                ordererRow.Cells[(int)DispColumn.ConstrSubPersonCode].Value = request.ConstrSubPersonCode;
                ordererRow.Cells[(int)DispColumn.ConstructionInstructor].Value = request.ConstructionInstructor;
                ordererRow.Cells[(int)DispColumn.DepartmentCode].Value = request.DepartmentCode;
            }
            catch (Exception ex)
            {
                // The method name is taken one frame up, so the log names the method that failed.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// depositdatadetailのデータから今回までの入金合計を計算
        /// 4つの条件で合計する
        /// 1 TARGETDATE &lt; 対象年月
        /// 2 ORDERERSDIVISION (取引先区分)
        /// 3 ORDERERSCODE (取引先コード)
        /// 4 REQUESTNO (請求番号)
        /// </summary>
        /// <param name="DivisonCode">区分コード</param>
        /// <param name="OrderCode">発注者コード</param>
        /// <param name="RequestNo">請求番号</param>
        /// <returns>今回までの入金合計</returns>
        /// <remarks>
        /// 請求月度以前で4つの条件で合計する
        /// 1 請求月度
        /// 2 区分コード
        /// 3 発注者コード
        /// 4 請求番号
        /// </remarks>
        private long GetCleanBillValue(int DivisonCode, int OrderCode, int RequestNo)
        {
            // A new accessor is made on each call and closed in the finally block, on success, no
            // data or exception alike.
            IODepositDataDetail dbDepositDataDetail = new ProcessManagement.DB.IOAccess.IODepositDataDetail();
            StringBuilder stbSql = new StringBuilder();
            try
            {
                // Adds six summed columns into one CalcValue, so deposit, tax, discount,
                // construction settlement, fees and other adjustments count as one cleared amount.
                stbSql.Append("Select");
                stbSql.Append(" SUM(DEPOSITAMOUNT)");
                stbSql.Append(" + SUM(TAXAMOUNT)");
                stbSql.Append(" + SUM(DISCOUNTAMOUNT)");
                stbSql.Append(" + SUM(CNSTRPRICE)");
                stbSql.Append(" + SUM(FEES)");
                stbSql.Append(" + SUM(OTHERADJUSTMENTS) As CalcValue");
                stbSql.Append(" From depositdatadetail");
                stbSql.Append(" Where");
                // The keys are formatted straight into the SQL text; all four conditions must
                // match for a row to be counted.
                stbSql.AppendFormat(" ORDERERSDIVISION = {0}", DivisonCode);
                stbSql.AppendFormat(" And ORDERERSCODE = {0}", OrderCode);
                stbSql.AppendFormat(" And REQUESTNO = {0}", RequestNo);
                // Strictly less than: rows whose TARGETDATE equals m_Select_TargetDate are left
                // out, so only earlier periods are summed.
                stbSql.AppendFormat(" And TARGETDATE < {0}", m_Select_TargetDate);

                ArrayList ariVal = new ArrayList();
                // A false result returns 0, the same value as the catch, so a caller cannot tell
                // "nothing found" from a failure.
                if (!dbDepositDataDetail.ExecuteReader(stbSql.ToString(), ref ariVal, true))
                {
                    //データ無
                    return 0;
                }
                // The aggregate gives a single row, whose first column is CalcValue. Example: rows
                // (50000, 5000, 0, 0, 440, 0) and (20000, 2000, 0, 0, 0, -100) give 77340.
                return CommonMotions.cnvLong(((object[])ariVal[0])[0]);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return 0;
            }
            finally
            {
                dbDepositDataDetail.close();
                dbDepositDataDetail = null;
            }
        }

        /// <summary>
        /// グリッドに入金明細行情報を表示
        /// </summary>
        /// <param name="ordererRow">入金明細行情報を表示するグリッドの行オブジェクト</param>
        /// <param name="depositOrderer">発注者情報</param>
        private void SetDetailLineDepositDetail(
            DataGridViewRow ordererRow
            , DepositOrderer depositOrderer
            )
        {
            // Failures are logged in the catch; cells already set stay set, and
            // SetSameRequestValue is then not reached.
            try
            {
                Deposit deposit = depositOrderer.Deposits[0];
                // Only the first detail is shown; an empty DepositDetails list throws into the
                // catch before any cell is written.
                DepositDetail depositDetail = depositOrderer.DepositDetails[0];

                //請求番号                
                ordererRow.Cells[(int)DispColumn.DetailRequestNo].Value = depositDetail.RequestNo;
                //注文番号
                ordererRow.Cells[(int)DispColumn.DetailOrderNo].Value = depositDetail.OrderNo;
                //入金年月
                ordererRow.Cells[(int)DispColumn.DetailDepositMonth].Value = depositDetail.DepositMonth;
                //入金回
                ordererRow.Cells[(int)DispColumn.DetailSeqNo].Value = depositDetail.SeqNo;

                #region 入金予定日 取引先区分、取引先、入金年月、入金回一致のデータを取得

                // Looks for detail entries of the same orderer whose deposit slip (Deposits[0])
                // has this detail's deposit month and sequence; the first match supplies the
                // scheduled deposit date and amount.
                List<DepositOrderer> cashOrderers = this.m_depositOrderers
                    .Where(x => x.KB == (int)EnumKB.KB_DETAIL
                        && x.OrderersDivision == depositOrderer.OrderersDivision
                        && x.OrderersCode == depositOrderer.OrderersCode
                        && x.Deposits[0].DepositMonth == depositDetail.DepositMonth
                        && x.Deposits[0].SeqNo == depositDetail.SeqNo)
                    .ToList();

                if (cashOrderers.Count > 0)
                {
                    DepositOrderer cashOrderers2 = cashOrderers[0];

                    // A month or sequence of zero or less means no deposit slip, so DepositSetDate
                    // and DepositSetValue are not written.
                    if (cashOrderers2.Deposits[0].DepositMonth > 0 && cashOrderers2.Deposits[0].SeqNo > 0)
                    {
                        ordererRow.Cells[(int)DispColumn.DepositSetDate].Value = cashOrderers2.Deposits[0].DepositDate;

                        // Slip total excludes tax and discount. Example: cash 300000, bill 200000,
                        // fees 660, others 0 gives 500660.
                        long lBillVal = cashOrderers2.Deposits[0].DepositAmountCash;
                        lBillVal += (cashOrderers2.Deposits[0].DepositAmountBill);
                        lBillVal += cashOrderers2.Deposits[0].Fees;
                        lBillVal += cashOrderers2.Deposits[0].OtherAdjustments;
                        lBillVal += cashOrderers2.Deposits[0].CnstrPrice;
                        SetPrice(ordererRow.Cells, (int)DispColumn.DepositSetValue, lBillVal);
                    }
                }

                #endregion

                //入金税抜金額
                SetPrice(ordererRow.Cells, (int)DispColumn.DepositAmount, depositDetail.DepositAmount);
                //消費税額
                SetPrice(ordererRow.Cells, (int)DispColumn.TaxAmount, depositDetail.TaxAmount);
                //入金税込金額
                long lBillVal_1 = depositDetail.DepositAmount;
                // Tax-inclusive deposit. Example: 100000 plus 10000 gives 110000.
                lBillVal_1 += depositDetail.TaxAmount;
                SetPrice(ordererRow.Cells, (int)DispColumn.DepositTotal, lBillVal_1);
                //値引
                SetPrice(ordererRow.Cells, (int)DispColumn.DiscountAmount, depositDetail.DiscountAmount);

                //工事精算費金額
                SetPrice(ordererRow.Cells, (int)DispColumn.DetailCnstrPrice, depositDetail.CnstrPrice);
                //各種調整額
                SetPrice(ordererRow.Cells, (int)DispColumn.DetailOtherAdjustments, depositDetail.OtherAdjustments);
                //手数料
                SetPrice(ordererRow.Cells, (int)DispColumn.DetailFees, depositDetail.Fees);

                //差額
                //差額残
                long lGrossClaim = depositOrderer.Requests[0].BillPrice + depositOrderer.Requests[0].TaxPrice;

                // Everything that clears the bill. Example: 110000 + discount 0 + construction 0 +
                // fees 660 + others 0 gives 110660.
                long lGrossReceipt = lBillVal_1;
                lGrossReceipt += depositDetail.DiscountAmount;
                lGrossReceipt += depositDetail.CnstrPrice;
                lGrossReceipt += depositDetail.Fees;
                lGrossReceipt += depositDetail.OtherAdjustments;

                // Measured against the request's BillPrice plus TaxPrice, not the BillingAmount
                // shown. With a 110000 bill the example gives -660. SetSameRequestValue may later
                // overwrite DifferenceAmount on the entry at its row index.
                depositDetail.DifferenceAmount = lGrossClaim - lGrossReceipt;

                //差額
                SetPrice(ordererRow.Cells, (int)DispColumn.BillClearingAmount, lGrossReceipt);

                // Cleared here; the SetSameRequestValue call at the end refills it only on the
                // first row of this request.
                ordererRow.Cells[(int)DispColumn.DifferentAmount].Value = string.Empty;

                //確認日
                ordererRow.Cells[(int)DispColumn.ConfirmationDate].Value = depositDetail.ConfirmationDate;

                //確認完了フラグ
                ordererRow.Cells[(int)DispColumn.ConfirmationEndFlg].Value = depositDetail.ConfirmationEndFlg;

                ordererRow.Cells[(int)DispColumn.NoteDD].Value = depositDetail.Note;

                //工事担当 グレーは未確認 赤は確認する
                Color clrConfirmPerson = Color.White;
                // Flag 1 shows the person in red; any other value, including 0, shows gray.
                if (depositDetail.ConfirmationEndFlg == 1)
                {
                    //赤は確認する
                    clrConfirmPerson = Color.Red;
                }
                else
                {
                    //グレーは未確認
                    clrConfirmPerson = Color.Gray;
                }
                // Colours the PersonName text that SetDetailLineRequest filled in.
                ordererRow.Cells[(int)DispColumn.PersonName].Style.ForeColor = clrConfirmPerson;

                //同じ請求書の行に対して、外部呼び出し差額の調整値を計算して表示する
                SetSameRequestValue(
                    depositOrderer.OrderersDivision
                    , depositOrderer.OrderersCode
                    , depositDetail.RequestNo
                );
            }
            catch (Exception ex)
            {
                // Logged only; the caller goes on with the next row.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 同じ請求書の行に対して、外部呼び出し差額の調整値を計算して表示する
        /// </summary>
        /// <param name="DivisionCode">取引先区分</param>
        /// <param name="OrderCode">取引先コード</param>
        /// <param name="RquestNo">請求番号</param>
        private void SetSameRequestValue(int DivisionCode, int OrderCode, int RquestNo)
        {
            // lGross sums the six clearing amounts over every non-deleted detail entry of this
            // orderer and request, across all deposit slips. Example: details of 55000 and 55660
            // give 110660.
            try
            {
                //---------- 請求金額 ----------------------
                //入金集計データから取得した値の合計(入金、工事精算費、手数料、各種調整額) - 請求書の今回金額の金額
                long lGross = this.m_depositOrderers.Where(x => x.KB == (int)EnumKB.KB_DETAIL
                    && x.OrderersDivision == DivisionCode && x.OrderersCode == OrderCode && x.DepositDetails[0].RequestNo == RquestNo && x.DepositDetails[0].Deleted == false)
                    .Sum(y => (y.DepositDetails[0].DepositAmount + y.DepositDetails[0].TaxAmount + y.DepositDetails[0].DiscountAmount + y.DepositDetails[0].CnstrPrice + y.DepositDetails[0].Fees + y.DepositDetails[0].OtherAdjustments));

                //同じ請求書の行を取得
                List<DataGridViewRow> sameRequest = (from DataGridViewRow tmpRow in this.dgvMaster.Rows
                                                     where CommonMotions.cnvInt(tmpRow.Cells[0].Value) == (int)EnumKB.KB_DETAIL
                                                     && CommonMotions.cnvInt(tmpRow.Cells[2].Value) == DivisionCode
                                                     && CommonMotions.cnvInt(tmpRow.Cells[3].Value) == OrderCode
                                                     && CommonMotions.cnvInt(tmpRow.Cells[16].Value) == RquestNo
                                                     orderby CommonMotions.cnvInt(tmpRow.Cells[6].Value) ascending
                                                     select tmpRow).ToList();
                // Without a matching grid row, nothing is written or coloured, and lGross is
                // discarded.
                if (sameRequest.Count() < 1)
                {
                    //存在しなかった
                    return;
                }

                // The group is ordered by the value in Cells[6], and its first row holds the
                // difference. Its background is first reset to the column's base colour, so a
                // yellow from an earlier pass goes away when the difference has shrunk.
                DataGridViewCell curCell = sameRequest[0].Cells[(int)DispColumn.DifferentAmount];
                curCell.Style.BackColor = this.SetDetailCelColor(curCell);

                //先に外部呼出差額を空にしておく。
                //値が入っている場合がある。
                foreach (DataGridViewRow tmpRow in sameRequest)
                {
                    // Every row of the group is blanked, so only the first row keeps a value.
                    // SetOrdersTotal then adds each request's difference once.
                    tmpRow.Cells[(int)DispColumn.DifferentAmount].Value = string.Empty;
                }

                //請求書の今回金額の金額
                long lGross2 = CommonMotions.cnvLong(sameRequest[0].Cells[(int)DispColumn.BillingAmount].Value);
                // Example: lGross 110660 minus a first-row BillingAmount of 110000 gives 660.
                long lDiff = lGross - lGross2;

                SetPrice(sameRequest[0].Cells, (int)DispColumn.DifferentAmount, lDiff);

                // The grid row index is used as an index into m_depositOrderers, so this relies on
                // the grid and the list being in the same order. An index past the list's end
                // throws into the catch.
                int idx = sameRequest[0].Index;
                //差額
                this.m_depositOrderers[idx].DepositDetails[0].DifferenceAmount = lDiff;

                //1円だけのズレがある場合があるので、その場合は、黄色で表示する必要はない
                if ((lDiff < (-1)) || (lDiff > 1))
                {
                    // Differences of -1, 0 or 1 keep the base colour. Example: 660 turns yellow,
                    // but 1 does not.
                    sameRequest[0].Cells[(int)DispColumn.DifferentAmount].Style.BackColor = Color.Yellow;
                }
            }
            catch (Exception ex)
            {
                // A failure here leaves the first-row background reset and the DifferentAmount
                // cells blank.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// 入金集計サマリー行に調整差額をグリッドセット
        /// </summary>
        /// <param name="DivisionCode"></param>
        /// <param name="OrderCode"></param>
        /// <param name="DepositMonth"></param>
        /// <param name="SeqNo"></param>
        private void SetSumLineDataDepositDiff(int DivisionCode, int OrderCode, int DepositMonth, int SeqNo)
        {
            // Any failure, including no matching entry or row, is logged and the CalcDeposit cell
            // keeps its old value.
            try
            {
                // First() throws when no detail entry has this slip, so everything after it is
                // skipped through the catch.
                Deposit Targetdeposit = this.m_depositOrderers.Where(x =>
                        x.KB == (int)EnumKB.KB_DETAIL
                        && x.OrderersDivision == DivisionCode
                        && x.OrderersCode == OrderCode
                        && x.Deposits[0].DepositMonth == DepositMonth
                        && x.Deposits[0].SeqNo == SeqNo
                    ).First().Deposits[0];

                // Recomputes construction, fees and other adjustments for this slip, and writes
                // them to the grid before the difference is taken.
                DepositDataCalc(DivisionCode, OrderCode, DepositMonth, SeqNo,ref Targetdeposit,false);

                // Sums cash, bill and the three expense amounts of Deposits[0] over every matching
                // detail entry. When several entries share the slip, each one adds its own
                // Deposits[0] amounts.
                long lGross = this.m_depositOrderers.Where(
                    x => x.KB == (int)EnumKB.KB_DETAIL
                    && x.OrderersDivision == DivisionCode
                    && x.OrderersCode == OrderCode
                    && x.Deposits[0].DepositMonth == DepositMonth
                    && x.Deposits[0].SeqNo == SeqNo
                ).Sum(y => (y.Deposits[0].DepositAmountCash + y.Deposits[0].DepositAmountBill + y.Deposits[0].CnstrPrice + y.Deposits[0].Fees + y.Deposits[0].OtherAdjustments));
                // Example: lGross 500660 and RemainingValue_Prev 510000 give -9340, which turns
                // the cell yellow.
                long lGrossSv = Targetdeposit.RemainingValue_Prev;

                // First() throws when no grid row matches, which ends the method through the
                // catch.
                DataGridViewRow ordererRow = (from DataGridViewRow tmpRow in this.dgvMaster.Rows
                                              where CommonMotions.cnvInt(tmpRow.Cells[0].Value) == (int)EnumKB.KB_DETAIL
                                              && CommonMotions.cnvInt(tmpRow.Cells[2].Value) == DivisionCode
                                              && CommonMotions.cnvInt(tmpRow.Cells[3].Value) == OrderCode
                                              && CommonMotions.cnvInt(tmpRow.Cells[4].Value) == DepositMonth
                                              && CommonMotions.cnvInt(tmpRow.Cells[5].Value) == SeqNo
                                              select tmpRow).First();


                if (ordererRow == null) { return; }
                // These checks come after DepositDataCalc has run, so a slip without a month or
                // sequence still has its expenses recomputed. Only the CalcDeposit cell is
                // skipped.
                if (DepositMonth < 1 || SeqNo < 1) { return; }

                //入金差額
                DataGridViewCell curCell = ordererRow.Cells[(int)DispColumn.CalcDeposit];
                // The base colour is restored before the sign test, so a cell that was yellow
                // before turns back once the difference is no longer negative.
                curCell.Style.BackColor = this.SetDetailCelColor(curCell);

                lGross = lGross - lGrossSv;
                SetPrice(ordererRow.Cells, (int)DispColumn.CalcDeposit, lGross);

                // Only a shortfall is highlighted; a positive difference keeps the base colour.
                if (lGross < 0)
                {
                    curCell.Style.BackColor = Color.Yellow;
                }
            }
            catch (Exception ex)
            {
                // Logged only; SetSumLineData goes on with the next row.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金伝票のデータ計算
        /// </summary>
        /// <param name="OrderersDivision"></param>
        /// <param name="OrderersCode"></param>
        /// <param name="nDepositMonth"></param>
        /// <param name="nSeqNo"></param>
        /// <param name="Targetdeposit"></param>
        /// <param name="bReCalc"></param>
        private void DepositDataCalc(int OrderersDivision, int OrderersCode, int nDepositMonth, int nSeqNo,ref Deposit Targetdeposit, bool bReCalc = false)
        {
            // Exceptions are logged, and Targetdeposit may already hold the new sums when the grid
            // is not updated.
            try
            {
                // The slots are [0] construction settlement, [1] fees, [2] other adjustments, and
                // SetExpensesTotal writes the same slots. Each slot sums the non-deleted detail
                // entries whose DepositDetails[0] month and sequence match. This differs from the
                // Deposits[0] match used by the caller.
                long[] lBillVal = new long[3];

                //工事精算
                lBillVal[0] = this.m_depositOrderers.Where(
                            x => x.KB == (int)EnumKB.KB_DETAIL
                            && x.OrderersDivision == OrderersDivision
                            && x.OrderersCode == OrderersCode
                            && x.DepositDetails[0].DepositMonth == nDepositMonth
                            && x.DepositDetails[0].SeqNo == nSeqNo
                            && x.DepositDetails[0].Deleted == false).Sum(y => (y.DepositDetails[0].CnstrPrice));
                //口座手数料資金
                lBillVal[1] = this.m_depositOrderers.Where(
                            x => x.KB == (int)EnumKB.KB_DETAIL
                            && x.OrderersDivision == OrderersDivision
                            && x.OrderersCode == OrderersCode
                            && x.DepositDetails[0].DepositMonth == nDepositMonth
                            && x.DepositDetails[0].SeqNo == nSeqNo
                            && x.DepositDetails[0].Deleted == false).Sum(y => (y.DepositDetails[0].Fees));
                //各種調整額
                lBillVal[2] = this.m_depositOrderers.Where(
                            x => x.KB == (int)EnumKB.KB_DETAIL
                            && x.OrderersDivision == OrderersDivision
                            && x.OrderersCode == OrderersCode
                            && x.DepositDetails[0].DepositMonth == nDepositMonth
                            && x.DepositDetails[0].SeqNo == nSeqNo
                            && x.DepositDetails[0].Deleted == false).Sum(y => (y.DepositDetails[0].OtherAdjustments));

                //前回値が有る場合は前回値と合わせる
                if (Targetdeposit.CnstrPrice_Prev > 0 || Targetdeposit.Fees_Prev > 0 || Targetdeposit.OtherAdjustments_Prev > 0)
                {
                    // Called only when some previous value is above zero. It may replace the fresh
                    // sums with the previous values.
                    this.SetExpensesTotal(OrderersDivision, OrderersCode, nDepositMonth, nSeqNo, ref lBillVal, ref  Targetdeposit);
                }
             
                // Stored on the deposit before the grid lookup, so the model is updated even when
                // no grid row is found.
                Targetdeposit.CnstrPrice = lBillVal[0];
                Targetdeposit.Fees = lBillVal[1];
                Targetdeposit.OtherAdjustments = lBillVal[2];

                // First() throws when no detail row carries this slip, and the catch logs it.
                DataGridViewRow ordererRow = (from DataGridViewRow tmpRow in this.dgvMaster.Rows
                                              where CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.KB].Value) == (int)EnumKB.KB_DETAIL
                                              && CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.OrderersDivision].Value) == OrderersDivision
                                              && CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.OrderersCode].Value) == OrderersCode
                                              && CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.DepositMonth].Value) == nDepositMonth
                                              && CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.DepositSeqNo].Value) == nSeqNo
                                              select tmpRow).First();
                if (ordererRow == null) { return; }
                // A slip without a month or sequence updates the model above but writes nothing to
                // the grid.
                if (nDepositMonth < 1 || nSeqNo < 1) { return; }

                //グリッドにデータセット
                //口座手数料資金
                SetPrice(ordererRow.Cells, (int)DispColumn.Fees, Targetdeposit.Fees);
                //各種調整額
                SetPrice(ordererRow.Cells, (int)DispColumn.OtherAdjustments, Targetdeposit.OtherAdjustments);
                //工事精算
                SetPrice(ordererRow.Cells, (int)DispColumn.CnstrPrice, Targetdeposit.CnstrPrice);
                // Example: construction 0, fees 660, others -100 give ExpensesTotal 560. With cash
                // 300000 and bill 200000, DepositAmountTotal is 500560.
                SetPrice(ordererRow.Cells, (int)DispColumn.ExpensesTotal, lBillVal.Sum());

                //請求書のように大計を表示する
                SetPrice(ordererRow.Cells, (int)DispColumn.DepositAmountTotal, Targetdeposit.DepositAmountCash + Targetdeposit.DepositAmountBill + lBillVal.Sum());
            }
            catch (Exception ex)
            {
                // Logged only; the caller still computes its difference.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事精算・手数料・各種調整額を前回値と合わせる
        /// </summary>
        private void SetExpensesTotal(
            int OrderersDivision
            , int OrderersCode
            , int nDepositMonth
            , int nSeqNo
            , ref long[] lBillVal
            , ref Deposit deposit
        )
        {
            // Exceptions are logged and lBillVal keeps whatever it held at that point.
            try
            {
                {
                    // When all three fresh sums already equal the previous values, nothing
                    // changes.
                    if (lBillVal[0] != deposit.CnstrPrice_Prev || lBillVal[1] != deposit.Fees_Prev || lBillVal[2] != deposit.OtherAdjustments_Prev)
                    {
                        //入金年月・入金回が一致する明細データ行を取得
                        List<DepositOrderer> prevDepoDetails = this.m_depositOrderers.Where(
                            x => x.KB == (int)EnumKB.KB_DETAIL
                            && x.OrderersDivision == OrderersDivision
                            && x.OrderersCode == OrderersCode
                            && x.DepositDetails[0].DepositMonth == nDepositMonth
                            && x.DepositDetails[0].SeqNo == nSeqNo).ToList();

                        // This count includes deleted detail entries, unlike the sums in
                        // DepositDataCalc. With two or more entries no case matches and the fresh
                        // sums are kept.
                        switch (prevDepoDetails.Count)
                        {
                            // No detail entry for the slip, so the previous values are used as
                            // they are.
                            case 0:
                                //明細データ行無し
                                lBillVal[0] = deposit.CnstrPrice_Prev;
                                lBillVal[1] = deposit.Fees_Prev;
                                lBillVal[2] = deposit.OtherAdjustments_Prev;

                                break;
                            // Exactly one detail entry: the previous values go into both the array
                            // and that detail, so the slip and its only detail agree.
                            case 1:
                                //明細データ行有り1行
                                int lDPIndex = this.m_depositOrderers.FindIndex(
                                    x => x.KB == (int)EnumKB.KB_DETAIL
                                    && x.OrderersDivision == OrderersDivision
                                    && x.OrderersCode == OrderersCode
                                    && x.DepositDetails[0].DepositMonth == nDepositMonth
                                    && x.DepositDetails[0].SeqNo == nSeqNo);
                                // FindIndex uses the same predicate as the count, so it finds the
                                // single entry; a negative index returns with the array unchanged.
                                if (lDPIndex < 0) { return; }
                                DepositDetail depositDetail = this.m_depositOrderers[lDPIndex].DepositDetails[0];

                                {
                                    lBillVal[0] = deposit.CnstrPrice_Prev;
                                    lBillVal[1] = deposit.Fees_Prev;
                                    lBillVal[2] = deposit.OtherAdjustments_Prev;
                                    // The detail is overwritten before UpdateDepositOrdererRows is
                                    // given the entry and its list index to update the detail
                                    // rows.
                                    depositDetail.CnstrPrice = lBillVal[0];
                                    depositDetail.Fees = lBillVal[1];
                                    depositDetail.OtherAdjustments = lBillVal[2];
                                    //明細行の更新
                                    UpdateDepositOrdererRows(prevDepoDetails[0], lDPIndex, true);
                                }

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged only; DepositDataCalc then stores whatever lBillVal holds.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 明細グリッドのセルの色設定
        /// </summary>
        /// <param name="CurCell"></param>
        /// <returns></returns>
        private Color SetDetailCelColor(DataGridViewCell CurCell)
        {
            // Any exception, such as a column index outside m_mc, is caught below and gives White.
            try
            {
                Color clrVal = Color.White;
                //Mar 17 2016 新カラー
                Color tmpColor = Color.FromArgb(192, 255, 192);

                // m_mc is read at this cell's column index. Values 0 to 5 pick a colour and any
                // other value keeps White. The callers use this to reset a cell before they test
                // it for yellow.
                int lTgtColIdx = CurCell.ColumnIndex;

                switch (m_mc[lTgtColIdx])
                {
                    case 0:
                        clrVal = Color.White;
                        break;
                    case 1:

                        // Code 1 uses the custom RGB colour defined above.
                        clrVal = tmpColor;
                        break;
                    case 2:
                        clrVal = Color.PeachPuff;
                        break;
                    case 3:
                        clrVal = Color.LightCyan;
                        break;
                    case 4:
                        clrVal = Color.WhiteSmoke;
                        break;
                    case 5:
                        clrVal = Color.LightSalmon;
                        break;
                }
                return clrVal;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Lookup failures fall back to the same White as code 0.
                return Color.White;
            }
        }


        /// <summary>
        /// グリッドの発注者ヘッダ行に描画を行うデータを設定
        /// </summary>
        /// <param name="depositOrderer"></param>
        /// <param name="position"></param>
        private void SetSumLineData(DepositOrderer depositOrderer, int position)
        {
            // Any failure, such as a position outside the grid, is logged and the row stays as far
            // as it was filled.
            try
            {
                // position is the grid row index of the summary row being built.
                DataGridViewRow ordererRow = this.dgvMaster.Rows[position];
                ordererRow.Cells[(int)DispColumn.KB].Value = depositOrderer.KB;
                // On summary rows the construction code column holds a label instead of a code.
                ordererRow.Cells[(int)DispColumn.ConstructionCode].Value = "　発注先合計";
                ordererRow.Cells[(int)DispColumn.RequestMonth].Value = depositOrderer.RequestMonth;
                ordererRow.Cells[(int)DispColumn.OrderersDivision].Value = depositOrderer.OrderersDivision;
                ordererRow.Cells[(int)DispColumn.OrderersCode].Value = depositOrderer.OrderersCode;
                //合計行の色設定
                foreach (DataGridViewCell tmpCell in ordererRow.Cells)
                {
                    // Every cell of the summary row gets the same colours and is made read-only.
                    tmpCell.Style.BackColor = Color.LightGoldenrodYellow;
                    tmpCell.Style.ForeColor = Color.Black;
                    tmpCell.ReadOnly = true;
                }

                // This selects every grid row with values of at least 1 in Cells[4] and Cells[5],
                // from any orderer, ordered by Cells[6]. So each summary row rebuilds the
                // differences of all such rows.
                List<DataGridViewRow> subRow = (from DataGridViewRow tmpRow in this.dgvMaster.Rows
                                                where CommonMotions.cnvInt(tmpRow.Cells[4].Value) >= 1 && CommonMotions.cnvInt(tmpRow.Cells[5].Value) >= 1
                                                orderby CommonMotions.cnvInt(tmpRow.Cells[6].Value) ascending
                                                select tmpRow).ToList();
                // This loop runs before SetOrdersTotal below, so the totals include the
                // CalcDeposit values just written.
                foreach (DataGridViewRow tmpRow in subRow)
                {
                    int nDepositMonth = CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.DepositMonth].Value);
                    int nSeqNo = CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.DepositSeqNo].Value);
                    // The check is repeated on the named columns, and a row is skipped when either
                    // value is below 1.
                    if (nDepositMonth >= 1 && nSeqNo >= 1)
                    {
                        //入金差額計算
                        SetSumLineDataDepositDiff(
                            CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.OrderersDivision].Value),
                            CommonMotions.cnvInt(tmpRow.Cells[(int)DispColumn.OrderersCode].Value),
                            nDepositMonth,
                            nSeqNo
                        );
                    }
                }

                //発注合計　請求金額と差額と外部呼出金額計算
                SetOrdersTotal(depositOrderer.OrderersDivision, depositOrderer.OrderersCode);

            }
            catch (Exception ex)
            {
                // Logged only; a failure in the loop also skips SetOrdersTotal.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 発注先合計行の金額をDivisionとOrdersCodeからGRIDで抽出した明細行の値を合計して表示
        /// </summary>
        /// <param name="DivisionCode"></param>
        /// <param name="OrderCode"></param>
        /// <param name="nStartRow"></param>
        private void SetOrdersTotal(int DivisionCode, int OrderCode, int nStartRow = -1)
        {
            try
            {
                // Any negative start, including the default -1, scans from the first row.
                if (nStartRow < 0)
                {
                    nStartRow = 0;
                }

                DataGridView dgv = this.dgvMaster;
                // 画面表示合計変数初期化
                long[] arrTot = new long[Enum.GetNames(typeof(DispColumn)).Length];
                // If no summary row of this orderer is found, the totals are written into row
                // nStartRow. arrTot is indexed by DispColumn value and sized by the number of
                // DispColumn names.
                int nSubRow = nStartRow;

                //区分と発注者コード一致する明細行を合計行まで集計する
                for (int i = nStartRow; i < dgv.RowCount; i++)
                {
                    // Rows of other orderers and rows that are neither detail nor summary are
                    // skipped. The scan stops at this orderer's first summary row at or after
                    // nStartRow.
                    DataGridViewRow dgvRow = dgv.Rows[i];
                    if (CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.OrderersDivision].Value) == DivisionCode
                        && CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.OrderersCode].Value) == OrderCode)
                    {
                        //KB:発注先合計行
                        if (CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.KB].Value) == (int)EnumKB.KB_SUMLINE)
                        {
                            // The first summary row found receives the totals; detail rows after
                            // it are not counted.
                            nSubRow = i;
                            break;
                        }
                        //KB:入金明細行
                        else if (CommonMotions.cnvInt(dgvRow.Cells[(int)DispColumn.KB].Value) == (int)EnumKB.KB_DETAIL)
                        {
                            // Each cell is converted with cnvLong and added, so the totals match
                            // the grid as shown, not m_depositOrderers.
                            arrTot[(int)DispColumn.DepositAmountTotal] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DepositAmountTotal].Value);
                            arrTot[(int)DispColumn.CalcDeposit] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.CalcDeposit].Value);
                            arrTot[(int)DispColumn.DepositAmountCash] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DepositAmountCash].Value);
                            arrTot[(int)DispColumn.DepositAmountBill] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DepositAmountBill].Value);
                            arrTot[(int)DispColumn.Fees] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.Fees].Value);
                            arrTot[(int)DispColumn.OtherAdjustments] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.OtherAdjustments].Value);
                            arrTot[(int)DispColumn.CnstrPrice] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.CnstrPrice].Value);
                            arrTot[(int)DispColumn.ExpensesTotal] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.ExpensesTotal].Value);

                            // Request columns are filled only on the first of consecutive rows for
                            // one request, so this adds each run of rows for a request once.
                            arrTot[(int)DispColumn.BillPrice] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.BillPrice].Value); //請求書から取る
                            arrTot[(int)DispColumn.TaxPrice] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.TaxPrice].Value); //請求書から取る
                            arrTot[(int)DispColumn.BillingAmount] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.BillingAmount].Value); //請求書から取る

                            arrTot[(int)DispColumn.DepositAmount] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DepositAmount].Value);
                            arrTot[(int)DispColumn.TaxAmount] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.TaxAmount].Value);
                            arrTot[(int)DispColumn.DepositTotal] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DepositTotal].Value);
                            arrTot[(int)DispColumn.DiscountAmount] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DiscountAmount].Value);
                            arrTot[(int)DispColumn.DetailFees] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DetailFees].Value);
                            arrTot[(int)DispColumn.DetailOtherAdjustments] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DetailOtherAdjustments].Value);
                            arrTot[(int)DispColumn.DetailCnstrPrice] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DetailCnstrPrice].Value);
                            arrTot[(int)DispColumn.BillClearingAmount] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.BillClearingAmount].Value);
                            // DifferentAmount is set only on the first row of each request group,
                            // so each request's difference is added once.
                            arrTot[(int)DispColumn.DifferentAmount] += CommonMotions.cnvLong(dgvRow.Cells[(int)DispColumn.DifferentAmount].Value);

                        }
                    }
                }

                //合計行に計算した分計を設定する
                DataGridViewRow ordererRow = dgv.Rows[nSubRow];

                // Writes every accumulated total into the summary row, one column at a time.
                SetPrice(ordererRow.Cells, (int)DispColumn.DepositAmountTotal, arrTot[(int)DispColumn.DepositAmountTotal]);
                SetPrice(ordererRow.Cells, (int)DispColumn.CalcDeposit, arrTot[(int)DispColumn.CalcDeposit]);
                SetPrice(ordererRow.Cells, (int)DispColumn.DepositAmountCash, arrTot[(int)DispColumn.DepositAmountCash]);
                SetPrice(ordererRow.Cells, (int)DispColumn.DepositAmountBill, arrTot[(int)DispColumn.DepositAmountBill]);
                SetPrice(ordererRow.Cells, (int)DispColumn.Fees, arrTot[(int)DispColumn.Fees]);
                SetPrice(ordererRow.Cells, (int)DispColumn.OtherAdjustments, arrTot[(int)DispColumn.OtherAdjustments]);
                SetPrice(ordererRow.Cells, (int)DispColumn.CnstrPrice, arrTot[(int)DispColumn.CnstrPrice]);
                SetPrice(ordererRow.Cells, (int)DispColumn.ExpensesTotal, arrTot[(int)DispColumn.ExpensesTotal]);
                SetPrice(ordererRow.Cells, (int)DispColumn.BillPrice, arrTot[(int)DispColumn.BillPrice]);
                SetPrice(ordererRow.Cells, (int)DispColumn.TaxPrice, arrTot[(int)DispColumn.TaxPrice]);
                SetPrice(ordererRow.Cells, (int)DispColumn.BillingAmount, arrTot[(int)DispColumn.BillingAmount]);

                SetPrice(ordererRow.Cells, (int)DispColumn.DepositAmount, arrTot[(int)DispColumn.DepositAmount]);
                SetPrice(ordererRow.Cells, (int)DispColumn.TaxAmount, arrTot[(int)DispColumn.TaxAmount]);
                SetPrice(ordererRow.Cells, (int)DispColumn.DepositTotal, arrTot[(int)DispColumn.DepositTotal]);
                SetPrice(ordererRow.Cells, (int)DispColumn.DiscountAmount, arrTot[(int)DispColumn.DiscountAmount]);
                SetPrice(ordererRow.Cells, (int)DispColumn.DetailFees, arrTot[(int)DispColumn.DetailFees]);
                SetPrice(ordererRow.Cells, (int)DispColumn.DetailOtherAdjustments, arrTot[(int)DispColumn.DetailOtherAdjustments]);
                SetPrice(ordererRow.Cells, (int)DispColumn.DetailCnstrPrice, arrTot[(int)DispColumn.DetailCnstrPrice]);
                SetPrice(ordererRow.Cells, (int)DispColumn.BillClearingAmount, arrTot[(int)DispColumn.BillClearingAmount]);
                // The DifferentAmount total gets no yellow marking here, unlike the detail cells.
                SetPrice(ordererRow.Cells, (int)DispColumn.DifferentAmount, arrTot[(int)DispColumn.DifferentAmount]);
            }
            catch (Exception ex)
            {
                // Logged only; some summary cells may already hold new totals while others keep
                // old ones.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
    }
}
