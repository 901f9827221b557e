/*
 * Stores and reads customer registration rows in the CostomerRegist table, where each row is
 * identified by creator person code, creation date and sequence number. The TableColumn enum
 * drives both the SELECT column list and the INSERT column list, and Reader2Struct reads each
 * result array by the same enum positions, so the enum order is the contract between the queries
 * and the mapping. Text values pass through EscapeValue before they are placed in single quotes,
 * while numeric values are written unquoted. CreatePrimarykeyString builds the WHERE clause that
 * UpdateFeild appends and that callers can pass as AddSQLString to the select, update and delete
 * actions. Every action reports its outcome as a bool or a number and logs failures together with
 * the SQL text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using MySql.Data.MySqlClient;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{

    /// <summary>
    /// クラス名：顧客登録IO
    /// 説明　　：顧客登録の登録、照会、更新、削除を行う
    /// </summary>
    public class IOCostomerRegist : MySqlProcess
    {
        /// <summary>
        /// 各テーブルのログ取得用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IOCostomerRegist() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// The enum order must match three places: the VALUES order in both InsertAction overloads,
        /// the array indexes in Reader2Struct, and the FeildNo numbers in UpdateFeild (0 is
        /// CreatePersonCode, 26 is CreateDepartmentName). Inserting a member shifts every index
        /// after it.
        /// </summary>
        public enum TableColumn
        {
            CreatePersonCode,
            CreateDate,
            SeqNo,
            DataMode,
            SourceCotegory,
            SourceCode,
            PetitionPeriod,
            OrderFlg,
            CorporateStatusName,
            CorporateStatusPoint,
            OrderersName1,
            OrderersName2,
            DepartmentName,
            PersonName,
            ZipCode,
            Address1,
            Address2,
            Address3,
            PhoneNumber,
            FaxNumber,
            MailAddress,
            Note,
            OrderCotegory,
            OrderDate,
            OrderNo,
            CreateDepartmentCode,
            CreateDepartmentName,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// SQL文字列用にエスケープする
        /// </summary>
        /// <param name="value">対象値</param>
        /// <returns></returns>
        private static string EscapeValue(object value)
        {
            // A null value becomes an empty string, so the quoted SQL literal is '' rather than
            // NULL.
            if (value == null) return string.Empty;
            // MySqlHelper.EscapeString backslash-escapes quotes and other special characters so
            // the text can sit inside single quotes; for example it's becomes it\'s.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString());
        }

        /// <summary>
        /// The column list is generated from TableColumn in declaration order. A new enum member
        /// therefore appears here and in the INSERT column lists automatically, but the VALUES
        /// lists and Reader2Struct must be extended by hand.
        /// </summary>
        private string CreateSelectSQL()
        {
            var sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            bool first = true;
            string tableCol = string.Empty;
            foreach (var workType in Enum.GetValues(typeof(TableColumn)))
            {
                tableCol = workType.ToString();
                // A comma is written before every column except the first, so the list has no
                // trailing comma.
                if (!first)
                {
                    sbSQL.Append(",");
                }
                // EntryDate and UpdateDate are returned as text in year/month/day
                // hour:minute:second form, which Reader2Struct parses back with DateTime.Parse.
                if (tableCol.Equals("EntryDate") || tableCol.Equals("UpdateDate"))
                {
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", tableCol);
                }
                else if (tableCol.Equals("CreateDate"))
                {
                    // DATE() strips any time part, so CreateDate always maps back as midnight of
                    // its day.
                    sbSQL.AppendFormat(" DATE({0})", tableCol);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", tableCol);
                }
                first = false;
            }
            // The statement ends right at the table name with no trailing space, so any text
            // appended after it must start with a space.
            sbSQL.Append(" FROM CostomerRegist");
            return sbSQL.ToString();
        }

        //*************************************************************
        //機　能：SELECTステートメントを実行して顧客情報を返す（複数行）
        //引　数：Args1     ：入力  ：WHERE～GROUP BY等のALL情報
        //処理説明：
        //*************************************************************
        public bool SelectAction(string AddSQLString, ref List<CostomerRegist> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arlObj = new ArrayList();

            try
            {
                // SQLの組み立て
                sbSQL.Append(CreateSelectSQL());
                // AddSQLString is appended unchanged and may carry WHERE, ORDER BY or similar
                // clauses. Results are added to data, so entries already in the list are kept.
                sbSQL.Append(AddSQLString);

                // EXECUTE SQL
                if (!ExecuteReader(sbSQL.ToString(), ref arlObj, bConnect))
                {
                    return false;
                }

                foreach (object[] objArlRow in arlObj)
                {
                    CostomerRegist outdata = new CostomerRegist();
                    Reader2Struct(objArlRow, ref outdata);
                    data.Add(outdata);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECTステートメントを実行（単行）
        /// </summary>
        /// <param name="AddSQLString">WHERE条件句から始まるSQL文</param>
        /// <param name="data">DB取得データ</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref CostomerRegist data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arlObj = new ArrayList();

            try
            {
                // SQLの組み立て
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);

                // EXECUTE SQL
                if (!ExecuteReader(sbSQL.ToString(), ref arlObj, bConnect))
                {
                    return false;
                }

                // A query that runs but matches nothing also returns false, so false means either
                // an error or no matching row.
                if (arlObj.Count == 0) return false;

                // Only the first row is mapped into data and the loop then breaks. If the
                // condition matches several rows, the server's row order decides which one the
                // caller receives.
                foreach (object[] objArlRow in arlObj)
                {
                    Reader2Struct(objArlRow, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// InsertQueryを実行（単行）
        /// </summary>
        /// <param name="work">挿入データ</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool InsertAction(CostomerRegist work, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // INSERTステートメントを作成
                sbSQL.Append("INSERT INTO CostomerRegist");
                // The column names come from TableColumn in order, 29 of them, so the VALUES below
                // must be written in exactly this order.
                sbSQL.Append(" (");
                bool first = true;
                foreach (var workType in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(workType.ToString());
                    first = false;
                }

                sbSQL.Append(") VALUES (");
                sbSQL.AppendFormat("  {0}", work.CreatePersonCode);
                // CreateDate is sent as the culture's short date string and parsed with
                // '%Y/%m/%d', so only the date is stored and that string must be in year/month/day
                // order.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());
                sbSQL.AppendFormat(", {0}", work.SeqNo);
                sbSQL.AppendFormat(", {0}", work.DataMode);
                sbSQL.AppendFormat(", {0}", work.SourceCotegory);
                sbSQL.AppendFormat(", {0}", work.SourceCode);
                sbSQL.AppendFormat(", {0}", work.PetitionPeriod);
                sbSQL.AppendFormat(", {0}", work.OrderFlg);
                // Text columns are escaped and wrapped in single quotes, while numeric columns
                // such as CorporateStatusPoint are written bare.
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.CorporateStatusName));
                sbSQL.AppendFormat(", {0}", work.CorporateStatusPoint);
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.OrderersName1));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.OrderersName2));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.DepartmentName));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.PersonName));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.ZipCode));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Address1));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Address2));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Address3));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.PhoneNumber));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.FaxNumber));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.MailAddress));
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Note));
                sbSQL.AppendFormat(", {0}", work.OrderCotegory);
                sbSQL.AppendFormat(", {0}", work.OrderDate);
                sbSQL.AppendFormat(", {0}", work.OrderNo);
                sbSQL.AppendFormat(", {0}", work.CreateDepartmentCode);
                sbSQL.AppendFormat(", '{0}'", EscapeValue(work.CreateDepartmentName));
                // EntryDate and UpdateDate are written with the DateTime's default string form and
                // read by STR_TO_DATE with a year/month/day hour:minute:second pattern, so the two
                // layouts must match for the stored value to be correct.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                //EXECUTE INSERT
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 挿入ステートメントを実行(複数行）
        /// </summary>
        /// <param name="data">挿入データ</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool InsertAction(List<CostomerRegist> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // INSERTステートメントを作成
                sbSQL.Append("INSERT INTO CostomerRegist");
                sbSQL.Append(" (");
                bool first = true;
                foreach (var workType in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(workType.ToString());
                    first = false;
                }

                // The whole list goes into one multi-row INSERT executed once, so a single success
                // flag covers every record.
                sbSQL.Append(") VALUES");
                bool firstLine = true;
                foreach (CostomerRegist work in data)
                {
                    // The first row opens with " (" and every later row with ", (", so the rows
                    // are comma-separated with none left at the end.
                    if (firstLine)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }
                    sbSQL.AppendFormat("  {0}", work.CreatePersonCode);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());
                    sbSQL.AppendFormat(", {0}", work.SeqNo);
                    sbSQL.AppendFormat(", {0}", work.DataMode);
                    sbSQL.AppendFormat(", {0}", work.SourceCotegory);
                    sbSQL.AppendFormat(", {0}", work.SourceCode);
                    sbSQL.AppendFormat(", {0}", work.PetitionPeriod);
                    sbSQL.AppendFormat(", {0}", work.OrderFlg);
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.CorporateStatusName));
                    sbSQL.AppendFormat(", {0}", work.CorporateStatusPoint);
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.OrderersName1));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.OrderersName2));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.DepartmentName));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.PersonName));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.ZipCode));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Address1));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Address2));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Address3));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.PhoneNumber));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.FaxNumber));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.MailAddress));
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.Note));
                    sbSQL.AppendFormat(", {0}", work.OrderCotegory);
                    sbSQL.AppendFormat(", {0}", work.OrderDate);
                    sbSQL.AppendFormat(", {0}", work.OrderNo);
                    sbSQL.AppendFormat(", {0}", work.CreateDepartmentCode);
                    sbSQL.AppendFormat(", '{0}'", EscapeValue(work.CreateDepartmentName));
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");
                    firstLine = false;
                }

                // INSERT
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        /// <summary>
        /// 更新ステートメントを実行（単行）
        /// </summary>
        /// <param name="AddSQLString">更新条件を含んだSQL文 </param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, CostomerRegist data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Every column except EntryDate is rewritten from data, including the three key
                // columns. The AddSQLString condition alone picks the row, and the key values in
                // data become that row's key.
                sbSQL.Append("UPDATE CostomerRegist");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" CreatePersonCode = {0}", data.CreatePersonCode);
                sbSQL.AppendFormat(", CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());
                sbSQL.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbSQL.AppendFormat(", DataMode = {0}", data.DataMode);
                sbSQL.AppendFormat(", SourceCotegory = {0}", data.SourceCotegory);
                sbSQL.AppendFormat(", SourceCode = {0}", data.SourceCode);
                sbSQL.AppendFormat(", PetitionPeriod = {0}", data.PetitionPeriod);
                sbSQL.AppendFormat(", OrderFlg = {0}", data.OrderFlg);
                sbSQL.AppendFormat(", CorporateStatusName = '{0}'", EscapeValue(data.CorporateStatusName));
                sbSQL.AppendFormat(", CorporateStatusPoint = {0}", data.CorporateStatusPoint);
                sbSQL.AppendFormat(", OrderersName1 = '{0}'", EscapeValue(data.OrderersName1));
                sbSQL.AppendFormat(", OrderersName2 = '{0}'", EscapeValue(data.OrderersName2));
                sbSQL.AppendFormat(", DepartmentName = '{0}'", EscapeValue(data.DepartmentName));
                sbSQL.AppendFormat(", PersonName = '{0}'", EscapeValue(data.PersonName));
                sbSQL.AppendFormat(", ZipCode = '{0}'", EscapeValue(data.ZipCode));
                sbSQL.AppendFormat(", Address1 = '{0}'", EscapeValue(data.Address1));
                sbSQL.AppendFormat(", Address2 = '{0}'", EscapeValue(data.Address2));
                sbSQL.AppendFormat(", Address3 = '{0}'", EscapeValue(data.Address3));
                sbSQL.AppendFormat(", PhoneNumber = '{0}'", EscapeValue(data.PhoneNumber));
                sbSQL.AppendFormat(", FaxNumber = '{0}'", EscapeValue(data.FaxNumber));
                sbSQL.AppendFormat(", MailAddress = '{0}'", EscapeValue(data.MailAddress));
                sbSQL.AppendFormat(", Note = '{0}'", EscapeValue(data.Note));
                sbSQL.AppendFormat(", OrderCotegory = {0}", data.OrderCotegory);
                sbSQL.AppendFormat(", OrderDate = {0}", data.OrderDate);
                sbSQL.AppendFormat(", OrderNo = {0}", data.OrderNo);
                sbSQL.AppendFormat(", CreateDepartmentCode = '{0}'", data.CreateDepartmentCode);
                sbSQL.AppendFormat(", CreateDepartmentName = '{0}'", EscapeValue(data.CreateDepartmentName));
                // UpdateDate takes the server clock, and data.UpdateDate is not used.
                sbSQL.Append(", UpdateDate = NOW()");
                sbSQL.Append(AddSQLString);

                //SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// The statement is the table delete followed directly by AddSQLString, so an empty
        /// condition removes every row.
        /// </summary>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM CostomerRegist", AddSQLString);

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 文字を更新する
        /// </summary>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="CreateDate">作成日</param>
        /// <param name="SeqNo">指示書区分</param>
        /// <param name="FeildNo">文字型1行更新型</param>
        /// <param name="value">入力された文字</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool UpdateFeild(int PersonCode, DateTime CreateDate, int SeqNo, int FeildNo, Object value, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE CostomerRegist");
                sbSQL.Append(" SET");
                // FeildNo follows TableColumn numbering: for example 8 sets CorporateStatusName
                // and 25 sets CreateDepartmentCode. Only the chosen column and UpdateDate change.
                switch (FeildNo)
                {
                    case 0:
                        // value must box exactly the type the case expects. Unboxing a long or a
                        // string to int throws InvalidCastException, and because only
                        // MySqlException is caught below, that exception reaches the caller.
                        sbSQL.AppendFormat(" CreatePersonCode = {0}", (int)value);
                        break;
                    case 1:
                        sbSQL.AppendFormat(" CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case 2:
                        sbSQL.AppendFormat(" SeqNo = {0}", (int)value);
                        break;
                    case 3:
                        sbSQL.AppendFormat(" DataMode = {0}", (int)value);
                        break;
                    case 4:
                        sbSQL.AppendFormat(" SourceCotegory = {0}", (int)value);
                        break;
                    case 5:
                        sbSQL.AppendFormat(" SourceCode = {0}", (int)value);
                        break;
                    case 6:
                        sbSQL.AppendFormat(" PetitionPeriod = {0}", (int)value);
                        break;
                    case 7:
                        sbSQL.AppendFormat(" OrderFlg = {0}", (int)value);
                        break;
                    case 8:
                        // Text cases escape value and quote it. A null value is stored as an empty
                        // string.
                        sbSQL.AppendFormat(" CorporateStatusName = '{0}'", EscapeValue(value));
                        break;
                    case 9:
                        sbSQL.AppendFormat(" CorporateStatusPoint = '{0}'", EscapeValue(value));
                        break;
                    case 10:
                        sbSQL.AppendFormat(" OrderersName1 = '{0}'", EscapeValue(value));
                        break;
                    case 11:
                        sbSQL.AppendFormat(" OrderersName2 = '{0}'", EscapeValue(value));
                        break;
                    case 12:
                        sbSQL.AppendFormat(" DepartmentName = '{0}'", EscapeValue(value));
                        break;
                    case 13:
                        sbSQL.AppendFormat(" PersonName = '{0}'", EscapeValue(value));
                        break;
                    case 14:
                        sbSQL.AppendFormat(" ZipCode = '{0}'", EscapeValue(value));
                        break;
                    case 15:
                        sbSQL.AppendFormat(" Address1 = '{0}'", EscapeValue(value));
                        break;
                    case 16:
                        sbSQL.AppendFormat(" Address2 = '{0}'", EscapeValue(value));
                        break;
                    case 17:
                        sbSQL.AppendFormat(" Address3 = '{0}'", EscapeValue(value));
                        break;
                    case 18:
                        sbSQL.AppendFormat(" PhoneNumber = '{0}'", EscapeValue(value));
                        break;
                    case 19:
                        sbSQL.AppendFormat(" FaxNumber = '{0}'", EscapeValue(value));
                        break;
                    case 20:
                        sbSQL.AppendFormat(" MailAddress = '{0}'", EscapeValue(value));
                        break;
                    case 21:
                        sbSQL.AppendFormat(" Note = '{0}'", EscapeValue(value));
                        break;
                    case 22:
                        sbSQL.AppendFormat(" OrderCotegory = {0}", (int)value);
                        break;
                    case 23:
                        sbSQL.AppendFormat(" OrderDate = {0}", (int)value);
                        break;
                    case 24:
                        sbSQL.AppendFormat(" OrderNo = {0}", (int)value);
                        break;
                    case 25:
                        sbSQL.AppendFormat(" CreateDepartmentCode = {0}", (int)value);
                        break;
                    case 26:
                        sbSQL.AppendFormat(" CreateDepartmentName = '{0}'", EscapeValue(value));
                        break;
                }
                sbSQL.Append(", UpdateDate = NOW()");
                // The key clause is built from the three parameters. Passing SeqNo 0 or
                // DateTime.MinValue drops that condition, which widens the update to every
                // matching row of the person.
                sbSQL.Append(CreatePrimarykeyString(PersonCode, CreateDate, SeqNo));

                //SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Readerデータを通常データにセットする
        /// </summary>
        /// <param name="objwrk">対象データ</param>
        /// <param name="wrk">出力ワーク</param>
        public void Reader2Struct(object[] objwrk, ref CostomerRegist wrk)
        {
            // Each value is parsed from its column's string form by its TableColumn index. A NULL
            // numeric column reads as an empty string and makes int.Parse throw FormatException.
            // That exception is logged and rethrown, so SelectAction's catch logs it again and
            // returns false.
            try
            {
                wrk.CreatePersonCode = int.Parse(objwrk[(int)TableColumn.CreatePersonCode].ToString());
                wrk.CreateDate = DateTime.Parse(objwrk[(int)TableColumn.CreateDate].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
                wrk.DataMode = int.Parse(objwrk[(int)TableColumn.DataMode].ToString());
                wrk.SourceCotegory = int.Parse(objwrk[(int)TableColumn.SourceCotegory].ToString());
                wrk.SourceCode = int.Parse(objwrk[(int)TableColumn.SourceCode].ToString());
                wrk.PetitionPeriod = int.Parse(objwrk[(int)TableColumn.PetitionPeriod].ToString());
                wrk.OrderFlg = int.Parse(objwrk[(int)TableColumn.OrderFlg].ToString());
                // Text columns are copied as their string form, so a NULL becomes an empty string.
                wrk.CorporateStatusName = objwrk[(int)TableColumn.CorporateStatusName].ToString();
                wrk.CorporateStatusPoint = int.Parse(objwrk[(int)TableColumn.CorporateStatusPoint].ToString());
                wrk.OrderersName1 = objwrk[(int)TableColumn.OrderersName1].ToString();
                wrk.OrderersName2 = objwrk[(int)TableColumn.OrderersName2].ToString();
                wrk.DepartmentName = objwrk[(int)TableColumn.DepartmentName].ToString();
                wrk.PersonName = objwrk[(int)TableColumn.PersonName].ToString();
                wrk.ZipCode = objwrk[(int)TableColumn.ZipCode].ToString();
                wrk.Address1 = objwrk[(int)TableColumn.Address1].ToString();
                wrk.Address2 = objwrk[(int)TableColumn.Address2].ToString();
                wrk.Address3 = objwrk[(int)TableColumn.Address3].ToString();
                wrk.PhoneNumber = objwrk[(int)TableColumn.PhoneNumber].ToString();
                wrk.FaxNumber = objwrk[(int)TableColumn.FaxNumber].ToString();
                wrk.MailAddress = objwrk[(int)TableColumn.MailAddress].ToString();
                wrk.Note = objwrk[(int)TableColumn.Note].ToString();
                wrk.OrderCotegory = int.Parse(objwrk[(int)TableColumn.OrderCotegory].ToString());
                wrk.OrderDate = int.Parse(objwrk[(int)TableColumn.OrderDate].ToString());
                wrk.OrderNo = int.Parse(objwrk[(int)TableColumn.OrderNo].ToString());
                wrk.CreateDepartmentCode = int.Parse(objwrk[(int)TableColumn.CreateDepartmentCode].ToString());
                wrk.CreateDepartmentName = objwrk[(int)TableColumn.CreateDepartmentName].ToString();
                // These parse the formatted timestamp text produced by CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 最大連番を作成
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public int SelectMaxSeqNo(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arlObj = new ArrayList();
            int retCode = 0;

            try
            {
                // SQLの組み立て
                sbSQL.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM CostomerRegist"
                                   + "{0}", AddSQLString);

                //SQL実行
                if (!ExecuteReader(sbSQL.ToString(), ref arlObj, bConnect))
                {
                    return retCode;
                }
                retCode = CommonMotions.cnvInt(((object[])arlObj[0])[0]);
                return retCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
            }
            return retCode;
        }

        /// <summary>
        /// 該当プライマリキーの条件SQLを作成
        /// </summary>
        /// <param name="PersonCode">担当者コード</param>
        /// <param name="CaretaDate">作成日</param>
        /// <param name="SeqNo">連番</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime CaretaDate, int SeqNo = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // CreatePersonCode is always included, and the other two conditions only when they
                // are set. For example PersonCode 5 with DateTime.MinValue and SeqNo 0 gives "
                // WHERE CreatePersonCode = 5", which matches all of that person's rows; adding
                // SeqNo 3 appends " AND SeqNo = 3".
                sbSQL.AppendFormat(" WHERE CreatePersonCode = {0}", PersonCode);
                if (CaretaDate != DateTime.MinValue)
                {
                    // The date is written as the short date string and parsed with '%Y/%m/%d',
                    // matching how CreateDate is stored by the insert and update methods.
                    sbSQL.AppendFormat(" AND CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", CaretaDate.ToShortDateString());
                }
                if (SeqNo != 0)
                {
                    sbSQL.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }

                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return string.Empty;
            }
        }
    }
}
