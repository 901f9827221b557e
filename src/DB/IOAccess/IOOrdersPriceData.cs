/*
 * Reads and writes rows of the OrdersPriceData table, which records each price change of an order
 * under a construction code and change number. It does this by building SQL text and passing it to
 * the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess. Reads go through
 * CreateSelectSQL, whose column order matches the TableColumn values, and then Reader2Struct,
 * which uses those values as indexes into each returned row. Writes build INSERT or UPDATE text,
 * passing string values through EscapeSqlValue, and most methods take the tail of the statement
 * from the caller, usually produced by CreatePrimarykeyString. Every public method catches
 * exceptions, logs them with the SQL built so far and reports failure through its return value
 * instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using MySql.Data.MySqlClient;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 注文書価格推移データクラス
    /// </summary>
    public class IOOrdersPriceData : MySqlProcess
    {
        /// <summary>
        /// log4net
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブルのカラムを示す列挙体です。
        /// </summary>
        public enum TableColumn : int
        {
            /// <summary>
            /// 工事コード
            /// </summary>
            ConstructionCode = 0,
            /// <summary>
            /// 変更番号
            /// </summary>
            ChangeNo = 1,
            /// <summary>
            /// 変更日
            /// </summary>
            ChangeDate = 2,
            /// <summary>
            /// 変更者コード
            /// </summary>
            ChangePersonCode = 3,
            /// <summary>
            /// 変更者名
            /// </summary>
            ChangePersonName = 4,
            /// <summary>
            /// 変更前金額
            /// </summary>
            BeforeValue = 5,
            /// <summary>
            /// 変更前金額(税込)
            /// </summary>
            BeforeValueInTax = 6,
            /// <summary>
            /// 変更後金額(税抜)
            /// </summary>
            AfterValue = 7,
            /// <summary>
            /// 変更後金額(税込)
            /// </summary>
            AfterValueInTax = 8,
            /// <summary>
            /// 変更内容備考
            /// </summary>
            ChangeComment = 9,
            /// <summary>
            /// 登録日
            /// </summary>
            EntryDate = 10,
            /// <summary>
            /// 更新日
            /// </summary>
            UpdateDate = 11,
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IOOrdersPriceData() : base(DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// SQL文字列リテラル用に値をエスケープします。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeSqlValue(string value)
        {
            // A null name or comment becomes an empty string, so the quoted literal the callers
            // wrap around it is stored as '' rather than failing or holding other text.
            if (value == null)
            {
                return string.Empty;
            }
            // MySqlHelper.EscapeString escapes quote and backslash characters so the value can sit
            // between the single quotes that every caller adds around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// テーブルのSelect SQL文のひな形を取得します。
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            // The column order built here must stay in step with TableColumn, because
            // Reader2Struct reads each row by those enum values as positions: ConstructionCode is
            // index 0 and UpdateDate index 11.
            StringBuilder sbuf = new StringBuilder();

            sbuf.Append("SELECT");
            sbuf.Append("  ConstructionCode");
            sbuf.Append(", ChangeNo");
            // ChangeDate comes back as text in year/month/day form, and the two timestamps come
            // back with the time of day added; Reader2Struct turns all three into DateTime with
            // DateTime.Parse.
            sbuf.Append(", DATE_FORMAT(ChangeDate, '%Y/%m/%d')");
            sbuf.Append(", ChangePersonCode");
            sbuf.Append(", ChangePersonName");
            sbuf.Append(", BeforeValue");
            sbuf.Append(", BeforeValueInTax");
            sbuf.Append(", AfterValue");
            sbuf.Append(", AfterValueInTax");
            sbuf.Append(", ChangeComment");
            sbuf.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbuf.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // Nothing follows the table name, so the AddSQLString that SelectAction appends must
            // begin with a space, as the output of CreatePrimarykeyString does.
            sbuf.Append(" FROM OrdersPriceData");

            return sbuf.ToString();
        }

        /// <summary>
        /// テーブルのＳｅｌｅｃｔ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="data">取得データリスト</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool SelectAction(string AddSQLString, ref List<OrdersPriceData> data, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            // ExecuteReader fills this list; each element is used below as one row in the form of
            // an object array.
            ArrayList retVal = new ArrayList();
            
            try
            {
                sbuf.Append(this.CreateSelectSQL());
                // AddSQLString is appended verbatim after the FROM clause, so it can carry WHERE,
                // ORDER BY or LIMIT text; an empty string selects every row of the table.
                sbuf.Append(AddSQLString);

                // On failure data is left as it was. On success, rows are appended after any items
                // the caller already put in the list, so the list is not cleared first.
                if (!this.ExecuteReader(sbuf.ToString(), ref retVal, bConnect))
                {
                    return false;
                }

                // A row whose fields fail to parse is still added, because Reader2Struct logs the
                // error instead of throwing; such an item holds only the fields set before the
                // failure.
                foreach (object[] strwrk in retVal)
                {
                    OrdersPriceData work = new OrdersPriceData();
                    this.Reader2Struct(strwrk, ref work);
                    data.Add(work);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The logged SQL is whatever had been built when the exception occurred, which
                // shows the statement that failed.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＳｅｌｅｃｔ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool SelectAction(string AddSQLString, ref OrdersPriceData data, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            ArrayList retVal = new ArrayList();
            
            try
            {
                sbuf.Append(this.CreateSelectSQL());
                sbuf.Append(AddSQLString);

                // Unlike the list overload, an empty result counts as failure here, so false means
                // either a query error or no matching row, and in both cases data is left
                // untouched.
                if (!this.ExecuteReader(sbuf.ToString(), ref retVal, bConnect))
                {
                    return false;
                }
                else if (retVal.Count == 0)
                {
                    return false;
                }
                // Only the first row is copied into data, and any further matches are ignored, so
                // the clause should single out one row, for example CreatePrimarykeyString(code,
                // changeNo) with a nonzero change number.
                foreach (object[] strwrk in retVal)
                {
                    this.Reader2Struct(strwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのInsert処理を行います。
        /// </summary>
        /// <param name="work">ワーク構造体</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool InsertAction(OrdersPriceData work, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                // bFirst keeps the comma out of the first column name so the list reads
                // "ConstructionCode, ChangeNo, ...".
                Boolean bFirst = true;

                sbuf.Append("INSERT INTO OrdersPriceData");
                sbuf.Append(" (");

                // Enum.GetValues returns the members in value order, 0 to 11, so the column list
                // runs from ConstructionCode to UpdateDate. The values appended below must follow
                // that same order.
                foreach (TableColumn SelCol in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbuf.Append(", ");
                    }
                    sbuf.Append(SelCol.ToString());
                    bFirst = false;
                }

                sbuf.Append(") VALUES (");
                // Numeric fields are written unquoted in their default string form; only the
                // person name and the comment are quoted and escaped.
                sbuf.AppendFormat("  {0}", work.ConstructionCode);
                sbuf.AppendFormat(", {0}", work.ChangeNo);
                // ChangeDate keeps only its date part. STR_TO_DATE reads the text with the
                // '%Y/%m/%d' pattern, so the short date string must come out in year/month/day
                // order under the current culture for the date to be stored as intended.
                sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ChangeDate.ToShortDateString());
                sbuf.AppendFormat(", {0}", work.ChangePersonCode);
                sbuf.AppendFormat(",'{0}'", EscapeSqlValue(work.ChangePersonName));
                sbuf.AppendFormat(", {0}", work.BeforeValue);
                sbuf.AppendFormat(", {0}", work.BeforeValueInTax);
                sbuf.AppendFormat(", {0}", work.AfterValue);
                sbuf.AppendFormat(", {0}", work.AfterValueInTax);
                sbuf.AppendFormat(",'{0}'", EscapeSqlValue(work.ChangeComment));
                // Unlike UpdateAction, both timestamps come from the object rather than from
                // NOW(), so the caller must set EntryDate and UpdateDate before inserting.
                sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbuf.Append(")");

                // The result of ExecuteNonQuery is passed straight back as the return value.
                if (!this.ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのInsert処理を行います。
        /// </summary>
        /// <param name="data">更新データリスト</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool InsertAction(List<OrdersPriceData> data, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                Boolean bFirst = true;

                // The whole list goes into one multi-row INSERT, so a single ExecuteNonQuery call
                // writes every element; for example, two elements produce "VALUES (...), (...)".
                sbuf.Append("INSERT INTO OrdersPriceData");
                sbuf.Append(" (");
                foreach (TableColumn SelCol in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbuf.Append(", ");
                    }
                    sbuf.Append(SelCol.ToString());
                    bFirst = false;
                }

                sbuf.Append(") VALUES");
                // bFirst is reset so the same separator logic now applies to row tuples: the first
                // gets " (" and each later one ", (".
                bFirst = true;
                // With an empty list, no tuple follows VALUES and the statement is sent as it
                // stands.
                foreach (OrdersPriceData work in data)
                {
                    if (bFirst)
                    {
                        sbuf.Append(" (");
                    }
                    else
                    {
                        sbuf.Append(", (");
                    }
                    // Each tuple repeats the value order of the single-row overload, which matches
                    // the enum-derived column list above.
                    sbuf.AppendFormat("  {0}", work.ConstructionCode);
                    sbuf.AppendFormat(", {0}", work.ChangeNo);
                    sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ChangeDate.ToShortDateString());
                    sbuf.AppendFormat(", {0}", work.ChangePersonCode);
                    sbuf.AppendFormat(",'{0}'", EscapeSqlValue(work.ChangePersonName));
                    sbuf.AppendFormat(", {0}", work.BeforeValue);
                    sbuf.AppendFormat(", {0}", work.BeforeValueInTax);
                    sbuf.AppendFormat(", {0}", work.AfterValue);
                    sbuf.AppendFormat(", {0}", work.AfterValueInTax);
                    sbuf.AppendFormat(",'{0}'", EscapeSqlValue(work.ChangeComment));
                    sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbuf.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbuf.Append(")");

                    bFirst = false;
                }
                if (!this.ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＵｐｄａｔｅ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool UpdateAction(string AddSQLString, OrdersPriceData data, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                sbuf.Append("UPDATE OrdersPriceData");
                sbuf.Append(" SET");
                // Every column except EntryDate is overwritten, including the key columns
                // ConstructionCode and ChangeNo. The data passed in must therefore carry the row's
                // current key values unless the key is meant to change.
                sbuf.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbuf.AppendFormat(",ChangeNo = {0}", data.ChangeNo);
                sbuf.AppendFormat(",ChangeDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ChangeDate.ToShortDateString());
                sbuf.AppendFormat(",ChangePersonCode = {0}", data.ChangePersonCode);
                sbuf.AppendFormat(",ChangePersonName = '{0}'", EscapeSqlValue(data.ChangePersonName));
                sbuf.AppendFormat(",BeforeValue = {0}", data.BeforeValue);
                sbuf.AppendFormat(",BeforeValueInTax = {0}", data.BeforeValueInTax);
                sbuf.AppendFormat(",AfterValue = {0}", data.AfterValue);
                sbuf.AppendFormat(",AfterValueInTax = {0}", data.AfterValueInTax);
                sbuf.AppendFormat(",ChangeComment = '{0}'", EscapeSqlValue(data.ChangeComment));
                // UpdateDate is taken from the server clock, and data.UpdateDate is not written.
                sbuf.Append(", UpdateDate = NOW()");

                // AddSQLString supplies the WHERE clause. The output of CreatePrimarykeyString
                // starts with a space and can be appended directly, while an empty string applies
                // the SET to every row in the table.
                sbuf.Append(AddSQLString);

                if (!ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// テーブルのＤｅｌｅｔｅ処理を行います。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool DeleteAction(string AddSQLString, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                // The clause is appended right after the table name, so it needs its own leading
                // space; with an empty string every row of the table is deleted.
                sbuf.AppendFormat("{0}{1}", "DELETE FROM OrdersPriceData", AddSQLString);
                if (!ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// カラム情報を構造体にセットします。
        /// </summary>
        /// <param name="objwrk">System.Collection.ArrayListのメンバ</param>
        /// <param name="wrk">OrdersPriceData</param>
        public void Reader2Struct(object[] objwrk, ref OrdersPriceData wrk)
        {
            // Indexes come from TableColumn and match the SELECT order in CreateSelectSQL, so a
            // row from a differently shaped query would be read at the wrong positions. Exceptions
            // are logged, not rethrown, so on a parse error the fields before it hold new values,
            // the rest keep what wrk already had, and the caller gets no signal.
            try
            {
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.ChangeNo = int.Parse(objwrk[(int)TableColumn.ChangeNo].ToString());
                wrk.ChangeDate = DateTime.Parse(objwrk[(int)TableColumn.ChangeDate].ToString());
                wrk.ChangePersonCode = int.Parse(objwrk[(int)TableColumn.ChangePersonCode].ToString());
                wrk.ChangePersonName = objwrk[(int)TableColumn.ChangePersonName].ToString();
                // The four amounts are parsed as int, so text with a fractional part or a value
                // outside the int range throws FormatException or OverflowException and ends the
                // copy at this field.
                wrk.BeforeValue = int.Parse(objwrk[(int)TableColumn.BeforeValue].ToString());
                wrk.BeforeValueInTax = int.Parse(objwrk[(int)TableColumn.BeforeValueInTax].ToString());
                wrk.AfterValue = int.Parse(objwrk[(int)TableColumn.AfterValue].ToString());
                wrk.AfterValueInTax = int.Parse(objwrk[(int)TableColumn.AfterValueInTax].ToString());
                wrk.ChangeComment = objwrk[(int)TableColumn.ChangeComment].ToString();
                // EntryDate and UpdateDate arrive as "yyyy/MM/dd HH:mm:ss" text from DATE_FORMAT
                // and are parsed back by DateTime.Parse under the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException myex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), myex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// 指定した１項目のみを更新します。
        /// </summary>
        /// <param name="ConstructionCode">主キー 工事コード</param>
        /// <param name="FeildNo">項目番号(テーブル定義順)</param>
        /// <param name="value">更新する値</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>("True:正常", "False:異常")</returns>
        public bool UpdateFeild(int ConstructionCode, int FeildNo, object value, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            try
            {
                // FeildNo takes TableColumn values. For example, FeildNo 7 with a boxed double
                // 150000 and ConstructionCode 1001 builds "UPDATE OrdersPriceData SET AfterValue =
                // 150000, UpdateDate = NOW() WHERE ConstructionCode = 1001".
                sbuf.Append("UPDATE OrdersPriceData");
                sbuf.Append(" SET");
                // value must be boxed as exactly the type each case unboxes: int for the codes and
                // the change number, DateTime for ChangeDate, and double for the four amounts. A
                // boxed int passed for an amount throws InvalidCastException, which is logged, and
                // false is returned.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        sbuf.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ChangeNo:
                        sbuf.AppendFormat(" ChangeNo = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ChangeDate:
                        sbuf.AppendFormat(" ChangeDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ChangePersonCode:
                        sbuf.AppendFormat(" ChangePersonCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ChangePersonName:
                        sbuf.AppendFormat(" ChangePersonName = '{0}'", EscapeSqlValue(value.ToString()));
                        break;
                    case (int)TableColumn.BeforeValue:
                        sbuf.AppendFormat(" BeforeValue = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.BeforeValueInTax:
                        sbuf.AppendFormat(" BeforeValueInTax = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.AfterValue:
                        sbuf.AppendFormat(" AfterValue = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.AfterValueInTax:
                        sbuf.AppendFormat(" AfterValueInTax = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.ChangeComment:
                        sbuf.AppendFormat(" ChangeComment = '{0}'", EscapeSqlValue(value.ToString()));
                        break;
                    default:
                        break;
                }
                // Every single-field update also stamps UpdateDate with the server time.
                sbuf.Append(", UpdateDate = NOW()");
                // Only ConstructionCode is used here, because ChangeNo defaults to 0 and is then
                // left out, so the field is set on every change row of that construction code.
                sbuf.Append(CreatePrimarykeyString(ConstructionCode));

                if (!ExecuteNonQuery(sbuf.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
                return false;
            }
        }

        /// <summary>
        /// 主キーの文字列を作成します。
        /// </summary>
        /// <param name="ConstructionCode">主キー 工事コード</param>
        /// <param name="ChangeNo">主キー 変更番号(0の時は条件に含めない)</param>
        /// <returns>主キー文字列文</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int ChangeNo = 0)
        {
            // The result begins with a space so it can be appended directly after a table name or
            // SET list.
            StringBuilder sbuf = new StringBuilder();
            try
            {
                sbuf.AppendFormat(" WHERE ConstructionCode = {0}", ConstructionCode);
                // A ChangeNo of 0 means no filter on change number: (1001, 0) gives " WHERE
                // ConstructionCode = 1001", and (1001, 3) gives " WHERE ConstructionCode = 1001
                // AND ChangeNo = 3".
                if (ChangeNo != 0)
                {
                    sbuf.AppendFormat(" AND ChangeNo = {0}", ChangeNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
            }
            return sbuf.ToString();
        }

        /// <summary>
        /// 変更番号の最大値を取得します。
        /// </summary>
        /// <param name="AddSQLString">Where句以下のSQL文</param>
        /// <param name="bConnect">Connect状態(true:接続, false：切断)</param>
        /// <returns>変更番号の最大値、異常の時は0</returns>
        public int SelectMaxAddDataCount(string AddSQLString, Boolean bConnect = true)
        {
            StringBuilder sbuf = new StringBuilder();
            ArrayList retVal = new ArrayList();
            int retValue = 0;
            
            try
            {
                // IFNULL turns the NULL that MAX returns over zero matching rows into 0. For
                // example, matching rows with ChangeNo 1, 2 and 3 give 3, and a clause with no
                // matching rows gives 0.
                sbuf.AppendFormat("SELECT IFNULL(MAX(ChangeNo), 0) FROM OrdersPriceData{0}", AddSQLString);
                if (!ExecuteReader(sbuf.ToString(), ref retVal, bConnect))
                {
                    // The same 0 is returned on query failure or exception, so the value alone
                    // does not tell an error apart from an empty history.
                    return retValue;
                }
                // A plain WHERE clause yields a single aggregate row. If the clause adds GROUP BY,
                // the loop keeps the value of the last row returned.
                foreach (object[] strwrk in retVal)
                {
                    // Text equal to "null" is also mapped to 0. Any other non-integer text throws
                    // in int.Parse, which is logged, and the value from earlier rows, or 0, is
                    // returned.
                    if (strwrk[0].ToString().Equals("null"))
                    {
                        retValue = 0;
                    }
                    else
                    {
                        retValue = int.Parse(strwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbuf.ToString());
            }
            return retValue;
        }
    }
}
