/*
 * Reads and writes rows of the PersonApproval table by building MySQL statement text and passing
 * it to the inherited ExecuteReader and ExecuteNonQuery. The ColumnName enum is the single column
 * list. Its order drives the SELECT column list, the INSERT column list and the array indexes
 * Reader2Struct reads, so a row array from a select lines up with the enum ordinals. Callers
 * supply WHERE or ORDER text as a raw suffix, often built with CreatePrimarykeyString. Every
 * public method except Reader2Struct catches exceptions, logs them with the statement built so
 * far, and reports failure by returning false or 0 instead of throwing.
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
    /// 届出書類情報IO
    /// </summary>
    public class IOPersonApproval : MySqlProcess
    {
        /// <summary>
        /// ロガーインスタンス取得
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 届出書類情報SQLカラム列挙型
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
            /// シーケンス番号
            /// </summary>
            SeqNo,
            /// <summary>
            /// 申請者コード
            /// </summary>
            PersonCodeApproval,
            /// <summary>
            /// 申請日
            /// </summary>
            PetitionApprovalDate,
            /// <summary>
            /// 提出期限
            /// </summary>
            ApprovalLimitDates,
            /// <summary>
            /// 状態
            /// </summary>
            ApprovalStatus,
            /// <summary>
            /// 登録日
            /// </summary>
            EntryDate,
            /// <summary>
            /// 更新日
            /// </summary>
            UpdateDate
        }

        /// <summary>
        /// Every instance connects with the one connection string held by the DBCommon singleton;
        /// nothing else is set up here.
        /// </summary>
        public IOPersonApproval() : base(DBCommon.Instance.DBConnectString)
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

            // first suppresses the comma before the first column, so the text reads "SELECT a, b"
            // rather than "SELECT, a".
            Boolean first = true;
            string kanma = string.Empty;

            // Enum.GetValues returns members in ascending value order, which here is declaration
            // order. The columns therefore come out PersonCode first and UpdateDate last, the same
            // positions Reader2Struct reads with (int)ColumnName.
            foreach (ColumnName item in Enum.GetValues(typeof(ColumnName)))
            {
                kanma = item.ToString();

                if (!first)
                    sbsql.Append(",");

                // Timestamp columns come back as yyyy/MM/dd HH:mm:ss text and the two date-only
                // columns as yyyy/MM/dd, so every date reaches Reader2Struct in one fixed layout.
                // A DATE_FORMAT expression keeps its column position, so the ordinal mapping is
                // unchanged.
                if (kanma.Equals("EntryDate") || kanma.Equals("UpdateDate"))
                {
                    sbsql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", kanma);
                }
                else if (kanma.Equals("PetitionApprovalDate") || kanma.Equals("ApprovalLimitDates"))
                {
                    sbsql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", kanma);
                }
                else
                {
                    sbsql.AppendFormat(" {0}", kanma);
                }
                first = false;
            }

            // No WHERE clause is added here; callers append it through AddSQLString, which must
            // therefore begin with a space.
            sbsql.Append(" FROM PersonApproval");

            return sbsql.ToString();
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="data">受渡しデータ</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool SelectAction(string AddSQLString, ref List<PersonApproval> data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            System.Collections.ArrayList wrkarr = new System.Collections.ArrayList();

            try
            {
                // SQLステートメント生成
                sbsql.Append(this.CreateSelectSQL());
                // The suffix is appended verbatim, for example " Where PersonCode = 5 Order By
                // SeqNo"; an empty string selects the whole table.
                sbsql.Append(AddSQLString);

                //検索
                if (!this.ExecuteReader(sbsql.ToString(), ref wrkarr, bConnect))
                {
                    // A failed query returns false and leaves data as it was passed in.
                    return false;
                }

                // Each element of wrkarr is one row as object[] in select column order. Rows are
                // appended to the caller's list, which is not cleared first, so repeated calls
                // accumulate results.
                foreach (object[] wrk in wrkarr)
                {
                    PersonApproval outdata = new PersonApproval();

                    // Reader2Struct logs and swallows its own parse errors, so a row with an
                    // unparsable value is still added, only partly filled.
                    Reader2Struct(wrk, ref outdata);

                    data.Add(outdata);
                }

                return true;

            }
            catch (Exception ex)
            {
                // The log includes the full statement text. data may already hold rows that were
                // added before the exception.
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
        public bool SelectAction(string AddSQLString, ref PersonApproval data, bool bConnect = true)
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

                // An empty result counts as failure, so false means either a query error or no
                // match; data then keeps its incoming values.
                if (wrkarr.Count == 0)
                {
                    return false;
                }

                //リーダー返却値格納
                object[] wrk = (object[])wrkarr[0];

                // Only the first row is mapped, and any further rows from a loose condition are
                // ignored.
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
        public bool InsertAction(List<PersonApproval> data, bool bConnect = true)
        {

            StringBuilder sbsql = new StringBuilder();

            try
            {

                // Column names come from the enum in declaration order, while the values below are
                // written by hand in the same order. Adding, removing or reordering an enum member
                // requires matching changes to both value blocks in this file.
                Boolean first = true;

                // SQLステートメント生成
                sbsql.Append("INSERT INTO PersonApproval");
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

                // All rows go into one multi-row INSERT sent by a single ExecuteNonQuery call. An
                // empty list leaves the text ending at VALUES, which is not a complete statement,
                // so callers should pass at least one row.
                foreach (PersonApproval list in data)
                {

                    //値の追加
                    if (first2)
                        sbsql.Append(" (");
                    else
                        sbsql.Append(", (");

                    //動的に項目を生成
                    sbsql.AppendFormat("  {0}", list.PersonCode);
                    // Integer values are written unquoted; the order here must stay identical to
                    // the enum order used for the column list above.
                    sbsql.AppendFormat(", {0}", list.ApprovalCode);
                    sbsql.AppendFormat(", {0}", list.OrderDate);
                    sbsql.AppendFormat(", {0}", list.OrderNo);
                    sbsql.AppendFormat(", {0}", list.SeqNo);
                    sbsql.AppendFormat(", {0}", list.PersonCodeApproval);
                    // ToShortDateString follows the current culture, and STR_TO_DATE reads the
                    // text with '%Y/%m/%d'. The culture's short date pattern must produce year,
                    // month and day separated by slashes, or STR_TO_DATE cannot parse it.
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", list.PetitionApprovalDate.ToShortDateString());
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", list.ApprovalLimitDates.ToShortDateString());
                    sbsql.AppendFormat(", {0}", list.ApprovalStatus);
                    // EntryDate and UpdateDate are formatted with their default ToString, which
                    // includes the time in the culture's general pattern; that text must fit
                    // '%Y/%m/%d %H:%i:%s' for the timestamp to be read.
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
        public bool InsertAction(PersonApproval data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();

            try
            {
                // SQLステートメント生成
                sbsql.Append("INSERT INTO PersonApproval");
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

                // Single-row form of the statement above, with the same column list and the same
                // hand-written value order.
                sbsql.Append(") VALUES (");

                //動的に項目を生成
                sbsql.AppendFormat("  {0}", data.PersonCode);
                sbsql.AppendFormat(", {0}", data.ApprovalCode);
                sbsql.AppendFormat(", {0}", data.OrderDate);
                sbsql.AppendFormat(", {0}", data.OrderNo);
                sbsql.AppendFormat(", {0}", data.SeqNo);
                sbsql.AppendFormat(", {0}", data.PersonCodeApproval);
                // Same culture requirement as the list overload: the short date text has to fit
                // '%Y/%m/%d'.
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.PetitionApprovalDate.ToShortDateString());
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ApprovalLimitDates.ToShortDateString());
                sbsql.AppendFormat(", {0}", data.ApprovalStatus);
                // Both timestamps on insert come from data rather than NOW(), so the caller
                // decides EntryDate and UpdateDate.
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
        public bool UpdateAction(string AddSQLString, PersonApproval data, bool bConnect = true)
        {

            StringBuilder sbsql = new StringBuilder();

            try
            {

                // SQLステートメント生成
                sbsql.Append("UPDATE PersonApproval");
                sbsql.Append(" SET");

                // Every key and value column is rewritten from data, including the key columns, so
                // the row identity can change. Which rows are touched is decided only by
                // AddSQLString.
                sbsql.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sbsql.AppendFormat(", ApprovalCode = {0}", data.ApprovalCode);
                sbsql.AppendFormat(", OrderDate = {0}", data.OrderDate);
                sbsql.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbsql.AppendFormat(", OrderNo = {0}", data.OrderNo);
                sbsql.AppendFormat(", PersonCodeApproval = {0}", data.PersonCodeApproval);
                sbsql.AppendFormat(", PetitionApprovalDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PetitionApprovalDate.ToShortDateString());
                sbsql.AppendFormat(", ApprovalLimitDates = STR_TO_DATE('{0}','%Y/%m/%d')", data.ApprovalLimitDates.ToShortDateString());
                sbsql.AppendFormat(", ApprovalStatus = {0}", data.ApprovalStatus);
                // UpdateDate takes the server clock and EntryDate is left unchanged; any
                // UpdateDate held in data is ignored here.
                sbsql.Append(", UpdateDate = NOW()");
                // An empty AddSQLString gives an UPDATE with no WHERE clause, which applies to
                // every row in the table.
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
                sbsql.AppendFormat("{0}{1}", "DELETE FROM PersonApproval", AddSQLString);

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
        /// <param name="PersonCode">従業員コード（Primarykey）</param>
        /// <param name="ApprovalCode">提出先コード（Primarykey）</param>
        /// <param name="OrderDate">発注年月日（Primarykey）</param>
        /// <param name="OrderNo">発注回数（Primarykey）</param>
        /// <param name="SeqNo">シーケンス番号（Primarykey）</param>
        /// <param name="FeildNo">更新する項目No</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>実行結果</returns>
        public bool UpdateFeild(int PersonCode, int ApprovalCode, int OrderDate, int OrderNo, int SeqNo, int FeildNo, Object value, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();

            try
            {
                // SQLステートメント生成
                sbsql.Append("UPDATE PersonApproval");
                sbsql.Append(" SET");

                //動的に項目を生成
                switch (FeildNo)
                {
                    // FeildNo follows the ColumnName ordinals 0 to 8, PersonCode through
                    // ApprovalStatus; EntryDate and UpdateDate have no case. Only these numbers
                    // write an assignment, and the fixed UpdateDate part that follows begins with
                    // a comma, so it assumes one was written.
                    case 0:
                        // value is unboxed with a cast, so it must be a boxed int (a boxed
                        // DateTime for cases 6 and 7). A boxed long, a string or null throws, and
                        // the catch turns that into false.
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
                        sbsql.AppendFormat(" SeqNo = {0}", (int)value);
                        break;

                    case 5:
                        sbsql.AppendFormat(" PersonCodeApproval = {0}", (int)value);
                        break;

                    case 6:
                        sbsql.AppendFormat(" PetitionApprovalDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;

                    case 7:
                        sbsql.AppendFormat(" ApprovalLimitDates = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;

                    case 8:
                        sbsql.AppendFormat(" ApprovalStatus = {0}", ((int)value).ToString());
                        break;
                }

                //固定で更新する項目
                sbsql.Append(", UpdateDate = NOW()");
                // The WHERE clause is built from all five keys, but CreatePrimarykeyString drops
                // any key equal to 0. A zero OrderDate, OrderNo or SeqNo therefore widens the
                // update to every row matching the remaining keys.
                sbsql.Append(CreatePrimarykeyString(PersonCode, ApprovalCode, OrderDate, OrderNo, SeqNo));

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
        public void Reader2Struct(object[] objwrk, ref PersonApproval wrk)
        {
            try
            {
                // Each field is read by the enum ordinal of its column, which matches its position
                // in CreateSelectSQL. Values go through ToString and then Parse, so a NULL column
                // (DBNull, whose text is empty) makes Int32.Parse throw.
                wrk.PersonCode = Int32.Parse(objwrk[(int) ColumnName.PersonCode].ToString());
                wrk.ApprovalCode = Int32.Parse(objwrk[(int) ColumnName.ApprovalCode].ToString());
                wrk.OrderDate = Int32.Parse(objwrk[(int) ColumnName.OrderDate].ToString());
                wrk.OrderNo = Int32.Parse(objwrk[(int) ColumnName.OrderNo].ToString());
                wrk.SeqNo = Int32.Parse(objwrk[(int) ColumnName.SeqNo].ToString());
                wrk.PersonCodeApproval = Int32.Parse(objwrk[(int) ColumnName.PersonCodeApproval].ToString());
                // Date columns arrive as the text produced by DATE_FORMAT and are parsed with
                // DateTime.Parse under the current culture.
                wrk.PetitionApprovalDate = DateTime.Parse(objwrk[(int) ColumnName.PetitionApprovalDate].ToString());
                wrk.ApprovalLimitDates = DateTime.Parse(objwrk[(int) ColumnName.ApprovalLimitDates].ToString());
                wrk.ApprovalStatus = Int32.Parse(objwrk[(int) ColumnName.ApprovalStatus].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int) ColumnName.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int) ColumnName.UpdateDate].ToString());

            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // The exception is logged but not rethrown. Fields assigned before the failing one
                // keep their new values, the rest keep whatever wrk already held, and the caller
                // sees no failure.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                // Same handling for parse and cast errors: log only, with wrk left partly
                // assigned.
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// ＰｒｉｍａｒｙＫｅｙ句作成
        /// </summary>
        /// <param name="PersonCode">従業員コード（Primarykey）</param>
        /// <param name="ApprovalCode">提出先コード（Primarykey）</param>
        /// <param name="OrderDate">発注年月日（Primarykey）</param>
        /// <param name="OrderNo">発注回数（Primarykey）</param>
        /// <param name="SeqNo">シーケンス番号（Primarykey）</param>
        /// <param name="APara">テーブル別名</param>
        /// <returns>PrimarykeyのSQL文</returns>
        public string CreatePrimarykeyString(int PersonCode, int ApprovalCode, int OrderDate = 0, int OrderNo = 0, int SeqNo = 0, string APara = "")
        {
            StringBuilder sbsql = new StringBuilder();

            try
            {
                // SQLステートメント生成
                sbsql.AppendFormat(" Where {0}PersonCode = {1}", APara, PersonCode);
                sbsql.AppendFormat(" And {0}ApprovalCode = {1}", APara, ApprovalCode);
                
                // Zero means omit for the last three keys, so a key whose stored value is 0 cannot
                // be matched. Example: (10, 2, 0, 3) gives " Where PersonCode = 10 And
                // ApprovalCode = 2 And OrderNo = 3", which matches every OrderDate and SeqNo.
                if (OrderDate != 0)
                {
                    sbsql.AppendFormat(" And {0}OrderDate = {1}", APara, OrderDate);
                }
                if (OrderNo != 0)
                {
                    sbsql.AppendFormat(" And {0}OrderNo = {1}", APara, OrderNo);
                }
                if (SeqNo != 0)
                {
                    sbsql.AppendFormat(" And {0}SeqNo = {1}", APara, SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
            }

            // The clause starts with a space so it can follow a table name or SET list directly.
            // After an exception, whatever text was built so far is still returned.
            return sbsql.ToString();

        }

        /// <summary>
        /// 同じPersonCodeの最大OrderNo取得
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public int SelectMaxOrderNoCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            System.Collections.ArrayList wrkarr = new System.Collections.ArrayList();
            int wrk = 0;

            try
            {
                // SQLステートメント生成
                sbsql.AppendFormat("SELECT IFNULL(MAX(OrderNo), 0) FROM PersonApproval{0}", AddSQLString);

                //検索
                if (!this.ExecuteReader(sbsql.ToString(), ref wrkarr, bConnect))
                {
                    // A failed query returns 0, the same value as an empty match, so callers
                    // cannot tell the two apart.
                    return wrk;
                }

                wrk = CommonMotions.cnvInt(((object[]) wrkarr[0])[0]);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
            }
            return wrk;
        }

        /// <summary>
        /// 同じPersonCodeの最大SeqNo取得
        /// </summary>
        /// <param name="AddSQLString">SQLの追加文字</param>
        /// <param name="bConnect">接続フラグ</param>
        /// <returns>取得結果</returns>
        public int SelectMaxSeqNoCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            System.Collections.ArrayList wrkarr = new System.Collections.ArrayList();
            int wrk = 0;

            try
            {
                // SQLステートメント生成
                sbsql.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM PersonApproval{0}", AddSQLString);

                //検索
                if (!this.ExecuteReader(sbsql.ToString(), ref wrkarr, bConnect))
                {
                    return wrk;
                }
                // Loops over every row and keeps the last value; with this single-row aggregate,
                // that is the maximum itself.
                foreach (object[] item in wrkarr)
                {

                    // The check compares against the literal text "null"; anything else goes
                    // through Int32.Parse. A parse failure is logged, and the method returns the
                    // value held before it, which is 0 for the first row.
                    if (item[0].ToString().Equals("null"))
                    {
                        wrk = 0;
                    }
                    else
                    {
                        wrk = Int32.Parse(item[0].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
            }
            return wrk;
        }

    }
}
