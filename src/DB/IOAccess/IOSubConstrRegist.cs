/*
 * Reads and writes rows of the MySQL table SubConstrRegist by building SQL text by hand and
 * running it through the inherited ExecuteReader and ExecuteNonQuery. The TableColumn enum fixes
 * one column order that the rest of the class depends on. CreateSelectSQL and both insert methods
 * emit column names in that order, Reader2Struct reads row cells by the same positions, and
 * UpdateFeild picks a column by its integer value. Callers pass WHERE clauses as raw text
 * (AddSQLString) or build one with CreatePrimarykeyString. Every public operation catches
 * exceptions, logs them with the SQL text, and reports failure by returning false or zero instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using log4net;
using System.Reflection;

using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 下請会社登録テーブルの入出力
    /// IOSubConstrRegist
    /// </summary>
    public class IOSubConstrRegist : MySqlProcess
    {
        /// <summary>ロガーの作成</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Declaration order is the column order of the table as this class uses it. Reordering or
        /// inserting a member shifts the cell indexes in Reader2Struct, the value order in both
        /// inserts, and the FeildNo numbers that UpdateFeild callers pass in.
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Pinning the first member to 0 gives the members the ordinals 0 to 27, so UpdateDate
            /// is 27 and is read from objwrk[27] in Reader2Struct.
            /// </summary>
            PersonCode = 0,
            CreateDate,
            SeqNo,
            DataMode,
            SourceCode,
            PetitionPeriod,
            CorporateStatusName,
            CorporateStatusPoint,
            CompanyName,
            CEOPositionName,
            CEOName,
            ContactPersonName,
            ZipCode,
            Address1,
            Address2,
            Address3,
            CellPhoneNumber,
            MailAddress,
            PhoneNumber,
            FaxNumber,
            JapaneseSyllabary,
            StartDate,
            Note,
            labourKind,
            OrderDate,
            OrderNo,
            EntryDate,
            UpdateDate,
        }

        /// <summary>
        /// Every instance opens its connection with the shared connection string held by
        /// DBCommon.Instance.
        /// </summary>
        public IOSubConstrRegist()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SQL文字列用エスケープ
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>エスケープ後文字列</returns>
        private static string EscapeText(string value)
        {
            // A null text field is stored as an empty quoted string (''), not as SQL NULL, by
            // every method that writes text columns.
            if (value == null)
            {
                return string.Empty;
            }
            // MySqlHelper.EscapeString escapes quote and backslash characters so the value can be
            // placed between the single quotes the callers add around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// SELECT句作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT");

            // The flag adds a comma before every column except the first, so the list has no
            // leading or trailing separator.
            bool first = true;
            string val = string.Empty;
            foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
            {
                val = column.ToString();
                if (!first)
                {
                    sql.Append(",");
                }
                // The two timestamp columns are returned as text with time of day and the two date
                // columns as date-only text, so Reader2Struct receives strings and parses them
                // back with DateTime.Parse.
                if (val.Equals("EntryDate") || val.Equals("UpdateDate"))
                {
                    sql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", val);
                }
                else if (val.Equals("CreateDate") || val.Equals("StartDate"))
                {
                    sql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", val);
                }
                else
                {
                    sql.AppendFormat(" {0}", val);
                }
                first = false;
            }

            // The statement ends right after the table name with no trailing space, so any
            // appended clause must begin with its own space, as the output of
            // CreatePrimarykeyString does (" WHERE PersonCode = 5").
            sql.Append(" FROM SubConstrRegist");

            return sql.ToString();
        }

        /// <summary>
        /// 取得処理
        /// </summary>
        /// <param name="AddSQLString">Where以下のSQL</param>
        /// <param name="data">データ格納用リスト</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public bool SelectAction(string AddSQLString, ref List<SubConstrRegist> data, bool bConnect = true)
        {
            StringBuilder cmdText = new StringBuilder();
            // ExecuteReader fills this list with one object[] per row, in the column order of the
            // SELECT list.
            ArrayList arrySubConstrRegist = new ArrayList();

            try
            {
                cmdText.Append(CreateSelectSQL());
                // The caller's text is appended unchanged; an empty string selects every row of
                // the table.
                cmdText.Append(AddSQLString);

                // When the base reader reports failure, the caller's list is left exactly as it
                // was passed in.
                if (!ExecuteReader(cmdText.ToString(), ref arrySubConstrRegist, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list, which is not cleared first, so entries
                // it already held stay in front of the new ones.
                foreach (var item in arrySubConstrRegist)
                {
                    // 取得値クラス⇒構造体へ
                    SubConstrRegist wrk = new SubConstrRegist();
                    // Reader2Struct logs and swallows its own parse errors, so a row that fails
                    // part way is still added with only the fields assigned before the failing
                    // cell.
                    Reader2Struct((object[])item, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log line includes the full SQL text, so a failing WHERE clause can be seen
                // in the log.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
                return false;
            }
        }

        /// <summary>
        /// 取得処理
        /// </summary>
        /// <param name="AddSQLString">Where以下のSQL</param>
        /// <param name="data">データ格納用リスト</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public bool SelectAction(string AddSQLString, ref SubConstrRegist data, bool bConnect = true)
        {
            // This overload fills a single record and is meant for lookups by key, such as a WHERE
            // clause built by CreatePrimarykeyString.
            StringBuilder cmdText = new StringBuilder();
            ArrayList arrySubConstrRegist = new ArrayList();

            try
            {
                cmdText.Append(CreateSelectSQL());
                cmdText.Append(AddSQLString);

                if (!ExecuteReader(cmdText.ToString(), ref arrySubConstrRegist, bConnect))
                {
                    return false;
                }

                // An empty result also returns false and leaves data untouched, so false means
                // either "not found" or "query failed".
                if (arrySubConstrRegist.Count == 0)
                {
                    return false;
                }

                // Only the first row is mapped; the break skips any further rows, so with a
                // non-unique WHERE clause the row returned depends on the order the server gives.
                foreach (var item in arrySubConstrRegist)
                {
                    Reader2Struct((object[])item, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());

                return false;
            }
        }

        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public bool InsertAction(SubConstrRegist data, bool bConnect = true)
        {
            StringBuilder cmdText = new StringBuilder();

            try
            {
                cmdText.Append("INSERT INTO SubConstrRegist");
                cmdText.Append("(");
                bool first = true;
                // Column names come from TableColumn, so the value list below must follow exactly
                // the same order and count (28 values).
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        cmdText.Append(", ");
                    }
                    cmdText.Append(column.ToString());
                    first = false;
                }
                cmdText.Append(") VALUES (");
                // Numeric fields are written unquoted, using their default string conversion.
                cmdText.AppendFormat("  {0}", data.PersonCode);
                // STR_TO_DATE parses with '%Y/%m/%d', so this depends on the current culture's
                // short date pattern giving year, month and day separated by slashes.
                cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());
                cmdText.AppendFormat(", {0}", data.SeqNo);
                cmdText.AppendFormat(", {0}", data.DataMode);
                cmdText.AppendFormat(", {0}", data.SourceCode);
                cmdText.AppendFormat(", {0}", data.PetitionPeriod);
                cmdText.AppendFormat(", '{0}'", EscapeText(data.CorporateStatusName));
                cmdText.AppendFormat(", {0}", data.CorporateStatusPoint);
                cmdText.AppendFormat(", '{0}'", EscapeText(data.CompanyName));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.CEOPositionName));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.CEOName));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.ContactPersonName));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.ZipCode));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.Address1));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.Address2));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.Address3));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.CellPhoneNumber));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.MailAddress));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.PhoneNumber));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.FaxNumber));
                cmdText.AppendFormat(", '{0}'", EscapeText(data.JapaneseSyllabary));
                // StartDate follows the same date-only conversion as CreateDate and so has the
                // same culture requirement.
                cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                cmdText.AppendFormat(", '{0}'", EscapeText(data.Note));
                cmdText.AppendFormat(", {0} ", data.labourKind);
                cmdText.AppendFormat(", {0}", data.OrderDate);
                cmdText.AppendFormat(", {0}", data.OrderNo);
                // EntryDate and UpdateDate are written with their default string conversion and
                // parsed with a date-and-time pattern, so that conversion must give year/month/day
                // hour:minute:second for the server to read them.
                cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                cmdText.Append(")");

                // The result of the base call is passed back unchanged; exceptions are logged
                // below and also produce false.
                if (!ExecuteNonQuery(cmdText.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
                return false;
            }
        }
        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public bool InsertAction(List<SubConstrRegist> data, bool bConnect = true)
        {
            // All records go into one multi-row INSERT statement, so the server receives a single
            // command instead of one per record.
            StringBuilder cmdText = new StringBuilder();

            try
            {
                bool first = true;

                cmdText.Append("INSERT INTO SubConstrRegist");
                cmdText.Append(" (");
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        cmdText.Append(", ");
                    }
                    cmdText.Append(column.ToString());
                    first = false;
                }
                // The column list is built once and shared by every value tuple that follows.
                cmdText.Append(") VALUES");

                // The flag is reused here so that every tuple except the first is preceded by a
                // comma.
                first = true;
                foreach (SubConstrRegist item in data)
                {
                    if (first)
                    {
                        cmdText.Append(" (");
                    }
                    else
                    {
                        cmdText.Append(", (");            
                    }
                    cmdText.AppendFormat("  {0}", item.PersonCode);
                    cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", item.CreateDate.ToShortDateString());
                    cmdText.AppendFormat(", {0}", item.SeqNo);
                    cmdText.AppendFormat(", {0}", item.DataMode);
                    cmdText.AppendFormat(", {0}", item.SourceCode);
                    cmdText.AppendFormat(", {0}", item.PetitionPeriod);
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.CorporateStatusName));
                    cmdText.AppendFormat(", {0}", item.CorporateStatusPoint);
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.CompanyName));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.CEOPositionName));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.CEOName));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.ContactPersonName));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.ZipCode));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.Address1));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.Address2));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.Address3));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.CellPhoneNumber));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.MailAddress));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.PhoneNumber));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.FaxNumber));
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.JapaneseSyllabary));
                    cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", item.StartDate.ToShortDateString());
                    cmdText.AppendFormat(", '{0}'", EscapeText(item.Note));
                    // The explicit ToString gives the same text as the implicit conversion in the
                    // single-record insert.
                    cmdText.AppendFormat(", {0} ", item.labourKind.ToString());
                    cmdText.AppendFormat(", {0}", item.OrderDate);
                    cmdText.AppendFormat(", {0}", item.OrderNo);
                    cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.EntryDate);
                    cmdText.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", item.UpdateDate);
                    cmdText.Append(")");
                    first = false;
                }

                if (!ExecuteNonQuery(cmdText.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString">Where以下のSQL</param>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public bool UpdateAction(string AddSQLString, SubConstrRegist data, bool bConnect = true)
        {
            // Every column except EntryDate is rewritten from data, so the original entry
            // timestamp is kept, while UpdateDate is set by the server clock rather than taken
            // from data.
            StringBuilder cmdText = new StringBuilder();

            try
            {
                cmdText.Append("UPDATE SubConstrRegist");
                cmdText.Append(" SET");
                // Key columns are assigned too, so a record whose key fields differ from the WHERE
                // clause moves that row to a new key.
                cmdText.AppendFormat("  PersonCode = {0}", data.PersonCode);
                cmdText.AppendFormat(", CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());
                cmdText.AppendFormat(", SeqNo = {0}", data.SeqNo);
                cmdText.AppendFormat(", DataMode = {0}", data.DataMode);
                cmdText.AppendFormat(", SourceCode = {0}", data.SourceCode);
                cmdText.AppendFormat(", PetitionPeriod = {0}", data.PetitionPeriod);
                cmdText.AppendFormat(", CorporateStatusName = '{0}'", EscapeText(data.CorporateStatusName));
                cmdText.AppendFormat(", CorporateStatusPoint = {0}", data.CorporateStatusPoint);
                cmdText.AppendFormat(", CompanyName = '{0}'", EscapeText(data.CompanyName));
                cmdText.AppendFormat(", CEOPositionName = '{0}'", EscapeText(data.CEOPositionName));
                cmdText.AppendFormat(", CEOName = '{0}'", EscapeText(data.CEOName));
                cmdText.AppendFormat(", ContactPersonName = '{0}'", EscapeText(data.ContactPersonName));
                cmdText.AppendFormat(", ZipCode = '{0}'", EscapeText(data.ZipCode));
                cmdText.AppendFormat(", Address1 = '{0}'", EscapeText(data.Address1));
                cmdText.AppendFormat(", Address2 = '{0}'", EscapeText(data.Address2));
                cmdText.AppendFormat(", Address3 = '{0}'", EscapeText(data.Address3));
                cmdText.AppendFormat(", CellPhoneNumber = '{0}'", EscapeText(data.CellPhoneNumber));
                cmdText.AppendFormat(", MailAddress = '{0}'", EscapeText(data.MailAddress));
                cmdText.AppendFormat(", PhoneNumber = '{0}'", EscapeText(data.PhoneNumber));
                cmdText.AppendFormat(", FaxNumber = '{0}'", EscapeText(data.FaxNumber));
                cmdText.AppendFormat(", JapaneseSyllabary = '{0}'", EscapeText(data.JapaneseSyllabary));
                cmdText.AppendFormat(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                cmdText.AppendFormat(", Note = '{0}'", EscapeText(data.Note));
                cmdText.AppendFormat(", labourKind = {0}", data.labourKind);
                cmdText.AppendFormat(", OrderDate = {0}", data.OrderDate);
                cmdText.AppendFormat(", OrderNo = {0}", data.OrderNo);
                // NOW() is evaluated on the database server, so the stored time follows the server
                // clock, not the client's.
                cmdText.Append(", UpdateDate = NOW()");
                // The caller's clause is appended directly and must start with a space; an empty
                // string applies the update to every row in the table.
                cmdText.Append(AddSQLString);

                if (!ExecuteNonQuery(cmdText.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
                return false;
            }
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString">Where以下のSQL</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder cmdText = new StringBuilder();

            try
            {
                // The WHERE text is concatenated straight after the table name, so it needs a
                // leading space; an empty string deletes all rows.
                cmdText.AppendFormat("{0}{1}", "DELETE FROM SubConstrRegist", AddSQLString);

                if (!ExecuteNonQuery(cmdText.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
                return false;
            }
        }

        /// <summary>
        /// XX項目更新
        /// </summary>
        /// <param name="PersonCode">スタッフコード</param>
        /// <param name="CreateDate">作成日付</param>
        /// <param name="SeqNo">枝番</param>
        /// <param name="FeildNo">更新項目位置</param>
        /// <param name="value">更新データ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public bool UpdateFeild
            (int PersonCode, DateTime CreateDate, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            // Updates one column, chosen by its TableColumn ordinal, of the rows that match the
            // given key values, and stamps UpdateDate with the server time.
            StringBuilder cmdText = new StringBuilder();
            try
            {
                cmdText.Append("UPDATE SubConstrRegist");
                cmdText.Append(" SET");
                // Each case unboxes value to a fixed type: int for numeric columns and DateTime
                // for the two date columns. A value boxed as any other type (for example a long)
                // throws InvalidCastException, which is caught below and gives false.
                switch (FeildNo)
                {
                    // Changing a key column here moves the row to its new key, because the WHERE
                    // clause below is still built from the old PersonCode, CreateDate and SeqNo
                    // arguments.
                    case (int)TableColumn.PersonCode:
                        cmdText.AppendFormat("  PersonCode = {0}", (int)value);
                        break;
                    case (int)TableColumn.CreateDate:
                        cmdText.AppendFormat(" CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.SeqNo:
                        cmdText.AppendFormat(" SeqNo = {0}", (int)value);
                        break;
                    case (int)TableColumn.DataMode:
                        cmdText.AppendFormat(" DataMode = {0}", (int)value);
                        break;

                    case (int)TableColumn.SourceCode:
                        cmdText.AppendFormat(" SourceCode = {0}", (int)value);
                        break;

                    case (int)TableColumn.PetitionPeriod:
                        cmdText.AppendFormat(" PetitionPeriod = {0}", (int)value);
                        break;

                    case (int)TableColumn.CorporateStatusName:
                        // Text columns accept any object through ToString, but a null value throws
                        // NullReferenceException and the method returns false.
                        cmdText.AppendFormat(" CorporateStatusName = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.CorporateStatusPoint:
                        cmdText.AppendFormat(" CorporateStatusPoint = {0}", (int)value);
                        break;

                    case (int)TableColumn.CompanyName:
                        cmdText.AppendFormat(" CompanyName = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.CEOPositionName:
                        cmdText.AppendFormat(" CEOPositionName = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.CEOName:
                        cmdText.AppendFormat(" CEOName = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.ContactPersonName:
                        cmdText.AppendFormat(" ContactPersonName = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.ZipCode:
                        cmdText.AppendFormat(" ZipCode = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.Address1:
                        cmdText.AppendFormat(" Address1 = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.Address2:
                        cmdText.AppendFormat(" Address2 = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.Address3:
                        cmdText.AppendFormat(" Address3 = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.CellPhoneNumber:
                        cmdText.AppendFormat(" CellPhoneNumber = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.MailAddress:
                        cmdText.AppendFormat(" MailAddress = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.PhoneNumber:
                        cmdText.AppendFormat(" PhoneNumber = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.FaxNumber:
                        cmdText.AppendFormat(" FaxNumber = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.JapaneseSyllabary:
                        cmdText.AppendFormat(" JapaneseSyllabary = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.StartDate:
                        cmdText.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;

                    case (int)TableColumn.Note:
                        cmdText.AppendFormat(" Note = '{0}'", EscapeText(value.ToString()));
                        break;

                    case (int)TableColumn.labourKind:
                        cmdText.AppendFormat(" labourKind = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.OrderDate:
                        cmdText.AppendFormat(" OrderDate = {0}", ((int)value));
                        break;

                    case (int)TableColumn.OrderNo:
                        cmdText.AppendFormat(" OrderNo = {0}", ((int)value).ToString());
                        break;

                    default:
                        break;
                }
                cmdText.Append(", UpdateDate = NOW()");
                // CreatePrimarykeyString leaves out CreateDate when it is DateTime.MinValue and
                // SeqNo when it is 0, so passing those values updates every matching row of the
                // person, not a single record.
                cmdText.Append(CreatePrimarykeyString(PersonCode, CreateDate, SeqNo));

                if (!ExecuteNonQuery(cmdText.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
                return false;
            }
        }

        /// <summary>
        /// 取得データ⇒構造体へ変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref SubConstrRegist wrk)
        {
            // Cell positions are the TableColumn ordinals produced by CreateSelectSQL. Numbers are
            // read by parsing each cell's text, and dates by parsing the formatted strings the
            // SELECT returns.
            try
            {
                wrk.PersonCode          = Int32.Parse(objwrk[0].ToString());
                // DateTime.Parse uses the current culture, so it must accept the slash-separated
                // year/month/day text produced by DATE_FORMAT in the SELECT.
                wrk.CreateDate          = DateTime.Parse(objwrk[1].ToString());
                wrk.SeqNo               = Int32.Parse(objwrk[2].ToString());

                wrk.DataMode            = Int32.Parse(objwrk[3].ToString());
                wrk.SourceCode          = Int32.Parse(objwrk[4].ToString());
                wrk.PetitionPeriod      = Int32.Parse(objwrk[5].ToString());

                // Text columns are copied as the cell's string form; a cell whose string form is
                // empty gives an empty field rather than null.
                wrk.CorporateStatusName = objwrk[6].ToString();
                wrk.CorporateStatusPoint= Int32.Parse(objwrk[7].ToString());
                wrk.CompanyName         = objwrk[8].ToString();
                wrk.CEOPositionName     = objwrk[9].ToString();
                wrk.CEOName             = objwrk[10].ToString();
                wrk.ContactPersonName   = objwrk[11].ToString();
                wrk.ZipCode             = objwrk[12].ToString();
                wrk.Address1            = objwrk[13].ToString();
                wrk.Address2            = objwrk[14].ToString();
                wrk.Address3            = objwrk[15].ToString();
                wrk.CellPhoneNumber     = objwrk[16].ToString();
                wrk.MailAddress         = objwrk[17].ToString();
                wrk.PhoneNumber         = objwrk[18].ToString();
                wrk.FaxNumber           = objwrk[19].ToString();
                wrk.JapaneseSyllabary   = objwrk[20].ToString();
                // If StartDate's cell text is empty, DateTime.Parse throws here; PersonCode
                // through Note keep their new values and the fields after this one keep whatever
                // wrk held before.
                wrk.StartDate           = DateTime.Parse(objwrk[21].ToString());
                wrk.Note                = objwrk[22].ToString();
                wrk.labourKind          = Int32.Parse(objwrk[23].ToString());
                wrk.OrderDate           = Int32.Parse(objwrk[24].ToString());
                wrk.OrderNo             = Int32.Parse(objwrk[25].ToString());
                wrk.EntryDate           = DateTime.Parse(objwrk[26].ToString());
                wrk.UpdateDate          = DateTime.Parse(objwrk[27].ToString());
                
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, and the method returns nothing, so callers
                // cannot tell a fully mapped record from a partially mapped one.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// 最大枝番
        /// </summary>
        /// <param name="AddSQLString">Where以下のSQL</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>最大枝番</returns>
        public int SelectMaxSeqNoCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the highest SeqNo that matches the clause, or 0 when there is no match, the
            // query fails or an exception occurs; a result of 0 does not tell these cases apart.
            StringBuilder cmdText = new StringBuilder();
            ArrayList arrySubConstrRegist = new ArrayList();
            int ret = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives over no rows into 0, and unlike the other
                // methods a space is added before the clause, so " WHERE PersonCode = 5" and
                // "WHERE PersonCode = 5" both work.
                cmdText.AppendFormat("{0} {1}", "SELECT IFNULL(MAX(SeqNo), 0) FROM SubConstrRegist", AddSQLString);

                if (!ExecuteReader(cmdText.ToString(), ref arrySubConstrRegist, bConnect))
                {
                    return ret;
                }

                // An aggregate with no GROUP BY returns one row, so the loop runs once; with more
                // rows ret would keep the value of the last one.
                foreach (object[] item in arrySubConstrRegist)
                {
                    // A cell whose text is exactly "null" counts as 0; any other text must parse
                    // as Int32, otherwise the exception path returns the value ret held before.
                    if (item[0].ToString().Equals("null"))
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = Int32.Parse(item[0].ToString());
                    }
                }


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
            }
            return ret;
        }

        /// <summary>
        /// プライマリキー作成用文字列
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="CaretaDate">作成日付（指定なければ非表示）</param>
        /// <param name="SeqNo">枝番（指定なければ非表示）</param>
        /// <param name="Alias">テーブル別名</param>
        /// <returns></returns>
        public string CreatePrimarykeyString
            (int PersonCode, DateTime CaretaDate, int SeqNo = 0, string Alias = "")
        {
            // Builds a WHERE clause that starts with a space, so it can be appended directly to
            // the statements above (UpdateFeild uses it, and it can be passed as AddSQLString).
            StringBuilder cmdText = new StringBuilder();
            try
            {
                string AliasName = string.Empty;
                // A non-empty alias prefixes every column, e.g. Alias "a" gives " WHERE
                // a.PersonCode = 5"; this lets the clause be used in a query that joins this table
                // under an alias.
                if (Alias.Length != 0)
                {
                    AliasName = string.Format("{0}.", Alias);
                }

                // PersonCode is always part of the clause; the other two key parts are optional.
                cmdText.AppendFormat(" WHERE {0}PersonCode = {1}", AliasName, PersonCode);
                // DateTime.MinValue means "no date given": (5, DateTime.MinValue) gives only "
                // WHERE PersonCode = 5", which matches every row of that person.
                if (CaretaDate != DateTime.MinValue)
                {
                    cmdText.AppendFormat(" AND {0}CreateDate = STR_TO_DATE('{1}','%Y/%m/%d')", AliasName, CaretaDate.ToShortDateString());
                }

                // SeqNo 0 is the "not given" value, so a row whose SeqNo is really 0 cannot be
                // chosen on its own; (5, d, 3) adds " AND SeqNo = 3" after the date condition.
                if (SeqNo != 0)
                {
                    cmdText.AppendFormat(" AND {0}SeqNo = {1}", AliasName, SeqNo);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, cmdText.ToString());
            }
            // If an exception is caught, whatever had been built up to that point is returned.
            return cmdText.ToString();
        }
    }
}
