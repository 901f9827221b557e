/*
 * Builds SQL text for billing and deposit data for the month in m_Select_TargetDate, runs it, and
 * turns the rows into DepositOrderer objects appended to the shared m_depositOrderers list; it
 * also has helpers for the grid and the progress bar. m_Select_TargetDate is read as a yyyymm
 * integer and sets the date range of every query. SelectDepositOrderers calls SelectRequestData
 * and relies on that query's column order and sort order. GetDepositData builds its query through
 * SetGetDepositSQL and passes the parsed rows to SetDepositData2DepositOrdererClass. Exceptions
 * raised inside each method's try block are logged through logger instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmSelectPayment : Form
    {
        /// <summary>
        /// 空白行にデータを差し込む
        /// </summary>
        /// <param name="depositOrderer"></param>
        /// <param name="position"></param>
        private void SetEmptyLineData(DepositOrderer depositOrderer, int position)
        {
            try
            {
                // Rows[position] throws ArgumentOutOfRangeException when position is outside the
                // grid's rows; the catch below only logs it, so the grid is left as it was.
                var row = dgvMaster.Rows[position];

                // Cells are addressed by index, so the grid's first four columns must stay in the
                // order KB, request month, orderer division, orderer code.
                row.Cells[0].Value = depositOrderer.KB;
                row.Cells[1].Value = depositOrderer.RequestMonth;
                row.Cells[2].Value = depositOrderer.OrderersDivision;
                row.Cells[3].Value = depositOrderer.OrderersCode;

                // Only visible cells are whitened and locked; hidden cells keep their own style
                // and edit state.
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Visible)
                    {
                        cell.Style.BackColor = Color.White;
                        cell.ReadOnly = true;
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// プログレスバーの表示・非表示
        /// </summary>
        /// <param name="bDisp"></param>
        private void DisplayProgress(bool bDisp)
        {
            try
            {
                // Showing resets the bar to an empty start at 0, and hiding first fills it to
                // Maximum. The bar is always left at one end of its range.
                if (bDisp)
                {
                    DataProgressBar.Minimum = 0;
                    DataProgressBar.Value = 0;
                }
                else
                {
                    DataProgressBar.Value = DataProgressBar.Maximum;
                }
                // The bar and the six action buttons always have opposite visibility, so the
                // buttons cannot be clicked while progress is shown and come back once it is
                // hidden.
                DataProgressBar.Visible = bDisp;
                btnOtherProc.Visible = !bDisp;
                btnDeposit.Visible = !bDisp;
                Registration.Visible = !bDisp;
                btnEnd.Visible = !bDisp;
                btnDepositSel.Visible = !bDisp;
                btnDetailDel.Visible = !bDisp;
                // Update forces an immediate repaint, so the switch is drawn even when a long
                // synchronous call follows on the UI thread before messages are pumped.
                Update();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 発注者ごとレコードとリクエストデータ、入金データを取り出し、
        /// 発注者情報クラスのオブジェクトを作成
        /// </summary>
        private void SelectDepositOrderers()
        {
            try
            {
                // OfType drops any entry that is not an object[]. The sequence is lazy, so Count()
                // below and the foreach each walk the ArrayList again.
                var requestData = SelectRequestData().OfType<object[]>();

                //データ件数
                var requestCount = requestData.Count();

                // Holds the latest KB 1 header row until its first KB 2 row arrives. bParentFlg is
                // true while that header has not been added yet.
                DepositOrderer parentDepositOrderer = new DepositOrderer();

                bool bParentFlg = false;

                // Set once an orderer has request rows, meaning its KB 3/KB 4 pair in
                // tmpDepositOrderer1/2 must be added when the next header row arrives.
                bool bDataEndFlg = false;

                // Counts the rows processed so far. When it equals requestCount, the current row
                // is the last one and the pending pair is added directly.
                int dataEndCount = 0;

                DepositOrderer tmpDepositOrderer1 = new DepositOrderer();
                DepositOrderer tmpDepositOrderer2 = new DepositOrderer();

                // Running number for KB 2 rows. It starts at 1 and is not reset per orderer, so
                // numbering continues across orderers.
                int nNo = 1;

                //データを成型
                foreach (var data in requestData)
                {
                    dataEndCount++;

                    // Every row becomes its own DepositOrderer with exactly one empty Deposit, one
                    // Request and one DepositDetail, whatever its KB value.
                    DepositOrderer depositOrderer = new DepositOrderer();
                    // Indexes follow the SELECT list of SelectRequestData: 0 orderer name, 2
                    // request number, 3 division, 4 code, 13 KB. RequestMonth comes from the
                    // selected month, not from column 1.
                    depositOrderer.KB = CommonMotions.cnvInt(data[13]);
                    depositOrderer.RequestMonth = m_Select_TargetDate;
                    depositOrderer.OrderersCode = CommonMotions.cnvInt(data[4]);
                    depositOrderer.OrderersDivision = CommonMotions.cnvInt(data[3]);
                    depositOrderer.OrderersName = CommonMotions.cnvString(data[0]);

                    if (depositOrderer.KB == 2)
                    {
                        depositOrderer.No = nNo;
                        nNo++;
                    }

                    Deposit deposit = new Deposit();
                    depositOrderer.Deposits.Add(deposit);

                    Request request = new Request();
                    // Dividing the request number by 1000 drops its last three digits; for
                    // example, 202305012 gives 202305.
                    request.RequestMonth = CommonMotions.cnvTruncate(CommonMotions.cnvInt(data[2]) / 1000);
                    request.RequestNo = CommonMotions.cnvInt(data[2]);
                    request.OrderNo = CommonMotions.cnvInt(data[5]);
                    // Column 39 is BILLINGSPLITFLG. Below, 12 is CalcValue, the deposits recorded
                    // before the target month, which goes to PrevMonthValue. Column 40 is
                    // PERSONNAME and goes to ConfirmationPersonName.
                    request.BillingCategoryLabel = CommonMotions.cnvInt(data[39]);
                    request.ConstructionName = CommonMotions.cnvString(data[8]);
                    // Order numbers above 1 are shown in the name; for example, OrderNo 3 turns
                    // the name into name plus "（3回目）". OrderNo 0 or 1 leaves it unchanged.
                    if (request.OrderNo > 1)
                    {
                        request.ConstructionName += string.Format("（{0}回目）", request.OrderNo);
                    }
                    request.BillCreationDate = CommonMotions.cnvString(data[6]);
                    request.BillPrice = CommonMotions.cnvLong(data[9]);
                    request.TaxPrice = CommonMotions.cnvLong(data[10]);
                    request.UnPaidAmount = CommonMotions.cnvLong(data[11]);
                    request.PrevMonthValue = CommonMotions.cnvLong(data[12]);
                    request.DepartmentCode = CommonMotions.cnvInt(data[41]);
                    request.ConstructionCode = CommonMotions.cnvInt(data[7]);
                    request.ConstructionPersonCode = CommonMotions.cnvInt(data[36]);
                    request.ConfirmationPersonName = CommonMotions.cnvString(data[40]);
                    request.ConstrSubPersonCode = CommonMotions.cnvInt(data[37]);
                    request.ConstructionInstructor = CommonMotions.cnvInt(data[38]);
                    depositOrderer.Requests.Add(request);

                    DepositDetail depositDetail = new DepositDetail();

                    // Columns 20–35 come from the DEPOSITDATADETAIL left join. They are NULL for
                    // KB 1 rows and for requests without detail rows, and pass through the cnv
                    // converters as they are.
                    depositDetail.RequestNo = CommonMotions.cnvInt(data[22]);
                    depositDetail.OrderNo = CommonMotions.cnvInt(data[23]);
                    depositDetail.OrderNo_Prev = CommonMotions.cnvInt(data[23]);
                    depositDetail.DepositMonth = CommonMotions.cnvInt(data[20]);
                    depositDetail.SeqNo = CommonMotions.cnvInt(data[21]);
                    depositDetail.DepositAmount = CommonMotions.cnvLong(data[24]);
                    depositDetail.TaxAmount = CommonMotions.cnvLong(data[25]);
                    depositDetail.DiscountAmount = CommonMotions.cnvLong(data[26]);
                    depositDetail.CnstrPrice = CommonMotions.cnvLong(data[27]);
                    depositDetail.Fees = CommonMotions.cnvLong(data[28]);
                    depositDetail.OtherAdjustments = CommonMotions.cnvLong(data[29]);
                    depositDetail.DifferenceAmount = CommonMotions.cnvLong(data[30]);
                    depositDetail.ConfirmationPersonCode = CommonMotions.cnvInt(data[31]);
                    depositDetail.ConfirmationEndFlg = CommonMotions.cnvInt(data[33]);
                    depositDetail.Note = CommonMotions.cnvString(data[34]);
                    depositDetail.EntryDate = CommonMotions.cnvString(data[35]);
                    depositDetail.Visible = true;

                    // Starts as an empty string and is replaced with the short date text only when
                    // column 32 converts to a date whose day differs from DateTime.MinValue's day.
                    depositDetail.ConfirmationDate = "";
                    if (CommonMotions.cnvDate(data[32]).Date != DateTime.MinValue.Date)
                    {
                        depositDetail.ConfirmationDate = CommonMotions.cnvDate(data[32]).ToShortDateString();
                    }

                    depositOrderer.DepositDetails.Add(depositDetail);

                    var KBFlg = CommonMotions.cnvInt(data[13]);

                    // Rows arrive sorted by division, code, then KB, so each orderer's KB 1 header
                    // comes before its KB 2 rows. Trace: input A1, a, b, B1, c yields A1, a, b,
                    // b3, b4, B1, c, c3, c4. Here x3/x4 are the KB 3 and KB 4 lines built from row
                    // x. Any other KB value adds nothing.
                    switch (KBFlg)
                    {
                        case 1:
                            //請求情報なしは次回へ
                            parentDepositOrderer = depositOrderer;
                            bParentFlg = true;

                            // A new header means the previous orderer is finished. Its pair, built
                            // from its last request row, is added before the new header is
                            // handled.
                            if (bDataEndFlg)
                            {
                                m_depositOrderers.Add(tmpDepositOrderer1);
                                m_depositOrderers.Add(tmpDepositOrderer2);
                            }
                            bDataEndFlg = false;

                            break;
                        case 2:
                            // The first KB 2 row of an orderer adds the pending header ahead of
                            // itself. It also sets bDataEndFlg so that this orderer's pair is
                            // added later.
                            if (bParentFlg)
                            {
                                m_depositOrderers.Add(parentDepositOrderer);
                                bParentFlg = false;

                                bDataEndFlg = true;
                            }

                            m_depositOrderers.Add(depositOrderer);

                            // Builds a KB 3 line holding one Deposit from columns 14–19 and a KB 4
                            // line with only the keys. Each KB 2 row overwrites the tmp pair, so
                            // only the pair from an orderer's last request row is kept.
                            DepositOrderer depositOrderer1 = new DepositOrderer();
                            Deposit deposit1 = new Deposit();

                            depositOrderer1.KB = 3;
                            depositOrderer1.RequestMonth = m_Select_TargetDate;
                            depositOrderer1.OrderersCode = CommonMotions.cnvInt(data[4]);
                            depositOrderer1.OrderersDivision = CommonMotions.cnvInt(data[3]);

                            deposit1.SeqNo = CommonMotions.cnvInt(data[14]);
                            deposit1.DepositDate = CommonMotions.cnvString(data[15]);
                            deposit1.DepositAmountCash = CommonMotions.cnvLong(data[16]);
                            deposit1.DepositAmountBill = CommonMotions.cnvLong(data[17]);
                            deposit1.Note = CommonMotions.cnvString(data[19]);

                            depositOrderer1.Deposits.Add(deposit1);

                            tmpDepositOrderer1 = depositOrderer1;

                            DepositOrderer depositOrderer2 = new DepositOrderer();

                            depositOrderer2.KB = 4;
                            depositOrderer2.RequestMonth = m_Select_TargetDate;
                            depositOrderer2.OrderersCode = CommonMotions.cnvInt(data[4]);
                            depositOrderer2.OrderersDivision = CommonMotions.cnvInt(data[3]);

                            tmpDepositOrderer2 = depositOrderer2;

                            // No header follows the final row to add the pending pair, so it is
                            // added here. If the final row is KB 1, case 1 has already added the
                            // previous pair.
                            if (dataEndCount == requestCount)
                            {
                                m_depositOrderers.Add(depositOrderer1);
                                m_depositOrderers.Add(depositOrderer2);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, m_depositOrderers keeps whatever was appended before the exception.
                // Rows are always appended; the list is never cleared in this method.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        #region データベースアクセス

        /// <summary>
        /// 請求情報データ取得
        /// </summary>
        private ArrayList SelectRequestData()
        {
            // Created outside the try block; the finally block closes it on every exit, including
            // both empty-list returns.
            IOInvoiceData io = new IOInvoiceData();
            try
            {
                // The target is read as yyyymm: 202305 gives year 2023 and month 5. A month
                // outside 1–12 makes the DateTime constructor throw, which ends in the catch and
                // an empty list.
                int Year = CommonMotions.cnvTruncate(m_Select_TargetDate / 100);
                int Month = m_Select_TargetDate % 100;

                // The month-end date's short date text with slashes removed becomes an integer,
                // for example 2023/05/31 becoming 20230531. This needs the current culture to
                // write short dates as year/month/day.
                DateTime targetDate = new DateTime(Year, Month, 1);

                //対象月末日
                DateTime cnvEndDate = DateTimeUtil.EndOfMonth(targetDate);

                //対象年月
                int endDate = CommonMotions.cnvInt(cnvEndDate.ToShortDateString().Replace("/", ""));

                // Two SELECTs joined by UNION, each with the same 42 columns in the same order.
                // Column positions must stay aligned with the indexes read in
                // SelectDepositOrderers.
                StringBuilder unpaid = new StringBuilder();

                unpaid.Append(" ( ");
                unpaid.Append("  SELECT ");
                // First branch: one KB 1 row per division and code with a request billed in the
                // month. Every other column is NULL and CalcValue is 0. DISTINCT and Group By
                // collapse the rows repeated by the joins.
                unpaid.Append("    DISTINCT CONCAT(O.ORDERERSNAME1, '　', O.ORDERERSNAME2) AS ORDERERSNAME ");
                unpaid.Append("   , NULL AS REQUESTMONTH ");
                unpaid.Append("   , NULL AS REQUESTNO ");
                unpaid.Append("   , H.ORDERERSDIVISION ");
                unpaid.Append("   , H.ORDERERSCODE ");
                unpaid.Append("   , NULL AS ORDERNO ");
                unpaid.Append("   , NULL AS REQUESTDATE ");
                unpaid.Append("   , NULL AS REQCONSTRUCTIONCODE ");
                unpaid.Append("   , NULL AS REQCONSTRUCTIONNAME ");
                unpaid.Append("   , NULL AS REQUESTAMOUNT ");
                unpaid.Append("   , NULL AS TAXAMOUNT ");
                unpaid.Append("   , NULL AS UNPAIDAMOUNT ");
                unpaid.Append("   , 0 As CalcValue");
                unpaid.AppendFormat(", {0} AS KB ", 1);
                unpaid.Append("   , NULL AS SEQNOD ");
                unpaid.Append("   , NULL AS DEPOSITDATE ");
                unpaid.Append("   , NULL AS DEPOSITAMOUNTCASH ");
                unpaid.Append("   , NULL AS DEPOSITAMOUNTBILL ");
                unpaid.Append("   , NULL AS DEPOSITPERSONCODE ");
                unpaid.Append("   , NULL AS NOTE ");
                unpaid.Append("   , NULL As DEPOSITDATE2 ");
                unpaid.Append("   , NULL As SEQNO2 ");
                unpaid.Append("   , NULL As REQUESTNO2");
                unpaid.Append("   , NULL AS ORDERNO2 ");
                unpaid.Append("   , NULL AS DEPOSITAMOUNT ");
                unpaid.Append("   , NULL AS TAXAMOUNT ");
                unpaid.Append("   , NULL AS DISCOUNTAMOUNT ");
                unpaid.Append("   , NULL AS CNSTRPRICE ");
                unpaid.Append("   , NULL AS FEES ");
                unpaid.Append("   , NULL AS OTHERADJUSTMENTS ");
                unpaid.Append("   , NULL AS DIFFERENCEAMOUNT ");
                unpaid.Append("   , NULL AS CONFIRMATIONPERSONCODE ");
                unpaid.Append("   , NULL AS CONFIRMATIONDATE ");
                unpaid.Append("   , NULL AS CONFIRMATIONENDFLG ");
                unpaid.Append("   , NULL AS NOTE ");
                unpaid.Append("   , NULL AS ENTRYDATE ");
                unpaid.Append("   , NULL AS CONSTRUCTIONPERSONCODEAS ");
                unpaid.Append("   , NULL AS CONSTRSUBPERSONCODEAS ");
                unpaid.Append("   , NULL AS CONSTRUCTIONINSTRUCTORAS ");
                unpaid.Append("   , NULL AS BILLINGSPLITFLG ");
                unpaid.Append("   , NULL AS PERSONNAME ");
                unpaid.Append("   , NULL AS DEPARTMENTCODE ");
                unpaid.Append("  FROM ");
                unpaid.Append("   REQUESTHEAD AS H ");
                // The orderer master's ORDERCOTEGORY is matched against the request head's
                // ORDERERSDIVISION.
                unpaid.Append("  INNER JOIN ORDERERSMASTER AS O ");
                unpaid.Append("   ON O.ORDERERSCODE = H.ORDERERSCODE ");
                unpaid.Append("   AND O.ORDERCOTEGORY = H.ORDERERSDIVISION ");
                unpaid.Append("  LEFT OUTER JOIN CONSTRUCTIONBASEINFO CBI ");

                unpaid.Append("   ON H.REQCONSTRUCTIONCODE = CBI.CONSTRUCTIONCODE ");
                unpaid.Append("  LEFT OUTER JOIN DEPOSITDATADETAIL AS DPDE ");
                unpaid.Append("   ON DPDE.ORDERERSDIVISION = H.ORDERERSDIVISION");
                unpaid.Append("   AND DPDE.ORDERERSCODE = H.ORDERERSCODE ");
                unpaid.Append("   AND DPDE.REQUESTNO = H.REQUESTNO ");
                unpaid.Append("  WHERE ");
                // Bounds are inclusive at both ends. Target 202305 gives DATE(20230501) through
                // DATE(20230531), with numeric yyyymmdd values passed to DATE.
                unpaid.AppendFormat(" (DATE({0}) <= DATE(H.BILLINGDATE)", (m_Select_TargetDate * 100 + 1));
                unpaid.AppendFormat(" And DATE(H.BILLINGDATE) <= DATE({0}))", endDate);
                unpaid.Append("  Group By ORDERERSNAME, H.ORDERERSDIVISION, H.ORDERERSCODE");
                unpaid.Append(" ) ");
                // UNION, not UNION ALL, removes identical rows. Second branch: one KB 2 row per
                // request head for each matching deposit detail, or one row with NULL detail
                // columns when there is none.
                unpaid.Append(" UNION ( ");
                unpaid.Append("  SELECT ");
                unpaid.Append("   CONCAT(O.ORDERERSNAME1, '　', O.ORDERERSNAME2) AS ORDERERSNAME ");
                unpaid.Append("   , I.REQUESTMONTH AS REQUESTMONTH ");
                unpaid.Append("   , H.REQUESTNO ");
                unpaid.Append("   , I.ORDERERSDIVISION ");
                unpaid.Append("   , I.ORDERERSCODE ");
                unpaid.Append("   , H.ORDERNO ");
                unpaid.Append("   , DATE_FORMAT(H.BILLINGDATE, '%Y/%m/%d') AS REQUESTDATE ");
                unpaid.Append("   , H.REQCONSTRUCTIONCODE ");
                unpaid.Append("   , H.REQCONSTRUCTIONNAME ");
                unpaid.Append("   , H.REQUESTAMOUNT ");
                unpaid.Append("   , H.TAXAMOUNT ");
                unpaid.Append("   , H.UNPAIDAMOUNT ");
                unpaid.Append("   , Ddd.CalcValue As CalcValue");
                unpaid.AppendFormat(", {0} AS KB ", 2);
                unpaid.Append("   , NULL AS SEQNOD ");
                unpaid.Append("   , NULL AS DEPOSITDATE ");
                unpaid.Append("   , NULL AS DEPOSITAMOUNTCASH ");
                unpaid.Append("   , NULL AS DEPOSITAMOUNTBILL ");
                unpaid.Append("   , NULL AS DEPOSITPERSONCODE ");
                unpaid.Append("   , NULL AS NOTE ");
                unpaid.Append("   , DPDE.DEPOSITMONTH As DEPOSITMONTH ");
                unpaid.Append("   , DPDE.SEQNO As SEQNO2 ");
                unpaid.Append("   , DPDE.REQUESTNO REQUESTNO2");
                unpaid.Append("   , DPDE.ORDERNO AS ORDERNO2 ");
                unpaid.Append("   , DPDE.DEPOSITAMOUNT ");
                unpaid.Append("   , DPDE.TAXAMOUNT ");
                unpaid.Append("   , DPDE.DISCOUNTAMOUNT ");
                unpaid.Append("   , DPDE.CNSTRPRICE ");
                unpaid.Append("   , DPDE.FEES ");
                unpaid.Append("   , DPDE.OTHERADJUSTMENTS ");
                unpaid.Append("   , DPDE.DIFFERENCEAMOUNT ");
                unpaid.Append("   , DPDE.CONFIRMATIONPERSONCODE ");
                unpaid.Append("   , DATE_FORMAT(DPDE.CONFIRMATIONDATE, '%Y/%m/%d') AS CONFIRMATIONDATE ");
                unpaid.Append("   , DPDE.CONFIRMATIONENDFLG ");
                unpaid.Append("   , DPDE.NOTE ");
                unpaid.Append("   , DPDE.ENTRYDATE ");
                unpaid.Append("   , CBI.CONSTRUCTIONPERSONCODE ");
                unpaid.Append("   , CBI.CONSTRSUBPERSONCODE ");
                unpaid.Append("   , CBI.CONSTRUCTIONINSTRUCTOR ");
                unpaid.Append("   , CBI.BILLINGSPLITFLG ");
                // Prefers the seal name of the detail's confirmation person and falls back to the
                // construction person's seal name when that is NULL.
                unpaid.Append("   , ifnull(PICM2.SEALPRINTNAME,PICM.SEALPRINTNAME) AS PERSONNAME ");
                unpaid.Append("   , PICM.DEPARTMENTCODE ");
                unpaid.Append("  FROM ");
                unpaid.Append("   REQUESTHEAD AS H");
                unpaid.Append("  INNER JOIN ORDERERSMASTER AS O ");
                unpaid.Append("   ON O.ORDERERSCODE = H.ORDERERSCODE ");
                unpaid.Append("   AND O.ORDERCOTEGORY = H.ORDERERSDIVISION ");
                // Inner join: request heads with no matching INVOICEDATA row give no KB 2 row,
                // although their orderer can still get a KB 1 header.
                unpaid.Append("  INNER JOIN INVOICEDATA AS I ");
                unpaid.Append("   ON I.INVOICENO = H.INVOICENO ");
                unpaid.Append("  LEFT OUTER JOIN DEPOSITDATADETAIL AS DPDE ");
                unpaid.Append("   ON DPDE.ORDERERSDIVISION = H.ORDERERSDIVISION");
                unpaid.Append("   AND DPDE.ORDERERSCODE = H.ORDERERSCODE ");
                unpaid.Append("   AND DPDE.REQUESTNO = H.REQUESTNO ");
                unpaid.Append("  LEFT OUTER JOIN CONSTRUCTIONBASEINFO CBI ");
                unpaid.Append("   ON H.REQCONSTRUCTIONCODE = CBI.CONSTRUCTIONCODE ");
                unpaid.Append("  LEFT OUTER JOIN PERSONINCHARGEMASTER PICM ");
                unpaid.Append("   ON CBI.CONSTRUCTIONPERSONCODE = PICM.PERSONCODE ");
                unpaid.Append("  LEFT JOIN PERSONINCHARGEMASTER PICM2");
                unpaid.Append("   ON PICM2.PERSONCODE = DPDE.CONFIRMATIONPERSONCODE");
                // Per request, sums the six amount columns of detail rows whose TARGETDATE is
                // before the target yyyymm. The result is NULL for requests with no such rows.
                unpaid.Append("  LEFT JOIN(Select");
                unpaid.Append("              DddX.ORDERERSDIVISION, DddX.ORDERERSCODE, DddX.REQUESTNO");
                unpaid.Append("            , SUM(DddX.DEPOSITAMOUNT");
                unpaid.Append("                 + DddX.TAXAMOUNT");
                unpaid.Append("                 + DddX.DISCOUNTAMOUNT");
                unpaid.Append("                 + DddX.CNSTRPRICE");
                unpaid.Append("                 + DddX.FEES");
                unpaid.Append("                 + DddX.OTHERADJUSTMENTS) As CalcValue");
                unpaid.Append("            From depositdatadetail As DddX");
                unpaid.AppendFormat("      Where DddX.TARGETDATE < {0}", m_Select_TargetDate);
                unpaid.Append("            Group By DddX.ORDERERSDIVISION, DddX.ORDERERSCODE, DddX.REQUESTNO) As Ddd");
                unpaid.Append("       On Ddd.ORDERERSDIVISION = H.ORDERERSDIVISION");
                unpaid.Append("       And Ddd.ORDERERSCODE = H.ORDERERSCODE");
                unpaid.Append("       And Ddd.REQUESTNO = H.REQUESTNO");
                unpaid.Append("  WHERE ");
                unpaid.AppendFormat("   (DATE({0}) <= DATE(H.BILLINGDATE)", (m_Select_TargetDate * 100 + 1));
                unpaid.AppendFormat("    And DATE(H.BILLINGDATE) <= DATE({0}))", endDate);
                unpaid.Append(" ) ");
                // Sorts by output alias. KB ascending puts header 1 before requests 2 within each
                // orderer, which the flag logic in SelectDepositOrderers depends on. Newest
                // request month and date come first.
                unpaid.Append(" ORDER BY ");
                unpaid.Append("  ORDERERSDIVISION ");
                unpaid.Append("  , ORDERERSCODE ");
                unpaid.Append("  , KB ");
                unpaid.Append("  , REQCONSTRUCTIONNAME");
                unpaid.Append("  , REQUESTMONTH DESC ");
                unpaid.Append("  , REQUESTDATE DESC ");
                unpaid.Append("  , ORDERNO ");
                unpaid.Append("  , ORDERNO2; ");

                // ExecuteReader fills this list with the rows that SelectDepositOrderers reads as
                // object[]. A false return gives an empty list, so the caller's loop adds nothing.
                ArrayList IOoutputParam = new ArrayList();

                //SQL実行
                if (!io.ExecuteReader(unpaid.ToString(), ref IOoutputParam, true))
                {
                    return new ArrayList();
                }

                return IOoutputParam;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // An exception also returns an empty list, so the caller sees the same result as a
                // query that found no rows.
                return new ArrayList();
            }
            finally
            {
                io.close();
                io = null;
            }
        }

        /// <summary>
        /// 対象年月時点での未入金額を抽出します。
        /// </summary>
        /// <param name="array"></param>
        private void GetNotCleanData(ArrayList array)
        {
            try
            {
                // The query gives, per division, code and construction code, the total billed (SUM
                // of REQUESTTOTALAMOUNT) minus the deposits recorded before the target month. This
                // balance is returned as Zan. Only non-zero balances billed up to the month end
                // are kept.
                StringBuilder strSb = new StringBuilder();

                strSb.Append("Select");
                strSb.Append("  H.ORDERERSDIVISION");
                strSb.Append(", H.ORDERERSCODE");
                strSb.Append(", H.ORDERERSNAME");
                strSb.Append(", H.REQCONSTRUCTIONCODE");
                strSb.Append(", H.DetailString");
                strSb.Append(", H.BillVal");
                strSb.Append(", Ddd.CalcValue");
                strSb.Append(", (H.BillVal - Ddd.CalcValue) As Zan");
                strSb.Append(" From");
                strSb.Append(" (Select");
                strSb.Append("         HX.ORDERERSDIVISION");
                strSb.Append("         , HX.ORDERERSCODE");
                strSb.Append("         , HX.ORDERERSNAME");
                strSb.Append("         , HX.REQCONSTRUCTIONCODE");
                strSb.Append("         , CBD.DetailString");
                strSb.Append("         , HX.BILLINGDATE");
                strSb.Append("         , SUM(HX.REQUESTTOTALAMOUNT) As BillVal");
                strSb.Append("         From requesthead As HX");
                strSb.Append("         Inner Join constructionbaseinfodetail As CBD");
                strSb.Append("               ON CBD.ConstructionCode = HX.REQCONSTRUCTIONCODE");
                // The inner join keeps only construction codes that have a detail row with
                // DetailNo 2, and that row's DetailString is returned.
                strSb.AppendFormat("         And CBD.DetailNo = {0}", 2);
                strSb.Append("         Group by");
                strSb.Append("                 HX.ORDERERSDIVISION");
                strSb.Append("               , HX.ORDERERSCODE");
                strSb.Append("               , HX.REQCONSTRUCTIONCODE");
                strSb.Append("  ) AS H");
                strSb.Append("  LEFT JOIN (Select");
                strSb.Append("                   DddX.ORDERERSDIVISION");
                strSb.Append("                   , DddX.ORDERERSCODE");
                strSb.Append("                   , ReqHX.REQCONSTRUCTIONCODE");
                strSb.Append("                   , SUM(");
                strSb.Append("                         DddX.DEPOSITAMOUNT");
                strSb.Append("                       + DddX.TAXAMOUNT");
                strSb.Append("                       + DddX.DISCOUNTAMOUNT");
                strSb.Append("                       + DddX.CNSTRPRICE");
                strSb.Append("                       + DddX.FEES");
                strSb.Append("                       + DddX.OTHERADJUSTMENTS");
                strSb.Append("                   ) As CalcValue");
                strSb.Append("             From depositdatadetail As DddX");
                // Detail rows are tied to a construction code through the request head with the
                // same REQUESTNO.
                strSb.Append("                  Inner Join requesthead As ReqHX");
                strSb.Append("                        On ReqHX.REQUESTNO = DddX.REQUESTNO");
                strSb.AppendFormat("       Where DddX.TARGETDATE < {0}", m_Select_TargetDate);
                strSb.Append("             Group By");
                strSb.Append("                   DddX.ORDERERSDIVISION");
                strSb.Append("                 , DddX.ORDERERSCODE");
                strSb.Append("                 , ReqHX.REQCONSTRUCTIONCODE");
                strSb.Append("            ) As Ddd");
                strSb.Append("            On Ddd.ORDERERSDIVISION = H.ORDERERSDIVISION");
                strSb.Append("            And Ddd.ORDERERSCODE = H.ORDERERSCODE");
                strSb.Append("            And Ddd.REQCONSTRUCTIONCODE = H.REQCONSTRUCTIONCODE");
                strSb.Append(" Where");

                // Same yyyymm split as the other queries. An invalid month throws, and the catch
                // logs it.
                int Year = CommonMotions.cnvTruncate(m_Select_TargetDate / 100);
                int Month = m_Select_TargetDate % 100;

                DateTime targetDate = new DateTime(Year, Month, 1);

                // Unlike the other queries, the end date is quoted as the culture's short date
                // text, for example '2023/05/31', not as the digit-only integer.
                strSb.AppendFormat(" (DATE(H.BILLINGDATE) <= '{0}')", DateTimeUtil.EndOfMonth(targetDate).ToShortDateString());
                strSb.Append("                   And((H.BillVal - Ddd.CalcValue) <> 0)");
                strSb.Append(" Order By");
                strSb.Append("         H.ORDERERSDIVISION");
                strSb.Append("       , H.ORDERERSCODE");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 入金情報取得
        /// </summary>
        private void GetDepositData()
        {
            // Created outside the try block and closed in finally on every exit path.
            IODepositData io = new IODepositData();
            try
            {
                StringBuilder depositSql = new StringBuilder();

                SetGetDepositSQL(ref depositSql);

                ArrayList IOoutputParam = new ArrayList();

                // A failed query or an empty result returns before
                // SetDepositData2DepositOrdererClass, so nothing is passed on.
                if (!io.ExecuteReader(depositSql.ToString(), ref IOoutputParam, true))
                {
                    return;
                }
                if (IOoutputParam.Count < 1)
                {
                    return;
                }

                // r is the number of names in IODepositData.ColumnName, so data[r] is the column
                // right after A.*, namely B.SumVal. With 20 names, for example, columns 0–19 fill
                // the struct and column 20 is read as CalcValue. DepositData's columns must match
                // that enum in count.
                int r = Enum.GetNames(typeof(IODepositData.ColumnName)).Length;

                List<DepositData> depositDataList = new List<DepositData>();
                List<KeyValuePair<DepositData, long>> depositDataWithCalcValueList = new List<KeyValuePair<DepositData, long>>();

                foreach (object[] data in IOoutputParam)
                {
                    DepositData depositData = new DepositData();

                    io.Reader2Struct(data, ref depositData);
                    depositDataList.Add(depositData);

                    long CalcValue = CommonMotions.cnvLong(data[r]);

                    // Both lists hold the same DepositData instances in the same row order; the
                    // second pairs each one with its summed detail amount.
                    depositDataWithCalcValueList.Add(new KeyValuePair<DepositData, long>(depositData, CalcValue));
                }

                SetDepositData2DepositOrdererClass(depositDataList, depositDataWithCalcValueList);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            finally
            {
                io.close();
                io = null;
            }
        }


        /// <summary>
        /// 入金情報取得SQLビルド（検索条件設定）
        /// </summary>
        /// <param name="stringBuilder"></param>
        private void SetGetDepositSQL(ref StringBuilder stringBuilder)
        {
            try
            {
                int nTargetDate = CommonMotions.cnvInt(cbTargetMonth.SelectedValue);

                // Each DepositData row is left-joined to the total of the six amount columns of
                // its detail rows, grouped by division, code, deposit month and sequence.
                // DEPOSITMONTH is matched to A.TARGETDATE. A deposit without details gets a NULL
                // SumVal.
                stringBuilder.Append("Select A.*, B.SumVal");
                stringBuilder.Append("    From DepositData As A");
                stringBuilder.Append(" Left Join(Select SUM(BB.DEPOSITAMOUNT");
                stringBuilder.Append("                    + BB.TAXAMOUNT");
                stringBuilder.Append("                    + BB.DISCOUNTAMOUNT");
                stringBuilder.Append("                    + BB.CNSTRPRICE");
                stringBuilder.Append("                    + BB.FEES");
                stringBuilder.Append("                    + BB.OTHERADJUSTMENTS) As SumVal");
                stringBuilder.Append("                 , BB.ORDERERSDIVISION, BB.ORDERERSCODE, BB.DEPOSITMONTH, BB.SEQNO");
                stringBuilder.Append("           From depositdatadetail As BB");
                stringBuilder.Append("           Group by BB.ORDERERSDIVISION, BB.ORDERERSCODE, BB.DEPOSITMONTH, BB.SEQNO) As B");
                stringBuilder.Append(" ON B.ORDERERSDIVISION = A.ORDERERSDIVISION");
                stringBuilder.Append(" And B.ORDERERSCODE = A.ORDERERSCODE");
                stringBuilder.Append(" And B.DEPOSITMONTH = A.TARGETDATE");
                stringBuilder.Append(" And B.SEQNO = A.SEQNO");
                // Keeps deposits whose REMAININGCLEARING is below -1 or above 1, whatever their
                // month. For example, -2 and 5 pass, while -1, 0 and 1 do not.
                stringBuilder.Append(" Where");
                //対象年月関係なく未入金情報あるものを抽出する
                stringBuilder.Append("            (A.REMAININGCLEARING < -1 Or 1 < A.REMAININGCLEARING)");

                // If this date cannot be built, the catch logs it and the builder keeps only the
                // text added so far. GetDepositData still runs that text.
                int Year = CommonMotions.cnvTruncate(m_Select_TargetDate / 100);
                int Month = m_Select_TargetDate % 100;

                DateTime targetDate = new DateTime(Year, Month, 1);

                //対象月末日
                DateTime cnvEndDate = DateTimeUtil.EndOfMonth(targetDate);

                //対象年月
                int endDate = CommonMotions.cnvInt(cnvEndDate.ToShortDateString().Replace("/", ""));

                // Or keeps a deposit with at least one detail tied to a request billed within the
                // target month, using the same inclusive DATE(yyyymmdd) bounds as
                // SelectRequestData.
                stringBuilder.Append("       Or ( Exists (Select * From depositdatadetail As Detail");
                stringBuilder.Append("                                  Inner Join requesthead As H On H.REQUESTNO = Detail.REQUESTNO");
                stringBuilder.Append("                           Where Detail.ORDERERSDIVISION = A.ORDERERSDIVISION");
                stringBuilder.Append("                           And Detail.ORDERERSCODE = A.ORDERERSCODE");
                stringBuilder.Append("                           And Detail.DEPOSITMONTH = A.TARGETDATE");
                stringBuilder.Append("                           And Detail.SEQNO = A.SEQNO");
                stringBuilder.AppendFormat("                     And (DATE({0}) <= DATE(H.BILLINGDATE)", (m_Select_TargetDate * 100 + 1));
                stringBuilder.AppendFormat("                      And DATE(H.BILLINGDATE) <= DATE({0}))))", endDate);
                // Within each orderer, the newest target month and then the newest deposit date
                // come first.
                stringBuilder.Append(" ORDER BY A.ORDERERSDIVISION");
                stringBuilder.Append("          , A.ORDERERSCODE");
                stringBuilder.Append("          , A.TARGETDATE DESC");
                stringBuilder.Append("          , A.DEPOSITDATE DESC");


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        #endregion データベースアクセス
    }
}
