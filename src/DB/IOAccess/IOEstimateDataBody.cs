/*
 * Reads and writes rows of the EstimateDataBody table through the connection string handed to the
 * MySqlProcess base class. Each SQL statement is built as text and passed to the base class's
 * ExecuteReader or ExecuteNonQuery. The TableColumn enum fixes one column order that all members
 * share: CreateSelectSQL lists columns in that order, Reader2Struct reads row arrays by its
 * ordinals, both inserts name columns from it, and UpdateFeild picks a column by its ordinal.
 * Callers supply their own WHERE text, usually from CreatePrimarykeyString, and it is appended
 * straight after the generated statement. Every public method that runs SQL catches exceptions,
 * logs them with the SQL built so far, and returns false.
 */
namespace ProcessManagement.DB.IOAccess
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    using log4net;
    using global::MySql.Data.MySqlClient;
    using ProcessManagement.DB.MySql;
    using ProcessManagement.DataModel;
    using CommonMotions = ProcessManagement.Common.CommonMotions;
    using ProcessManagement.DB.Core;

    /// <summary>
    /// 注文請書概要ＤＢアクセスクラス（EstimateDataBodyテーブル）
    /// </summary>
    public class IOEstimateDataBody : MySqlProcess
    {
        #region " Log4Net "

        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region " Enums "

        /// <summary>
        /// テーブルのカラム名列挙型
        /// </summary>
        public enum TableColumn
        {
            /// <summary>工事コード</summary>
            ConstructionCode,
            /// <summary>ページ数</summary>
            PageCount,
            /// <summary>種別</summary>
            Category,
            /// <summary>ユニット名コード</summary>
            UnionComponentCode,
            /// <summary>コンポーネント名コード</summary>
            ComponentCode,
            /// <summary>項目コード</summary>
            ItemCode,
            /// <summary>コンポーネント選択</summary>
            SelectComponent,
            /// <summary>ページタイトル</summary>
            PageTitle,
            /// <summary>詳細行数</summary>
            DetailLineCount,
            /// <summary>登録日</summary>
            EntryDate,
            /// <summary>更新日</summary>
            UpdateDate,
        }

        #endregion

        #region " コンストラクタ "

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOEstimateDataBody()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        #endregion

        #region " プライベートメソッド "

        /// <summary>
        /// 検索SQL文作成
        /// </summary>
        /// <returns>検索SQL</returns>
        private string CreateSelectSQL()
        {
            // The column order here must match the TableColumn declaration order, because
            // Reader2Struct indexes each row by those ordinals. Adding or moving a column here
            // means changing the enum the same way.
            StringBuilder SQL = new StringBuilder();

            SQL.Append("SELECT");
            SQL.Append("  ConstructionCode");
            SQL.Append(", PageCount");
            SQL.Append(", Category");
            SQL.Append(", UnionComponentCode");
            SQL.Append(", ComponentCode");
            SQL.Append(", ItemCode");
            SQL.Append(", SelectComponent");
            SQL.Append(", PageTitle");
            SQL.Append(", DetailLineCount");
            // The two dates come back as text in year/month/day hour:minute:second form, which
            // DateTime.Parse in Reader2Struct turns back into DateTime values. RecordCopyAction
            // strips these wrappers by exact text match, so its Replace calls must change with
            // this format.
            SQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            SQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // The statement ends without a WHERE clause or a trailing space. Text appended by
            // callers must therefore begin with a space, as the text from CreatePrimarykeyString
            // does.
            SQL.Append(" FROM EstimateDataBody");

            return SQL.ToString();
        }

        #endregion

        #region " パブリックメソッド "

        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="AddSQLString">SQL分の後に追加するSQL</param>
        /// <param name="data">対象データ</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool SelectAction(string AddSQLString, ref EstimateDataBody data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList objList = new ArrayList();

            try
            {
                sbSQL.Append(this.CreateSelectSQL());
                // AddSQLString follows "FROM EstimateDataBody" unchanged, so an empty string
                // selects every row in the table.
                sbSQL.Append(AddSQLString);

                // ExecuteReader fills objList with one object[] per row, and the loops below cast
                // each entry to that type. bConnect is passed through unchanged.
                if (!this.ExecuteReader(sbSQL.ToString(), ref objList, bConnect))
                {
                    return false;
                }

                // Here zero rows counts as failure, unlike in the list overload, so false also
                // means "not found". In that case data is left as it was.
                if (objList.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied, and the break stops the loop after it. If the
                // WHERE text matches several rows, data receives whichever row comes back first.
                foreach (object[] objwrk in objList)
                {
                    this.Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception e)
            {
                // sbSQL is logged as it stood when the exception was thrown, so the statement in
                // use appears in the log.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="AddSQLString">SQL分の後に追加するSQL</param>
        /// <param name="data">対象データ</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool SelectAction(string AddSQLString, ref List<EstimateDataBody> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList objList = new ArrayList();

            try
            {
                sbSQL.Append(this.CreateSelectSQL());
                sbSQL.Append(AddSQLString);

                if (!this.ExecuteReader(sbSQL.ToString(), ref objList, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list without clearing it first. Zero rows
                // returns true and leaves the list unchanged.
                foreach (object[] objwrk in objList)
                {
                    // Each row starts from a fresh EstimateDataBody, so fields are not carried
                    // over from the previous row.
                    EstimateDataBody wrk = new EstimateDataBody(); ;
                    this.Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 挿入
        /// </summary>
        /// <param name="work">対象データ</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool InsertAction(EstimateDataBody work, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                Boolean bFlag = true;

                sbSQL.Append("INSERT INTO EstimateDataBody");
                sbSQL.Append(" (");

                // The column list comes from the enum in declaration order. bFlag puts ", " before
                // every name except the first, giving "(ConstructionCode, PageCount, ...,
                // UpdateDate)".
                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFlag)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    bFlag = false;
                }

                // Values must follow the same order as the enum-built column list. Numeric fields
                // are written bare, without quotes.
                sbSQL.Append(") VALUES (");
                sbSQL.AppendFormat("  {0}", work.ConstructionCode);
                sbSQL.AppendFormat(", {0}", work.PageCount);
                sbSQL.AppendFormat(", {0}", work.Category);
                sbSQL.AppendFormat(", {0}", work.UnionComponentCode);
                sbSQL.AppendFormat(", {0}", work.ComponentCode);
                sbSQL.AppendFormat(", {0}", work.ItemCode);
                sbSQL.AppendFormat(", {0}", work.SelectComponent);
                // PageTitle is the only quoted text value. A null title becomes empty, and
                // MySqlHelper.EscapeString escapes quotes and backslashes so the text stays inside
                // its literal.
                sbSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.PageTitle ?? string.Empty));
                sbSQL.AppendFormat(", {0}", work.DetailLineCount);
                // AppendFormat converts each DateTime with its default string form, and MySQL's
                // STR_TO_DATE reads that text with the year/month/day hour:minute:second pattern.
                // Unlike UpdateAction, both dates here come from the caller.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                // bConnect is passed through to ExecuteNonQuery. A false result from it is
                // returned as is.
                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 挿入
        /// </summary>
        /// <param name="data">対象データ</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool InsertAction(List<EstimateDataBody> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                Boolean bFlag = true;

                // The column list is built the same way as in the single-row overload.
                sbSQL.Append("INSERT INTO EstimateDataBody");
                sbSQL.Append(" (");

                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFlag)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    bFlag = false;
                }

                // All rows go into one multi-row INSERT, so the whole list is written by a single
                // statement.
                sbSQL.Append(") VALUES");

                // bTop marks the first tuple so that only later tuples get a leading comma. For
                // example, two items give "VALUES (...), (...)".
                bool bTop = true;
                foreach (EstimateDataBody work in data)
                {
                    if (bTop)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    // Each tuple repeats the single-row value layout in enum order, so the two
                    // InsertAction overloads must be kept in step.
                    sbSQL.AppendFormat("  {0}", work.ConstructionCode);
                    sbSQL.AppendFormat(", {0}", work.PageCount);
                    sbSQL.AppendFormat(", {0}", work.Category);
                    sbSQL.AppendFormat(", {0}", work.UnionComponentCode);
                    sbSQL.AppendFormat(", {0}", work.ComponentCode);
                    sbSQL.AppendFormat(", {0}", work.ItemCode);
                    sbSQL.AppendFormat(", {0}", work.SelectComponent);
                    sbSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.PageTitle ?? string.Empty));
                    sbSQL.AppendFormat(", {0}", work.DetailLineCount);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");

                    bTop = false;
                }

                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="AddSQLString">対象項目追加</param>
        /// <param name="data">対象データ</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool UpdateAction(string AddSQLString, EstimateDataBody data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Every column is set from data except two. EntryDate keeps its stored value, and
                // UpdateDate is set by the database with NOW().
                sbSQL.Append("UPDATE EstimateDataBody");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbSQL.AppendFormat(",PageCount = {0}", data.PageCount);
                sbSQL.AppendFormat(",Category = {0}", data.Category);
                sbSQL.AppendFormat(",UnionComponentCode = {0}", data.UnionComponentCode);
                sbSQL.AppendFormat(",ComponentCode = {0}", data.ComponentCode);
                sbSQL.AppendFormat(",ItemCode = {0}", data.ItemCode);
                sbSQL.AppendFormat(",SelectComponent = {0}", data.SelectComponent);
                sbSQL.AppendFormat(",PageTitle ='{0}'", MySqlHelper.EscapeString(data.PageTitle ?? string.Empty));
                sbSQL.AppendFormat(",DetailLineCount = {0}", data.DetailLineCount);
                sbSQL.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause. For example,
                // CreatePrimarykeyString(1234, 2) limits the update to page 2 of code 1234. With
                // an empty string the UPDATE applies to every row of the table.
                sbSQL.Append(AddSQLString);

                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// ＳＱＬ実行（ＤＥＬＥＴＥ文）
        /// </summary>
        /// <param name="AddSQLString">対象項目追加</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // The WHERE text is appended directly after the table name. With an empty
                // AddSQLString every row of EstimateDataBody is deleted.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM EstimateDataBody", AddSQLString);

                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ConstructionCode">キー情報</param>
        /// <param name="FeildNo">更新項目インデックス</param>
        /// <param name="value">対象データ</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool UpdateFeild(int ConstructionCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("UPDATE EstimateDataBody");
                sbSQL.Append(" SET");

                // FeildNo is compared with TableColumn ordinals: 0 is ConstructionCode, 7 is
                // PageTitle and 8 is DetailLineCount. EntryDate and UpdateDate have no case here.
                switch (FeildNo)
                {
                    case (int)IOEstimateDataBody.TableColumn.ConstructionCode:
                        // The (int) cast unboxes, so value must hold exactly an int. A long, a
                        // string or null throws, and the catch below turns that into false.
                        sbSQL.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)IOEstimateDataBody.TableColumn.PageCount:
                        sbSQL.AppendFormat(" PageCount = {0}", ((int)value).ToString());
                        break;
                    case (int)IOEstimateDataBody.TableColumn.Category:
                        sbSQL.AppendFormat(" Category = {0}", ((int)value).ToString());
                        break;
                    case (int)IOEstimateDataBody.TableColumn.UnionComponentCode:
                        sbSQL.AppendFormat(" UnionComponentCode = {0}", ((int)value).ToString());
                        break;
                    case (int)IOEstimateDataBody.TableColumn.ComponentCode:
                        sbSQL.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
                        break;
                    case (int)IOEstimateDataBody.TableColumn.ItemCode:
                        sbSQL.AppendFormat(" ItemCode = {0}", ((int)value).ToString());
                        break;
                    case (int)IOEstimateDataBody.TableColumn.SelectComponent:
                        sbSQL.AppendFormat(" SelectComponent = {0}", ((int)value).ToString());
                        break;
                    case (int)IOEstimateDataBody.TableColumn.PageTitle:
                        // PageTitle takes any value through ToString and escapes the result, so
                        // non-string values are stored as their text form.
                        sbSQL.AppendFormat(" PageTitle = '{0}'", MySqlHelper.EscapeString(value.ToString()));
                        break;
                    case (int)IOEstimateDataBody.TableColumn.DetailLineCount:
                        sbSQL.AppendFormat(" DetailLineCount = {0}", ((int)value).ToString());
                        break;
                }

                // UpdateDate is refreshed in the same statement as the chosen column.
                sbSQL.Append(", UpdateDate = NOW()");
                // Only ConstructionCode is passed, so PageCount defaults to 0. The update
                // therefore reaches every page row for that code.
                sbSQL.Append(this.CreatePrimarykeyString(ConstructionCode));

                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reader２構造体
        /// </summary>
        /// <param name="objwrk">対象データ</param>
        /// <param name="wrk">移送先構造体</param>
        public void Reader2Struct(object[] objwrk, ref EstimateDataBody wrk)
        {
            try
            {
                // Each index is a TableColumn ordinal. This works because CreateSelectSQL lists
                // its columns in the same order.
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.PageCount = int.Parse(objwrk[(int)TableColumn.PageCount].ToString());
                wrk.Category = int.Parse(objwrk[(int)TableColumn.Category].ToString());
                wrk.UnionComponentCode = int.Parse(objwrk[(int)TableColumn.UnionComponentCode].ToString());
                wrk.ComponentCode = int.Parse(objwrk[(int)TableColumn.ComponentCode].ToString());
                wrk.ItemCode = int.Parse(objwrk[(int)TableColumn.ItemCode].ToString());
                wrk.SelectComponent = int.Parse(objwrk[(int)TableColumn.SelectComponent].ToString());
                // PageTitle is taken as text without parsing, so any value the reader returns is
                // accepted.
                wrk.PageTitle = objwrk[(int)TableColumn.PageTitle].ToString();
                wrk.DetailLineCount = int.Parse(objwrk[(int)TableColumn.DetailLineCount].ToString());
                // The dates arrive as text produced by DATE_FORMAT, and DateTime.Parse reads that
                // text back into DateTime values.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException e)
            {
                // The exception is logged and not rethrown. Fields assigned before the failing one
                // keep their new values, and later fields keep whatever wrk held before the call.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// 構造体初期化
        /// </summary>
        /// <param name="wrk">対象ワーク</param>
        public void ClearStruct(ref EstimateDataBody wrk)
        {
            try
            {
                // Numeric fields reset to 0 and PageTitle to an empty string.
                wrk.ConstructionCode = 0;
                wrk.PageCount = 0;
                wrk.Category = 0;
                wrk.UnionComponentCode = 0;
                wrk.ComponentCode = 0;
                wrk.ItemCode = 0;
                wrk.SelectComponent = 0;
                wrk.PageTitle = string.Empty;
                wrk.DetailLineCount = 0;
                // The dates become the current local time rather than a minimum value. A cleared
                // record inserted as is therefore carries the present time.
                wrk.EntryDate = DateTime.Now;
                wrk.UpdateDate = DateTime.Now;
            }
            catch (MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// プライマリーキー文句作成
        /// </summary>
        /// <param name="ConstructionCode">キー情報</param>
        /// <param name="PageCount">ページ数</param>
        /// <returns>正常：Where文、異常：空文字</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int PageCount = 0)
        {
            StringBuilder sbWhere = new StringBuilder();

            try
            {
                // The leading space lets this be appended directly after a statement. For example,
                // (1234, 2) gives " Where ConstructionCode = 1234 And PageCount = 2", while (1234)
                // gives only the first condition.
                sbWhere.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                // A PageCount of 0 means "no page filter", so the WHERE text then matches every
                // page of the construction code.
                if (PageCount != 0)
                {
                    sbWhere.AppendFormat(" And PageCount = {0}", PageCount);
                }

                return sbWhere.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbWhere.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// レコードコピー
        /// </summary>
        /// <param name="FromCode">コピー元コード</param>
        /// <param name="ToCode">コピー先コード</param>
        /// <param name="bConnect">コネクト有無</param>
        /// <returns>正常：true、異常：false</returns>
        public bool RecordCopyAction(int FromCode, int ToCode, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // No column list is given, so INSERT ... SELECT fills the table's columns in their
                // table order. That order must match the select list.
                sbSQL.Append("Insert Into EstimateDataBody ");
                // ConstructionCode in the select list becomes the literal ToCode: ToCode 200 gives
                // "SELECT  200, PageCount, ...". Removing "DATE_FORMAT(" and the format tail
                // leaves plain EntryDate and UpdateDate, so the stored dates are copied unchanged.
                // These replacements run before the WHERE is appended, which keeps the real column
                // name in the condition.
                sbSQL.Append(this.CreateSelectSQL()
                .Replace("ConstructionCode", ToCode.ToString())
                .Replace("DATE_FORMAT(", "")
                .Replace(", '%Y/%m/%d')", "")
                .Replace(", '%Y/%m/%d %H:%i:%s')", ""));
                // PageCount is left at 0, so every page row of FromCode is copied under ToCode.
                sbSQL.Append(this.CreatePrimarykeyString(FromCode));

                // The copy is a single INSERT ... SELECT statement, so rows are read and written
                // inside the database without passing through Reader2Struct.
                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion
    }
}
