/*
 * Moves data between the billing-summary grid (dgvData) and the billing, payment and
 * construction-ledger tables, and drives the grid's row highlighting, button states and process
 * context menu. Grid rows are read into payment-detail records and into ledger detail/execute
 * record pairs; ModConstructionLedgerExcute builds that pair through CreateLedgerData and passes
 * it to ClsChangeLedgerData. Billing totals come from a grouped SQL query in GetDetailData, are
 * folded per company by SumDetailData, and EntryBillingData inserts or updates billing records
 * from rows of that shape. CalculateCompany sets the shared m_Updating flag while it rewrites
 * cells so that GridSelectionChang ignores those events, and m_BeforeRowIndex lets the selection
 * handler restore the previously highlighted row. Every method catches and logs its own
 * exceptions; those with a bool result or nErrorCode report failure through them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Forms.CustomControls;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public partial class FrmReqSumList : Form
    {
        /// <summary>
        /// 支払データ明細の設定
        /// </summary>
        /// <param name="CurRow">画面行</param>
        /// <param name="PdDWork">支払データ明細構造体</param>
        /// <param name="nSeqNoNew">補正シーケンスNO</param>
        /// <param name="nLineCountNew">補正行番号</param>
        /// <returns>無し</returns>
        private void SetRow2PaymentDataDetail(DataGridViewRow CurRow, 
                            ref PaymentDataDetail PdDWork,
                            int nSeqNoNew = 0, int nLineCountNew = 0)
        {
            // Errors are only logged here, so the caller gets no failure signal, and any fields
            // assigned before the exception keep their new values in PdDWork.
            try
            {
                // Every value is converted from the grid cell of the given row through
                // CommonMotions, so the record mirrors what is currently shown on screen.
                PdDWork.CompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);
                // The target month comes from the month combo box rather than from the row, so all
                // rows written in one pass share the same TargetDate.
                PdDWork.TargetDate = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);
                PdDWork.SeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);
                // A sequence number below 1 marks a row not yet stored, so the caller-supplied
                // nSeqNoNew is used instead; with the default argument it becomes 0.
                if (PdDWork.SeqNo < 1)
                {
                    PdDWork.SeqNo = nSeqNoNew;
                }
                // Same rule as SeqNo: a line count below 1 falls back to nLineCountNew, which
                // defaults to 0.
                PdDWork.LineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LineCount].Value);
                if (PdDWork.LineCount < 1)
                {
                    PdDWork.LineCount = nLineCountNew;
                }
                PdDWork.LabourKind = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LabourKind].Value);

                // Amounts are read as 64-bit values; the cell columns map one to one onto the
                // payment-detail price fields.
                PdDWork.BillPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.KojiSeikyu].Value);
                PdDWork.DiscountPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.KojiNebiki].Value);
                PdDWork.OffsetPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.KojiSousai].Value);
                PdDWork.NextCoPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.JikaiKurikosi].Value);
                PdDWork.HighwPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.KojiKosoku].Value);
                PdDWork.HardwPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.KojiKanamono].Value);
                PdDWork.IndsWasteTax = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.KojiSannhaiZei].Value);
                PdDWork.CnstrPrice = CommonMotions.cnvLong(CurRow.Cells[(int)DispColumn.KyoryokuKin].Value);
                PdDWork.CnstrPriceExist = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.KyoryokuUmu].Value);
                PdDWork.ApprovalPersonCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.TantoShoninCode].Value);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 台帳生データ作成
        /// </summary>
        /// <param name="CurRow">処理行</param>
        /// <param name="IoDetail">台帳詳細アクセスクラス</param>
        /// <param name="IoSub">協力会社マスタアクセスクラス</param>
        /// <param name="DetailRec">台帳詳細レコード</param>
        /// <param name="ExcuteRec">台帳レコード</param>
        /// <returns>無し</returns>
        private void CreateLedgerData(DataGridViewRow CurRow,
                                      IOConstructionLedgerDetail IoDetail,
                                      IOMSubContractor IoSub,
                                      ref ConstructionLedgerDetail DetailRec,
                                      ref ConstructionLedgerExcute ExcuteRec)
        {
            // Fills both ledger records from the current row; on an exception the method simply
            // returns, leaving DetailRec and ExcuteRec holding whatever had been assigned so far.
            try
            {
                //請求書類明細データの読込
                int nConstrCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.GenbaCode].Value);
                int nCompCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);
                // Site code, company code and ledger detail number together identify the group of
                // grid rows that belong to one ledger detail entry.
                int nLedgerDetail = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerDetailNo].Value);
                //工種項目最終行の探索
                StringBuilder sb = new StringBuilder();
                // Group 2 is the group number this method also writes into both records, so the
                // maximum is taken within that group for this site.
                sb.Append(IoDetail.CreatePrimarykeyString(nConstrCode, 2));
                // The next free line is one past the current maximum; for example a maximum of 7
                // gives 8, used below only when the row has no ledger line yet.
                int nMaxLineCount = IoDetail.SelectMaxLineCount(sb.ToString()) + 1;

                //処理対象を台帳詳細
                DataGridViewRow[] TagRow = dgvData.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowType].Value) == 0  //通常業者のみ
                           && CommonMotions.cnvInt(x.Cells[(int)DispColumn.GenbaCode].Value) == nConstrCode
                           && CommonMotions.cnvInt(x.Cells[(int)DispColumn.CompanyCode].Value) == nCompCode
                           && CommonMotions.cnvInt(x.Cells[(int)DispColumn.LedgerDetailNo].Value) == nLedgerDetail
                           ).ToArray();

                //台帳用協力業者名
                string strCompanyName = string.Empty;
                // Stays 0 when no matching rows exist, so the execute record then carries a zero
                // payment amount.
                Int64 nBillPrice = 0;
                // Only rows of RowType 0 take part; the current row is counted too when it is
                // itself such a row, and the total sums KojiSeikyu across the whole group.
                if (TagRow.Count() > 0)
                {
                    // The company name is taken from the first matching row; when there is none,
                    // GetCompanyName reads it from the subcontractor master and yields an empty
                    // string if not found.
                    strCompanyName = CommonMotions.cnvString(TagRow[0].Cells[(int)DispColumn.CompanyName].Value);

                    //台帳用今回請求合計
                    nBillPrice = TagRow.Cast<DataGridViewRow>().Sum(x => CommonMotions.cnvLong(x.Cells[(int)DispColumn.KojiSeikyu].Value));
                }
                else
                {
                    //対象行が無い場合は、協力会社マスタの名称を使用する
                    strCompanyName = GetCompanyName(IoSub, nCompCode);
                }

                // The detail record is keyed by site code, group 2 and line count, matching the
                // key later used for the execute record.
                DetailRec.ConstructionCode = nConstrCode;
                DetailRec.GroupCount = 2;
                DetailRec.LineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerLineNo].Value);
                // A ledger line number of 0 means the row is not yet linked to a ledger line, so
                // the new line number computed above is assigned.
                if (DetailRec.LineCount == 0)
                {
                    DetailRec.LineCount = nMaxLineCount;
                }
                DetailRec.SecondString = CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.DetailName].Value);
                // When the detail name equals the row's DetailNameBlank cell, the second string is
                // stored empty instead of repeating that value.
                if (DetailRec.SecondString == CommonMotions.cnvString(CurRow.Cells[(int)DispColumn.DetailNameBlank].Value))
                {
                    DetailRec.SecondString = string.Empty;
                }

                // Company type 1 and independent flag 1 are fixed for every record built here,
                // whatever the row holds.
                DetailRec.CompanyType = 1;  //工種区分は協力会社
                DetailRec.CompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);
                DetailRec.CompanyName = strCompanyName;
                DetailRec.IndependentFlg = 1;
                // The source code starts equal to the site code; the detail count is the row's
                // ledger detail number.
                DetailRec.SourceCode = nConstrCode;  //参照工事コード初期値は現場のコード
                DetailRec.DetailCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerDetailNo].Value);

                ExcuteRec.ConstructionCode = nConstrCode;
                ExcuteRec.GroupCount = 2;
                // Uses the same fallback as the detail record, so both records share one line
                // count even for a new line.
                ExcuteRec.LineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerLineNo].Value);
                if (ExcuteRec.LineCount == 0)
                {
                    ExcuteRec.LineCount = nMaxLineCount;

                }
                // The column number is taken as stored in the row; no fallback is applied when it
                // is 0.
                ExcuteRec.ColumnCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerColNo].Value);
                ExcuteRec.PaymentAmount = nBillPrice;
                // The combo value is a yyyymm number; for 202404, 202404 / 100 gives 2024 and
                // 202404 % 100 gives 4, formatted "04", so the text "2024/04/01" is converted to
                // the first day of that month.
                int nTargetMonth = CommonMotions.cnvInt(cmbTargetMonth.SelectedValue);
                ExcuteRec.TargetMonth = CommonMotions.cnvDate(String.Format("{0}/{1}/01",
                    CommonMotions.cnvTruncate(nTargetMonth / 100),
                    (nTargetMonth % 100).ToString("00")));
            }
            catch (Exception e)
            {
                // The explicit return leaves the records partly filled;
                // ModConstructionLedgerExcute only checks ConstructionCode afterwards.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return;
            }
        }

        /// <summary>
        /// 会社名の取得
        /// </summary>
        /// <param name="IoSub">協力会社マスタアクセスクラス</param>
        /// <param name="CompanyCode">会社コード</param>
        /// <returns>会社名</returns>
        private string GetCompanyName(IOMSubContractor IoSub, int CompanyCode)
        {
            try
            {
                // Returns an empty string both when the master has no record for the code and when
                // an exception occurs, so callers cannot tell the two apart.
                string strCompanyName = string.Empty;
                StringBuilder sb = new StringBuilder();
                // The lookup key string is built by the access class from the company code alone.
                sb.Append(IoSub.CreatePrimarykeyString(CompanyCode));
                SubContractorMaster SubMWork = new SubContractorMaster();
                if (!IoSub.SelectAction(sb.ToString(), ref SubMWork, false))
                {
                    return strCompanyName;
                }
                strCompanyName = SubMWork.CompanyName;
                return strCompanyName;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// 台帳実行データの編集
        /// </summary>
        /// <param name="IoDetail">台帳明細アクセスクラス</param>
        /// <param name="IoExec">台帳実行アクセスクラス</param>
        /// <param name="IoSub">協力会社マスタアクセスクラス</param>
        /// <param name="CurRow">処理中行オブジェクト</param>
        /// <param name="bRemove">削除指定</param>
        /// <param name="nErrorCode">エラー番号</param>
        /// <returns>正常（true）、異常（false）</returns>
        private bool ModConstructionLedgerExcute(IOConstructionLedgerDetail IoDetail,
                                                 IOConstructionLedgerExcute IoExec,
                                                 IOMSubContractor IoSub,
                                                 DataGridViewRow CurRow,
                                                 bool bRemove,
                                                 ref int nErrorCode)
        {
            try
            {
                // Fresh records are created on every call, so no state carries over between rows.
                ConstructionLedgerDetail DetailRec = new ConstructionLedgerDetail();
                ConstructionLedgerExcute ExcuteRec = new ConstructionLedgerExcute();
                CreateLedgerData(CurRow, IoDetail, IoSub, ref DetailRec, ref ExcuteRec);
                // A site code below 1 means the row has no construction to post against; this is
                // treated as success and nothing is written.
                if (DetailRec.ConstructionCode < 1)
                {
                    return true;
                }

                //台帳更新
                if (!ClsChangeLedgerData.ModifyExecuteData(IoDetail, IoExec, DetailRec, ExcuteRec, bRemove))
                {
                    // Any ledger update failure is reported as error code 1.
                    nErrorCode = 1;
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 明細データの取得
        /// </summary>
        /// <param name="IoBdD">請求明細アクセスクラス</param>
        /// <param name="arList">会社単位の請求支払い合計</param>
        /// <param name="BillPayList">協力会社単位の請求・支払合計</param>
        /// <param name="nTargetDate">対象年月</param>
        /// <param name="nErrorCode">エラー番号</param>
        /// <returns>正常（true）、異常（false）</returns>
        private bool GetDetailData(IOBillingDataDetail IoBdD,
                               ref ArrayList arList,
                               ref ArrayList BillPayList,
                               int nTargetDate,
                               ref int nErrorCode)
        {
            try
            {
                // Builds one aggregate query whose column order is relied on by index in
                // SumDetailData: 0 company, 1 target date, 2 constant 1, 3 to 6 billing sums, 7 to
                // 14 payment sums.
                StringBuilder sb = new StringBuilder();

                //請求額と支払額を集計する
                sb.Append("Select");
                sb.Append(" Company.COMPANYCODE");
                sb.Append(", Bill.TARGETDATE");
                // The literal 1 fills the third column; EntryBillingData reads index 2 of its rows
                // as the sequence number.
                sb.Append(", 1");
                sb.Append(", SUM(Bill.BILLPRICE) AS B_Billprice");
                sb.Append(", SUM(Bill.HIGHWPRICE) AS B_Highwprice");
                sb.Append(", SUM(Bill.HARDWPRICE) AS B_Hardwprice");
                sb.Append(", SUM(Bill.INDSWASTETAX) AS B_Indswastetax");
                sb.Append(", SUM(Pay.BILLPRICE) AS P_Billprice");
                sb.Append(", SUM(Pay.DISCOUNTPRICE) AS P_Discountprice");
                sb.Append(", SUM(Pay.OFFSETPRICE) AS P_Offsetprice");
                sb.Append(", SUM(Pay.NEXTCOPRICE) AS P_Nextcoprice");
                sb.Append(", SUM(Pay.HIGHWPRICE) AS P_Highwprice");
                sb.Append(", SUM(Pay.HARDWPRICE) AS P_Hardwprice");
                sb.Append(", SUM(Pay.INDSWASTETAX) AS P_Indswastetax");
                sb.Append(", SUM(Pay.CNSTRPRICE) AS P_Cnstrprice");
                sb.Append(" From");
                // Billing detail is the driving table, so payment lines without a matching billing
                // line are not counted at all.
                sb.Append(" billingdatadetail As Bill");
                sb.Append(" Left Join subcontractormaster As Company");
                sb.Append("       On Bill.COMPANYCODE = Company.CompanyCode");
                // Because the labour-kind condition sits in the ON clause of a left join, billing
                // rows whose company does not match are kept with null company columns rather than
                // removed.
                sb.AppendFormat(" And Company.labourKind = {0}", m_Labourkind);
                // Payment lines are matched on company, target date, sequence number and line
                // count, so each payment sum covers only the lines that also have billing detail.
                sb.Append(" Left Join paymentdatadetail As Pay");
                sb.Append("       On Pay.COMPANYCODE = Bill.CompanyCode");
                sb.Append("       And Pay.TARGETDATE = Bill.TARGETDATE");
                sb.Append("       And Pay.SEQNO = Bill.SEQNO");
                sb.Append("       And Pay.LINECOUNT = Bill.LINECOUNT");
                sb.Append(" Where");
                // Only billing rows for the requested month that are not flagged deleted are
                // summed.
                sb.AppendFormat(" Bill.TARGETDATE = {0}", nTargetDate);
                sb.AppendFormat(" And Bill.DeleteFlg = {0}", 0);

                // Grouping by company and month with ordering by company puts equal company codes
                // next to each other, which the control-break loop in SumDetailData depends on.
                sb.Append(" Group by");
                sb.Append("   Company.COMPANYCODE");
                sb.Append("   , Bill.TARGETDATE");
                sb.Append(" Order By");
                sb.Append("   Company.COMPANYCODE");
                // A reader failure is reported as error code 3; on success arList holds one object
                // array per result row.
                if (!IoBdD.ExecuteReader(sb.ToString(), ref arList))
                {
                    nErrorCode = 3;
                    return false;
                }

                //協力会社単独での集計
                if (!SumDetailData(arList, ref BillPayList, ref nErrorCode))
                {
                    // Whatever code SumDetailData set is overwritten with 1 here.
                    nErrorCode = 1;
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 請求・支払の集計
        /// </summary>
        /// <param name="arList">工種単位明細</param>
        /// <param name="SumList">請求・支払合計</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <returns>正常（true）、異常（false）</returns>
        private bool SumDetailData(ArrayList arList,
                                   ref ArrayList SumList,
                                   ref int nErrorCode)
        {
            try
            {
                // With no input rows the method returns true before clearing SumList, so any
                // earlier contents of SumList remain.
                if (arList.Count < 1)
                {
                    return true;
                }

                // Rows are folded with a control break on company code: totals accumulate while
                // the code is unchanged and are flushed as one row when it changes.
                SumList.Clear();
                // The first row seeds the current company and target date; the target date is
                // taken only from this row.
                object[] WorkRow = (object[])arList[0];
                int nSubContructorWork = CommonMotions.cnvInt(WorkRow[0]);
                int nTargetDateWork = CommonMotions.cnvInt(WorkRow[1]);
                // Four billing totals and eight payment totals, matching query columns 3 to 6 and
                // 7 to 14; the constant at index 2 is skipped.
                Int64[] WorkBillRecord = new Int64[4];
                Int64[] WorkPayRecord = new Int64[8];
                // Example: company codes 10, 10, 20 accumulate the first two rows, flush one row
                // for 10 when 20 appears, then accumulate 20 and flush it after the loop.
                for (int i = 0; i < arList.Count; i++)
                {
                    WorkRow = (object[])arList[i];
                    // The flush happens before the current row is added, so the row that triggers
                    // the break starts the next company's totals.
                    if (nSubContructorWork != CommonMotions.cnvInt(WorkRow[0]))
                    {
                        // Each output row has 14 elements: company, target date, the four billing
                        // sums, then the eight payment sums.
                        SumList.Add(new object[] {
                            nSubContructorWork,
                            nTargetDateWork,
                            WorkBillRecord[0],
                            WorkBillRecord[1],
                            WorkBillRecord[2],
                            WorkBillRecord[3],
                            WorkPayRecord[0],
                            WorkPayRecord[1],
                            WorkPayRecord[2],
                            WorkPayRecord[3],
                            WorkPayRecord[4],
                            WorkPayRecord[5],
                            WorkPayRecord[6],
                            WorkPayRecord[7]});
                        // The accumulators are zeroed after each flush so the next company starts
                        // from nothing.
                        Array.Clear(WorkBillRecord, 0, WorkBillRecord.Length);
                        Array.Clear(WorkPayRecord, 0, WorkPayRecord.Length);
                        nSubContructorWork = CommonMotions.cnvInt(WorkRow[0]);
                    }
                    WorkBillRecord[0] += CommonMotions.cnvLong(WorkRow[3]); //B_Billprice
                    WorkBillRecord[1] += CommonMotions.cnvLong(WorkRow[4]); //B_Highwprice
                    WorkBillRecord[2] += CommonMotions.cnvLong(WorkRow[5]); //B_Hardwprice
                    WorkBillRecord[3] += CommonMotions.cnvLong(WorkRow[6]); //B_Indswastetax
                    WorkPayRecord[0] += CommonMotions.cnvLong(WorkRow[7]);  //P_Billprice
                    WorkPayRecord[1] += CommonMotions.cnvLong(WorkRow[8]);  //P_Discountprice
                    WorkPayRecord[2] += CommonMotions.cnvLong(WorkRow[9]);  //P_Offsetprice
                    WorkPayRecord[3] += CommonMotions.cnvLong(WorkRow[10]); //P_Nextcoprice
                    WorkPayRecord[4] += CommonMotions.cnvLong(WorkRow[11]); //P_Highwprice
                    WorkPayRecord[5] += CommonMotions.cnvLong(WorkRow[12]); //P_Hardwprice
                    WorkPayRecord[6] += CommonMotions.cnvLong(WorkRow[13]); //P_Indswastetax
                    WorkPayRecord[7] += CommonMotions.cnvLong(WorkRow[14]); //P_Cnstrprice
                }
                // The last company is never flushed inside the loop, so it is written here; this
                // is always true after the earlier empty check.
                if (arList.Count > 0)
                {
                    SumList.Add(new object[] {
                        nSubContructorWork,
                        nTargetDateWork,
                        WorkBillRecord[0],
                        WorkBillRecord[1],
                        WorkBillRecord[2],
                        WorkBillRecord[3],
                        WorkPayRecord[0],
                        WorkPayRecord[1],
                        WorkPayRecord[2],
                        WorkPayRecord[3],
                        WorkPayRecord[4],
                        WorkPayRecord[5],
                        WorkPayRecord[6],
                        WorkPayRecord[7]});
                }
                return true;

            }
            catch (Exception e)
            {
                // Any exception during folding yields error code 1, and SumList may then hold only
                // the companies flushed before it.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 協力会社請求明細より請求データを登録する
        /// </summary>
        /// <param name="IoBd">請求データアクセスクラス</param>
        /// <param name="arList">請求集計一覧</param>
        /// <param name="nTargetDate">対象年月</param>
        /// <param name="nErrorCode">エラー番号</param>
        /// <returns>正常（true）、異常（false）</returns>
        private bool EntryBillingData(IOBillingData IoBd, ArrayList arList, int nTargetDate, ref int nErrorCode)
        {
            try
            {
                // An empty list is success with nothing written.
                if (arList.Count < 1)
                {
                    return true;
                }

                StringBuilder sb = new StringBuilder();

                //読込データ
                List<BillingData> BlWork;

                //請求データ構造体変数
                BillingData BDWork = new BillingData();

                //請求集計分登録処理
                foreach (var WorkRow in arList)
                {
                    // The key builder is reused across rows and must be cleared so each key
                    // describes only the current row.
                    sb.Clear();
                    //請求データ書込
                    //主キーの編集
                    int nCompanyCode = CommonMotions.cnvInt(((object[])WorkRow)[0]);
                    int nTargetDateWK = CommonMotions.cnvInt(((object[])WorkRow)[1]);
                    // Each row is read as company at index 0, target date at 1, sequence number at
                    // 2 and billing amount at 3.
                    int nSeqNo = CommonMotions.cnvInt(((object[])WorkRow)[2]);
                    sb.Append(IoBd.CreatePrimarykeyString(nCompanyCode, nTargetDateWK, nSeqNo));
                    // A new list is used for each lookup; an empty result means no billing record
                    // exists yet for this key.
                    BlWork = new List<BillingData>();
                    if (!IoBd.SelectAction(sb.ToString(), ref BlWork, false))
                    {
                        nErrorCode = 1;
                        return false;
                    }
                    // An existing record is updated in place, a missing one is inserted.
                    Int64 nBillPrice = CommonMotions.cnvInt(((object[])WorkRow)[3]);
                    if (BlWork.Count < 1)
                    {
                        //請求構造体更新
                        BDWork.CompanyCode = nCompanyCode;
                        // BDWork is shared across iterations; only these four fields are set for
                        // each insert, so any other fields keep what earlier iterations left.
                        BDWork.TargetDate = nTargetDateWK;
                        BDWork.SeqNo = nSeqNo;
                        BDWork.BillPrice = nBillPrice;
                        // Insert failure stops processing with code 4; rows handled earlier in the
                        // loop stay written, as this method does not undo them.
                        if (!IoBd.InsertAction(BDWork, false))
                        {
                            nErrorCode = 4;
                            return false;
                        }
                        continue;
                    }
                    // The row must be locked before its field is changed; a lock failure returns
                    // code 7.
                    if (!IoBd.RowLock(nCompanyCode, nTargetDateWK, nSeqNo))
                    {
                        nErrorCode = 7;
                        return false;
                    }
                    // Field number 3 is updated with the billing amount; failure returns code 5.
                    if (!IoBd.UpdateFeild(nCompanyCode, nTargetDateWK, nSeqNo, 3, nBillPrice))
                    {
                        nErrorCode = 5;
                        return false;
                    }
                }

                return true;

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 請求データの削除
        /// </summary>
        /// <param name="IoBd">請求データアクセスクラス</param>
        /// <param name="CurRow">処理対象行</param>
        /// <param name="nErrorCode">エラー番号</param>
        /// <returns>正常（true）、異常（false）</returns>
        private bool DeleteBillingData(IOBillingData IoBd, DataGridViewRow CurRow, ref int nErrorCode)
        {
            try
            {
                // The company comes from the SubConstractorCode column and the month from
                // m_SelTargetDate, not from the month combo box.
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SubConstractorCode].Value);
                int nSeqNo = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.SeqNo].Value);
                // The record is locked before deletion; a lock failure returns code 7 without
                // deleting.
                if (!IoBd.RowLock(nCompanyCode, m_SelTargetDate, nSeqNo))
                {
                    nErrorCode = 7;
                    return false;
                }

                //削除処理
                StringBuilder sb = new StringBuilder();
                // The primary key is built from company, selected month and sequence number.
                sb.Append(IoBd.CreatePrimarykeyString(nCompanyCode, m_SelTargetDate, nSeqNo));
                IoBd.DeleteAction(sb.ToString());
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                nErrorCode = 1;
                return false;
            }
        }

        /// <summary>
        /// 行の選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridSelectionChang(object sender, EventArgs e)
        {
            // Ignores selection changes while m_Updating is set, which CalculateCompany does while
            // rewriting many cells.
            try
            {
                //一括更新中は無視
                if (m_Updating)
                {
                    return;
                }

                //一覧の取得
                DataGridView dgvWork = dgvData;

                //表示ボタン使用不可
                btnLinkLedger.Enabled = false;
                // All four action buttons start disabled and are re-enabled below only when the
                // selected row qualifies.
                btnOtherAcc.Enabled = false;
                btnDepExpence.Enabled = false;
                btnAutoCalc.Enabled = false;

                //デフォルト画面色へ戻す
                if (m_BeforeRowIndex >= 0)
                {
                    // The previously highlighted row gets its normal colour back through
                    // SetLinkLedgerColor, driven by its ledger detail number.
                    DataGridViewRow BeforeRow = dgvWork.Rows[(int)m_BeforeRowIndex];
                    int exsistSlipCount = CommonMotions.cnvInt(BeforeRow.Cells[(int)DispColumn.LedgerDetailNo].Value);
                    SetLinkLedgerColor(BeforeRow, exsistSlipCount);
                }
                // Cleared before any early return, so a non-normal row selection leaves nothing
                // recorded to restore next time.
                m_BeforeRowIndex = -1;

                //表示行の確認
                DataGridViewRow CurRow = dgvWork.CurrentRow;
                // Only rows of RowType 0 are handled; subtotal and other row types leave every
                // button disabled.
                if (CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.RowType].Value) != 0)
                {
                    return;
                }

                //選択行の色変更
                if (dgvWork.CurrentRow.Index >= 0)
                {
                    // Columns 9 through 37 of the selected row are tinted light green; the colour
                    // is undone on the next selection via m_BeforeRowIndex.
                    for (int nColumnWork = 9; nColumnWork <= 37; nColumnWork++)
                    {
                        CurRow.Cells[nColumnWork].Style.BackColor = Color.LightGreen;
                    }
                }


                //表示ボタン制御


                //工事コード
                int nTradeCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.GenbaCode].Value);
                //帳簿行番号
                int nLineCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerLineNo].Value);
                //帳簿列番号
                int nColumnCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerColNo].Value);
                //台帳詳細行番号
                int nDetailCount = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.LedgerDetailNo].Value);

                // The link buttons are offered only when any of site code, ledger line, ledger
                // column or detail number is below 1, meaning the row is not fully tied to a
                // ledger entry.
                if (nTradeCode < 1
                 || nLineCount < 1
                 || nColumnCount < 1
                 || nDetailCount < 1)
                {
                    btnLinkLedger.Enabled = true;
                    btnOtherAcc.Enabled = true;
                    btnDepExpence.Enabled = true;
                }

                //選択会社の請求・支払（自動割振可能な状態）を確認する
                int nCompanyOfLine = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);
                // The auto-allocation check runs only when the grid is shown by company; it reads
                // the company's subtotal row.
                if (rdbCompany.Checked)
                {
                    //選択行が会社で表示されている場合のチェック
                    int nOtherExp = SearchRowIndex(
                                        (int)DispColumn.SubConstractorCode,
                                        nCompanyOfLine,                  //会社コード
                                        RowsTypeDef.小計);
                    // Without a subtotal row for this company the handler returns, leaving
                    // auto-allocation disabled and m_BeforeRowIndex at -1.
                    if (nOtherExp < 0)
                    {
                        return;
                    }
                    DataGridViewRow SumRow = dgvWork.Rows[nOtherExp];

                    //請求金額
                    Int64[] NaibuCost = new Int64[4];
                    // Internal billing: charge, highway, hardware and industrial-waste tax amounts
                    // from the subtotal row.
                    NaibuCost[0] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.SomuSeikyu].Value);
                    NaibuCost[1] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.SomuKosoku].Value);
                    NaibuCost[2] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.SomuKanamono].Value);
                    NaibuCost[3] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.SomuSannhaiZei].Value);

                    //支払額
                    Int64[] PayCost = new Int64[7];
                    // Payment side: PayCost[0] is not assigned and stays 0, so only elements 1 to
                    // 6 contribute to the sum.
                    PayCost[1] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.KojiSeikyu].Value);
                    PayCost[2] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.KojiNebiki].Value);
                    PayCost[3] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.KojiSousai].Value);
                    PayCost[4] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.KojiKosoku].Value);
                    PayCost[5] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.KojiKanamono].Value);
                    PayCost[6] = CommonMotions.cnvInt(SumRow.Cells[(int)DispColumn.KojiSannhaiZei].Value);

                    //ボタン利用可否判定
                    if (NaibuCost.Sum(x => x) > 0 && NaibuCost.Sum() == PayCost.Sum())
                    {
                        // Enabled only when billing is positive and both sums match; for example
                        // billing 100,0,0,0 against payment charge 80 and discount 20 gives 100 =
                        // 100.
                        btnAutoCalc.Enabled = true;
                    }
                }
                // Recorded only when the handler reaches the end, so the next selection restores
                // this row's colour.
                m_BeforeRowIndex = CurRow.Index;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exc.Message);
            }
        }

        /// <summary>
        /// 請求・支払の自動割振処理
        /// </summary>
        /// <returns>処理の正常(true)、異常（false）</returns>
        private bool CalculateCompany()
        {
            // Auto-allocation requires a current row; the company code of that row selects every
            // group row across the whole grid.
            try
            {
                //作業領域の確保
                ProcessManagement.Forms.CustomControls.DataGridViewEX dgvWork = dgvData;

                //選択行の選択
                DataGridViewRow CurRow = dgvWork.CurrentRow;

                //会社コードの取得
                int nCompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);

                //対象グループを取得（削除行は除く）
                DataGridViewRow[] TagRows = dgvWork.Rows.Cast<DataGridViewRow>()
                    .Where(x => CommonMotions.cnvInt(x.Cells[(int)DispColumn.CompanyCode].Value) == nCompanyCode
                                && CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowType].Value) == 0
                                && CommonMotions.cnvInt(x.Cells[(int)DispColumn.RowState].Value) != (int)DataRowState.Deleted)
                    .ToArray();

                //請求額と支払額の合計
                int[] NaibuCost = new int[4];
                // Totals over the company's normal, non-deleted rows: internal charge, then the
                // three payment components charge, discount and offset.
                foreach (DataGridViewRow Row in TagRows)
                {
                    NaibuCost[0] += CommonMotions.cnvInt(Row.Cells[(int)DispColumn.SomuSeikyu].Value);
                    NaibuCost[1] += CommonMotions.cnvInt(Row.Cells[(int)DispColumn.KojiSeikyu].Value);
                    NaibuCost[2] += CommonMotions.cnvInt(Row.Cells[(int)DispColumn.KojiNebiki].Value);
                    NaibuCost[3] += CommonMotions.cnvInt(Row.Cells[(int)DispColumn.KojiSousai].Value);
                }

                //請求経費合計
                if (NaibuCost[0] <= 0 || NaibuCost[0] != NaibuCost[1] + NaibuCost[2] + NaibuCost[3])
                {
                    // Allocation is refused unless the internal charge is positive and equals the
                    // sum of the three payment components exactly.
                    MessageBox.Show("全ての請求金額が支払査定されていません。", "請求・支払自動割振りエラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                Int64 nCalcPrice;
                // Set for the whole rewrite so GridSelectionChang ignores the cell changes this
                // loop causes.
                m_Updating = true;
                foreach (DataGridViewRow Row in TagRows)
                {
                    // Each row's new internal charge is its own charge plus discount plus offset.
                    nCalcPrice = CommonMotions.cnvInt(Row.Cells[(int)DispColumn.KojiSeikyu].Value);
                    nCalcPrice += CommonMotions.cnvInt(Row.Cells[(int)DispColumn.KojiNebiki].Value);
                    nCalcPrice += CommonMotions.cnvInt(Row.Cells[(int)DispColumn.KojiSousai].Value);

                    // Written as formatted text with thousands separators, for example 12345
                    // becomes "12,345".
                    Row.Cells[(int)DispColumn.SomuSeikyu].Value = nCalcPrice.ToString("#,0");

                    //次回繰越額の再計算
                    SetJikaiKurikosi(Row);

                    //更新対象に設定
                    DataRowState RowStatusWk = (DataRowState)Row.Cells[(int)DispColumn.RowState].Value;
                    // Only Unchanged rows are promoted to Modified; rows already Added or Modified
                    // keep their state so they are saved the right way.
                    if (DataRowState.Unchanged == RowStatusWk)
                    {
                        Row.Cells[(int)DispColumn.RowState].Value = DataRowState.Modified;
                    }
                }
                // Cleared once every row has been rewritten.
                m_Updating = false;

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
        }

        #region 表示

        /// <summary>
        /// 手入力請求書の入力一覧の呼出
        /// </summary>
        private void DspInputBillingdata()
        {
            try
            {
                // A new input-list form is created on each call and stored in m_FrmWebInput,
                // replacing any earlier reference; its close event is routed to
                // FrmWebInput_FormClosed.
                m_FrmWebInput = new FrmInputBillingList();
                m_FrmWebInput.FormClosed += FrmWebInput_FormClosed;

                DataGridViewRow CurRow = dgvData.CurrentRow;
                // The child form gets the selected month, then either the company or the
                // construction code of the current row depending on the view mode.
                m_FrmWebInput.TargetDate = m_SelTargetDate;
                if (rdbCompany.Checked)
                {
                    m_FrmWebInput.CompanyCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.CompanyCode].Value);
                }
                else
                {
                    m_FrmWebInput.ConstructionCode = CommonMotions.cnvInt(CurRow.Cells[(int)DispColumn.GenbaCode].Value);
                }
                // Shown modelessly, so this form stays usable while the input list is open.
                m_FrmWebInput.Show();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        #endregion 表示


        #region コンテキストメニュー
        /// <summary>
        /// メニューの作成
        /// </summary>
        private void CreateProcessContextMenu()
        {
            try
            {
                // Initial build of the process menu uses the main-form mode.
                UpDateProcessContextMenu(false);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// メニュー更新
        /// </summary>
        /// <param name="bSubForm">true:サブフォーム　false:メインフォーム</param>
        private void UpDateProcessContextMenu(bool bSubForm = false)
        {
            try
            {
                // Receives key/name pairs of processes available for the current construction
                // code.
                List<KeyValuePair<int, string>> ProcessNameList = new List<KeyValuePair<int, string>>();

                ClsProcessExist.ConstructionCode = m_ConstructionCode;
                ClsProcessExist.GetProcessList(ref ProcessNameList, s_CurrentProcessNo);

                // The menu is rebuilt from scratch each time, so repeated calls do not duplicate
                // items.
                m_ProcessContextMenuStrip.Items.Clear();

                //メニューへ戻る
                m_ProcessContextMenuStrip.Items.Add(new ToolStripMenuItem("メニューへ戻る", null, ProcessExecute_MainMenu));

                //受注管理
                ToolStripMenuItem JueseiMenuItem = new ToolStripMenuItem();
                JueseiMenuItem.Text = "受注管理";
                m_ProcessContextMenuStrip.Items.Add(JueseiMenuItem);

                //施工管理
                ToolStripMenuItem SekouMenuItem = new ToolStripMenuItem();
                SekouMenuItem.Text = "施工管理";
                m_ProcessContextMenuStrip.Items.Add(SekouMenuItem);

                //業務管理
                ToolStripMenuItem GyoumuMenuItem = new ToolStripMenuItem();
                GyoumuMenuItem.Text = "業務管理";
                m_ProcessContextMenuStrip.Items.Add(GyoumuMenuItem);

                // One flag per category (order management, construction management, business
                // management), passed by reference to SetDropDownItems for every item added under
                // that category.
                bool[] chkDropDown = new bool[3];
                // Starts at index 1, so the first entry of the process list never appears in the
                // menu.
                for (int i = 1; i < ProcessNameList.Count; i++)
                {
                    KeyValuePair<int, string> workPair = ProcessNameList[i];
                    // The current process is left out, as are processes ClsExcute reports as not
                    // implemented.
                    if (workPair.Key == s_CurrentProcessNo)
                    {
                        continue;
                    }
                    if (!ClsExcute.GetImplementationProcess(workPair.Key))
                    {
                        continue;
                    }
                    // Each known process key is placed under one of the three category items with
                    // its own handler; keys without a case are not added.
                    switch (workPair.Key)
                    {
                        case (int)ClsExcute.ProcIndex.ConstructionBaseInfo:
                            SetDropDownItems(workPair.Value, ProcessExecute_ConstructionBaseInfo, ref JueseiMenuItem, ref chkDropDown[0]);
                            break;
                        case (int)ClsExcute.ProcIndex.EstimateInput:
                            SetDropDownItems(workPair.Value, ProcessExecute_EstimateInput, ref JueseiMenuItem, ref chkDropDown[0]);
                            break;
                        case (int)ClsExcute.ProcIndex.EstimatePrint:
                            SetDropDownItems(workPair.Value, ProcessExecute_EstimatePrint, ref JueseiMenuItem, ref chkDropDown[0]);
                            break;
                        case (int)ClsExcute.ProcIndex.EstimateBudget:
                            SetDropDownItems(workPair.Value, ProcessExecute_EstimateBudget, ref JueseiMenuItem, ref chkDropDown[0]);
                            break;
                        case (int)ClsExcute.ProcIndex.ConstructionBudget:
                            SetDropDownItems(workPair.Value, ProcessExecute_ConstructionBudget, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.ConstructionCopyList:
                            SetDropDownItems(workPair.Value, ProcessExecute_ConstructionCopyList, ref GyoumuMenuItem, ref chkDropDown[2]);
                            break;
                        case (int)ClsExcute.ProcIndex.PurchaseOrderEntry:
                            SetDropDownItems(workPair.Value, ProcessExecute_PurchaseOrderEntry, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.PurchaseOrderPrint:
                            SetDropDownItems(workPair.Value, ProcessExecute_PurchaseOrderPrint, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.GanttChart:
                            SetDropDownItems(workPair.Value, ProcessExecute_ConstructionLedger, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.TAndPCosts:
                            SetDropDownItems(workPair.Value, ProcessExecute_TAndPCosts, ref GyoumuMenuItem, ref chkDropDown[2]);
                            break;
                        case (int)ClsExcute.ProcIndex.DRConstruction:
                            SetDropDownItems(workPair.Value, ProcessExecute_DRConstruction, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.Proceedings:
                            SetDropDownItems(workPair.Value, ProcessExecute_Proceedings, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.DRWork:
                            SetDropDownItems(workPair.Value, ProcessExecute_DRWork, ref GyoumuMenuItem, ref chkDropDown[2]);
                            break;
                        case (int)ClsExcute.ProcIndex.MaterialReserve:
                            SetDropDownItems(workPair.Value, ProcessExecute_MaterialReserve, ref GyoumuMenuItem, ref chkDropDown[2]);
                            break;
                        case (int)ClsExcute.ProcIndex.MaterialReturn:
                            SetDropDownItems(workPair.Value, ProcessExecute_MaterialReturn, ref GyoumuMenuItem, ref chkDropDown[2]);
                            break;
                        case (int)ClsExcute.ProcIndex.PaymentConfirmation:
                            SetDropDownItems(workPair.Value, ProcessExecute_PaymentConfirmation, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.RequestInput:
                            SetDropDownItems(workPair.Value, ProcessExecute_RequestInput, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                        case (int)ClsExcute.ProcIndex.RequestPrint:
                            SetDropDownItems(workPair.Value, ProcessExecute_RequestPrint, ref SekouMenuItem, ref chkDropDown[1]);
                            break;
                    }
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        #endregion コンテキストメニュー
    }
}
