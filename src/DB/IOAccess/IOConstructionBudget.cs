/*
 * Maps rows of the ConstructionBudget table to and from ConstructionBudget objects by building SQL
 * text and passing it to the ExecuteReader and ExecuteNonQuery methods inherited from
 * MySqlProcess. A read runs CreateSelectSQL, appends the caller's condition text, and lets
 * ExecuteReader fill a list of object arrays. Reader2Struct then copies each array into an object
 * using the positions in TableColumn. Inserts take their column names from TableColumn and their
 * values from the object in the same order, so the enum, the SELECT list and the value lists must
 * stay aligned. Every public action catches its own exceptions, logs the SQL built so far and
 * returns false; only Reader2Struct rethrows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// The constructor passes the connection string from DBCommon.Instance to the base class, so
    /// every instance uses the same database, and each action forwards its bConnect flag unchanged
    /// to the base execution methods.
    /// </summary>
    public class IOConstructionBudget : MySqlProcess
    {
        //ログコントローラ
        private static readonly ILog logger =
                LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブル列名
        /// </summary>
        public enum TableColumn : int
        {
            /// <summary>
            /// Each value is the zero-based position of its column in the SELECT list and, by its
            /// name, the column name written into INSERT. UpdateFeild also uses these numbers as
            /// field numbers. Reordering members here without changing CreateSelectSQL shifts every
            /// field that Reader2Struct reads.
            /// </summary>
            ConstructionCode = 0,
            CreatorCode = 1,
            CreatorName = 2,
            CreatorCosts = 3,
            AssistantCode = 4,
            AssistantName = 5,
            AssistantCosts = 6,
            InstructorCode = 7,
            InstructorName = 8,
            InstructorCosts = 9,
            /// <summary>
            /// CreateDate, ConstructionStart and ConstructionEnd hold only a date. CreateSelectSQL
            /// returns them as year/month/day text.
            /// </summary>
            CreateDate = 10,
            ConstructionTimes = 11,
            ConstructionStart = 12,
            ConstructionEnd = 13,
            InstructorTimes = 14,
            SalaryFlg = 15,
            SalaryDays = 16,
            A_SalaryFlg = 17,
            A_SalaryDays = 18,
            I_SalaryFlg = 19,
            I_SalaryDays = 20,
            OrdersDecisionPrice = 21,
            /// <summary>
            /// EntryDate and UpdateDate keep the time of day as well. Inserts write both from the
            /// object, while updates set UpdateDate from the server clock.
            /// </summary>
            EntryDate = 22,
            UpdateDate = 23,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOConstructionBudget()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 文字列値をSQL用にエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeText(string value)
        {
            // A null value stays null. AppendFormat renders a null argument as an empty string, so
            // a null name is stored as empty quotes.
            if (value == null)
            {
                return null;
            }
            // MySqlHelper.EscapeString escapes quote and backslash characters, so the value can
            // sit inside the single quotes that the callers wrap around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// SELECT文をテキストを作成する
        /// </summary>
        /// <returns>SQLテキスト</returns>
        private string CreateSelectSQL()
        {
            // SQL格納用変数
            StringBuilder sbSQL = new StringBuilder();

            //SELECT句を作成
            sbSQL.Append("SELECT");
            // This column order decides the position of each value in the row arrays that
            // Reader2Struct indexes through TableColumn.
            sbSQL.Append(" ConstructionCode");
            sbSQL.Append(", CreatorCode");
            sbSQL.Append(", CreatorName");
            sbSQL.Append(", CreatorCosts");
            sbSQL.Append(", AssistantCode");
            sbSQL.Append(", AssistantName");
            sbSQL.Append(", AssistantCosts");
            sbSQL.Append(", InstructorCode");
            sbSQL.Append(", InstructorName");
            sbSQL.Append(", InstructorCosts");
            // DATE_FORMAT turns the date into year/month/day text, which Reader2Struct parses back
            // with DateTime.Parse.
            sbSQL.Append(", DATE_FORMAT(CreateDate, '%Y/%m/%d')");
            sbSQL.Append(", ConstructionTimes");
            sbSQL.Append(", DATE_FORMAT(ConstructionStart, '%Y/%m/%d')");
            sbSQL.Append(", DATE_FORMAT(ConstructionEnd, '%Y/%m/%d')");
            sbSQL.Append(", InstructorTimes");
            sbSQL.Append(", SalaryFlg");
            sbSQL.Append(", SalaryDays");
            sbSQL.Append(", A_SalaryFlg");
            sbSQL.Append(", A_SalaryDays");
            sbSQL.Append(", I_SalaryFlg");
            sbSQL.Append(", I_SalaryDays");
            sbSQL.Append(", OrdersDecisionPrice");
            // The entry and update stamps also keep hours, minutes and seconds in 24-hour form.
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No WHERE or ORDER BY is added here. Callers append their condition directly after
            // the table name, so that text must begin with a space.
            sbSQL.Append(" FROM ConstructionBudget");
            return sbSQL.ToString();
        }

        /// <summary>
        /// SELECT
        /// </summary>
        /// <param name="AddSQLString">検索条件</param>
        /// <param name="data">検索結果セット</param>
        /// <param name="bConnect">コネクト状態</param>
        /// <returns>true(成功)、false(異常)</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionBudget> data, bool bConnect = true)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();
            // ExecuteReader fills this list with one object array per row, in the SELECT column
            // order.
            ArrayList readers = new ArrayList();

            try
            {
                sbSQL.Append(this.CreateSelectSQL());
                // AddSQLString is appended unchanged and carries the WHERE or ORDER clause. An
                // empty string selects every row.
                sbSQL.Append(AddSQLString);

                // When the base query reports failure, the method returns false before touching
                // data.
                if (this.ExecuteReader(sbSQL.ToString(), ref readers, bConnect) == false)
                {
                    return false;
                }

                // Rows are added to the caller's list without clearing it first, so results pile
                // up if the same list is reused. A null list throws on the first row, and the
                // catch below turns that into false.
                foreach (Object[] objwrk in readers)
                {
                    ConstructionBudget wrk = new ConstructionBudget();
                    // Reader2Struct rethrows when a value does not parse, so this method returns
                    // false. Any rows already added stay in the list.
                    this.Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log carries the SQL text built so far. That text is empty if the failure
                // happened before the first append.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT
        /// </summary>
        /// <param name="AddSQLString">検索条件</param>
        /// <param name="data">検索結果セット</param>
        /// <param name="bConnect">コネクト状態</param>
        /// <returns>true(成功)、false(異常)</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionBudget data, bool bConnect = true)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readers = new ArrayList();

            try
            {
                sbSQL.Append(this.CreateSelectSQL());
                sbSQL.Append(AddSQLString);

                if (this.ExecuteReader(sbSQL.ToString(), ref readers, bConnect) == false)
                {
                    return false;
                }
                // An empty result counts as failure, so callers can treat the return value as
                // "found". In that case data keeps whatever it held before.
                if(readers.Count == 0)
                {
                    return false;
                }
                // Only the first row is copied and the loop stops, so when several rows match, the
                // caller's ORDER BY decides which one is returned.
                foreach (Object[] objwrk in readers)
                {
                    this.Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT
        /// </summary>
        /// <param name="work">挿入レコード</param>
        /// <param name="bConnect">コネクト状態</param>
        /// <returns>true(成功)、false(異常)</returns>
        public bool InsertAction(ConstructionBudget work, bool bConnect = true)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // flg is true only before the first column name, so a comma is placed between
                // names but not before the first.
                bool flg = true;

                sbSQL.Append("INSERT INTO ConstructionBudget");
                sbSQL.Append(" (");
                // Enum.GetValues returns the members in ascending numeric order, so the column
                // list runs from TableColumn 0 to 23, matching the order of the values below.
                foreach (TableColumn ResultVal in Enum.GetValues(typeof(TableColumn)))
                {
                    if (flg == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(ResultVal.ToString());
                    flg = false;
                }
                sbSQL.Append(") VALUES (");
                // Numeric fields are written unquoted using their default ToString. Text fields
                // are quoted after passing through EscapeText.
                sbSQL.AppendFormat("  {0}", work.ConstructionCode);
                sbSQL.AppendFormat(", {0}", work.CreatorCode);
                sbSQL.AppendFormat(",'{0}'", EscapeText(work.CreatorName));
                sbSQL.AppendFormat(", {0}", work.CreatorCosts);
                sbSQL.AppendFormat(", {0}", work.AssistantCode);
                sbSQL.AppendFormat(",'{0}'", EscapeText(work.AssistantName));
                sbSQL.AppendFormat(", {0}", work.AssistantCosts);
                sbSQL.AppendFormat(", {0}", work.InstructorCode);
                sbSQL.AppendFormat(",'{0}'", EscapeText(work.InstructorName));
                sbSQL.AppendFormat(", {0}", work.InstructorCosts);
                // Date-only fields are formatted with ToShortDateString and converted by
                // STR_TO_DATE with a year/month/day pattern. The conversion gives the intended
                // date only when the text comes out in that shape.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());
                sbSQL.AppendFormat(", {0}", work.ConstructionTimes);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionStart.ToShortDateString());
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionEnd.ToShortDateString());
                sbSQL.AppendFormat(", {0}", work.InstructorTimes);
                sbSQL.AppendFormat(", {0}", work.SalaryFlg);
                sbSQL.AppendFormat(", {0}", work.SalaryDays);
                sbSQL.AppendFormat(", {0}", work.A_SalaryFlg);
                sbSQL.AppendFormat(", {0}", work.A_SalaryDays);
                sbSQL.AppendFormat(", {0}", work.I_SalaryFlg);
                sbSQL.AppendFormat(", {0}", work.I_SalaryDays);
                sbSQL.AppendFormat(", {0}", work.OrdersDecisionPrice);
                // EntryDate and UpdateDate use the DateTime's default string form and a pattern
                // that includes the time. Both stamps come from the object, not from the server
                // clock.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                // One statement inserts one row, and the result of ExecuteNonQuery is returned
                // directly.
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT
        /// </summary>
        /// <param name="data">挿入レコード</param>
        /// <param name="bConnect">コネクト状態</param>
        /// <returns>true(成功)、false(異常)</returns>
        public bool InsertAction(List<ConstructionBudget> data, bool bConnect = true)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool flg = true;

                sbSQL.Append("INSERT INTO ConstructionBudget");
                sbSQL.Append(" (");
                // The column list is built the same way as in the single-row insert, so both
                // overloads write the same columns in the same order.
                foreach (TableColumn ResultVal in Enum.GetValues(typeof(TableColumn)))
                {
                    if (flg == false)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(ResultVal.ToString());
                    flg = false;
                }
                // VALUES is written once, followed by one parenthesised tuple per element, so the
                // whole list goes in a single statement.
                sbSQL.Append(") VALUES");
                // flg2 places a comma before every tuple except the first. For example, three
                // records give VALUES (...), (...), (...).
                bool flg2 = true;
                // An empty list leaves the statement ending at VALUES with no tuple.
                foreach (ConstructionBudget work in data)
                {
                    if (flg2 == true)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }
                    // The values follow the same order and formatting as the single-row insert, so
                    // both overloads must change together with TableColumn.
                    sbSQL.AppendFormat("  {0}", work.ConstructionCode);
                    sbSQL.AppendFormat(", {0}", work.CreatorCode);
                    sbSQL.AppendFormat(",'{0}'", EscapeText(work.CreatorName));
                    sbSQL.AppendFormat(", {0}", work.CreatorCosts);
                    sbSQL.AppendFormat(", {0}", work.AssistantCode);
                    sbSQL.AppendFormat(",'{0}'", EscapeText(work.AssistantName));
                    sbSQL.AppendFormat(", {0}", work.AssistantCosts);
                    sbSQL.AppendFormat(", {0}", work.InstructorCode);
                    sbSQL.AppendFormat(",'{0}'", EscapeText(work.InstructorName));
                    sbSQL.AppendFormat(", {0}", work.InstructorCosts);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());
                    sbSQL.AppendFormat(", {0}", work.ConstructionTimes);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionStart.ToShortDateString());
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionEnd.ToShortDateString());
                    sbSQL.AppendFormat(", {0}", work.InstructorTimes);
                    sbSQL.AppendFormat(", {0}", work.SalaryFlg);
                    sbSQL.AppendFormat(", {0}", work.SalaryDays);
                    sbSQL.AppendFormat(", {0}", work.A_SalaryFlg);
                    sbSQL.AppendFormat(", {0}", work.A_SalaryDays);
                    sbSQL.AppendFormat(", {0}", work.I_SalaryFlg);
                    sbSQL.AppendFormat(", {0}", work.I_SalaryDays);
                    sbSQL.AppendFormat(", {0}", work.OrdersDecisionPrice);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");
                    flg2 = false;
                }

                // The whole batch is sent as one statement, and its result is returned directly.
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// UPDATE
        /// </summary>
        /// <param name="AddSQLString">挿入文字列</param>
        /// <param name="data">挿入レコード</param>
        /// <param name="bConnect">コネクト状態</param>
        /// <returns>true(成功)、false(異常)</returns>
        public bool UpdateAction(string AddSQLString, ConstructionBudget data, bool bConnect = true)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Every column is rewritten from data, including ConstructionCode itself, so
                // fields left at their defaults in data overwrite the stored values.
                sbSQL.Append("UPDATE ConstructionBudget");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(", CreatorCode = {0}", data.CreatorCode);
                sbSQL.AppendFormat(", CreatorName = '{0}'", EscapeText(data.CreatorName));
                sbSQL.AppendFormat(", CreatorCosts = {0}", data.CreatorCosts);
                sbSQL.AppendFormat(", AssistantCode = {0}", data.AssistantCode);
                sbSQL.AppendFormat(", AssistantName = '{0}'", EscapeText(data.AssistantName));
                sbSQL.AppendFormat(", AssistantCosts = {0}", data.AssistantCosts);
                sbSQL.AppendFormat(", InstructorCode = {0}", data.InstructorCode);
                sbSQL.AppendFormat(", InstructorName = '{0}'", EscapeText(data.InstructorName));
                sbSQL.AppendFormat(", InstructorCosts = {0}", data.InstructorCosts);
                sbSQL.AppendFormat(", CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());
                sbSQL.AppendFormat(", ConstructionTimes = {0}", data.ConstructionTimes);
                sbSQL.AppendFormat(", ConstructionStart = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionStart.ToShortDateString());
                sbSQL.AppendFormat(", ConstructionEnd = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionEnd.ToShortDateString());
                sbSQL.AppendFormat(", InstructorTimes = {0}", data.InstructorTimes);
                sbSQL.AppendFormat(", SalaryFlg = {0}", data.SalaryFlg);
                sbSQL.AppendFormat(", SalaryDays = {0}", data.SalaryDays);
                sbSQL.AppendFormat(", A_SalaryFlg = {0}", data.A_SalaryFlg);
                sbSQL.AppendFormat(", A_SalaryDays = {0}", data.A_SalaryDays);
                sbSQL.AppendFormat(", I_SalaryFlg = {0}", data.I_SalaryFlg);
                sbSQL.AppendFormat(", I_SalaryDays = {0}", data.I_SalaryDays);
                sbSQL.AppendFormat(", OrdersDecisionPrice = {0}", data.OrdersDecisionPrice);
                // UpdateDate comes from the server clock, not from data. EntryDate is not in the
                // SET list, so the original entry stamp is kept.
                sbSQL.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause, for example the text from
                // CreatePrimarykeyString. An empty string updates every row in the table.
                sbSQL.Append(AddSQLString);

                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE
        /// </summary>
        /// <param name="AddSQLString">挿入文字列</param>
        /// <param name="bConnect">コネクト状態</param>
        /// <returns>true(成功)、false(異常)</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // The condition is joined directly to the table name. An empty AddSQLString
                // deletes every row, and a condition without a leading space runs into the table
                // name.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ConstructionBudget", AddSQLString);

                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// フィールド１つを更新する
        /// </summary>
        /// <param name="ConstructionCode">管理コード</param>
        /// <param name="FeildNo">フィールド番号</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">コネクト状態</param>
        /// <returns>true(成功)、false(異常)</returns>
        public bool UpdateFeild(Int32 ConstructionCode, int FeildNo, Object value, bool bConnect = true)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Builds one SET assignment chosen by FeildNo plus the update stamp, limited to
                // one row by ConstructionCode.
                sbSQL.Append("UPDATE ConstructionBudget");
                sbSQL.Append(" SET");
                // FeildNo uses the TableColumn numbers. For example, FeildNo 3 produces "SET
                // CreatorCosts = value". Only numbers 0 to 21 have a case, so EntryDate and
                // UpdateDate cannot be set here.
                switch (FeildNo)
                {
                    // value is unboxed with a direct cast, so it must hold exactly the boxed type
                    // for its case: int for codes, flags and day counts, double for costs, times
                    // and the price, and DateTime for dates. A boxed long or decimal throws
                    // InvalidCastException, which the catch turns into false.
                    case 0: sbSQL.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString()); break;
                    case 1: sbSQL.AppendFormat(" CreatorCode = {0}", ((int)value).ToString()); break;
                    // Text cases call ToString on value, so a null value throws and the method
                    // returns false.
                    case 2: sbSQL.AppendFormat(" CreatorName = '{0}'", EscapeText(value.ToString())); break;
                    case 3: sbSQL.AppendFormat(" CreatorCosts = {0}", ((double)value).ToString()); break;
                    case 4: sbSQL.AppendFormat(" AssistantCode = {0}", ((int)value).ToString()); break;
                    case 5: sbSQL.AppendFormat(" AssistantName = '{0}'", EscapeText(value.ToString())); break;
                    case 6: sbSQL.AppendFormat(" AssistantCosts = {0}", ((double)value).ToString()); break;
                    case 7: sbSQL.AppendFormat(" InstructorCode = {0}", ((int)value).ToString()); break;
                    case 8: sbSQL.AppendFormat(" InstructorName = '{0}'", EscapeText(value.ToString())); break;
                    case 9: sbSQL.AppendFormat(" InstructorCosts = {0}", ((double)value).ToString()); break;
                    // Dates are written the same way as in the inserts: ToShortDateString text
                    // read back by STR_TO_DATE with a year/month/day pattern.
                    case 10: sbSQL.AppendFormat(" CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                    case 11: sbSQL.AppendFormat(" ConstructionTimes = {0}", ((double)value).ToString()); break;
                    case 12: sbSQL.AppendFormat(" ConstructionStart = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                    case 13: sbSQL.AppendFormat(" ConstructionEnd = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString()); break;
                    case 14: sbSQL.AppendFormat(" InstructorTimes = {0}", ((double)value).ToString()); break;
                    case 15: sbSQL.AppendFormat(" SalaryFlg = {0}", ((int)value).ToString()); break;
                    case 16: sbSQL.AppendFormat(" SalaryDays = {0}", ((int)value).ToString()); break;
                    case 17: sbSQL.AppendFormat(" A_SalaryFlg = {0}", ((int)value).ToString()); break;
                    case 18: sbSQL.AppendFormat(" A_SalaryDays = {0}", ((int)value).ToString()); break;
                    case 19: sbSQL.AppendFormat(" I_SalaryFlg = {0}", ((int)value).ToString()); break;
                    case 20: sbSQL.AppendFormat(" I_SalaryDays = {0}", ((int)value).ToString()); break;
                    case 21: sbSQL.AppendFormat(" OrdersDecisionPrice = {0}", ((double)value).ToString()); break;
                }
                // Every single-field change also refreshes UpdateDate from the server clock.
                sbSQL.Append(", UpdateDate = NOW()");
                // The row is found by the ConstructionCode argument, so changing the code through
                // case 0 still targets the row by its old code.
                sbSQL.Append(this.CreatePrimarykeyString(ConstructionCode));

                // The statement runs on the connection state chosen by bConnect, and its result is
                // returned directly.
                if (this.ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 結果データを構造体に代入
        /// </summary>
        /// <param name="objwrk">結果データ</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(Object[] objwrk, ref ConstructionBudget wrk)
        {
            // Indexes come from TableColumn, so the array must follow CreateSelectSQL's order and
            // hold all 24 columns. A shorter array throws IndexOutOfRangeException.
            try
            {
                // Codes, flags and day counts go through int.Parse on their text form, which
                // throws on anything that is not a plain integer.
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.CreatorCode = int.Parse(objwrk[(int)TableColumn.CreatorCode].ToString());
                // Names are copied with ToString, so a missing element throws here instead of
                // producing null.
                wrk.CreatorName = objwrk[(int)TableColumn.CreatorName].ToString();
                // Costs and times are converted with CommonMotions.cnvDouble instead of
                // double.Parse.
                wrk.CreatorCosts = CommonMotions.cnvDouble(objwrk[(int)TableColumn.CreatorCosts]);
                wrk.AssistantCode = int.Parse(objwrk[(int)TableColumn.AssistantCode].ToString());
                wrk.AssistantName = objwrk[(int)TableColumn.AssistantName].ToString();
                wrk.AssistantCosts = CommonMotions.cnvDouble(objwrk[(int)TableColumn.AssistantCosts]);
                wrk.InstructorCode = int.Parse(objwrk[(int)TableColumn.InstructorCode].ToString());
                wrk.InstructorName = objwrk[(int)TableColumn.InstructorName].ToString();
                wrk.InstructorCosts = CommonMotions.cnvDouble(objwrk[(int)TableColumn.InstructorCosts]);
                // Dates arrive as the year/month/day text produced by DATE_FORMAT and are parsed
                // with DateTime.Parse under the current culture.
                wrk.CreateDate = DateTime.Parse(objwrk[(int)TableColumn.CreateDate].ToString());
                wrk.ConstructionTimes = CommonMotions.cnvDouble(objwrk[(int)TableColumn.ConstructionTimes]);
                wrk.ConstructionStart = DateTime.Parse(objwrk[(int)TableColumn.ConstructionStart].ToString());
                wrk.ConstructionEnd = DateTime.Parse(objwrk[(int)TableColumn.ConstructionEnd].ToString());
                wrk.InstructorTimes = CommonMotions.cnvDouble(objwrk[(int)TableColumn.InstructorTimes]);
                wrk.SalaryFlg = int.Parse(objwrk[(int)TableColumn.SalaryFlg].ToString());
                wrk.SalaryDays = int.Parse(objwrk[(int)TableColumn.SalaryDays].ToString());
                wrk.A_SalaryFlg = int.Parse(objwrk[(int)TableColumn.A_SalaryFlg].ToString());
                wrk.A_SalaryDays = int.Parse(objwrk[(int)TableColumn.A_SalaryDays].ToString());
                wrk.I_SalaryFlg = int.Parse(objwrk[(int)TableColumn.I_SalaryFlg].ToString());
                wrk.I_SalaryDays = int.Parse(objwrk[(int)TableColumn.I_SalaryDays].ToString());
                // OrdersDecisionPrice is parsed with double.Parse directly, unlike the other
                // double columns, so it throws on text that is not a number.
                wrk.OrdersDecisionPrice = double.Parse(objwrk[(int)TableColumn.OrdersDecisionPrice].ToString());
                // The stamps include time of day, so the parsed DateTime keeps hours, minutes and
                // seconds.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Both handlers log and then rethrow, so wrk may be left partly filled. The
                // calling SelectAction catches the exception and returns false.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                // Any other error, such as a parse or index failure, is logged without the row
                // data and rethrown to the caller.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                throw;
            }
        }

        /// <summary>
        /// プライマリキーの作成
        /// </summary>
        /// <param name="ConstructionCode">管理コード</param>
        /// <returns>WHERE句文字列</returns>
        public String CreatePrimarykeyString(Int32 ConstructionCode)
        {
            //SQL文作成
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Produces the WHERE text with a leading space, for example " Where
                // ConstructionCode = 1203" for code 1203. UpdateFeild appends it, and callers can
                // pass it as AddSQLString.
                sbSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }
            // The text built so far is returned even after a logged error.
            return sbSQL.ToString();
        }
    }
    
}
