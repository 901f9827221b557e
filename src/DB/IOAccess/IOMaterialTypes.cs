/*
 * Reads and writes rows of the MaterialKindMaster table by building SQL text for the inherited
 * ExecuteReader and ExecuteNonQuery. Callers pass a WHERE clause from CreatePrimarykeyString as
 * AddSQLString, and it is appended unchanged to the select, update and delete statements.
 * SelectAction turns each row into a MaterialKindMaster through Reader2Struct, which reads columns
 * by NameColumn position. Deletion only flags rows, and there is no version column, so locking
 * support consists of RowLock's SELECT ... FOR UPDATE. Failures are logged with the SQL built so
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
    /// 現場資材種別マスターテーブルアクセスクラス
    /// </summary>
    public class IOMaterialTypes : MySqlProcess
    {
        /// <summary>
        /// テーブル構成に基づいた列名を定義するクラス
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Ordinals are positions in SelectAction's SELECT list: MaterialTypesCode reads
            /// MaterialKindCode at 0, MaterialTypesName reads MaterialKindName at 1, and so on
            /// through UPDATEDATE at 5. Reordering either side misaligns Reader2Struct.
            /// </summary>
            MaterialTypesCode,
            MaterialTypesName,
            DisplayOrder,
            DeleteFlg,
            ENTRYDATE,
            UPDATEDATE,
        }

        /// <summary>
        /// ログクラス
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMaterialTypes() : base(DBCommon.Instance.DBConnectString) { }
        #endregion

        #region "アクセス関数（SELECT）"
        /// <summary>
        /// データベースから現場資材種別マスターテーブルの情報を検索する。
        /// </summary>
        /// <param name="AddSQLString">検索条件文字列</param>
        /// <param name="data">取得結果（objectへ登録する）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功 : true　/　失敗 : false</returns>
        public bool SelectAction(string AddSQLString, ref List<MaterialKindMaster> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();

            try
            {
                builder.Append("SELECT");
                builder.Append(" MaterialKindCode, MaterialKindName, DisplayOrder, DeleteFlg");
                // A NULL EntryDate or UpdateDate is replaced by the client's current time,
                // formatted with the process's culture and embedded as a literal, so Reader2Struct
                // always receives a date string. Such a value reflects when the select ran, not
                // when the row was written.
                builder.Append(string.Format(", ifnull(DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s'),'{0}')", DateTime.Now));
                builder.Append(string.Format(", ifnull(DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s'),'{0}')", DateTime.Now));
                builder.Append(" FROM MaterialKindMaster");
                // AddSQLString is appended directly after the table name and needs a leading
                // space. An empty string returns every row.
                builder.Append(AddSQLString);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    return false;
                }

                foreach(object[] objwrk in datafrom)
                {
                    MaterialKindMaster wrk = new MaterialKindMaster();
                    // Reader2Struct logs conversion errors without rethrowing, so a row with bad
                    // data is still added, with the fields that were filled before the error.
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
        /// データベースの現場資材種別マスターテーブルへ情報を追加する。
        /// </summary>
        /// <param name="data">登録内容（listで渡す）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功でtrue</returns>
        public bool InsertAction(List<MaterialKindMaster> data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // One INSERT runs per entry. An empty list returns true without touching the
                // database, and a failure returns false after the earlier entries were already
                // inserted.
                foreach(MaterialKindMaster wrk in data)
                {
                    builder.Clear();
                    builder.Append("INSERT INTO MaterialKindMaster");
                    // The positional values must follow the table's column order: kind code, name,
                    // display order, delete flag, entry date and update date.
                    builder.Append(" VALUES (");
                    builder.AppendFormat("  {0}", wrk.MaterialKindCode.ToString());
                    // The name is escaped before quoting, and a null name is stored as an empty
                    // string.
                    builder.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.MaterialKindName ?? string.Empty));
                    builder.AppendFormat(", {0}", wrk.DisplayOrder.ToString());
                    builder.AppendFormat(", {0}", wrk.DeleteFlg.ToString());
                    builder.Append(", NOW()");
                    builder.Append(", NOW()");
                    builder.Append(")");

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
        /// データベースの現場資材種別マスターテーブルの情報を変更する。
        /// </summary>
        /// <param name="AddSQLString">更新文字列</param>
        /// <param name="data">登録内容</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool UpdateAction (string AddSQLString, MaterialKindMaster data, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                builder.Append("UPDATE MaterialKindMaster");
                builder.Append(" SET");
                // The key column is included in SET, so the row chosen by AddSQLString can receive
                // a new MaterialKindCode. There is no version column to bump here.
                builder.AppendFormat(" MaterialKindCode = {0}", data.MaterialKindCode.ToString());
                builder.AppendFormat(",MaterialKindName = '{0}'", MySqlHelper.EscapeString(data.MaterialKindName ?? string.Empty));
                builder.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                builder.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                builder.Append(", UpdateDate = NOW()");
                // An empty AddSQLString leaves no WHERE clause and updates every row.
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
        /// データベースの現場資材種別マスターテーブルの情報を削除する。
        /// </summary>
        /// <param name="AddSQLString">削除文字列</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>成功 : true　/　失敗 : false</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // Deletion is a flag: DeleteFlg becomes 1 and DisplayOrder becomes 999, and the
                // row stays in the table. An empty AddSQLString flags every row.
                builder.Append("Update MaterialKindMaster Set DeleteFlg = 1,DisplayOrder = 999");
                    builder.Append(", UpdateDate = NOW()");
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
        /// <param name="wrk">出力用構造体（MaterialKindMaster型）</param>
        public void Reader2Struct(object[] objwrk, ref MaterialKindMaster wrk)
        {
            try
            {
                // Numeric and date columns are parsed from their text. A failure is logged by the
                // catch blocks and not rethrown, so the fields after the failing one keep the
                // values of the newly created entry.
                wrk.MaterialKindCode = int.Parse(objwrk[(int)NameColumn.MaterialTypesCode].ToString());
                wrk.MaterialKindName = objwrk[(int)NameColumn.MaterialTypesName].ToString();
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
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
        /// <param name="MaterialTypesCode">キー値（資材種別コード）</param>
        /// <returns>実行結果（Where以降のSQL文字列）</returns>
        public string CreatePrimarykeyString(int MaterialTypesCode)
        {
            StringBuilder builder = new StringBuilder();

            try
            {
                // The clause filters on MaterialKindCode, the table's column name, even though the
                // parameter is called MaterialTypesCode. For code 4 the result is " Where
                // MaterialKindCode = 4".
                builder.AppendFormat(" Where MaterialKindCode = {0}", MaterialTypesCode);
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
        /// 資材種別コードのＭＡＸ値を取得する。
        /// </summary>
        /// <param name="AddSQLString">検索条件文字列</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>ＭＡＸ値（存在しない場合は０を返却する）</returns>
        public int SelectMaxMaterialKindKeyCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();
            int iwrk = 0;

            try
            {
                // IFNULL turns MAX over no rows into 0, and AddSQLString is appended straight
                // after the table name.
                builder.AppendFormat("SELECT IFNULL(MAX(MaterialKindCode), 0) FROM MaterialKindMaster{0}", AddSQLString);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
                {
                    // A failed read returns 0 as well, the same value as an empty table.
                    return iwrk;
                }

                // The aggregate returns one row. The loop keeps its value and maps an empty one,
                // which is how a DBNull prints, to 0.
                foreach(object[] objwrk in datafrom)
                {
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
        #endregion

        #region "DB排他用"
        /// <summary>
        /// 現場資材種別マスターテーブルのデータを悲観ロックする
        /// </summary>
        /// <param name="MaterialTypesCode">主キー（現場資材種別コード）</param>
        /// <param name="bConnect">コネクションエラー</param>
        /// <returns>実行結果（成功 : true）</returns>
        public bool RowLock(int MaterialTypesCode, bool bConnect = true)
        {
            StringBuilder builder = new StringBuilder();
            ArrayList datafrom = new ArrayList();

            try
            {
                // FOR UPDATE holds an exclusive lock on this kind's row until the surrounding
                // transaction ends. The rows read are discarded, so true means only that the
                // statement ran.
                builder.AppendFormat("select * from MaterialKindMaster " +
                                       " where MaterialKindCode={0} for update", MaterialTypesCode);

                if(!ExecuteReader(builder.ToString(), ref datafrom, bConnect))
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
    }
}
