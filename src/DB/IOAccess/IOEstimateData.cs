/*
 * Reads and writes rows of the MySQL EstimateData table by building SQL text with StringBuilder
 * and running it through the inherited ExecuteReader and ExecuteNonQuery, passing bConnect through
 * unchanged. The TableColumn enum is the shared map: its names form the INSERT column list, its
 * ordinals index the row arrays that Reader2Struct converts, and UpdateFeild matches field numbers
 * against it, so it must stay in step with the column order written in CreateSelectSQL. Callers
 * pass extra SQL, usually the WHERE text from CreatePrimarykeyString, which is appended directly
 * after the base statement. Each public action catches exceptions, logs the message with the SQL
 * built so far, and returns false, 0 or an empty string instead of throwing.
 */
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary> 見積明細テーブル</summary>
    public class IOEstimateData : MySqlProcess
    {
        /// <summary>
        /// One logger for the class, named after the declaring type, shared by every method's error
        /// path.
        /// </summary>
        private static readonly ILog logger
                              = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Declaration order is load-bearing: ordinal 0 to 11 is the index into each row array from
        /// CreateSelectSQL, and the names are written verbatim as column names in both INSERT
        /// methods. Reordering or adding a member needs matching changes in CreateSelectSQL,
        /// Reader2Struct, UpdateFeild and the value lists of the inserts.
        /// </summary>
        public enum TableColumn
        {
            ConstructionCode,       // 工事コード
            LineCount,              // 行番
            ComponentCode,          // 構成品コード
            FixedItemCode,          // 固定品目Ｃ
            ItemName,               // 品目
            SpecName,               // 規格
            PriceValue,             // 金額
            Note,                   // 備考
            MyExpensesFlg,          // 自社経費
            InputFlg,               // 入力Ｆ
            EntryDate,              // 登録日
            UpdateDate,             // 更新日
        }

        /// <summary>
        /// The base class receives the connection string held by the DBCommon singleton.
        /// </summary>
        public IOEstimateData() : base(DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// SQL文字列エスケープ
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeValue(string value)
        {
            // Null becomes an empty string, so the callers' quotes around it produce the empty
            // literal ''.
            if (value == null) return string.Empty;
            // The MySql connector's helper escapes characters such as quotes so the text can sit
            // inside the single-quoted literal that every caller wraps around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Ｓｅｌｅｃｔ文作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            // Column order here must equal TableColumn order, because Reader2Struct reads each row
            // array by enum ordinal.
            var sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append("  ConstructionCode");
            sql.Append(", LineCount");
            sql.Append(", ComponentCode");
            sql.Append(", FixedItemCode");
            sql.Append(", ItemName");
            sql.Append(", SpecName");
            sql.Append(", PriceValue");
            sql.Append(", Note");
            sql.Append(", MyExpensesFlg");
            sql.Append(", InputFlg");
            // Both dates come back as text shaped like yyyy/MM/dd HH:mm:ss, which Reader2Struct
            // turns back into DateTime; RecordCopyAction strips this DATE_FORMAT wrapper again by
            // text replacement.
            sql.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sql.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No trailing space is added, so any appended SQL must start with one, as
            // CreatePrimarykeyString's " Where ..." does.
            sql.Append(" FROM EstimateData");

            return sql.ToString();
        }

        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="AddSQLString">追加SQL</param>
        /// <param name="data">該当データ</param>
        /// <param name="bConnect">接続／切断</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<EstimateData> data, bool bConnect = true)
        {
            // Declared outside the try so the catch block can log the statement text even when it
            // was only partly built.
            var strSQL = new StringBuilder();
            var objList = new ArrayList();
            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);
                // ExecuteReader fills objList with one object array per row; on failure the method
                // returns false and data is left untouched.
                if (!ExecuteReader(strSQL.ToString(), ref objList, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list without clearing it first, so repeated
                // calls accumulate; zero rows still returns true with nothing added.
                foreach (object[] objwrk in objList)
                {
                    var wrk = new EstimateData();
                    // Reader2Struct logs and swallows its own conversion errors, so a row it
                    // cannot fully convert is still added, partly filled.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }
        /// <summary>
        /// SELECT処理
        /// </summary>
        /// <param name="AddSQLString">追加SQL</param>
        /// <param name="data">該当データ</param>
        /// <param name="bConnect">接続／切断</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref EstimateData data, bool bConnect = true)
        {
            var strSQL = new StringBuilder();
            var objList = new ArrayList();
            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);
                if (!ExecuteReader(strSQL.ToString(), ref objList, bConnect))
                {
                    return false;
                }

                // An empty result returns false, the same value as a query failure, so callers
                // cannot tell "not found" from an error by the return value.
                if (objList.Count == 0)
                {
                    return false;
                }

                // Only the first row is converted and the loop breaks, so with several matches the
                // row chosen depends on any ORDER BY in AddSQLString.
                foreach (object[] objwrk in objList)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="work">登録対象データ</param>
        /// <param name="bConnect">接続／切断</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool InsertAction(EstimateData work, bool bConnect = true)
        {
            var strSQL = new StringBuilder();
            try
            {
                // No space before "(" is harmless here; the column list is generated from the
                // twelve TableColumn names in declared order.
                strSQL.Append("INSERT INTO EstimateData");
                strSQL.Append("(");

                bool first = true;
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(column.ToString());
                    first = false;
                }
                strSQL.Append(") VALUES (");
                // Numeric fields go in unquoted through their default ToString text, while text
                // fields are escaped and single-quoted.
                strSQL.AppendFormat("  {0}", work.ConstructionCode);
                strSQL.AppendFormat(", {0}", work.LineCount);
                strSQL.AppendFormat(", {0}", work.ComponentCode);
                strSQL.AppendFormat(",'{0}'", EscapeValue(work.FixedItemCode));
                // Commas in ItemName, SpecName and Note are swapped for the full-width comma
                // before escaping, so "A,B" is stored as "A，B".
                strSQL.AppendFormat(",'{0}'", EscapeValue(work.ItemName.Replace(",","，")));
                strSQL.AppendFormat(",'{0}'", EscapeValue(work.SpecName.Replace(",", "，")));
                strSQL.AppendFormat(", {0}", work.PriceValue);
                strSQL.AppendFormat(",'{0}'", EscapeValue(work.Note.Replace(",", "，")));
                strSQL.AppendFormat(", {0}", work.MyExpensesFlg);
                strSQL.AppendFormat(", {0}", work.InputFlg);
                // The DateTime is written with its default ToString text, which STR_TO_DATE must
                // be able to read with the '%Y/%m/%d %H:%i:%s' pattern, so this depends on the
                // current culture producing that shape.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                strSQL.Append(")");

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Builds one multi-row INSERT for the whole list, so every row goes in with a single
        /// ExecuteNonQuery call; an empty list leaves nothing after VALUES.
        /// </summary>
        public bool InsertAction(List<EstimateData> data, bool bConnect = true)
        {
            var strSQL = new StringBuilder();
            try
            {
                bool first = true;
                strSQL.Append("INSERT INTO EstimateData");
                strSQL.Append(" (");
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(column.ToString());
                    first = false;
                }
                strSQL.Append(") VALUES");

                // blFirst decides the separator, so two rows give " (...), (...)" with no comma
                // before the first.
                bool blFirst = true;
                foreach (var work in data)
                {
                    if (blFirst)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }
                    strSQL.AppendFormat("  {0}", work.ConstructionCode);
                    strSQL.AppendFormat(", {0}", work.LineCount);
                    strSQL.AppendFormat(", {0}", work.ComponentCode);
                    strSQL.AppendFormat(",'{0}'", EscapeValue(work.FixedItemCode));
                    strSQL.AppendFormat(",'{0}'", EscapeValue(work.ItemName.Replace(",", "，")));
                    strSQL.AppendFormat(",'{0}'", EscapeValue(work.SpecName.Replace(",", "，")));
                    strSQL.AppendFormat(", {0}", work.PriceValue);
                    strSQL.AppendFormat(",'{0}'", EscapeValue(work.Note.Replace(",", "，")));
                    strSQL.AppendFormat(", {0}", work.MyExpensesFlg);
                    strSQL.AppendFormat(", {0}", work.InputFlg);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    strSQL.Append(")");

                    blFirst = false;
                }

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Ｕｐｄａｔｅ処理
        /// </summary>
        /// <param name="AddSQLString">追加SQL</param>
        /// <param name="data">構造体</param>
        /// <param name="bConnect">接続／切断</param>
        /// <returns>true：成功、false：失敗</returns>
        public bool UpdateAction(string AddSQLString, EstimateData data, bool bConnect = true)
        {
            var strSQL = new StringBuilder();
            try
            {
                // Every column except EntryDate is overwritten from data, including
                // ConstructionCode and LineCount, so a row's key can change; an empty AddSQLString
                // leaves no WHERE clause and the UPDATE applies to every row of the table.
                strSQL.Append("UPDATE EstimateData");
                strSQL.Append(" SET");
                strSQL.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode);
                strSQL.AppendFormat(", LineCount = {0}", data.LineCount);
                strSQL.AppendFormat(", ComponentCode = {0}", data.ComponentCode);
                strSQL.AppendFormat(", FixedItemCode = '{0}'", EscapeValue(data.FixedItemCode));
                strSQL.AppendFormat(", ItemName = '{0}'", EscapeValue(data.ItemName.Replace(",", "，")));
                strSQL.AppendFormat(", SpecName = '{0}'", EscapeValue(data.SpecName.Replace(",", "，")));
                strSQL.AppendFormat(", PriceValue = {0}", data.PriceValue);
                strSQL.AppendFormat(", Note = '{0}'", EscapeValue(data.Note.Replace(",", "，")));
                strSQL.AppendFormat(", MyExpensesFlg = {0}", data.MyExpensesFlg);
                strSQL.AppendFormat(", InputFlg = {0}", data.InputFlg);
                // UpdateDate is set by the server clock rather than from data.UpdateDate.
                strSQL.Append(", UpdateDate = NOW()");
                strSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE処理
        /// </summary>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            var strSQL = new StringBuilder();

            try
            {
                // The WHERE text comes entirely from AddSQLString; with an empty string the DELETE
                // has no condition and removes every row.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM EstimateData", AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Ｕｐｄａｔｅ（フィールド）処理
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="LineCount">行番</param>
        /// <param name="FeildNo">フィールド番号</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">接続／切断</param>
        /// <returns>true：成功、false：失敗</returns>
        public bool UpdateFeild(int ConstructionCode, int LineCount, int FeildNo, object value, bool bConnect = true)
        {
            var strSQL = new StringBuilder();

            try
            {
                strSQL.Append("UPDATE EstimateData");
                strSQL.Append(" SET");
                // FeildNo is compared with TableColumn ordinals 0 to 9, for example 4 sets
                // ItemName; the two date members have no case. The casts need value boxed as int,
                // or as double for PriceValue, otherwise unboxing throws and the catch returns
                // false. Unlike UpdateAction, commas in text are not replaced here.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        strSQL.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.LineCount:
                        strSQL.AppendFormat(" LineCount = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ComponentCode:
                        strSQL.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.FixedItemCode:
                        strSQL.AppendFormat(" FixedItemCode = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)TableColumn.ItemName:
                        strSQL.AppendFormat(" ItemName = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)TableColumn.SpecName:
                        strSQL.AppendFormat(" SpecName = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)TableColumn.PriceValue:
                        strSQL.AppendFormat(" PriceValue = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.Note:
                        strSQL.AppendFormat(" Note = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)TableColumn.MyExpensesFlg:
                        strSQL.AppendFormat(" MyExpensesFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.InputFlg:
                        strSQL.AppendFormat(" InputFlg = {0}", ((int)value).ToString());
                        break;
                }
                // Every field update also refreshes UpdateDate from the server clock.
                strSQL.Append(", UpdateDate = NOW()");
                strSQL.Append(CreatePrimarykeyString(ConstructionCode, LineCount));

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>オブジェクト配列→ストラクチャー</summary>
        /// <param name="objwrk">オブジェクト配列</param>
        /// <param name="wrk">ストラクチャー</param>
        public void Reader2Struct(object[] objwrk, ref EstimateData wrk)
        {
            // Fields are filled in TableColumn order by ordinal index, so the array must come from
            // CreateSelectSQL's column list. A failed parse, such as int.Parse on an empty text,
            // logs and returns early, leaving later fields as they were and giving the caller no
            // signal.
            try
            {
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.LineCount = int.Parse(objwrk[(int)TableColumn.LineCount].ToString());
                wrk.ComponentCode = int.Parse(objwrk[(int)TableColumn.ComponentCode].ToString());
                wrk.FixedItemCode = objwrk[(int)TableColumn.FixedItemCode].ToString();
                wrk.ItemName = objwrk[(int)TableColumn.ItemName].ToString();
                wrk.SpecName = objwrk[(int)TableColumn.SpecName].ToString();
                wrk.PriceValue = CommonMotions.cnvDouble(objwrk[(int)TableColumn.PriceValue]);
                wrk.Note = objwrk[(int)TableColumn.Note].ToString();
                wrk.MyExpensesFlg = int.Parse(objwrk[(int)TableColumn.MyExpensesFlg].ToString());
                wrk.InputFlg = int.Parse(objwrk[(int)TableColumn.InputFlg].ToString());
                // Parses the DATE_FORMAT text produced by the SELECT, using the current culture's
                // DateTime parsing.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());

            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>ストラクチャークリア</summary>
        /// <param name="wrk">ストラクチャー</param>
        public void ClearStruct(ref EstimateData wrk)
        {
            try
            {
                wrk.ConstructionCode = 0;
                wrk.LineCount = 0;
                wrk.ComponentCode = 0;
                wrk.FixedItemCode = string.Empty;
                wrk.ItemName = string.Empty;
                wrk.SpecName = string.Empty;
                wrk.PriceValue = 0;
                wrk.Note = string.Empty;
                wrk.MyExpensesFlg = 0;
                wrk.InputFlg = 0;
                // Dates are reset to the current local time rather than to a minimum value.
                wrk.EntryDate = System.DateTime.Now;
                wrk.UpdateDate = System.DateTime.Now;

            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>最大工事コード取得</summary>
        /// <param name="AddSQLString">追加SQL</param>
        /// <param name="bConnect">接続／切断</param>
        /// <returns>工事コード(見つからない場合は0)</returns>
        public int SelectMaxConstructionCodeCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the largest ConstructionCode matching AddSQLString, which is appended
            // straight after the table name and so needs a leading space. IFNULL turns an empty
            // match into 0, and a failed query or an exception also yields 0.
            var strSQL = new StringBuilder();
            var objList = new ArrayList();
            int Count = 0;
            try
            {
                strSQL.AppendFormat("SELECT IFNULL(MAX(ConstructionCode), 0) FROM EstimateData{0}", AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref objList, bConnect))
                {
                    return Count;
                }

                foreach (object[] rows in objList)
                {
                    // Each row overwrites Count, and the aggregate yields one row, so the result
                    // is that row's value; a literal "null" text also maps to 0.
                    if (rows[0].ToString().Equals("null"))
                    {
                        Count = 0;
                    }
                    else
                    {
                        // A value outside int range makes int.Parse throw, and the catch then
                        // leaves Count at 0.
                        Count = int.Parse(rows[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }
            return Count;
        }

        /// <summary>主キー検索文字列生成</summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="LineCount">行番</param>
        /// <returns>主キー検索文字列</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int LineCount = 0)
        {
            // Produces text meant to be appended directly, with a leading space: (12, 3) gives "
            // Where ConstructionCode = 12 And LineCount = 3", while (12) or (12, 0) gives " Where
            // ConstructionCode = 12".
            var strSQL = new StringBuilder();
            try
            {
                strSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (LineCount != 0)
                {
                    strSQL.AppendFormat(" And LineCount = {0}", LineCount);
                }
                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 見積明細情報コピー機能
        /// </summary>
        /// <returns>true：成功、false：失敗</returns>
        public bool RecordCopyAction(int FromCode,int ToCode, bool bConnect = true)
        {
            var strSQL = new StringBuilder();
            try
            {
                // The trailing space separates the table name from the SELECT text that follows.
                strSQL.Append("Insert Into EstimateData ");
                // Rewrites the SELECT into an INSERT...SELECT source: the ConstructionCode column
                // becomes the literal ToCode, and removing "DATE_FORMAT(" and the ", '%Y/%m/%d
                // %H:%i:%s')" tail leaves raw EntryDate and UpdateDate. With ToCode 7 this gives
                // "SELECT  7, LineCount, ..., EntryDate, UpdateDate FROM EstimateData". Having no
                // column list, the INSERT relies on the table's own column order matching this
                // list.
                strSQL.Append(CreateSelectSQL().Replace("ConstructionCode", ToCode.ToString()).Replace("DATE_FORMAT(", "").Replace(", '%Y/%m/%d')", "").Replace(", '%Y/%m/%d %H:%i:%s')", ""));
                // The default LineCount of 0 selects every line of FromCode, so the whole estimate
                // is copied under ToCode with line numbers and dates unchanged.
                strSQL.Append(CreatePrimarykeyString(FromCode));

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }
    }
}
