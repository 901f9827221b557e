/*
 * Reads and writes rows of the PersonApprovalComment table, keyed by the same four codes as
 * PersonApproval plus CommentNo. Statements are assembled as text from the ColumnName enum and run
 * through the inherited ExecuteReader and ExecuteNonQuery. The caller supplies WHERE text as a raw
 * suffix or through CreatePrimarykeyString. The comment text is the only string column and always
 * passes through EscapeText before being placed inside single quotes. Reader2Struct maps result
 * arrays back by enum ordinal and, unlike the other methods, rethrows after logging, so a bad row
 * makes the calling SelectAction log again and return false.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 承認文書コメントIO
    /// </summary>
    public class IOPersonApprovalComment : MySqlProcess
    {
        /// <summary>
        /// ロガーインスタンス取得
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 承認文書コメントSQLカラム列挙型
        /// </summary>
        public enum ColumnName
        {
            /// <summary>
            /// 従業員コード
            /// </summary>
            PersonCode,
            /// <summary>
            /// 提出先コード
            /// </summary>
            ApprovalCode,
            /// <summary>
            /// 発注年月日
            /// </summary>
            OrderDate,
            /// <summary>
            /// 発注回数
            /// </summary>
            OrderNo,
            /// <summary>
            /// コメント番号
            /// </summary>
            CommentNo,
            /// <summary>
            /// 親コメント番号
            /// </summary>
            ParentNo,
            /// <summary>
            /// 届出書類情報コメント
            /// </summary>
            ApproValComment,
            /// <summary>
            /// 登録日
            /// </summary>
            ENTRYDATE,
            /// <summary>
            /// 更新日
            /// </summary>
            UPDATEDATE,
        }

        /// <summary>
        /// Every instance uses the shared connection string from the DBCommon singleton.
        /// </summary>
        public IOPersonApprovalComment() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// ＳＱＬステートメント作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbsql = new StringBuilder();

            sbsql.Append("SELECT");
            Boolean first = true;
            string kanma = string.Empty;

            // Columns are listed in enum declaration order, which is the same ordinal order
            // Reader2Struct indexes by; keep both in step when editing the enum.
            foreach (ColumnName item in Enum.GetValues(typeof(ColumnName)))
            {
                kanma = item.ToString();
                if (!first)
                    sbsql.Append(",");

                if (kanma.Equals("EntryDate") || kanma.Equals("UpdateDate"))
                {
                    sbsql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", kanma);
                }
                else
                {
                    sbsql.AppendFormat(" {0}", kanma);
                }
                first = false;
            }

            // No WHERE clause here; callers add one through AddSQLString, which needs a leading
            // space.
            sbsql.Append(" FROM PersonApprovalComment");

            return sbsql.ToString();
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="data">受渡しデータ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool SelectAction(string AddSQLString, ref List<ProcessManagement.DataModel.PersonApprovalComment> data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            System.Collections.ArrayList wrkarr = new System.Collections.ArrayList();

            try
            {
                // SQLステートメント生成
                sbsql.Append(this.CreateSelectSQL());
                // The suffix is appended verbatim, for example " Where PersonCode = 5 Order By
                // CommentNo"; an empty string returns every comment.
                sbsql.Append(AddSQLString);

                //検索
                if (!this.ExecuteReader(sbsql.ToString(), ref wrkarr, bConnect))
                {
                    return false;
                }

                // Rows are added to the caller's list without clearing it first. Because
                // Reader2Struct rethrows, one unparsable row stops the loop and the catch returns
                // false, while the rows added before it remain in data.
                foreach (object[] wrk in wrkarr)
                {
                    ProcessManagement.DataModel.PersonApprovalComment outdata = new ProcessManagement.DataModel.PersonApprovalComment();
                    Reader2Struct(wrk, ref outdata);
                    data.Add(outdata);
                }
                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="data">受渡しデータ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool SelectAction(string AddSQLString, ref ProcessManagement.DataModel.PersonApprovalComment data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            System.Collections.ArrayList wrkarr = new System.Collections.ArrayList();

            try
            {
                // SQLステートメント生成
                sbsql.Append(this.CreateSelectSQL());
                sbsql.Append(AddSQLString);

                //検索
                if (!this.ExecuteReader(sbsql.ToString(), ref wrkarr, bConnect))
                {
                    return false;
                }
                // No matching row is reported as false, the same as a query error, and data keeps
                // its incoming values.
                if (wrkarr.Count == 0)
                {
                    return false;
                }

                //リーダー返却値格納
                object[] wrk = (object[])wrkarr[0];

                // Only the first row is mapped. If Reader2Struct throws partway through, data may
                // already hold some new field values when false is returned.
                Reader2Struct(wrk, ref data);

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }

        }

        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool InsertAction(List<ProcessManagement.DataModel.PersonApprovalComment> data, bool bConnect = true)
        {

            StringBuilder sbsql = new StringBuilder();

            try
            {
                // The column list comes from the enum, while the values below are hand-ordered to
                // match it; both must change together.
                Boolean first = true;

                // SQLステートメント生成
                sbsql.Append("INSERT INTO PersonApprovalComment");
                sbsql.Append(" (");

                // カラム追加
                foreach (ColumnName item in Enum.GetValues(typeof(ColumnName)))
                {
                    if (!first)
                        sbsql.Append(", ");

                    sbsql.Append(item.ToString());

                    first = false;

                }

                sbsql.Append(") VALUES");

                Boolean first2 = true;

                // All rows form one multi-row INSERT sent by a single ExecuteNonQuery call. An
                // empty list leaves the statement ending at VALUES, so at least one row is needed.
                foreach (ProcessManagement.DataModel.PersonApprovalComment list in data)
                {

                    //値の追加
                    if (first2)
                        sbsql.Append(" (");
                    else
                        sbsql.Append(", (");

                    //動的に項目を生成
                    sbsql.AppendFormat("  {0}", list.PersonCode);
                    sbsql.AppendFormat(", {0}", list.ApprovalCode);
                    sbsql.AppendFormat(", {0}", list.OrderDate);
                    sbsql.AppendFormat(", {0}", list.OrderNo);
                    sbsql.AppendFormat(", {0}", list.CommentNo);
                    sbsql.AppendFormat(", {0}", list.ParentNo);
                    // The comment is the only quoted value. EscapeText escapes quote and backslash
                    // characters so the text stays inside the single quotes, and a null comment is
                    // stored as an empty string.
                    sbsql.AppendFormat(", '{0}'", EscapeText(list.ApproValComment));
                    // Timestamps come from the data object and are written with their default
                    // ToString, which must fit '%Y/%m/%d %H:%i:%s' for STR_TO_DATE to read them.
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", list.EntryDate);
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", list.UpdateDate);
                    sbsql.Append(")");

                    first2 = false;
                }

                //挿入
                if (!this.ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }

        }

        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool InsertAction(ProcessManagement.DataModel.PersonApprovalComment data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();

            try
            {
                // SQLステートメント生成
                sbsql.Append("INSERT INTO PersonApprovalComment");
                sbsql.Append(" (");
                Boolean first = true;

                // カラム追加
                foreach (ColumnName item in Enum.GetValues(typeof(ColumnName)))
                {
                    if (!first)
                        sbsql.Append(", ");

                    sbsql.Append(item.ToString());

                    first = false;
                }

                // Single-row form of the same statement, with identical column and value order.
                sbsql.Append(") VALUES (");

                //動的に項目を生成
                sbsql.AppendFormat("  {0}", data.PersonCode);
                sbsql.AppendFormat(", {0}", data.ApprovalCode);
                sbsql.AppendFormat(", {0}", data.OrderDate);
                sbsql.AppendFormat(", {0}", data.OrderNo);
                sbsql.AppendFormat(", {0}", data.CommentNo);
                sbsql.AppendFormat(", {0}", data.ParentNo);
                sbsql.AppendFormat(", '{0}'", EscapeText(data.ApproValComment));
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sbsql.Append(")");

                //挿入
                if (!this.ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }

        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool UpdateAction(string AddSQLString, ProcessManagement.DataModel.PersonApprovalComment data, bool bConnect = true)
        {

            StringBuilder sbsql = new StringBuilder();

            try
            {

                // SQLステートメント生成
                sbsql.Append("UPDATE PersonApprovalComment");
                sbsql.Append(" SET");

                // The key columns are overwritten from data along with the content, so the rows
                // affected are chosen entirely by AddSQLString. An empty suffix updates every
                // comment.
                sbsql.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sbsql.AppendFormat(",ApprovalCode = {0}", data.ApprovalCode);
                sbsql.AppendFormat(",OrderDate = {0}", data.OrderDate);
                sbsql.AppendFormat(",OrderNo = {0}", data.OrderNo);
                sbsql.AppendFormat(",CommentNo = {0}", data.CommentNo);
                sbsql.AppendFormat(",ParentNo = {0}", data.ParentNo);
                sbsql.AppendFormat(",ApproValComment = '{0}'", EscapeText(data.ApproValComment));
                // UpdateDate takes the server time; EntryDate is never touched by an update.
                sbsql.Append(", UpdateDate = NOW()");
                sbsql.Append(AddSQLString);

                //更新
                if (!this.ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }

        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {

            StringBuilder sbsql = new StringBuilder();

            try
            {
                // SQLステートメント生成
                sbsql.AppendFormat("{0}{1}", "DELETE FROM PersonApprovalComment", AddSQLString);

                //更新
                if (!this.ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }

        }

        /// <summary>
        /// 任意の項目を更新
        /// </summary>
        /// <param name="PersonCode">従業者コード（Primarykey）</param>
        /// <param name="ApprovalCode">提出先コード（Primarykey）</param>
        /// <param name="OrderDate">発注年月日（Primarykey）</param>
        /// <param name="OrderNo">発注回数（Primarykey）</param>
        /// <param name="CommentNo">コメント番号（Primarykey）</param>
        /// <param name="FeildNo">更新する項目No</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool UpdateFeild(int PersonCode, int ApprovalCode, int OrderDate, int OrderNo, int CommentNo, int FeildNo, Object value, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();

            try
            {
                // SQLステートメント生成
                sbsql.Append("UPDATE PersonApprovalComment");
                sbsql.Append(" SET");

                //動的に項目を生成
                switch (FeildNo)
                {
                    // FeildNo matches the ColumnName ordinals 0 to 6, and the timestamps have no
                    // case. Any other number writes no assignment before the fixed UpdateDate
                    // part, which begins with a comma. Integer cases unbox value with a cast, so
                    // it must be a boxed int; anything else throws and the method returns false.
                    case 0:
                        sbsql.AppendFormat(" PersonCode = {0}", (int)value);
                        break;
                    case 1:
                        sbsql.AppendFormat(" ApprovalCode = {0}", (int)value);
                        break;
                    case 2:
                        sbsql.AppendFormat(" OrderDate = {0}", (int)value);
                        break;
                    case 3:
                        sbsql.AppendFormat(" OrderNo = {0}", (int)value);
                        break;
                    case 4:
                        sbsql.AppendFormat(" CommentNo = {0}", (int)value);
                        break;
                    case 5:
                        sbsql.AppendFormat(" ParentNo = {0}", (int)value);
                        break;
                    case 6:
                        // The value is converted with ToString, so a non-string value is stored as
                        // its text. A null value throws before escaping and yields false.
                        sbsql.AppendFormat(" ApproValComment = '{0}'", EscapeText(value.ToString()));
                        break;
                }

                //固定で更新する項目
                sbsql.Append(", UpdateDate = NOW()");
                // CreatePrimarykeyString drops keys equal to 0 from the WHERE clause, so passing
                // CommentNo 0 updates every comment under the remaining keys.
                sbsql.Append(CreatePrimarykeyString(PersonCode, ApprovalCode, OrderDate, OrderNo, CommentNo));

                //更新
                if (!this.ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }

        }

        /// <summary>
        /// リーダー値を構造体へ格納
        /// </summary>
        /// <param name="objwrk">objwrkデータ</param>
        /// <param name="wrk">構造体変数（実体）</param>
        public void Reader2Struct(object[] objwrk, ref ProcessManagement.DataModel.PersonApprovalComment wrk)
        {
            try
            {
                // Fields are read by enum ordinal, matching the SELECT column order. Numeric
                // values are parsed from their text, so a NULL column (DBNull, whose text is
                // empty) throws FormatException.
                wrk.PersonCode = Int32.Parse(objwrk[(int)ColumnName.PersonCode].ToString());
                wrk.ApprovalCode = Int32.Parse(objwrk[(int)ColumnName.ApprovalCode].ToString());
                wrk.OrderDate = Int32.Parse(objwrk[(int) ColumnName.OrderDate].ToString());
                wrk.OrderNo = Int32.Parse(objwrk[(int) ColumnName.OrderNo].ToString());
                wrk.CommentNo = Int32.Parse(objwrk[(int) ColumnName.CommentNo].ToString());
                wrk.ParentNo = Int32.Parse(objwrk[(int) ColumnName.ParentNo].ToString());
                // The comment text is taken as-is; a NULL comment becomes an empty string through
                // DBNull.ToString.
                wrk.ApproValComment = objwrk[(int) ColumnName.ApproValComment].ToString();
                // Timestamp text is parsed with DateTime.Parse under the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int) ColumnName.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int) ColumnName.UPDATEDATE].ToString());

            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // Errors are logged and rethrown, so the calling SelectAction's catch logs the
                // statement too and reports false.
                throw;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                throw;
            }

        }

        /// <summary>
        /// ＰｒｉｍａｒｙＫｅｙ句作成
        /// </summary>
        /// <param name="PersonCode">従業者コード（Primarykey）</param>
        /// <param name="ApprovalCode">提出先コード（Primarykey）</param>
        /// <param name="OrderDate">発注年月日（Primarykey）</param>
        /// <param name="OrderNo">発注回数（Primarykey）</param>
        /// <param name="CommentNo">コメント番号（Primarykey）</param>
        /// <param name="APara">テーブル別名</param>
        /// <returns>PrimarykeyのSQL文</returns>
        public string CreatePrimarykeyString(int PersonCode, int ApprovalCode, int OrderDate = 0, int OrderNo = 0, int CommentNo = 0 , string APara = "")
        {
            StringBuilder sbsql = new StringBuilder();

            try
            {
                // SQLステートメント生成
                sbsql.AppendFormat(" Where {0}PersonCode = {1}", APara, PersonCode);
                sbsql.AppendFormat(" And {0}ApprovalCode = {1}", APara, ApprovalCode);
                // A zero OrderDate, OrderNo or CommentNo leaves that key out. Example: (10, 2, 0,
                // 0, 0) gives " Where PersonCode = 10 And ApprovalCode = 2", which selects every
                // comment for that pair.
                if (OrderDate != 0)
                {
                    sbsql.AppendFormat(" And {0}OrderDate = {1}", APara, OrderDate);
                }
                if (OrderNo != 0)
                {
                    sbsql.AppendFormat(" And {0}OrderNo = {1}", APara, OrderNo);
                }
                if (CommentNo != 0)
                {
                    sbsql.AppendFormat(" And {0}CommentNo = {1}", APara, CommentNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
            }

            // The clause starts with a space so it can follow a table name or SET list directly;
            // after an exception the partial text is returned.
            return sbsql.ToString();

        }

        /// <summary>
        /// 最大CommentNoを取得
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public int MaxCommentNoCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            System.Collections.ArrayList wrkarr = new System.Collections.ArrayList();
            int wrk = 0;

            try
            {
                // SQLステートメント生成
                sbsql.AppendFormat("SELECT IFNULL(MAX(CommentNo), 0) FROM PersonApprovalComment{0}", AddSQLString);

                //検索
                if (!this.ExecuteReader(sbsql.ToString(), ref wrkarr, bConnect))
                {
                    // A failed query also returns 0, which cannot be told apart from an empty
                    // match.
                    return wrk;
                }

                wrk = CommonMotions.cnvInt(((object[])wrkarr[0])[0]);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
            }
            return wrk;
        }

        /// <summary>
        /// SQL文字列値のエスケープ
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeText(string value)
        {
            // A null value becomes an empty string, so the SQL receives '' rather than NULL.
            if (value == null) return string.Empty;
            // MySqlHelper.EscapeString backslash-escapes quote and backslash characters. The
            // result is meant to sit inside single quotes, as every caller here places it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

    }
}
