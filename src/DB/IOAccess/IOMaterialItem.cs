/*
 * Reads and writes rows of the MaterialItemMaster table by building SQL text and passing it to the
 * inherited ExecuteReader and ExecuteNonQuery. Callers get a WHERE clause from
 * CreatePrimarykeyString and pass it as AddSQLString to the select, update or delete methods.
 * Those methods append it unchanged after the table name or the SET list. SelectAction hands each
 * returned row to Reader2Struct, which maps columns by their positions in NameColumn. Updates and
 * the soft delete bump VersionNo for optimistic locking, while SetTimeOut and RowLock support
 * pessimistic row locking with SELECT ... FOR UPDATE. Failures are logged with the SQL built so
 * far and returned as false or 0.
 */
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;

using ProcessManagement.DB.Core;
using log4net;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 現場資材品目マスターテーブルアクセスクラス
    /// </summary>
    public class IOMaterialItem : MySqlProcess
    {
        /// <summary>
        /// テーブル構成に基づいた列名を定義するクラス
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Each value's ordinal is the column's position in SelectAction's SELECT list, from
            /// MaterialItemCode at 0 to VERSIONNO at 7. Reader2Struct indexes rows by these
            /// ordinals, so the enum and the SELECT list must be kept in the same order.
            /// </summary>
            MaterialItemCode,
            MaterialKindCode,
            MaterialItemName,
            DisplayOrder,
            DeleteFlg,
            ENTRYDATE,
            UPDATEDATE,
            VERSIONNO,
        }
        /// <summary>
        /// ログクラス
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 楽観的レコードロック 最大バージョン
        /// </summary>
        private static readonly int MAX_VERSION = 99999999;

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMaterialItem() : base(DBCommon.Instance.DBConnectString) { }

        #endregion

        #region "アクセス関数（SELECT）"
        /// <summary>
        /// データベースから現場資材品目マスターテーブルの情報を検索する。
        /// </summary>
        /// <param name="AddSQLString">検索条件文字列</param>
        /// <param name="data">取得結果（objectへ登録する）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功 : true　/　失敗 : false</returns>
        public bool SelectAction(string AddSQLString, ref List<MaterialItemMaster> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();

            try
            {
                // The two dates come back as text from DATE_FORMAT with a year/month/day
                // hour:minute:second pattern, so Reader2Struct can read them back with
                // DateTime.Parse.
                builder.Append("SELECT");
                builder.Append(" MaterialItemCode, MaterialKindCode, MaterialItemName, DisplayOrder, DeleteFlg");
                builder.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                builder.Append(", VersionNo");
                builder.Append(" FROM MaterialItemMaster");
                // AddSQLString is appended directly after the table name, so it must start with a
                // space, as CreatePrimarykeyString's " Where MaterialItemCode = 3" does. An empty
                // string selects every row.
                builder.Append(AddSQLString);

                // On a failed read the method returns false before touching data. Entries already
                // in data are kept, because the list is only ever appended to.
                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    return false;
                }

                // Each element of datafrom is one row as an object array, with its values in
                // SELECT order.
                foreach(object[] objwrk in datafrom)
                {
                    MaterialItemMaster wrk = new MaterialItemMaster();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }

        #endregion

        #region "アクセス関数（INSERT）"

        /// <summary>
        /// データベースの現場資材品目マスターテーブルへ情報を追加する。
        /// </summary>
        /// <param name="data">登録内容（listで渡す）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功でtrue</returns>
        public bool InsertAction(List<MaterialItemMaster> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // Each item becomes its own INSERT statement. An empty list executes nothing and
                // returns true.
                foreach(MaterialItemMaster wrk in data)
                {
                    // The builder is reused across items, so it is cleared before each statement.
                    // The catch block then logs only the statement that was being built when the
                    // error occurred.
                    builder.Clear();
                    builder.Append("INSERT INTO MaterialItemMaster");
                    // No column list is given, so the values must follow the table's column order:
                    // item code, kind code, name, display order, delete flag, entry date, update
                    // date and version.
                    builder.Append(" VALUES (");
                    builder.AppendFormat("  {0}", wrk.MaterialItemCode.ToString());
                    builder.AppendFormat(", {0}", wrk.MaterialKindCode.ToString());
                    // The name is escaped with MySqlHelper.EscapeString before it is quoted, and a
                    // null name is stored as an empty string.
                    builder.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.MaterialItemName ?? string.Empty));
                    builder.AppendFormat(", {0}", wrk.DisplayOrder.ToString());
                    builder.AppendFormat(", {0}", wrk.DeleteFlg.ToString());
                    // Entry and update dates both take the server's NOW() rather than any values
                    // carried by the item.
                    builder.Append(", NOW()");
                    builder.Append(", NOW()");
                    builder.Append(", 0");    //楽観的レコードロック バージョンNo
                    builder.Append(")");

                    // Returns false at the first failing row. Statements for earlier items in the
                    // list have already been executed by then.
                    if(!ExecuteNonQuery(builder.ToString(), bConnect))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }

        #endregion

        #region "アクセス関数（UPDATE）"

        /// <summary>
        /// データベースの現場資材品目マスターテーブルの情報を変更する。
        /// </summary>
        /// <param name="AddSQLString">更新文字列</param>
        /// <param name="data">登録内容</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool UpdateAction(string AddSQLString, MaterialItemMaster data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                builder.Append("UPDATE MaterialItemMaster");
                builder.Append(" SET");
                // The key column itself is in the SET list, so the row chosen by AddSQLString
                // takes the item's MaterialItemCode, which can change that row's key.
                builder.AppendFormat(" MaterialItemCode = {0}", data.MaterialItemCode.ToString());
                builder.AppendFormat(",MaterialKindCode = {0}", data.MaterialKindCode.ToString());
                builder.AppendFormat(",MaterialItemName = '{0}'", MySqlHelper.EscapeString(data.MaterialItemName ?? string.Empty));
                builder.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                builder.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                builder.Append(", UpdateDate = NOW()");
                // The version wraps instead of growing without bound: 5 becomes 6, and MAX_VERSION
                // (99999999) becomes 0.
                builder.AppendFormat(", VersionNo = if(VersionNo = {0}, 0, VersionNo + 1) ", MAX_VERSION);   //楽観的レコードロック バージョンNo
                // AddSQLString supplies the WHERE clause. With an empty string, every row in the
                // table would receive these values.
                builder.Append(AddSQLString);

                if(!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder);
            }
            return false;
        }


        /// <summary>
        /// データベースの現場資材品目マスターテーブルの情報を変更する。（バージョン管理）
        /// </summary>
        /// <param name="AddSQLString">更新文字列</param>
        /// <param name="data">登録内容</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool UpdateVersionAction(string AddSQLString, MaterialItemMaster data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // Builds the same SET list as UpdateAction, version increment included. Any check
                // against the caller's VersionNo has to be part of AddSQLString.
                builder.Append("UPDATE MaterialItemMaster");
                builder.Append(" SET");
                builder.AppendFormat(" MaterialItemCode = {0}", data.MaterialItemCode.ToString());
                builder.AppendFormat(",MaterialKindCode = {0}", data.MaterialKindCode.ToString());
                builder.AppendFormat(",MaterialItemName = '{0}'", MySqlHelper.EscapeString(data.MaterialItemName ?? string.Empty));
                builder.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                builder.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                builder.Append(", UpdateDate = NOW()");
                builder.AppendFormat(", VersionNo = if(VersionNo = {0}, 0, VersionNo + 1) ", MAX_VERSION);   //楽観的レコードロック バージョンNo
                builder.Append(AddSQLString);

                if(!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
            }
            return false;
        }



        #endregion

        #region "アクセス関数（DELETE）"

        /// <summary>
        /// データベースの現場資材品目マスターテーブルの情報を削除する。
        /// </summary>
        /// <param name="AddSQLString">削除文字列</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功 : true　/　失敗 : false</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // Rows are not removed: deletion sets DeleteFlg to 1 and DisplayOrder to 999.
                // Queries that filter on Deleteflg = 0, such as SelectkindItemCount, then no
                // longer count these rows.
                builder.Append("Update MaterialItemMaster Set DeleteFlg = 1, DisplayOrder = 999");
                builder.Append(", UpdateDate = NOW()");
                // The version is bumped the same way as in UpdateAction, so a soft delete also
                // counts as a change for optimistic locking.
                builder.AppendFormat(", VersionNo = if(VersionNo = {0}, 0, VersionNo + 1) ", MAX_VERSION);   //楽観的レコードロック バージョンNo
                // With an empty AddSQLString there is no WHERE clause, and every row is flagged.
                builder.Append(AddSQLString);

                if(!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }

        #endregion

        #region "構造体への入出力を行う関数群"
        /// <summary>
        /// データベース出力結果をSelect用の構造体へ格納する関数。
        /// </summary>
        /// <param name="objwrk">データベース出力結果（ArrayList型）</param>
        /// <param name="wrk">出力用構造体（MaterialItemMaster型）</param>
        public void Reader2Struct(object[] objwrk, ref MaterialItemMaster wrk)
        {
            try
            {
                // Every value goes through ToString and then a Parse call. A DBNull prints as an
                // empty string, so in a numeric or date column it raises a FormatException. The
                // catch blocks log that exception without rethrowing, and the fields after the
                // failing one keep their previous values.
                wrk.MaterialItemCode = int.Parse(objwrk[(int)NameColumn.MaterialItemCode].ToString());
                wrk.MaterialKindCode = int.Parse(objwrk[(int)NameColumn.MaterialKindCode].ToString());
                wrk.MaterialItemName = objwrk[(int)NameColumn.MaterialItemName].ToString();
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());
                // The dates arrive as the DATE_FORMAT text produced by SelectAction, which
                // DateTime.Parse reads back.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
                wrk.VersionNo = int.Parse(objwrk[(int)NameColumn.VERSIONNO].ToString());    //楽観的レコードロック バージョンNo
            }
            catch(MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        #endregion

        #region "キー値StringBuilder作成"
        /// <summary>
        /// キー値を指定しWhere以降のSQL文字列を作成する。
        /// </summary>
        /// <param name="MaterialItemCode">キー値（材料品目コード）</param>
        /// <returns>実行結果（Where以降のSQL文字列）</returns>
        public string CreatePrimarykeyString(int MaterialItemCode)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // The leading space lets the result be appended straight after a table name or a
                // SET list. For code 12 the result is " Where MaterialItemCode = 12".
                builder.AppendFormat(" Where MaterialItemCode = {0}", MaterialItemCode);
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder);
            }

            return builder.ToString();
        }

        #endregion

        #region "余計な関数作っちゃった"
        /// <summary>
        /// 材料品目コードのＭＡＸ値を取得する。
        /// </summary>
        /// <param name="AddSQLString">検索条件文字列</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>ＭＡＸ値（存在しない場合は０を返却する）</returns>
        public int SelectMaxMaterialItemKeyCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();
            int iwrk = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives for an empty or fully filtered table into
                // 0. AddSQLString follows the table name directly and so needs its own leading
                // space.
                builder.AppendFormat("SELECT IFNULL(MAX(MaterialItemCode), 0) FROM MaterialItemMaster{0}", AddSQLString);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    // A failed read also returns 0, so callers cannot tell it apart from an empty
                    // table.
                    return iwrk;
                }

                // The aggregate yields a single row, and the loop keeps the value of the last row
                // it sees.
                foreach(object[] objwrk in datafrom)
                {
                    // An empty string, which is how a DBNull prints, is also mapped to 0.
                    if(objwrk[0].ToString().Equals(""))
                    {
                        iwrk = 0;
                    }
                    else
                    {
                        iwrk = int.Parse(objwrk[0].ToString());
                    }
                }

                return iwrk;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
            }

            return iwrk;
        }

        /// <summary>
        /// Counts the items of one kind whose DeleteFlg is 0, so soft-deleted items are excluded.
        /// Returns 0 when the read fails or an exception is caught.
        /// </summary>
        public int SelectkindItemCount(int MaterialKindCode, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();
            int iwrk = 0;

            try
            {
                builder.AppendFormat("SELECT COUNT(*) FROM MaterialItemMaster where MaterialKindCode = {0} and Deleteflg = 0",MaterialKindCode);

                if (!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    return iwrk;
                }

                // COUNT(*) always returns exactly one row, so the count is the first column of the
                // first row.
                iwrk = int.Parse(((object[])datafrom[0])[0].ToString());

                return iwrk;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
            }

            return iwrk;
        }
        #endregion

        #region "DB排他用"

        /// <summary>
        /// ロック待ちのタイムアウト時間を設定する。
        /// </summary>
        /// <param name="time">停止秒数</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool SetTimeOut(int time, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // Sets innodb_lock_wait_timeout, in seconds, for the current MySQL session. It
                // bounds how long a locking statement, such as RowLock's SELECT ... FOR UPDATE,
                // waits for another transaction's lock before failing.
                builder.AppendFormat("set innodb_lock_wait_timeout = {0};", time);

                if(!ExecuteNonQuery(builder.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
            }
            return false;
        }

        /// <summary>
        /// 現場資材品目マスターテーブルのデータを悲観ロックする
        /// </summary>
        /// <param name="MaterialItemCode">主キー（現場材料品目コード）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool RowLock(int MaterialItemCode, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();

            try
            {
                // FOR UPDATE takes an exclusive lock on the matching row, which InnoDB holds until
                // the current transaction ends. Outside a transaction the lock is released as soon
                // as the statement completes.
                builder.AppendFormat("select * from MaterialItemMaster  where MaterialItemCode = {0} for update;", MaterialItemCode);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    return false;
                }

                // True only means the statement ran. The rows read are discarded, so true is
                // returned even when no row has this code.
                return true;
            }
            catch(Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, builder.ToString());
                return false;
            }
        }
        #endregion

   }
}
