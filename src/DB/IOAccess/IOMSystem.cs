/*
 * Reads and writes the SystemMaster table through MySqlProcess by building SQL text by hand. The
 * SystemColumn enum sets the column order: CreateSelectSQL and both InsertAction overloads list
 * columns in enum order, and Reader2Struct reads each returned row by enum ordinal, so the SELECT
 * list and the row array line up. Callers pass filter text, such as the result of
 * CreatePrimarykeyString, which is appended verbatim after the table name or SET list. String
 * values go through EscapeValue and are wrapped in single quotes. Each public operation catches
 * its own exceptions and logs them, and callers see failure as false, an empty string or zero
 * rather than as a thrown exception.
 */
#region using
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;

using log4net;

using ProcessManagement.DB.MySql;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
#endregion

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// システムマスター　データ操作
    /// </summary>
    public class IOMSystem : MySqlProcess
    {
        /// <summary>
        /// テーブル列挙(管理テーブル)
        /// </summary>
        public enum SystemColumn : int
        {
            /// <summary>
            /// Ordinals double as column positions. CreateSelectSQL and the insert column lists
            /// walk the members in declaration order, Reader2Struct indexes each row array by (int)
            /// member, and UpdateFeild switches on the same numbers. SystemCode is 0, CompanyName1
            /// is 1 and OperationFlg is 28, for 31 members in all. Inserting or reordering a member
            /// shifts every later index, so the hand-written VALUES lists and Reader2Struct must
            /// change in step.
            /// </summary>
            SystemCode = 0,
            CompanyName1,
            CompanyName2,
            CEOName,
            CEOPositionName,
            ZipCode,
            Address1,
            Address2,
            Address3,
            PhoneNumber,
            FaxNumber,
            HomePageURL,
            ConsumptionTax,
            CooperationRate,
            StatutoryWelfareRate,
            FuelPrice,
            AreaDistance,
            ExcelSavePath,
            BusinessPeriod,
            ConstrYear,
            BusinessBeginDate,
            ConstrBeginDate,
            BusinessCompDate,
            ConstrCompDate,
            ConstructionNoBase,
            SloganString1,
            SloganString2,
            SloganString3,
            OperationFlg,

            /// <summary>
            /// The two timestamp columns come last, at ordinals 29 and 30. Neither UPDATE builder
            /// writes EntryDate, and both set UpdateDate with NOW().
            /// </summary>
            ENTRYDATE,
            UPDATEDATE,
        }

        #region Log

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Hands the connection string held by the DBCommon singleton to MySqlProcess, whose
        /// ExecuteReader and ExecuteNonQuery every query method here goes through.
        /// </summary>
        public IOMSystem() : base(DBCommon.Instance.DBConnectString)
        {
        }

        #region Privateメソッド

        /// <summary>
        /// Select文作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // SQLステートメント
            StringBuilder sbSql = new StringBuilder();

            // 項目
            sbSql.Append("SELECT");

            // bComma is true only before the first column, so commas go between names and never
            // before the first. The text builds up as SELECT SystemCode, CompanyName1, and so on.
            bool bComma = true;
            string strwrk = string.Empty;
            // Enum.GetValues returns the members in ascending value order, which here is
            // declaration order, so the selected columns land at the positions Reader2Struct
            // reads.
            foreach (var col in Enum.GetValues(typeof(SystemColumn)))
            {
                strwrk = col.ToString();
                if (!bComma)
                {
                    sbSql.Append(",");
                }
                if (strwrk.Equals("EntryDate") || strwrk.Equals("UpdateDate"))
                {
                    sbSql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strwrk);
                }
                else
                {
                    sbSql.AppendFormat(" {0}", strwrk);
                }

                bComma = false;
            }
            // テーブル
            sbSql.Append(" FROM SystemMaster");

            // The statement ends at the table name with no trailing space or WHERE. With the
            // filter " Where SystemCode = 1" appended, it reads ... FROM SystemMaster Where
            // SystemCode = 1.
            return sbSql.ToString();
        }

        /// <summary>
        /// SQL文字列エスケープ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeValue(string value)
        {
            // A null string becomes an empty string, so a null property is stored as '' rather
            // than as SQL NULL.
            if (value == null)
            {
                return string.Empty;
            }
            // EscapeString escapes quote and backslash characters but adds no surrounding quotes.
            // Every caller writes those itself around the placeholder.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        #region Publicメソッド
        /// <summary>
        /// Select文実行
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<SystemMaster> data, bool bConnect = true)
        {
            // SQLステートメント
            StringBuilder sbSql = new StringBuilder();
            // リーダー
            ArrayList reader = new ArrayList();

            // Rows are appended to the caller's list, which is not cleared first. data must
            // therefore be non-null, and any entries already in it stay.
            try
            {
                // SELECT文作成
                sbSql.Append(CreateSelectSQL());
                // AddSQLString is concatenated with no separator after "FROM SystemMaster", so it
                // must start with a space, as CreatePrimarykeyString's output does. It may carry
                // WHERE, ORDER BY or other trailing clauses, and an empty string selects every
                // row.
                sbSql.Append(AddSQLString);

                // 実行
                if (!ExecuteReader(sbSql.ToString(), ref reader, bConnect))
                {
                    // A failed query returns false before anything is added to data.
                    return false;
                }

                // Each row arrives as an object[] whose positions follow the SELECT list, that is,
                // SystemColumn order.
                foreach (object[] objwrk in reader)
                {
                    SystemMaster wrk = new SystemMaster();
                    // Reader2Struct logs and swallows its own conversion errors. A row whose
                    // parsing fails part way is still added, with only the fields before the
                    // failure filled in.
                    Reader2Struct(objwrk, ref wrk);

                    data.Add(wrk);
                }

                // Returns true whenever the query ran, even if it matched no rows and the list is
                // unchanged.
                return true;
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                // The log line includes the SQL text built so far, so it shows the attempted
                // statement even when the exception came from ExecuteReader.
                return false;
            }
        }

        /// <summary>
        /// Select文実行
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref SystemMaster data, bool bConnect = true)
        {
            // SQLステートメント
            StringBuilder sbSql = new StringBuilder();
            // リーダー
            ArrayList reader = new ArrayList();

            // Fills the caller's existing object from the first matching row. Unlike the list
            // overload, an empty result counts as failure here.
            try
            {
                // SELECT文作成
                sbSql.Append(CreateSelectSQL());
                sbSql.Append(AddSQLString);

                // 実行
                if (!ExecuteReader(sbSql.ToString(), ref reader, bConnect))
                {
                    return false;
                }

                // 取得できない
                if (reader.Count == 0)
                {
                    // A false return here means no row matched. By the return value alone, callers
                    // cannot tell this from a query error, and data is left untouched in both
                    // cases.
                    return false;
                }

                foreach (object[] objwrk in reader)
                {
                    Reader2Struct(objwrk, ref data);

                    // Only the first row is read. If the filter matches several rows, the rest are
                    // ignored and data holds whichever one the server returned first.
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Insert文実行
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(SystemMaster data, bool bConnect = true)
        {
            // SQLステートメント
            StringBuilder sbInsert = new StringBuilder();

            // The column list is generated from SystemColumn, while the VALUES list below is
            // written out by hand. Both must name the same 31 columns in the same order.
            try
            {
                // INSERT文作成
                sbInsert.Append("INSERT INTO SystemMaster");
                sbInsert.Append("(");

                bool bComma = true;
                foreach (var col in Enum.GetValues(typeof(SystemColumn)))
                {
                    if (!bComma)
                    {
                        sbInsert.Append(", ");
                    }
                    sbInsert.Append(col.ToString());

                    bComma = false;
                }
                // At this point the text reads INSERT INTO SystemMaster(SystemCode, CompanyName1,
                // ..., UPDATEDATE) VALUES (, and each following line adds one value in enum order.
                sbInsert.Append(") VALUES (");
                // Numeric fields go in unquoted through their default ToString. Text fields are
                // escaped and single-quoted.
                sbInsert.AppendFormat("  {0}", data.SystemCode);
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.CompanyName1));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.CompanyName2));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.CEOName));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.CEOPositionName));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.ZipCode));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.Address1));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.Address2));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.Address3));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.PhoneNumber));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.FaxNumber));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.HomePageURL));
                sbInsert.AppendFormat(", {0}", data.ConsumptionTax);
                sbInsert.AppendFormat(", {0}", data.CooperationRate);
                sbInsert.AppendFormat(", {0}", data.StatutoryWelfareRate);
                sbInsert.AppendFormat(", {0}", data.FuelPrice);
                sbInsert.AppendFormat(", {0}", data.AreaDistance);
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.ExcelSavePath));
                sbInsert.AppendFormat(", {0}", data.BusinessPeriod);
                sbInsert.AppendFormat(", {0}", data.ConstrYear);
                // Dates are sent as ToShortDateString text inside DATE(), so only the date part is
                // passed, and that text must be in a form MySQL's DATE() can read.
                sbInsert.AppendFormat(",DATE('{0}')", data.BusinessBeginDate.ToShortDateString());
                sbInsert.AppendFormat(",DATE('{0}')", data.ConstrBeginDate.ToShortDateString());
                sbInsert.AppendFormat(",DATE('{0}')", data.BusinessCompDate.ToShortDateString());
                sbInsert.AppendFormat(",DATE('{0}')", data.ConstrCompDate.ToShortDateString());
                sbInsert.AppendFormat(", {0}", data.ConstructionNoBase);
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.SloganString1));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.SloganString2));
                sbInsert.AppendFormat(",'{0}'", EscapeValue(data.SloganString3));
                sbInsert.AppendFormat(", {0}", data.OperationFlg);
                // EntryDate and UpdateDate are written with their default ToString and parsed by
                // STR_TO_DATE with '%Y/%m/%d %H:%i:%s'. Their text must therefore be
                // year/month/day hour:minute:second with slashes and colons for the values to
                // convert.
                sbInsert.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbInsert.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sbInsert.Append(")");

                // 実行
                if (!ExecuteNonQuery(sbInsert.ToString(), bConnect))
                {
                    // Only success or failure of the statement is reported; no affected-row count
                    // comes back.
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbInsert.ToString());
                return false;
            }
        }

        /// <summary>
        /// Insert文実行 (複数行)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(List<SystemMaster> data, bool bConnect = true)
        {
            // SQLステートメント
            StringBuilder sbInsert = new StringBuilder();
            // Writes all rows in one INSERT with several VALUES tuples. The statement is sent
            // once, and a single ExecuteNonQuery result decides the outcome for the whole batch.
            try
            {
                bool bComma = true;

                // INSERT文作成
                sbInsert.Append("INSERT INTO SystemMaster");
                // フィールド
                sbInsert.Append(" (");
                foreach (var col in Enum.GetValues(typeof(SystemColumn)))
                {
                    if (!bComma)
                    {
                        sbInsert.Append(", ");
                    }
                    sbInsert.Append(col.ToString());

                    bComma = false;
                }
                // The column list above is built exactly as in the single-row overload, and bComma
                // is then reset for reuse on the tuples.
                sbInsert.Append(") VALUES");

                // VALUES句
                bComma = true;
                // bComma is true until the first tuple is written, so tuples are joined as (...),
                // (...). With an empty list the statement ends at VALUES with no tuple and is
                // still sent to ExecuteNonQuery.
                foreach (var inputdetail in data)
                {
                    if (bComma)
                    {
                        sbInsert.Append(" (");
                    }
                    else
                    {
                        sbInsert.Append(", (");
                    }

                    // Values follow the same order and quoting as in the single-row overload.
                    sbInsert.AppendFormat("  {0}", inputdetail.SystemCode);
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.CompanyName1));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.CompanyName2));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.CEOName));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.CEOPositionName));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.ZipCode));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.Address1));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.Address2));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.Address3));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.PhoneNumber));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.FaxNumber));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.HomePageURL));
                    sbInsert.AppendFormat(", {0}", inputdetail.ConsumptionTax);
                    sbInsert.AppendFormat(", {0}", inputdetail.CooperationRate);
                    sbInsert.AppendFormat(", {0}", inputdetail.StatutoryWelfareRate);
                    sbInsert.AppendFormat(", {0}", inputdetail.FuelPrice);
                    sbInsert.AppendFormat(", {0}", inputdetail.AreaDistance);
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.ExcelSavePath));
                    sbInsert.AppendFormat(", {0}", inputdetail.BusinessPeriod);
                    sbInsert.AppendFormat(", {0}", inputdetail.ConstrYear);
                    // In this overload the four DateTime values go into DATE() through their
                    // default ToString, time part included, rather than through ToShortDateString.
                    sbInsert.AppendFormat(",DATE('{0}')", inputdetail.BusinessBeginDate);
                    sbInsert.AppendFormat(",DATE('{0}')", inputdetail.ConstrBeginDate);
                    sbInsert.AppendFormat(",DATE('{0}')", inputdetail.BusinessCompDate);
                    sbInsert.AppendFormat(",DATE('{0}')", inputdetail.ConstrCompDate);
                    sbInsert.AppendFormat(", {0}", inputdetail.ConstructionNoBase);
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.SloganString1));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.SloganString2));
                    sbInsert.AppendFormat(",'{0}'", EscapeValue(inputdetail.SloganString3));
                    sbInsert.AppendFormat(", {0}", inputdetail.OperationFlg);
                    sbInsert.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", inputdetail.EntryDate);
                    sbInsert.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", inputdetail.UpdateDate);
                    sbInsert.Append(")");

                    // From here on every tuple is preceded by a comma.
                    bComma = false;
                }

                // 実行
                if (!ExecuteNonQuery(sbInsert.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbInsert.ToString());
                return false;
            }
        }

        /// <summary>
        /// Update文発行  All
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, SystemMaster data, bool bConnect = true)
        {
            // SQLステートメント
            StringBuilder sbUpdate = new StringBuilder();

            // Rewrites every column of the rows matched by AddSQLString from data.
            try
            {
                // UPDATE文作成
                sbUpdate.Append("UPDATE SystemMaster");
                sbUpdate.Append(" SET");
                // SystemCode is also assigned, so passing a code different from the one the filter
                // selects renumbers the matched row.
                sbUpdate.AppendFormat("  SystemCode = {0}", data.SystemCode);
                sbUpdate.AppendFormat(", CompanyName1 = '{0}'", EscapeValue(data.CompanyName1));
                sbUpdate.AppendFormat(", CompanyName2 = '{0}'", EscapeValue(data.CompanyName2));
                sbUpdate.AppendFormat(", CEOName = '{0}'", EscapeValue(data.CEOName));
                sbUpdate.AppendFormat(", CEOPositionName = '{0}'", EscapeValue(data.CEOPositionName));
                sbUpdate.AppendFormat(", ZipCode = '{0}'", EscapeValue(data.ZipCode));
                sbUpdate.AppendFormat(", Address1 = '{0}'", EscapeValue(data.Address1));
                sbUpdate.AppendFormat(", Address2 = '{0}'", EscapeValue(data.Address2));
                sbUpdate.AppendFormat(", Address3 = '{0}'", EscapeValue(data.Address3));
                sbUpdate.AppendFormat(", PhoneNumber = '{0}'", EscapeValue(data.PhoneNumber));
                sbUpdate.AppendFormat(", FaxNumber = '{0}'", EscapeValue(data.FaxNumber));
                sbUpdate.AppendFormat(", HomePageURL = '{0}'", EscapeValue(data.HomePageURL));
                sbUpdate.AppendFormat(", ConsumptionTax = {0}", data.ConsumptionTax);
                sbUpdate.AppendFormat(", CooperationRate = {0}", data.CooperationRate);
                sbUpdate.AppendFormat(", StatutoryWelfareRate = {0}", data.StatutoryWelfareRate);
                sbUpdate.AppendFormat(", FuelPrice = {0}", data.FuelPrice);
                sbUpdate.AppendFormat(", AreaDistance = {0}", data.AreaDistance);
                sbUpdate.AppendFormat(", ExcelSavePath = '{0}'", EscapeValue(data.ExcelSavePath));
                sbUpdate.AppendFormat(", BusinessPeriod = {0}", data.BusinessPeriod);
                sbUpdate.AppendFormat(", ConstrYear = {0}", data.ConstrYear);
                sbUpdate.AppendFormat(", BusinessBeginDate = DATE('{0}')", data.BusinessBeginDate.ToShortDateString());
                sbUpdate.AppendFormat(", ConstrBeginDate = DATE('{0}')", data.ConstrBeginDate.ToShortDateString());
                sbUpdate.AppendFormat(", BusinessCompDate = DATE('{0}')", data.BusinessCompDate.ToShortDateString());
                sbUpdate.AppendFormat(", ConstrCompDate = DATE('{0}')", data.ConstrCompDate.ToShortDateString());
                sbUpdate.AppendFormat(", ConstructionNoBase = {0}", data.ConstructionNoBase);
                sbUpdate.AppendFormat(", SloganString1 = '{0}'", EscapeValue(data.SloganString1));
                sbUpdate.AppendFormat(", SloganString2 = '{0}'", EscapeValue(data.SloganString2));
                sbUpdate.AppendFormat(", SloganString3 = '{0}'", EscapeValue(data.SloganString3));
                sbUpdate.AppendFormat(", OperationFlg = {0}", data.OperationFlg);
                // UpdateDate takes the server's NOW() rather than data.UpdateDate, and EntryDate
                // keeps its stored value.
                sbUpdate.Append(", UpdateDate = NOW()");
                // AddSQLString is the whole WHERE clause with its leading space, for example the
                // result of CreatePrimarykeyString. An empty string updates every row in the
                // table.
                sbUpdate.Append(AddSQLString);

                // 実行
                if (!ExecuteNonQuery(sbUpdate.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbUpdate.ToString());
                return false;
            }
        }

        /// <summary>
        /// Update文発行  Feild
        /// </summary>
        /// <param name="SystemCode"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool UpdateFeild(int SystemCode, int FeildNo, object value, bool bConnect = true)
        {
            // SQLステートメント
            StringBuilder sbUpdate = new StringBuilder();

            // Updates one column, picked by FeildNo as a SystemColumn ordinal, on the row whose
            // SystemCode equals the SystemCode argument, and stamps UpdateDate.
            try
            {
                // UPDATE文作成
                sbUpdate.Append("UPDATE SystemMaster");
                sbUpdate.Append(" SET");
                // value is unboxed to the type each case expects: int for codes, periods, years
                // and the flag; decimal for the five rate and price fields; DateTime for the four
                // date fields. Text fields use ToString and escaping. A boxed value of any other
                // type, such as a double for ConsumptionTax, throws InvalidCastException, which
                // the catch turns into false.
                switch (FeildNo)
                {
                    case (int)SystemColumn.SystemCode:
                        // The WHERE below still uses the SystemCode argument, so this case moves
                        // the matched row to the new code.
                        sbUpdate.AppendFormat(" SystemCode = {0}", ((int)value).ToString());

                        break;
                    case (int)SystemColumn.CompanyName1:
                        // A null value throws on ToString before EscapeValue's null check is
                        // reached, and the method returns false from the catch.
                        sbUpdate.AppendFormat(" CompanyName1 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.CompanyName2:
                        sbUpdate.AppendFormat(" CompanyName2 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.CEOName:
                        sbUpdate.AppendFormat(" CeoName = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.CEOPositionName:
                        sbUpdate.AppendFormat(" CEOPositionName = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.ZipCode:
                        sbUpdate.AppendFormat(" ZipCode = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.Address1:
                        sbUpdate.AppendFormat(" Address1 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.Address2:
                        sbUpdate.AppendFormat(" Address2 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.Address3:
                        sbUpdate.AppendFormat(" Address3 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.PhoneNumber:
                        sbUpdate.AppendFormat(" PhoneNumber = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.FaxNumber:
                        sbUpdate.AppendFormat(" FaxNumber = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.HomePageURL:
                        sbUpdate.AppendFormat(" HomePageURL = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.ConsumptionTax:
                        sbUpdate.AppendFormat(" ConsumptionTax = {0}", ((decimal)value).ToString());

                        break;
                    case (int)SystemColumn.CooperationRate:
                        sbUpdate.AppendFormat(" CooperationRate = {0}", ((decimal)value).ToString());

                        break;
                    case (int)SystemColumn.StatutoryWelfareRate:
                        sbUpdate.AppendFormat(" StatutoryWelfareRate = {0}", ((decimal)value).ToString());

                        break;
                    case (int)SystemColumn.FuelPrice:
                        sbUpdate.AppendFormat(" FuelPrice = {0}", ((decimal)value).ToString());

                        break;
                    case (int)SystemColumn.AreaDistance:
                        sbUpdate.AppendFormat(" AreaDistance = {0}", ((decimal)value).ToString());

                        break;
                    case (int)SystemColumn.ExcelSavePath:
                        sbUpdate.AppendFormat(" ExcelSavePath = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.BusinessPeriod:
                        sbUpdate.AppendFormat(" BusinessPeriod = {0}", ((int)value).ToString());

                        break;
                    case (int)SystemColumn.ConstrYear:
                        sbUpdate.AppendFormat(" ConstrYear = {0}", ((int)value).ToString());

                        break;
                    case (int)SystemColumn.BusinessBeginDate:
                        // The short date text is parsed with '%Y/%m/%d', so it must be
                        // year/month/day separated by slashes for STR_TO_DATE to convert it.
                        sbUpdate.AppendFormat(" BusinessBeginDate = STR_TO_DATE('{0}', '%Y/%m/%d')", ((DateTime)value).ToShortDateString());

                        break;
                    case (int)SystemColumn.ConstrBeginDate:
                        sbUpdate.AppendFormat(" ConstrBeginDate = STR_TO_DATE('{0}', '%Y/%m/%d')", ((DateTime)value).ToShortDateString());

                        break;
                    case (int)SystemColumn.BusinessCompDate:
                        sbUpdate.AppendFormat(" BusinessCompDate = STR_TO_DATE('{0}', '%Y/%m/%d')", ((DateTime)value).ToShortDateString());

                        break;
                    case (int)SystemColumn.ConstrCompDate:
                        sbUpdate.AppendFormat(" ConstrCompDate = STR_TO_DATE('{0}', '%Y/%m/%d')", ((DateTime)value).ToShortDateString());

                        break;
                    case (int)SystemColumn.ConstructionNoBase:
                        sbUpdate.AppendFormat(" ConstructionNoBase = {0}", ((int)value).ToString());

                        break;
                    case (int)SystemColumn.SloganString1:
                        sbUpdate.AppendFormat(" SloganString1 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.SloganString2:
                        sbUpdate.AppendFormat(" SloganString2 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.SloganString3:
                        sbUpdate.AppendFormat(" SloganString3 = '{0}'", EscapeValue(value.ToString()));

                        break;
                    case (int)SystemColumn.OperationFlg:
                        sbUpdate.AppendFormat(" OperationFlg = {0}", ((int)value).ToString());

                        break;
                }

                // Appended after the case text. With FeildNo 6 and SystemCode 7, the statement
                // reads UPDATE SystemMaster SET Address1 = '...', UpdateDate = NOW() Where
                // SystemCode = 7.
                sbUpdate.Append(", UpdateDate = NOW()");
                // The row is chosen by the SystemCode argument, not by value, even when the column
                // being set is SystemCode.
                sbUpdate.AppendFormat(" Where SystemCode = {0}", SystemCode);

                // 実行
                if (!ExecuteNonQuery(sbUpdate.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbUpdate.ToString());
                return false;
            }
        }

        /// <summary>
        /// Delete文実行
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbDelete = new StringBuilder();

            try
            {
                // AddSQLString follows the table name directly and must start with a space. An
                // empty string deletes every row.
                sbDelete.AppendFormat("DELETE FROM SystemMaster{0}", AddSQLString);

                // 実行
                if (!ExecuteNonQuery(sbDelete.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbDelete.ToString());
                return false;
            }
        }

        /// <summary>
        /// reader Struct変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref SystemMaster wrk)
        {
            // Copies one row array into wrk by SystemColumn ordinal, so the array must come from
            // the SELECT built by CreateSelectSQL or list its columns in the same order. Text
            // columns take ToString, counts, years and the flag use int.Parse, rates use
            // CommonMotions.cnvDouble and dates use DateTime.Parse.
            try
            {
                // Assignments run in order, and an exception stops the rest, leaving wrk with the
                // fields set so far. The error is only logged, so the caller gets no signal that
                // the copy was incomplete.
                wrk.SystemCode = int.Parse(objwrk[(int)SystemColumn.SystemCode].ToString());
                wrk.CompanyName1 = objwrk[(int)SystemColumn.CompanyName1].ToString();
                wrk.CompanyName2 = objwrk[(int)SystemColumn.CompanyName2].ToString();
                wrk.CEOName = objwrk[(int)SystemColumn.CEOName].ToString();
                wrk.CEOPositionName = objwrk[(int)SystemColumn.CEOPositionName].ToString();
                wrk.ZipCode = objwrk[(int)SystemColumn.ZipCode].ToString();
                wrk.Address1 = objwrk[(int)SystemColumn.Address1].ToString();
                wrk.Address2 = objwrk[(int)SystemColumn.Address2].ToString();
                wrk.Address3 = objwrk[(int)SystemColumn.Address3].ToString();
                wrk.PhoneNumber = objwrk[(int)SystemColumn.PhoneNumber].ToString();
                wrk.FaxNumber = objwrk[(int)SystemColumn.FaxNumber].ToString();
                wrk.HomePageURL = objwrk[(int)SystemColumn.HomePageURL].ToString();
                // The five rate and price fields are converted with cnvDouble on the raw value
                // instead of a Parse call on its text.
                wrk.ConsumptionTax = CommonMotions.cnvDouble(objwrk[(int)SystemColumn.ConsumptionTax]);
                wrk.CooperationRate = CommonMotions.cnvDouble(objwrk[(int)SystemColumn.CooperationRate]);
                wrk.StatutoryWelfareRate = CommonMotions.cnvDouble(objwrk[(int)SystemColumn.StatutoryWelfareRate]);
                wrk.FuelPrice = CommonMotions.cnvDouble(objwrk[(int)SystemColumn.FuelPrice]);
                wrk.AreaDistance = CommonMotions.cnvDouble(objwrk[(int)SystemColumn.AreaDistance]);
                wrk.ExcelSavePath = objwrk[(int)SystemColumn.ExcelSavePath].ToString();
                wrk.BusinessPeriod = int.Parse(objwrk[(int)SystemColumn.BusinessPeriod].ToString());
                wrk.ConstrYear = int.Parse(objwrk[(int)SystemColumn.ConstrYear].ToString());
                wrk.BusinessBeginDate = DateTime.Parse(objwrk[(int)SystemColumn.BusinessBeginDate].ToString());
                wrk.ConstrBeginDate = DateTime.Parse(objwrk[(int)SystemColumn.ConstrBeginDate].ToString());
                wrk.BusinessCompDate = DateTime.Parse(objwrk[(int)SystemColumn.BusinessCompDate].ToString());
                wrk.ConstrCompDate = DateTime.Parse(objwrk[(int)SystemColumn.ConstrCompDate].ToString());
                wrk.ConstructionNoBase = int.Parse(objwrk[(int)SystemColumn.ConstructionNoBase].ToString());
                wrk.SloganString1 = objwrk[(int)SystemColumn.SloganString1].ToString();
                wrk.SloganString2 = objwrk[(int)SystemColumn.SloganString2].ToString();
                wrk.SloganString3 = objwrk[(int)SystemColumn.SloganString3].ToString();
                wrk.OperationFlg = int.Parse(objwrk[(int)SystemColumn.OperationFlg].ToString());
                // The timestamps are read at ordinals 29 and 30 and parsed with DateTime.Parse
                // from whatever text the reader returned.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)SystemColumn.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)SystemColumn.UPDATEDATE].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // ログ
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }

        /// <summary>
        /// where文作成
        /// </summary>
        /// <param name="SystemCode"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int SystemCode)
        {
            var sbWhere = new StringBuilder();

            try
            {
                // The leading space lets the result be appended straight after "FROM SystemMaster"
                // or an UPDATE's SET list. SystemCode 3 gives " Where SystemCode = 3".
                sbWhere.AppendFormat(" Where SystemCode = {0}", SystemCode);

                return sbWhere.ToString();
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbWhere.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// システムコード最大値取得
        /// </summary>
        public int SelectMaxSystemCodeCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            // リーダー
            ArrayList reader = new ArrayList();
            // ans stays 0 unless a row is parsed, so a failed query, an exception and an empty
            // table all yield 0.
            int ans = 0;

            try
            {
                // SELECT文作成
                sbSql.AppendFormat("SELECT IFNULL(MAX(SystemCode), 0) FROM SystemMaster{0}", AddSQLString);
                // 実行
                if (!ExecuteReader(sbSql.ToString(), ref reader, bConnect))
                {
                    // A failed query returns 0, the same value an empty table gives.
                    return ans;
                }

                // IFNULL(MAX(...), 0) returns one row; if more came back, the last one would win.
                // With codes 1, 2 and 5 the result is 5, and with no rows matching AddSQLString it
                // is 0.
                foreach (object[] objwrk in reader)
                {
                    // A value whose text is "null" maps to 0. Any other text goes through
                    // int.Parse, and a parse failure is logged while ans keeps its earlier value.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        ans = 0;
                    }
                    else
                    {
                        ans = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // ログ
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
            }

            // The count is returned whether or not an error was logged; callers cannot tell
            // failure from a real 0.
            return ans;
        }
        #endregion
        #endregion
    }
}
