/*
 * Reads and writes rows of the ProcessExcuteMaster table through SQL text that the inherited
 * ExecuteReader and ExecuteNonQuery run. Every select uses the column list from CreateSelectSQL,
 * and Reader2Struct maps each returned row array by position, so the two must keep the same column
 * order. Insert statements take their column names from the TableColumn enum and write their
 * values in that same order. Select, update and delete take a trailing clause, typically from
 * CreatePrimarykeyString, which is appended right after the table name. Each action reports
 * success as a bool and logs the exception with the SQL text instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Globalization;

using MySql.Data.MySqlClient;
using log4net;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 起動対象情報データベースアクセスクラス
    /// </summary>
    public class IOMProcessExcute : MySqlProcess
    {
        /// <summary>
        /// ログ記録
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// データベースカラムの定義情報
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Declaration order matters: InsertAction walks Enum.GetValues, which yields these
            /// implicitly numbered members 0 to 4 in this order, to write the column list that the
            /// VALUES part must follow.
            /// </summary>
            SecCode,                            // 管理番号
            ExecCode,                           // 実行コード
            EditFlg,                            // 編集フラグ
            EntryDate,                          // 登録日時
            UpdateDate,                         // 更新日時
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMProcessExcute()
            : base(DBCommon.Instance.DBConnectString)
        {
            //処理なし
        }

        /// <summary>
        /// SELECT文の作成
        /// </summary>
        private string CreateSelectSQL()
        {
            // Builds the shared head of every select. It has no WHERE and no trailing space, so
            // any clause appended to it must start with a space.
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");
            sb.Append("  SecCode");
            sb.Append(", ExecCode");
            sb.Append(", EditFlg");
            // Both dates come back as text in year/month/day hour:minute:second form, which
            // Reader2Struct turns back into DateTime with DateTime.Parse at indexes 3 and 4.
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(" FROM ProcessExcuteMaster");

            return sb.ToString();
        }

        /// <summary>
        /// SELECT文の実行
        /// </summary>
        /// <param name="AddSQLString">SELECT文の作成の続きを作る文字列</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<ProcessExcute> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            // ExecuteReader fills alWrk with one object array per row, and bConnect is passed
            // through to it unchanged.
            ArrayList alWrk = new ArrayList();
            try
            {
                //SELECT文の作成
                sb.Append(CreateSelectSQL());
                // AddSQLString is appended as given. For example, " Where SecCode = 3" from
                // CreatePrimarykeyString gives "... FROM ProcessExcuteMaster Where SecCode = 3",
                // and an empty string selects every row.
                sb.Append(AddSQLString);

                //SELECT文の実行
                if (!this.ExecuteReader(sb.ToString(), ref alWrk, bConnect))
                {
                    // On a failed query the caller's list is left holding whatever it held before.
                    return false;
                }

                // Rows are appended to the caller's list rather than replacing it, so a list
                // passed in non-empty keeps its old entries in front.
                foreach (object[] objwrk in alWrk)
                {
                    // A fresh ProcessExcute is made for each row. Reader2Struct only logs a parse
                    // error, so a row with unparsable values is still added with the fields it
                    // managed to set.
                    ProcessExcute wrk = new ProcessExcute();
                    //取得データの格納
                    this.Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception ends the call with false. The log carries the method name, the
                // message and the SQL built so far.
                logger.ErrorFormat("起動対象エラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT文の実行（1件取得）
        /// </summary>
        /// <param name="AddSQLString">SELECT文の作成の続きを作る文字列</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool SelectAction(string AddSQLString, ref ProcessExcute data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList alWrk = new ArrayList();
            try
            {
                //SELECT文の作成
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                //SELECT文の実行
                if (!this.ExecuteReader(sb.ToString(), ref alWrk, bConnect))
                {
                    return false;
                }

                //指定した情報は未登録かを判定
                if (alWrk.Count == 0)
                {
                    // A query that succeeds but matches nothing also returns false, so the result
                    // alone does not tell a missing row from a failed query.
                    return false;
                }

                foreach (object[] objwrk in alWrk)
                {
                    //取得データの格納
                    this.Reader2Struct(objwrk, ref data);
                    // Only the first row is mapped into data. With several matches the rest are
                    // ignored, and which row comes first depends on the trailing clause or the
                    // server.
                    break;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("起動対象エラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 起動対象情報の追加
        /// </summary>
        /// <param name="data">起動対象情報</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool InsertAction(ProcessExcute data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                bool bFirst = true;

                sb.Append("INSERT INTO ProcessExcuteMaster");
                sb.Append(" (");
                // Produces "SecCode, ExecCode, EditFlg, EntryDate, UpdateDate" from the enum, and
                // bFirst suppresses the separator before the first name.
                foreach (TableColumn val in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(val.ToString());
                    bFirst = false;
                }

                sb.Append(") VALUES (");
                // Numeric fields are written as bare literals in the same order as the column
                // list.
                sb.AppendFormat(" {0}", data.SecCode.ToString());
                sb.AppendFormat(", {0}", data.ExecCode.ToString());
                sb.AppendFormat(", {0}", data.EditFlg.ToString());
                // The DateTime is turned into text in the yyyy/MM/dd HH:mm:ss form, which
                // matches the pattern that STR_TO_DATE expects.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                sb.Append(")");
                // bConnect is passed through to ExecuteNonQuery, and its false result is returned
                // as is, without logging here.
                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("起動対象エラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 起動対象情報の追加
        /// </summary>
        /// <param name="data">SQLパラメータ</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool InsertAction(List<ProcessExcute> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                bool bFirst = true;

                //SQL文を作成
                sb.Append("INSERT INTO ProcessExcuteMaster");
                sb.Append(" (");
                foreach (TableColumn val in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(val.ToString());
                    bFirst = false;
                }
                // One multi-row statement is built, so all rows go in with a single
                // ExecuteNonQuery call.
                sb.Append(") VALUES");

                bool bFirst2 = true;
                foreach (ProcessExcute excute in data)
                {
                    // bFirst2 puts a comma before every row tuple but the first. For example, two
                    // items give "VALUES ( 1,2,0, ...), ( 1,3,0, ...)". An empty list leaves the
                    // statement ending at VALUES with no tuple.
                    if (bFirst2)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat(" {0}", excute.SecCode.ToString());
                    sb.AppendFormat(",{0}", excute.ExecCode.ToString());
                    sb.AppendFormat(",{0}", excute.EditFlg.ToString());
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", excute.EntryDate.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", excute.UpdateDate.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                    sb.Append(")");

                    bFirst2 = false;
                }

                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 起動対象情報の更新
        /// </summary>
        /// <param name="AddSQLString">UPDATE文の作成の続きを作る文字列</param>
        /// <param name="data">更新する情報</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool UpdateAction(string AddSQLString, ProcessExcute data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                //UPDATE文の作成
                sb.Append("UPDATE ProcessExcuteMaster");
                sb.Append(" SET");
                // Every non-date column is rewritten from data, including SecCode and ExecCode, so
                // data must hold the full current values and not only the changed ones.
                sb.AppendFormat(" SecCode = {0}", data.SecCode.ToString());
                sb.AppendFormat(",ExecCode = {0}", data.ExecCode.ToString());
                sb.AppendFormat(",EditFlg = {0}", data.EditFlg.ToString());
                // UpdateDate comes from the server clock and EntryDate is not touched, so
                // data.EntryDate and data.UpdateDate are not used here.
                sb.Append(", UpdateDate = NOW()");
                // The WHERE clause comes only from AddSQLString. With an empty string, every row
                // of the table gets these values.
                sb.Append(AddSQLString);
                //UPDATE文実行
                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("起動対象エラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 起動対象情報の物理削除
        /// </summary>
        /// <param name="AddSQLString">DELETE文の作成の続きを作る文字列</param>
        /// <param name="bConnect">DBの操作状態を変更するか</param>
        /// <returns>true -> 成功、false -> 失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                //DELETE文作成
                sb.AppendFormat("{0}{1}", "DELETE FROM ProcessExcuteMaster", AddSQLString);
                if (!this.ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("起動対象エラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 構造体にデータを格納
        /// </summary>
        /// <param name="objwrk">取得データ</param>
        /// <param name="wrk">構造体にデータを格納する起動対象</param>
        public void Reader2Struct(object[] objwrk, ref ProcessExcute wrk)
        {
            try
            {
                // Indexes follow CreateSelectSQL: 0 is SecCode, 1 is ExecCode, 2 is EditFlg, and 3
                // and 4 are the formatted dates. Each value goes through ToString and int.Parse,
                // so empty or non-numeric text throws into the catch.
                wrk.SecCode = int.Parse(objwrk[0].ToString());
                wrk.ExecCode = int.Parse(objwrk[1].ToString());
                wrk.EditFlg = int.Parse(objwrk[2].ToString());

                wrk.EntryDate = DateTime.Parse(objwrk[3].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[4].ToString());
            }
            catch (MySqlException e)
            {
                // Errors are only logged, not rethrown. Fields assigned before the failing one
                // keep their new values, and the rest keep what wrk already held.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("起動対象エラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// 情報キーWHERE文の作成
        /// </summary>
        /// <param name="SecCode">管理番号</param>
        /// <param name="ExecCode">実行コード</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int SecCode, int ExecCode = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The leading space lets the result be appended straight after the table name. For
                // example, (3) gives " Where SecCode = 3", and (3, 5) gives " Where SecCode = 3
                // And ExecCode = 5".
                sb.AppendFormat(" Where SecCode = {0}", SecCode);
                // An ExecCode of 0 is the default and means no ExecCode condition, so a stored
                // ExecCode of 0 cannot be matched through this method.
                if (ExecCode != 0)
                {
                    sb.AppendFormat(" And ExecCode = {0}", ExecCode);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
            }
            return sb.ToString();
        }
    }
}
