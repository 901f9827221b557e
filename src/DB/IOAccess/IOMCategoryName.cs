/*
 * Reads, inserts, updates and deletes rows of CategoryNameMaster by building SQL text for the
 * inherited ExecuteReader and ExecuteNonQuery. SelectAction lists its seven columns in NameColumn
 * order, so Reader2Struct can copy each row by position into a CategoryNameMaster.
 * LogicalDeleteAction chains CreatePrimarykeyString, SelectAction and UpdateAction to set
 * DeleteFlg instead of removing the row, while DeleteAction removes rows outright. Conditions are
 * text that starts with a space and is appended after the table name.
 * SelectMaxCategoryHistoryCount returns 0 both when nothing matches and when an error occurs.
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
    /// カテゴリー名称（大工事）の入出力を行います。
    /// </summary>
    public class IOMCategoryName : MySqlProcess
    {
        /// <summary>
        /// ログメッセージ出力用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Nameカラム
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// 名称コード
            /// </summary>
            NameCode = 0
            /// <summary>
            /// カテゴリーコード
            /// </summary>
            ,CategoryCode = 1
            /// <summary>
            /// 表示順
            /// </summary>
            ,DisplayOrder = 2
            /// <summary>
            /// カテゴリー名
            /// </summary>
            ,CategoryName = 3
            /// <summary>
            /// 削除フラグ
            /// </summary>
            ,DeleteFlg = 4
            /// <summary>
            /// 入力日時
            /// </summary>
            ,EntryDate = 5
            /// <summary>
            /// 更新日時
            /// </summary>
            ,UpdateDate = 6
        }

        /// <summary>
        /// コンストラクタ：インスタンス作成時に呼び出されるメソッドです。
        /// </summary>
        public IOMCategoryName()
            :base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// カテゴリ名称マスターのレコード、件数を選択します。
        /// </summary>
        /// <param name="AddSQLString">SQL文で指定したデータ条件</param>
        /// <param name="data">検索結果返信用構造体</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<CategoryNameMaster> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList obj = new ArrayList();

            try
            {
                // ***** SQL作成 *****
                sb.Append("SELECT");
                // Columns are listed in NameColumn order, 0 to 6, because Reader2Struct reads each
                // row by those indexes. The timestamps come back as yyyy/MM/dd HH:mm:ss text.
                sb.Append("  NameCode");
                sb.Append(", CategoryCode");
                sb.Append(", DisplayOrder");
                sb.Append(", CategoryName");
                sb.Append(", DeleteFlg");
                sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                sb.Append(" FROM CategoryNameMaster");
                // AddSQLString is appended verbatim, for example " Where NameCode = 3" from
                // CreatePrimarykeyString(3). Empty text selects all rows, including those with
                // DeleteFlg set.
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref obj, bConnect))
                {
                    //error
                    return false;
                }

                // Rows are added to the caller's list without clearing it. Reader2Struct only logs
                // conversion errors, so a row that fails to parse is still added, partly filled,
                // and the method returns true.
                foreach (object[] objwrk in obj)
                {
                    CategoryNameMaster wrk = new CategoryNameMaster();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb);
                return false;
            }
        }

        /// <summary>
        /// カテゴリ名称マスターにクラス内の全てのデータを登録。
        /// </summary>
        /// <param name="data">カテゴリ名称構造体</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool InsertAction(List<CategoryNameMaster> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Each item is inserted with its own statement. sb is cleared first so that the
                // logged SQL is the one that failed. An empty list executes nothing and returns
                // true. The first failing row stops the loop, and rows inserted before it are not
                // undone here.
                foreach (CategoryNameMaster wrk in data)
                {
                    sb.Clear();

                    //カテゴリ名称マスター
                    sb.Append("INSERT INTO CategoryNameMaster");
                    // No column list is given, so the seven values are matched to the table's
                    // columns by position in the order written here.
                    sb.Append(" VALUES (");
                    sb.AppendFormat("  {0}", wrk.NameCode.ToString());
                    sb.AppendFormat(", {0}", wrk.CategoryCode.ToString());
                    sb.AppendFormat(", {0}", wrk.DisplayOrder.ToString());
                    // Only CategoryName is text, so it alone is quoted and passed through
                    // MySqlHelper.EscapeString. A null name throws on ToString, which ends in the
                    // catch and returns false.
                    sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(wrk.CategoryName.ToString()));
                    sb.AppendFormat(", {0}", wrk.DeleteFlg.ToString());
                    // Both EntryDate and UpdateDate take the server time of the insert.
                    sb.Append(", NOW()");
                    sb.Append(", NOW()");
                    sb.Append(")");

                    if (!ExecuteNonQuery(sb.ToString(), bConnect))
                    {
                        //error
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb);
                return false;
            }
        }

        /// <summary>
        /// カテゴリ名称マスターを更新。
        /// </summary>
        /// <param name="AddSQLString">SQL文で指定したデータ条件</param>
        /// <param name="data">カテゴリ名称構造体</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool UpdateAction(string AddSQLString, CategoryNameMaster data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                //カテゴリ名称マスター
                sb.Append("UPDATE CategoryNameMaster");
                sb.Append(" SET");
                // NameCode and CategoryCode are overwritten too, so the key of the matched rows
                // can change. EntryDate is left as it is.
                sb.AppendFormat(" NameCode = {0}", data.NameCode.ToString());
                sb.AppendFormat(",CategoryCode = {0}", data.CategoryCode.ToString());
                sb.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                sb.AppendFormat(",CategoryName ='{0}'", MySqlHelper.EscapeString(data.CategoryName.ToString()));
                sb.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                sb.Append(", UpdateDate = NOW()");
                // AddSQLString is the condition; when it is empty, every row receives these
                // values.
                sb.Append(AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    //error
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb);
                return false;
            }
        }

        /// <summary>
        /// カテゴリ名称マスターを削除。
        /// </summary>
        /// <param name="AddSQLString">SQL文で指定したデータ条件</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // This removes rows physically, whereas LogicalDeleteAction only sets DeleteFlg.
                sb.AppendFormat("{0}{1}", "DELETE FROM CategoryNameMaster", AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    //error
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb);
                return false;
            }
        }

        /// <summary>
        /// 論理削除処理
        /// </summary>
        /// <param name="NameCode">名称コード</param>
        /// <param name="CategoryCode">カテゴリーコード</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>true=正常終了、false=異常終了</returns>
        public bool LogicalDeleteAction(int NameCode, int CategoryCode, bool bConnect = true)
        {
            // Built before the try so the catch can log it. With CategoryCode 0 the condition
            // covers only NameCode, so several rows may match and the first one returned is the
            // one flagged.
            string sw = this.CreatePrimarykeyString(NameCode, CategoryCode);

            try
            {
                List<CategoryNameMaster> ary = new List<CategoryNameMaster>();
                //カテゴリ名称マスターのデータを選択
                if (SelectAction(sw, ref ary, bConnect))
                {
                    // No matching row counts as success, since there is nothing left to delete.
                    if (ary.Count == 0)
                    {
                        return true;
                    }

                    //カテゴリ名称マスターの論理削除フラグを論理削除状態にしてデータの論理削除
                    ary[0].DeleteFlg = 1;
                    // The update is limited to ary[0]'s own key, so only that row is changed.
                    if (!UpdateAction(string.Format(" Where NameCode = {0} And CategoryCode = {1}", ary[0].NameCode, ary[0].CategoryCode), ary[0], bConnect))
                    {
                        // The rollback applies only when a transaction is open on the shared
                        // connection. A failed select also returns false.
                        rollback();
                        return false;
                    }
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sw);
                return false;
            }
        }

        /// <summary>
        /// ＳＱＬ結果を構造体へ転記
        /// </summary>
        /// <param name="objwrk">結果配列オブジェクト（テーブル順番と合わせておく）</param>
        /// <param name="wrk">カテゴリ名称構造体</param>
        public void Reader2Struct(object[] objwrk, ref CategoryNameMaster wrk)
        {
            try
            {
                // Fields are filled by position, so the explicit NameColumn values must match the
                // SELECT list in SelectAction.
                wrk.NameCode = int.Parse(objwrk[(int)NameColumn.NameCode].ToString());
                wrk.CategoryCode = int.Parse(objwrk[(int)NameColumn.CategoryCode].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.CategoryName = objwrk[(int)NameColumn.CategoryName].ToString();
                wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Errors are logged and not rethrown. On a bad value, the fields assigned before
                // it keep their new values, the rest keep what wrk already held, and the caller
                // carries on.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// カテゴリ名称マスターに登録されているカテゴリコードの最大値を取得。
        /// </summary>
        /// <param name="AddSQLString">WHERE句以降の記述した引数を入力</param>
        /// <param name="bConnect">[true]にすると、コネクションを自動でクローズします</param>
        /// <returns>カテゴリコードの最大値（取得できないときは0）</returns>
        public int SelectMaxCategoryHistoryCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList obj = new ArrayList();
            int maxCode = 0;
            try
            {
                // MAX yields a single row, and its value is NULL when no row matches the
                // condition.
                sb.AppendFormat("SELECT MAX(CategoryCode) FROM CategoryNameMaster{0}", AddSQLString);
                if (!ExecuteReader(sb.ToString(), ref obj, bConnect))
                {
                    // A failed query also gives 0, so the result alone cannot tell an error from
                    // an empty match.
                    return maxCode;
                }

                foreach (object[] objwrk in obj)
                {
                    // A value whose text is empty is taken as 0. With stored codes 1, 4 and 9 the
                    // result is 9.
                    if (objwrk[0].ToString().Equals(""))
                    {
                        maxCode = 0;
                    }
                    else
                    {
                        maxCode = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }

            return maxCode;
        }

        /// <summary>
        /// カテゴリー名称マスターテーブルの主キー文字列を作成する。
        /// </summary>
        /// <param name="NameCode">名称コード</param>
        /// <param name="CategoryCode">カテゴリーコード</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(
             int NameCode
            ,int CategoryCode = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The leading space lets the text follow a table name directly. For (5, 2) this
                // gives " Where NameCode = 5 And CategoryCode = 2".
                sb.AppendFormat(" Where NameCode = {0}", NameCode);
                //カテゴリーが選択されているとき
                if (CategoryCode != 0)
                {
                    // Any non-zero CategoryCode, negative ones included, adds this condition. With
                    // 0, every category of that NameCode matches.
                    sb.AppendFormat(" And CategoryCode = {0}", CategoryCode);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }

            // Whatever text was built is returned, even after an exception.
            return sb.ToString();
        }
    }
}
