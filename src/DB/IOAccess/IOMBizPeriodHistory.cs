/*
 * Reads and writes rows of the BizPeriodHistory table by building SQL text and running it through
 * the inherited ExecuteReader and ExecuteNonQuery, using the connection string held by
 * DBCommon.Instance. Both SelectAction overloads share the column list from CreateSelectSQL.
 * Reader2Struct copies each result row into a BizPeriodHistory by the ordinals of TableColumn, so
 * the select list, the enum and the insert value lists must keep the same order. Callers pass
 * conditions as text that is appended directly after the table name, and CreatePrimarykeyString
 * produces such text. The select, insert, update and delete methods log exceptions and return
 * false instead of throwing.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 事業期履歴に関する入出力を行います。
    /// </summary>
    public class IOMBizPeriodHistory : MySqlProcess
    {
        /// <summary>
        /// ログメッセージ出力用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// カラムへフィールド番号、テーブルカラム番号はここで定義する
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// These ordinals serve three purposes: they are the indexes into a result row in
            /// Reader2Struct, they give the column list of InsertAction in declaration order, and
            /// they are the field numbers that UpdateFeild switches on. Reordering or inserting a
            /// member changes all three.
            /// </summary>
            PeriodYear = 0,             // 年
            PeriodFlag,                 // 上・下期
            BeginDate,                  // 期首日付
            CompleteDate,               // 完了日付
            EntryDate,                  // 入力日時
            UpdateDate                  // 更新日時
        }

        /// <summary>
        /// コンストラクタ：インスタンス作成時に呼び出されるメソッドです。
        /// </summary>
        public IOMBizPeriodHistory()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SELECT文の共通部分を作成する。
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            // The six columns are listed in TableColumn order because Reader2Struct reads them by
            // position. The two timestamps come back as text in the yyyy/MM/dd HH:mm:ss form,
            // which Reader2Struct then reads with DateTime.Parse.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT");
            sbSql.Append(" PeriodYear");
            sbSql.Append(", PeriodFlag");
            sbSql.Append(", BeginDate");
            sbSql.Append(", CompleteDate");
            sbSql.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSql.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No space follows the table name, so any condition a caller appends must start with
            // one.
            sbSql.Append(" FROM BizPeriodHistory");

            return sbSql.ToString();
        }

        /// <summary>
        /// 事業期履歴を選択する。
        /// </summary>
        /// <param name="AddSQLString">SQL文で指定したデータ条件</param>
        /// <param name="data">検索結果返信用構造体</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<BizPeriodHistory> data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            ArrayList obj = new ArrayList();

            try
            {
                // ***** SQL作成 *****
                sbSql.Append(CreateSelectSQL());
                // The condition is appended verbatim. An empty string selects every row. Text such
                // as " Where PeriodYear = 12 And PeriodFlag = 1" from CreatePrimarykeyString(12,
                // 1) narrows the result.
                sbSql.Append(AddSQLString);

                // ExecuteReader fills obj with one element per row, and each element is cast to
                // object[] below. bConnect is passed through unchanged.
                if (!ExecuteReader(sbSql.ToString(), ref obj, bConnect))
                {
                    //error
                    return false;
                }

                // Rows are appended to the caller's list without clearing it, so earlier contents
                // stay. If a row fails to convert, the rows already added remain in the list while
                // the method returns false.
                foreach (object[] objwrk in obj)
                {
                    BizPeriodHistory wrk = new BizPeriodHistory();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The log line carries the caller name from GetMethodName(2), the exception
                // message and the SQL text built so far.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        ///  選択した１レコードのデータを返す
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref BizPeriodHistory data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            ArrayList obj = new ArrayList();

            try
            {
                // ***** SQL作成 *****
                sbSql.Append(CreateSelectSQL());
                sbSql.Append(AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref obj, bConnect))
                {
                    //error
                    return false;
                }

                // An empty result also counts as failure here, so false means either an error or
                // no matching row. In the no-row case data is left untouched.
                if (obj.Count == 0) return false;

                // Only the first row is copied into data. Any further rows matched by a broad
                // condition are ignored.
                foreach (object[] objwrk in obj)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 事業期履歴にクラス内の全てのデータを登録。
        /// </summary>
        /// <param name="data">事業期履歴構造体</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool InsertAction(BizPeriodHistory data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            try
            {
                sbSql.Append("INSERT INTO BizPeriodHistory");
                sbSql.Append("(");
                bool flg = true;
                // Enum.GetValues returns the members in ascending value order: PeriodYear,
                // PeriodFlag, BeginDate, CompleteDate, EntryDate, UpdateDate. flg keeps the comma
                // off the first name.
                foreach (TableColumn enumTableColumn in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!flg) sbSql.Append(", ");
                    sbSql.Append(enumTableColumn.ToString());
                    flg = false;
                }
                sbSql.Append(") VALUES (");
                // Values follow the same order as the column list built above, so a new
                // TableColumn member needs a matching value here.
                sbSql.AppendFormat("  {0}", data.PeriodYear);                       // 年
                sbSql.AppendFormat(", {0}", data.PeriodFlag);                       // 上・下期
                // ToShortDateString uses the current culture's short date pattern, and STR_TO_DATE
                // reads the text with '%Y/%m/%d'. The two must agree for the date to be stored as
                // given.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BeginDate.ToShortDateString());      // 期首日付
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.CompleteDate.ToShortDateString());    // 完了日付
                // EntryDate and UpdateDate are written from the caller's values in their default
                // string form and parsed with the full date-time pattern. Unlike UpdateAction,
                // nothing here uses NOW().
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);    // 入力日時
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);   // 更新日時
                sbSql.Append(")");

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    //error
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 事業期履歴テーブルにクラス内の全てのデータを登録。
        /// </summary>
        /// <param name="data">事業期履歴構造体</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool InsertAction(List<BizPeriodHistory> data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            try
            {
                bool flg = true;
                sbSql.Append("INSERT INTO BizPeriodHistory");
                sbSql.Append(" (");
                // The column list is built the same way as in the single-row overload.
                foreach (TableColumn enumTableColumn in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!flg) sbSql.Append(", ");
                    sbSql.Append(enumTableColumn.ToString());
                    flg = false;
                }
                sbSql.Append(") VALUES");

                // All rows go into one multi-row INSERT, so they are sent as a single statement.
                // flgColumn puts a comma before each tuple after the first. With an empty list no
                // tuple follows VALUES.
                bool flgColumn = true;
                foreach (BizPeriodHistory wrk in data)
                {
                    if (flgColumn)
                        sbSql.Append(" (");
                    else
                        sbSql.Append(", (");
                    sbSql.AppendFormat("  {0}", wrk.PeriodYear);                                    // 年
                    sbSql.AppendFormat(", {0}", wrk.PeriodFlag);                                    // 上・下期
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.BeginDate.ToShortDateString());       // 期首日付
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.CompleteDate.ToShortDateString());     // 完了日付
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);                   // 入力日時
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);                  // 更新日時
                    sbSql.Append(")");
                    flgColumn = false;
                }

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    //error
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 事業期履歴を更新。
        /// </summary>
        /// <param name="AddSQLString">SQL文で指定したデータ条件</param>
        /// <param name="data">事業期履歴構造体</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool UpdateAction(string AddSQLString, BizPeriodHistory data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            try
            {
                sbSql.Append("UPDATE BizPeriodHistory");
                sbSql.Append(" SET");
                // Every column except EntryDate is overwritten from data. UpdateDate takes the
                // server clock rather than a value from data.
                sbSql.AppendFormat(" PeriodYear = {0}", data.PeriodYear);                       // 年
                sbSql.AppendFormat(", PeriodFlag = {0}", data.PeriodFlag);                       // 上・下期
                sbSql.AppendFormat(", BeginDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.BeginDate.ToShortDateString());      // 期首日付
                sbSql.AppendFormat(", CompleteDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CompleteDate.ToShortDateString());    // 完了日付
                sbSql.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause and must start with a space. If it is
                // empty, the SET applies to every row of the table.
                sbSql.Append(AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    //error
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 登録フィールドのみ更新
        /// </summary>
        /// <param name="SystemCode">システムコード</param>
        /// <param name="FeildNo">FeildNoを指定（TableColumn.Xxxx.GetHashCode()）</param>
        /// <param name="value">Object型で指定（ []内　value.ToString()　最大文字数）</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool UpdateFeild(int SystemCode, int FeildNo, Object value, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            try
            {
                sbSql.Append("UPDATE BizPeriodHistory");
                sbSql.Append(" SET");
                // FeildNo is compared with TableColumn ordinals, which is also what GetHashCode
                // returns for an enum value. Only PeriodYear, PeriodFlag, BeginDate and
                // CompleteDate have a case. value must box exactly the type its case unboxes, int
                // or DateTime; otherwise the cast throws and the catch below returns false.
                switch (FeildNo)
                {
                    case (int)TableColumn.PeriodYear:               // 年 [5]
                        sbSql.AppendFormat(" PeriodYear = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PeriodFlag:               // 上・下期 [5]
                        sbSql.AppendFormat(" PeriodFlag = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.BeginDate:                // 期首日付
                        sbSql.AppendFormat(" BeginDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.CompleteDate:             // 完了日付
                        sbSql.AppendFormat(" CompleteDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                }
                // UpdateDate is refreshed on every call, and the row is chosen by SystemCode
                // alone.
                sbSql.Append(", UpdateDate = NOW()");
                sbSql.AppendFormat(" Where SystemCode = {0}", SystemCode);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    //error
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 事業期履歴テーブルを削除。
        /// </summary>
        /// <param name="AddSQLString">SQL文で指定したデータ条件</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            try
            {
                // The condition is appended straight after the table name, so an empty
                // AddSQLString removes every row.
                sbSql.AppendFormat("DELETE FROM BizPeriodHistory{0}", AddSQLString);
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    //error
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// ＳＱＬ結果を構造体へ転記
        /// </summary>
        /// <param name="objwrk">結果配列オブジェクト（テーブル順番と合わせておく）</param>
        /// <param name="wrk">事業期履歴構造体</param>
        public void Reader2Struct(object[] objwrk, ref BizPeriodHistory wrk)
        {
            try
            {
                // Parse errors are logged and rethrown, so the caller reports a failure.
                wrk.PeriodYear = int.Parse(objwrk[(int)TableColumn.PeriodYear].ToString());           // 年
                wrk.PeriodFlag = int.Parse(objwrk[(int)TableColumn.PeriodFlag].ToString());           // 上・下期
                // DateTime.Parse reads the column text with the current culture's rules. A column
                // whose text is empty makes this or int.Parse throw.
                wrk.BeginDate = DateTime.Parse(objwrk[(int)TableColumn.BeginDate].ToString());        // 期首日付
                wrk.CompleteDate = DateTime.Parse(objwrk[(int)TableColumn.CompleteDate].ToString());    // 完了日付
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());       // 入力日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());      // 更新日時
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                // The bare throw keeps the original stack trace for the handler in the calling
                // select method.
                throw;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 事業期履歴テーブルの主キー文字列を作成する。
        /// </summary>
        /// <param name="PeriodYear">年</param>
        /// <param name="PeriodFlag">デフォルトは「0」、上・下期</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int PeriodYear, int PeriodFlag = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The text starts with a space so it can be appended directly after a table name.
                // For (12, 2) this gives " Where PeriodYear = 12 And PeriodFlag = 2".
                sb.AppendFormat(" Where PeriodYear = {0}", PeriodYear);
                // A PeriodFlag of 0 or less adds no condition, so (12) matches every PeriodFlag of
                // year 12.
                if (PeriodFlag > 0) sb.AppendFormat(" And PeriodFlag = {0}", PeriodFlag);

                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                // An empty string is returned here, and appended as a condition it adds no filter.
                return string.Empty;
            }
        }
    }
}
