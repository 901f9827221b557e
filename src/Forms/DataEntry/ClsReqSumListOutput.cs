/*
 * Exports one month's subcontractor billing and payment totals as a journal-entry CSV with the 21
 * columns in s_Title. OutPutData asks CreateSQL for a grouped query built from TargetMonth and
 * Labourkind, runs it, and writes a header plus one balanced debit/credit line per qualifying row.
 * When a row also carries an industrial waste tax amount, OutPutDataIndswasteTax appends a second
 * line. Both methods share the record counter and the writer, and every field goes through
 * WriteData, which places the commas. TargetMonth and Labourkind must be set before OutPutData is
 * called, because the query and the transaction date both come from them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using ProcessManagement.DB.IOAccess;
using ProcessManagement.Common;

namespace ProcessManagement.Forms.DataEntry
{
    /// <summary>
    /// 根拠一覧表の出力を行う
    /// </summary>
    public class ClsReqSumListOutput
    {
        /// <summary>
        /// データフィールド
        /// </summary>
        private enum GetData
        {
            /// <summary>
            /// Each value is a column position in the SELECT built by CreateSQL, 0 through 12, so
            /// both UNION branches must keep this column order. ConstructionName (3) actually reads
            /// Bdd.FIELDNAME.
            /// </summary>
            CompanyCode = 0 //取引先ｺｰﾄﾞ
            , CompanyName   //取引先名
            , ConstructionCode  //工事ｺｰﾄﾞ
            , ConstructionName  //工事名
            , DepartmentName    //工事部門名称
            , BillValue     //締日金額
            , BillTaxValue  //締日消費税
            , PayInTax      //支払額（税込）
            , PayValue      //支払額（税抜）
            , PayTaxValue   //支払消費税
            , CnstrPrice    //支払額（整理金額）
            , JapaneseSyllabary //50音順
            , IndswasteTax    //産廃税
        }

        //システムログ
        private readonly log4net.ILog logger = log4net.LogManager.GetLogger
                                (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ＣＳＶフィールド
        /// </summary>
        private String[] s_Title =
            new String[]{"取引No",
                "取引日",
                "借方勘定科目",
                "借方補助科目",
                "借方税区分",
                "借方部門",
                "借方金額(円)",
                "借方税額",
                "貸方勘定科目",
                "貸方補助科目",
                "貸方税区分",
                "貸方部門",
                "貸方金額(円)",
                "貸方税額",
                "摘要",
                "仕訳メモ",
                "タグ",
                "MF仕訳タイプ",
                "決算整理仕訳",
                "作成日時",
                "最終更新日時"};

        /// <summary>
        /// ＣＳＶフィールド
        /// </summary>
        private String[] s_FieldString =
            new String[] {"外注費(製)"
                        , "備品・消耗品費"
                        , "工事未払金"
                        , "租税公課(製)" };
        
        // プロパティ定義
        private int m_TargetMonth;
        /// <summary>
        /// 締め日
        /// </summary>
        public int TargetMonth
        {
            // The arithmetic in CreateSQL and OutPutData reads this value as YYYYMM, for example
            // 202403. The query also compares it directly with Bdd.TARGETDATE.
            get { return m_TargetMonth; }
            set { m_TargetMonth = value; }
        }
        /// <summary>
        /// Used only as the Bdd.labourKind filter in both branches of the query.
        /// </summary>
        private int m_Labourkind;
        public int Labourkind
        {
            get { return m_Labourkind; }
            set { m_Labourkind = value; }
        }

        /// <summary>
        /// SQL文の作成
        /// </summary>
        /// <param name="strSQL">String型 by ref 出力生成されたSQL文</param>
        private void CreateSQL(ref StringBuilder strSQL)
        {
            try
            {
                // Splits YYYYMM into its parts. For 202403, nYear is 2024, nMonth is 2024 03 minus
                // 202400, which is 3, nEndDay is 31 and nTarget is 20240331.
                int nYear = CommonMotions.cnvTruncate(m_TargetMonth / 100);
                int nMonth = m_TargetMonth - (nYear * 100);
                int nEndDay = System.DateTime.DaysInMonth(nYear, nMonth);
                int nTarget = m_TargetMonth * 100 + nEndDay; //対象締日
                // The result of AdaptationConsumptionTax for the month's last day is divided by
                // 100 and used as a multiplier on BILLPRICE. A return of 10, for example, would
                // give 0.1.
                double nTaxValue = (double)CommonMotions.AdaptationConsumptionTax(nTarget) / 100;

                strSQL.Append("Select");
                strSQL.Append("       Bdd.COMPANYCODE");                   //0
                strSQL.Append("     , Scm.CompanyName");                   //1
                strSQL.Append("     , Cbi.ConstructionCode");              //2
                strSQL.Append("     , Bdd.FIELDNAME");                     //3
                strSQL.Append("     , Dep.DepartmentString");              //4
                // The base amounts add BILLPRICE, HIGHWPRICE and HARDWPRICE, but tax is computed
                // on BILLPRICE alone. It is rounded per detail row before SUM, so the total tax
                // can differ from rounding the summed price.
                strSQL.Append("     , SUM(Bdd.BILLPRICE + Bdd.HIGHWPRICE + Bdd.HARDWPRICE) As BillValue"); //締日金額
                strSQL.AppendFormat(", SUM(Round((Bdd.BILLPRICE * {0}), 0)) As BillTaxValue", nTaxValue);    //6
                strSQL.Append("     , SUM(Pdd.BILLPRICE + Pdd.HIGHWPRICE + Pdd.HARDWPRICE");  //支払額（税込)
                // PayInTax is the payment base plus its rounded tax, summed per group. OutPutData
                // uses this column as the amount on both sides of the journal line.
                strSQL.AppendFormat("        + Round((Pdd.BILLPRICE * {0}), 0)) As PayInTax", nTaxValue);     //7
                strSQL.Append("     , SUM(Pdd.BILLPRICE + Pdd.HIGHWPRICE + Pdd.HARDWPRICE) As PayValue");    //支払額（税抜）
                strSQL.AppendFormat(", SUM(Round((Pdd.BILLPRICE * {0}), 0)) As PayTaxValue", nTaxValue);     //9
                strSQL.Append("     , SUM(Pdd.CNSTRPRICE)");                                                  //10 支払額（整理金額）
                strSQL.Append("     , Scm.JapaneseSyllabary");             //11
                strSQL.Append("     , SUM(Bdd.INDSWASTETAX)");             //12 産廃税

                strSQL.Append(" From billingdatadetail As Bdd");
                strSQL.Append("      Inner Join subcontractormaster As Scm");
                strSQL.Append("             On Scm.CompanyCode = Bdd.COMPANYCODE");
                // Payment details are matched to billing details on all five key columns. A LEFT
                // JOIN keeps billing rows that have no payment.
                strSQL.Append("      Left Join paymentdatadetail As Pdd");
                strSQL.Append("             On Pdd.COMPANYCODE = Bdd.COMPANYCODE");
                strSQL.Append("             And Pdd.TARGETDATE = Bdd.TARGETDATE");
                strSQL.Append("             And Pdd.SEQNO = Bdd.SEQNO");
                strSQL.Append("             And Pdd.LINECOUNT = Bdd.LINECOUNT");
                strSQL.Append("             And Pdd.LABOURKIND = Bdd.LABOURKIND");

                strSQL.Append("      Left Join constructionbaseinfo As Cbi");
                strSQL.Append("             On Cbi.ConstructionCode = Bdd.CONSTRUCTIONCODE");
                strSQL.Append("      Left Join departmentmaster As Dep");
                strSQL.Append("             On Dep.DepartmentCode = Cbi.ConstrDepCode");

                // Filters on the YYYYMM value, not on the day-level nTarget, which is used only
                // for the tax rate.
                strSQL.AppendFormat(" Where Bdd.TARGETDATE = {0}", m_TargetMonth);
                strSQL.AppendFormat(" And Bdd.labourKind = {0}", m_Labourkind);
                strSQL.AppendFormat(" And Bdd.DeleteFlg = {0}", 0);
                // The first branch keeps only rows linked to a construction record with a non-zero
                // code, one row per company and construction.
                strSQL.Append("       And ifnull(Cbi.ConstructionCode, 0) != 0");
                strSQL.Append("  Group by Scm.CompanyCode, Cbi.ConstructionCode");
                // A plain UNION removes rows that are identical across or within the branches.
                strSQL.Append(" Union("); 
                strSQL.Append("Select");
                strSQL.Append("       Bdd.COMPANYCODE");                   //0
                strSQL.Append("     , Scm.CompanyName");                   //1
                strSQL.Append("     , Cbi.ConstructionCode");              //2
                strSQL.Append("     , Bdd.FIELDNAME");                     //3
                strSQL.Append("     , Dep.DepartmentString");              //4
                strSQL.Append("     , SUM(Bdd.BILLPRICE + Bdd.HIGHWPRICE + Bdd.HARDWPRICE) As BillValue"); //締日金額
                strSQL.AppendFormat(", SUM(Round((Bdd.BILLPRICE * {0}), 0)) As BillTaxValue", nTaxValue); //6 
                strSQL.Append("     , SUM(Pdd.BILLPRICE + Pdd.HIGHWPRICE + Pdd.HARDWPRICE");  //支払額（税込)
                strSQL.AppendFormat("        + Round((Pdd.BILLPRICE * {0}), 0)) As PayInTax", nTaxValue);     //7
                strSQL.Append("     , SUM(Pdd.BILLPRICE + Pdd.HIGHWPRICE + Pdd.HARDWPRICE) As PayValue");    //支払額（税抜）
                strSQL.AppendFormat(", SUM(Round((Pdd.BILLPRICE * {0}), 0)) As PayTaxValue", nTaxValue);     //9
                strSQL.Append("     , SUM(Pdd.CNSTRPRICE)");                                                  //10
                strSQL.Append("     , Scm.JapaneseSyllabary");          //11
                strSQL.Append("     , SUM(Bdd.INDSWASTETAX)");          //12 産廃税                                   

                strSQL.Append(" From billingdatadetail As Bdd");
                strSQL.Append("      Inner Join subcontractormaster As Scm");
                strSQL.Append("             On Scm.CompanyCode = Bdd.COMPANYCODE");
                strSQL.Append("      Left Join paymentdatadetail As Pdd");
                strSQL.Append("             On Pdd.COMPANYCODE = Bdd.COMPANYCODE");
                strSQL.Append("             And Pdd.TARGETDATE = Bdd.TARGETDATE");
                strSQL.Append("             And Pdd.SEQNO = Bdd.SEQNO");
                strSQL.Append("             And Pdd.LINECOUNT = Bdd.LINECOUNT");
                strSQL.Append("             And Pdd.LABOURKIND = Bdd.LABOURKIND");

                strSQL.Append("      Left Join constructionbaseinfo As Cbi");
                strSQL.Append("             On Cbi.ConstructionCode = Bdd.CONSTRUCTIONCODE");
                strSQL.Append("      Left Join departmentmaster As Dep");
                strSQL.Append("             On Dep.DepartmentCode = Cbi.ConstrDepCode");

                strSQL.AppendFormat(" Where Bdd.TARGETDATE = {0}", m_TargetMonth);
                strSQL.AppendFormat(" And Bdd.labourKind = {0}", m_Labourkind);
                strSQL.AppendFormat(" And Bdd.DeleteFlg = {0}", 0);
                // The second branch takes rows with no matching construction, or a zero code. It
                // adds FIELDNAME to the grouping, so each distinct FIELDNAME per company becomes
                // its own row.
                strSQL.Append("       And ifnull(Cbi.ConstructionCode, 0) = 0");
                strSQL.Append("  Group by Scm.CompanyCode, Cbi.ConstructionCode, Bdd.FIELDNAME");
                strSQL.Append(" ) ");

                // Because it comes after the parenthesized second SELECT, this ordering applies to
                // the combined result: kana reading first, then company code, then construction
                // code.
                strSQL.Append("  Order By JapaneseSyllabary, CompanyCode, ConstructionCode");
            }
            catch (Exception e)
            {
                // The failure is only logged. The caller still receives the builder with whatever
                // was appended before the exception.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
       
        /// <summary>
        /// ＣＳＶデータ作成メソッド
        /// </summary>
        /// <param name="csvPath">Cssファイルのディレクトリパス</param>
        /// <param name="strFileName">ファイル名</param>
        /// <returns></returns>
        public Boolean OutPutData(string csvPath, string strFileName, int OrderDate)
        {
            //データベースアクセスオブジェクト
            IOAllFreeSQL ioAllFreeSql = new IOAllFreeSQL();
            IOMDepartment ioMDepartment = new IOMDepartment();

            try
            {
                StringBuilder sbSql = new StringBuilder();
                CreateSQL(ref sbSql);
                ArrayList al = new ArrayList();
                // Fills al with one Object[] per result row, indexed by GetData.
                if (ioAllFreeSql.ExecuteReader(sbSql.ToString(), ref al, true) == false)
                {
                    // A failed query returns false with no file written, so the caller can tell
                    // it apart from a successful export.
                    return false;
                }
                int nYear = CommonMotions.cnvTruncate(m_TargetMonth / 100);
                int nMonth = m_TargetMonth - (nYear * 100);
                // Builds the last day of the target month. The same date becomes the transaction
                // date on every output line.
                int nEndDay = DateTimeUtil.DaysInMonth(new DateTime(nYear, nMonth, 1));
                DateTime wkYMD = new DateTime(nYear, nMonth, nEndDay);

                StreamWriter sr = null;
                //CSV出力ファイルを
                ClsCommonOutput.OpenCsvFile(ref sr, csvPath, strFileName);

                // The first title is written without a leading comma and every later title with
                // one, which gives 21 comma-separated headers.
                bool lSep = false;
                foreach (string wk in s_Title)
                {
                    WriteData(sr, wk, lSep);
                    lSep = true;
                }
                //改行用CRLF
                sr.Write("\r\n");

                string wkOut = String.Empty;
                int nRecNo = 1;
                foreach (Object[] objRec in al)
                {
                    string strName = CommonMotions.cnvString(objRec[(int)GetData.CompanyName]);

                    // Rows with an empty company name, or with PayInTax equal to zero, produce no
                    // lines. Negative amounts still pass, and the waste tax line is skipped along
                    // with the row.
                    if (strName.Length >= 1 && CommonMotions.cnvLong(objRec[(int)GetData.PayInTax]) != 0L)
                    {
                        // Post-increment, so the first line gets 1. The counter also numbers the
                        // waste tax lines.
                        wkOut = (nRecNo++).ToString();
                        WriteData(sr, wkOut, false);
                        wkOut = wkYMD.ToShortDateString();
                        WriteData(sr, wkOut);
                        // The debit account is the first entry of s_FieldString. The credit
                        // account on the line below uses the third entry.
                        WriteData(sr, s_FieldString[0]);
                        WriteData(sr, "");
                        WriteData(sr, "");
                        wkOut = CommonMotions.cnvString(objRec[(int)GetData.DepartmentName]);
                        WriteData(sr, wkOut);
                        // The "0,0" format adds group separators and pads to at least two digits.
                        // 1234567 becomes "1,234,567" and 5 becomes "05", so the field itself
                        // contains commas.
                        wkOut = CommonMotions.cnvLong(objRec[(int)GetData.PayInTax]).ToString("0,0");
                        WriteData(sr, wkOut);
                        WriteData(sr, "");
                        WriteData(sr, s_FieldString[2]);
                        // The company name fills the credit sub-account column.
                        WriteData(sr, strName);
                        WriteData(sr, "");
                        WriteData(sr, "");                        
                        // The credit amount repeats the debit amount, so each line balances.
                        wkOut = CommonMotions.cnvLong(objRec[(int)GetData.PayInTax]).ToString("0,0");
                        WriteData(sr, wkOut);
                        WriteData(sr, "");
                        // The summary column carries the FIELDNAME value from column 3.
                        wkOut = CommonMotions.cnvString(objRec[(int)GetData.ConstructionName]);
                        WriteData(sr, wkOut);
                        // Six blanks fill memo, tag, MF type, closing adjustment, created and
                        // updated, completing the 21 columns.
                        WriteData(sr, "");
                        WriteData(sr, "");
                        WriteData(sr, "");
                        WriteData(sr, "");
                        WriteData(sr, "");
                        WriteData(sr, "");
                        sr.Write("\r\n");
                        // 産廃処理
                        if (CommonMotions.cnvLong(objRec[(int)GetData.IndswasteTax]) > 0)
                        {
                            // The counter is passed by ref, so the waste tax line takes the next
                            // number and later rows continue after it. The returned flag is not
                            // checked here.
                            OutPutDataIndswasteTax(objRec, strName, wkYMD, ref nRecNo, ref sr);
                        }
                    }
                }

                //ファイルを閉じる
                sr.Close();

                // Returns true even when no row passed the filter, leaving a header-only file.
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                return false;
            }
            finally
            {
                // Runs on success, on the early false return, and on exceptions, so both database
                // objects are closed on every path.
                ioAllFreeSql.close();
                ioAllFreeSql = null;
                ioMDepartment.close();
                ioMDepartment = null;
            }
        }
        /// <summary>
        /// ＣＳＶデータ作成メソッド
        /// </summary>
        /// <returns></returns>
        public Boolean OutPutDataIndswasteTax(Object[] objRec, string strName, DateTime dtYMD, ref int nNo, ref StreamWriter sr)
        {
            try
            {
                string wkOut = String.Empty;
                // Continues the caller's numbering. The increment goes back to OutPutData through
                // the ref parameter.
                wkOut = (nNo++).ToString();
                WriteData(sr, wkOut, false);
                wkOut = dtYMD.ToShortDateString();
                WriteData(sr, wkOut);
                // Debits the fourth account in s_FieldString and credits the same payable account
                // as the main line. The waste tax amount appears on both sides.
                WriteData(sr, s_FieldString[3]);
                WriteData(sr, "");
                WriteData(sr, "");
                wkOut = CommonMotions.cnvString(objRec[(int)GetData.DepartmentName]);
                WriteData(sr, wkOut);
                // Formatted with "0,0" like the main line, so 800 becomes "800" and 12000 becomes
                // "12,000".
                wkOut = CommonMotions.cnvLong(objRec[(int)GetData.IndswasteTax]).ToString("0,0");
                WriteData(sr, wkOut);
                WriteData(sr, "");
                WriteData(sr, s_FieldString[2]);
                WriteData(sr, strName);
                WriteData(sr, "");
                WriteData(sr, "");

                wkOut = CommonMotions.cnvLong(objRec[(int)GetData.IndswasteTax]).ToString("0,0");
                WriteData(sr, wkOut);
                WriteData(sr, "");
                // Uses the same summary column (FIELDNAME) as the row that produced this line.
                wkOut = CommonMotions.cnvString(objRec[(int)GetData.ConstructionName]);
                WriteData(sr, wkOut);
                WriteData(sr, "");
                WriteData(sr, "");
                WriteData(sr, "");
                WriteData(sr, "");
                WriteData(sr, "");
                WriteData(sr, "");
                sr.Write("\r\n");
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                // Any exception is logged and reported as false. The line may already be partly
                // written, because the writer is not rolled back.
                return false;
            }
        }
        /// <summary>
        /// ＣＳＶファイル保存メソッド
        /// </summary>
        /// <param name="sr">StreamWriter</param>
        /// <param name="writeData">保存データ</param>
        /// <param name="sep">セパレータ</param>
        private void WriteData(StreamWriter sr, string writeData, Boolean bSep = true)
        {
            try
            {
                // Callers pass false only for the first field of a line, so lines start without a
                // comma and every later field is preceded by exactly one.
                if (bSep == true)
                {
                    sr.Write(','); //取引 Noあるため-- 先頭カンマ削除 
                }

                // Every field, including the blanks and the comma-grouped amounts, passes through
                // EDQIfNeed before it is written.
                String writeString = ClsCommonOutput.EDQIfNeed(writeData);
                sr.Write(writeString);
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so a failed field does not stop the rest of the
                // line from being written.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
    }
}
