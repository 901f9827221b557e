/*
 * Writes a monthly payment summary CSV for one target month, given as yyyymm, and one labour kind.
 * OutPutData gets a per-company aggregate query from CreateSQL and runs it through
 * IOPaymentDataDetail. It then writes the header row, one journal row for each company with a
 * nonzero tax-inclusive total, and two closing rows from WriteDetail1 and WriteDetail2. The row
 * counter is passed by ref, so numbering continues across all three stages. TargetMonth and
 * Labourkind must be set before OutPutData is called, because both are embedded in the query and
 * the month also feeds the description text.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections;
using log4net;

namespace ProcessManagement.Forms.DataEntry
{
    public class ClsReqSumTotalListOutput
    {
        /// <summary>
        /// 対象年月
        /// </summary>
        private int m_TargetMonth;

        /// <summary>
        /// 対象年月
        /// </summary>
        public int TargetMonth
        {
            // The value is a yyyymm integer; CreateSQL and OutPutData split 202404 into year 2024
            // and month 4.
            get { return m_TargetMonth; }
            set { m_TargetMonth = value; }
        }


        /// <summary>
        /// 労務区分
        /// </summary>
        private int m_Labourkind;

        /// <summary>
        /// 労務区分
        /// </summary>
        public int Labourkind
        {
            // Filters the query and selects the ClosingDateOfMonth row by SEQNO; the value 1 picks
            // the 手間 wording in the description, and any other value picks 業者.
            get { return m_Labourkind; }
            set { m_Labourkind = value; }
        }

        /// <summary>
        /// log4net出力用クラス　クラス名表示用
        /// </summary>
        private readonly ILog logger =
    LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //ヘダー文字
        private string[] s_Title = new string[]{
            "取引No",           // 取引No
            "取引日",           // 取引日
            "借方勘定科目",     // 借方勘定科目
            "借方補助科目",     // 借方補助科目
            "借方税区分",       // 借方税区分
            "借方部門",         // 借方部門
            "借方金額(円)",     // 借方金額(円)
            "借方税額",         // 借方税額
            "貸方勘定科目",     // 貸方勘定科目
            "貸方補助科目",     // 貸方補助科目
            "貸方税区分",       // 貸方税区分
            "貸方部門",         // 貸方部門
            "貸方金額(円)",     // 貸方金額(円)
            "貸方税額",         // 貸方税額
            "摘要",             // 摘要
            "仕訳メモ",         // 仕訳メモ
            "タグ",             // タグ
            "MF仕訳タイプ",     // MF仕訳タイプ
            "決算整理仕訳",     // 決算整理仕訳
            "作成日時",         // 作成日時
            "最終更新日時"      // 最終更新日時
        };
        
        //取得データ
        private enum GetData
        {
            /// <summary>
            /// Positions match the select list order in CreateSQL, so TaxIn (2) reads the third
            /// column of each result row.
            /// </summary>
            CompanyCode,    //0
            CompanyName,    //1
            TaxIn,          //2
            PayValue,       //3
            TaxValue,       //4
            CnstrPrice,     //5
            PayPlansDate    //6
        }


        /// <summary>
        /// Entries 0 to 5 are fixed texts written into the account and description columns by
        /// index, and entry 6 is the description format taking the month and a labour-kind word.
        /// </summary>
        private string[] s_FieldString = new string[]{
            "工事未払金",                       // str取引_工事未払金
            "諸口",                             // str取引_諸口
            "雑収入",                           // str取引_雑収入
            "支払手数料",                       // str取引_支払手数料
            "安全協力金",                       // str取引_安全協力金
            "振込料",                           // str取引_振込料
            "{0}月分{1}支払い",                 // str取引_摘要 str手間 str業者
        };

        /// <summary>
        /// DB取得用のSQL作成
        /// </summary>
        /// <param name="strSQL"></param>
        internal void CreateSQL(ref StringBuilder strSQL)
        {
            try
            {
                // Example: 202404 / 100 gives 2024, and 202404 - 202400 leaves month 4.
                int nYear       = ProcessManagement.Common.CommonMotions.cnvTruncate(m_TargetMonth / 100);
                int nMonth      = m_TargetMonth - (nYear * 100);
                // The rate is looked up for the month's last day as yyyymmdd; for example, 202402
                // gives 20240229 because DaysInMonth accounts for leap years. An invalid month
                // such as 202413 makes DaysInMonth throw before anything is appended, so the
                // builder stays empty.
                double tax      = ProcessManagement.Common.CommonMotions.AdaptationConsumptionTax(m_TargetMonth * 100 + DateTime.DaysInMonth(nYear, nMonth)) / 100;

                strSQL.Append("Select");
                strSQL.Append("       Bdd.COMPANYCODE");
                strSQL.Append("     , Scm.CompanyName");
                strSQL.Append("     , SUM((Pdd.BILLPRICE + Pdd.HIGHWPRICE + Pdd.HARDWPRICE + Pdd.INDSWASTETAX)");
                // TaxIn adds the four price columns to the billed price times the rate, rounded to
                // whole units per detail row before summing.
                strSQL.AppendFormat("      + Round((Pdd.BILLPRICE * {0}), 0)) As TaxIn", tax);    // 合計
                strSQL.Append("     , SUM(Pdd.BILLPRICE");
                strSQL.Append("        + Pdd.HIGHWPRICE");
                strSQL.Append("        + Pdd.HARDWPRICE");
                strSQL.Append("        + Pdd.INDSWASTETAX) As PayValue");
                // Because the tax is rounded per row and then summed, this total can differ from
                // rounding the tax on the summed base.
                strSQL.AppendFormat(", SUM(Round((Pdd.BILLPRICE * {0}), 0)) As TaxValue", tax);        // 消費税額
                strSQL.Append("     , SUM(Pdd.CNSTRPRICE)");
                strSQL.Append("     , Cdom.PayPlansDate");
                strSQL.Append(" From billingdatadetail As Bdd");
                strSQL.Append("      Inner Join subcontractormaster As Scm");
                strSQL.Append("             On Scm.CompanyCode = Bdd.COMPANYCODE");
                // A left join on all five key columns keeps billing rows that have no payment
                // detail; their Pdd columns come back null.
                strSQL.Append("      Left Join paymentdatadetail As Pdd");
                strSQL.Append("             On Pdd.COMPANYCODE = Bdd.COMPANYCODE");
                strSQL.Append("             And Pdd.TARGETDATE = Bdd.TARGETDATE");
                strSQL.Append("             And Pdd.SEQNO = Bdd.SEQNO");
                strSQL.Append("             And Pdd.LINECOUNT = Bdd.LINECOUNT");
                strSQL.Append("             And Pdd.LABOURKIND = Bdd.LABOURKIND");
                strSQL.Append("      Left Join constructionbaseinfo As Cbi");
                strSQL.Append("             On Cbi.ConstructionCode = Bdd.CONSTRUCTIONCODE");
                strSQL.Append("      Left Join personinchargemaster As Pic");
                strSQL.Append("             On Pic.PersonCode = cbi.ConstructionPersonCode");
                strSQL.Append("      Inner Join ClosingDateOfMonth As Cdom");
                strSQL.Append("             On Cdom.TARGETDATE = Bdd.TARGETDATE");
                // SEQNO is matched against the labour kind, and the inner join drops billing rows
                // that have no matching closing-date row.
                strSQL.Append("             And Cdom.SEQNO = Bdd.labourKind");
                // The month and labour kind are integers and are formatted directly into the query
                // text.
                strSQL.AppendFormat(" Where Bdd.TARGETDATE = {0}", m_TargetMonth);
                strSQL.AppendFormat(" And Bdd.labourKind = {0}", m_Labourkind);
                strSQL.AppendFormat(" And Bdd.DeleteFlg = {0}", 0);
                // Results are grouped per company and ordered by syllabary reading, then by code,
                // which fixes the order of rows in the CSV.
                strSQL.Append("  Group by Bdd.COMPANYCODE");
                strSQL.Append("  Order By Scm.JapaneseSyllabary, Scm.CompanyCode");                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 請求合計データCSV作成
        /// </summary>
        public void OutPutData(string csvPath,string strFileName)
        {
            ProcessManagement.DB.IOAccess.IOPaymentDataDetail IO = new DB.IOAccess.IOPaymentDataDetail();
            
            try
            {
                StringBuilder strSQL = new StringBuilder();
                CreateSQL(ref strSQL);

                ArrayList arList = new ArrayList();
                // Each element of arList is cast to object[] below, one per result row; when the
                // read fails, the method returns without creating any file.
                if (!IO.ExecuteReader(strSQL.ToString(), ref arList,true))
                {
                    return;
                }
                int nYear = ProcessManagement.Common.CommonMotions.cnvTruncate(m_TargetMonth / 100);
                int nMonth = m_TargetMonth - (nYear * 100);
                
                StreamWriter sr = null;
                // Creates or overwrites the target file in Shift_JIS, and the writer is returned
                // through sr.
                ClsCommonOutput.OpenCsvFile(ref sr,csvPath,strFileName);

                bool bComma = false;
                // Only the first title is written without a leading comma, which produces 21
                // comma-separated header fields.
                foreach (var item in s_Title)
                {
                    WriteData(sr, item, bComma);
                    bComma = true;
                }
                sr.Write("\r\n");



                string strWrite = string.Empty;
                // Numbering starts at 1 and continues into the two closing rows.
                int nCnt = 1;

                // 明細行オブジェクト作成
                foreach (var item in arList)
                {


                    object[] objAry = (object[])item;
                    string strCompanyName = ProcessManagement.Common.CommonMotions.cnvString(objAry[1]);
                    
                    // Rows with an empty company name, or with a TaxIn column that converts to 0,
                    // are skipped and do not use up a number.
                    if (strCompanyName.Length < 1) continue;
                    if (ProcessManagement.Common.CommonMotions.cnvLong(objAry[2]) == 0) continue;

                    strWrite = (nCnt++).ToString();
                    WriteData(sr, strWrite, false);
                    strWrite = ProcessManagement.Common.CommonMotions.cnvDate(objAry[(int)GetData.PayPlansDate]).ToShortDateString();
                    WriteData(sr, strWrite, true);

                    //ひとつ目のカンマ
                    WriteData(sr, s_FieldString[0], true);
                    // This is the debit side: account entry 0, the company name as sub-account,
                    // blank tax kind and department, TaxIn as the amount, and a blank tax column.
                    WriteData(sr, strCompanyName, true);
                    //-----------
                    WriteData(sr, "", true);
                    WriteData(sr, "", true);
                    // The format "0,0" groups digits and forces at least two digits: 1234567
                    // becomes 1,234,567 and 5 becomes 05. Grouped values contain commas, so
                    // WriteData writes them quoted, as "1,234,567".
                    strWrite = ProcessManagement.Common.CommonMotions.cnvLong(objAry[(int)GetData.TaxIn]).ToString("0,0");
                    WriteData(sr, strWrite, true);

                    WriteData(sr, "", true);
                    //ヘッダ2つ目
                    WriteData(sr, s_FieldString[1], true);
                    // This is the credit side: account entry 1, blank sub-account, tax kind and
                    // department, then the same TaxIn amount and a blank tax column.
                    WriteData(sr, "", true);
                    WriteData(sr, "", true);
                    WriteData(sr, "", true);
                    strWrite = ProcessManagement.Common.CommonMotions.cnvLong(objAry[(int)GetData.TaxIn]).ToString("0,0");
                    WriteData(sr, strWrite, true);
                    WriteData(sr, "", true);
                    // Example: with month 4 and labour kind 1, the description reads 4月分手間支払い.
                    if (m_Labourkind == 1)
                    {
                        strWrite = string.Format(s_FieldString[6], nMonth, "手間");
                    }
                    else
                    {
                        strWrite = string.Format(s_FieldString[6], nMonth, "業者");
                    }
                    WriteData(sr, strWrite, true);

                    // Each data row stops at the 摘要 column, giving 15 fields against the 21 header
                    // titles.
                    sr.Write("\r\n");  
                }
                // The closing rows are written after all company rows, and both read arList[0]
                // even when every company row was skipped.
                WriteDetail1(ref sr, ref nCnt, arList);
                WriteDetail2(ref sr, ref nCnt, arList);
                sr.Close();
                
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
                return;
            }
            finally
            {
                // This runs on every exit path, including the early return after a failed read, so
                // the database access is always closed.
                IO.close();
                IO = null;
            }

        }

        /// <summary>
        /// 1行目出力
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="nNo"></param>
        /// <param name="arList"></param>
        private void WriteDetail1(ref StreamWriter sr,ref int nNo,ArrayList arList)
        {
            try
            {

                string strWrite = string.Empty;
                // The construction price column (5) is summed over every result row, including
                // rows the main loop skipped.
                int cntCnstrPrice = 0;

                foreach (var item in arList)
                {
                    object[] objAry = (object[])item;
                    cntCnstrPrice += ProcessManagement.Common.CommonMotions.cnvInt(objAry[(int)GetData.CnstrPrice]);
                }

                // The first result row supplies the date for this closing row.
                object[] objTmp = (object[])arList[0];
                // 1明細行オブジェクト作成
                strWrite = (nNo++).ToString();
                WriteData(sr, strWrite, false);
                strWrite = ProcessManagement.Common.CommonMotions.cnvDate(objTmp[(int)GetData.PayPlansDate]).ToShortDateString();
                WriteData(sr, strWrite, true);
                // This row debits entry 1 and credits entry 2 for the summed construction price,
                // with entry 4 as the description.
                WriteData(sr, s_FieldString[1], true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                strWrite = cntCnstrPrice.ToString("0,0");
                WriteData(sr, strWrite, true);
                WriteData(sr, "", true);
                WriteData(sr, s_FieldString[2], true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                strWrite = cntCnstrPrice.ToString("0,0");
                WriteData(sr, strWrite, true);
                WriteData(sr, "", true);
                WriteData(sr, s_FieldString[4], true);

                sr.Write("\r\n");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }

        /// <summary>
        /// 2行目出力
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="nNo"></param>
        /// <param name="arList"></param>
        private void WriteDetail2(ref StreamWriter sr, ref int nNo, ArrayList arList)
        {
            try
            {

                string strWrite = string.Empty;
                // This row has the same layout as WriteDetail1, but uses fixed amounts of 0,
                // credits entry 3 and takes entry 5 as the description.
                object[] objAry = (object[])arList[0];

                // 1明細行オブジェクト作成
                strWrite = (nNo++).ToString();
                WriteData(sr, strWrite, false);
                strWrite = ProcessManagement.Common.CommonMotions.cnvDate(objAry[(int)GetData.PayPlansDate]).ToShortDateString();
                WriteData(sr, strWrite, true);
                WriteData(sr, s_FieldString[1], true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                // The literal "0" is written as is, without the "0,0" format that would turn it
                // into 00.
                strWrite = "0";
                WriteData(sr, strWrite, true);
                WriteData(sr, "", true);
                WriteData(sr, s_FieldString[3], true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                WriteData(sr, "", true);
                strWrite = "0";
                WriteData(sr, strWrite, true);
                WriteData(sr, "", true);
                WriteData(sr, s_FieldString[5], true);

                sr.Write("\r\n");
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }

        /// <summary>
        /// CSVファイルへの書き込み。デフォルトで区切り文字","
        /// 
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="writeData"></param>
        /// <param name="bSep"></param>
        private void WriteData(StreamWriter sr, string writeData, bool bSep = true)
        {
            try
            {
                // Callers pass false only for the first field of each row, so fields are separated
                // by commas without a leading or trailing comma.
                if (bSep)
                {
                    sr.Write(',');
                }
                // Example: the value a,b is written as "a,b" with surrounding quotes, while plain
                // numbers such as 12 are written unquoted.
                string data = ClsCommonOutput.EDQIfNeed(writeData);
                sr.Write(data);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", ProcessManagement.Common.CommonMotions.GetMethodName(), ex.Message);
                return;
            }
        }
    }
}
