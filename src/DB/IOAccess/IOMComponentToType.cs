/*
 * Maps rows of the ComponentToTypeMaster table to ComponentToTypeMaster objects and back, running
 * SQL through the inherited ExecuteReader and ExecuteNonQuery against the connection string from
 * DBCommon.Instance. The TableColumn enum fixes a single column order: CreateSelectSQL lists
 * columns in it, Reader2Struct reads each result row by casting a member to an index, and both
 * InsertAction overloads build their column list from it while the VALUES are typed by hand in the
 * same order. Callers pass a condition as AddSQLString, usually built by CreatePrimarykeyString,
 * and the select, update and delete methods append it unchanged. Those methods catch exceptions,
 * log them with the SQL text and return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using MySql.Data.MySqlClient;
using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 部品と工事種別振分(ComponentToTypeMaster) マスタ検索/更新
    /// </summary>
    public class IOMComponentToType : MySqlProcess
    {
        /// <summary>
        /// Class-wide log4net logger named after the declaring type; every error path below writes
        /// through it.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// ComponentToTypeMaster.列挙
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Member order matters: TypeCode is index 0 and UpdateDate index 4 in the SELECT list,
            /// the INSERT column list and Reader2Struct. Reordering or adding a member needs
            /// matching edits to the hand-written VALUES lists and to Reader2Struct.
            /// </summary>
            TypeCode,                  // 工事種別コード
            ComponentCode,             // 部品コード
            DisplayOrder,              // 表示順序
            EntryDate,                 // 登録日時
            UpdateDate,                // 修正日時
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMComponentToType() : base(DBCommon.Instance.DBConnectString) { }

        #region SELECT文作成
        /// <summary>
        /// Builds the SELECT over every TableColumn member in enum order with no WHERE. The result
        /// is "SELECT  TypeCode, ComponentCode, DisplayOrder, DATE_FORMAT(EntryDate, ...),
        /// DATE_FORMAT(UpdateDate, ...) FROM ComponentToTypeMaster". The doubled space after SELECT
        /// has no effect.
        /// </summary>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT ");

            bool bFirst = true;
            string sColName = string.Empty;

            foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
            {
                sColName = item.ToString();

                if (!bFirst)
                {
                    sbSQL.Append(",");
                }

                // The two timestamps are matched by member name and turned into 'yyyy/MM/dd
                // HH:mm:ss' text, which Reader2Struct hands to DateTime.Parse. Renaming either
                // enum member moves it into the plain branch and drops the formatting.
                if (sColName.Equals("EntryDate") ||
                    sColName.Equals("UpdateDate"))
                {
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", sColName);
                }

                else
                {
                    sbSQL.AppendFormat(" {0}", sColName);
                }

                bFirst = false;
            }

            // No trailing space is added here, so the condition a caller appends must bring its
            // own leading space, as CreatePrimarykeyString's output does.
            sbSQL.Append(" FROM ComponentToTypeMaster");

            return sbSQL.ToString();
        }
        #endregion

        #region List型データの取得
        /// <summary>
        /// 条件 List型データの取得 SELECT処理 AddSQL有
        /// </summary>
        /// <param name="AddSQLString">条件SQL文</param>
        /// <param name="data">リストデータ</param>
        /// <param name="bConnect">切断フラグ true:切断 false:非切断</param>
        /// <returns>正常:true 異常:false</returns>
        public bool SelectAction(string AddSQLString, ref List<ComponentToTypeMaster> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylstMain = new ArrayList();

            // AddSQLString is concatenated straight after the table name, so it must begin with a
            // space, as in " Where TypeCode = 5". An empty string selects the whole table.
            try
            {
                //SELECT文-条件SQL文
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // SQL実行
                if (!ExecuteReader(sbSQL.ToString(), ref arylstMain, bConnect))
                {
                    // When ExecuteReader reports failure, data has not been touched yet, so the
                    // caller's list stays as it was.
                    return false;
                }

                // Each row is an object[] in TableColumn order. Rows are added to the caller's
                // list without clearing it first. Zero rows leave the list unchanged, and the
                // method still returns true.
                foreach (object[] objwrk in arylstMain)
                {
                    ComponentToTypeMaster wrk = new ComponentToTypeMaster();

                    // Reader2Struct logs and swallows its own conversion errors. A row that fails
                    // to convert is therefore still added, with fresh-instance values in the
                    // fields it did not reach.
                    Reader2Struct(objwrk, ref wrk);

                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }    
        #endregion

        #region 1レコード取得
        /// <summary>
        /// 条件 1レコード取得 SELECT処理 AddSQL有
        /// </summary>
        /// <param name="AddSQLString">条件SQL文</param>
        /// <param name="data">1レコード取得構造体</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool SelectAction(string AddSQLString, ref ComponentToTypeMaster data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylstMain = new ArrayList();

            try
            {
                //SELECT文-条件SQL文
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // SQL実行
                if (!ExecuteReader(sbSQL.ToString(), ref arylstMain, bConnect))
                {
                    return false;
                }

                // 存在チェック
                if (arylstMain.Count == 0)
                {
                    // An empty result returns false, the same value as a failed query, and data
                    // keeps whatever the caller passed in.
                    return false;
                }

                // Only the first row is converted; the break discards the rest. If the condition
                // matches several rows, for example a key built from TypeCode alone, which row
                // wins depends on any ORDER BY in AddSQLString.
                foreach (object[] objwrk in arylstMain)
                {
                    Reader2Struct(objwrk, ref data);

                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }    
        #endregion

        #region データ登録
        /// <summary>
        /// データ登録(1レコード)
        /// </summary>
        /// <param name="work">登録データ構造体</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool InsertAction(ComponentToTypeMaster work, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool bFirst = true;

                // The column names come from the enum, but the values below are written by hand in
                // the same order. If the two orders diverge, values land in the wrong columns.
                sbSQL.Append("INSERT INTO ComponentToTypeMaster");
                sbSQL.Append(" (");

                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    bFirst = false;
                }

                sbSQL.Append(") VALUES (");

                sbSQL.AppendFormat("  {0}", work.TypeCode);
                sbSQL.AppendFormat(", {0}", work.ComponentCode);
                sbSQL.AppendFormat(", {0}", work.DisplayOrder);

                // Both timestamps come from work via DateTime's default ToString, which follows
                // the current culture. STR_TO_DATE reads them with '%Y/%m/%d %H:%i:%s', so the
                // culture's general date-time pattern has to produce that shape.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                sbSQL.Append(")");

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ登録(複数レコード)
        /// </summary>
        /// <param name="data">登録データリスト</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool InsertAction(List<ComponentToTypeMaster> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool bFirst = true;

                // Produces a single multi-row INSERT, so all items go to the database in one
                // statement. Two items give "... VALUES (  1, 10, 1, ...), (  1, 11, 2, ...)".
                sbSQL.Append("INSERT INTO ComponentToTypeMaster");
                sbSQL.Append(" (");

                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    bFirst = false;
                }

                sbSQL.Append(") VALUES");

                // bFirstValue puts a comma before every tuple except the first. An empty list
                // leaves the statement ending at VALUES with no tuple, which is not valid SQL.
                bool bFirstValue = true;
                foreach (ComponentToTypeMaster work in data)
                {
                    if (bFirstValue)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    sbSQL.AppendFormat("  {0}", work.TypeCode);
                    sbSQL.AppendFormat(", {0}", work.ComponentCode);
                    sbSQL.AppendFormat(", {0}", work.DisplayOrder);

                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                    sbSQL.Append(")");

                    bFirstValue = false;
                }

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion

        #region データ更新
        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="AddSQLString">条件文字列</param>
        /// <param name="data">更新データ構造体</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, ComponentToTypeMaster data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Every call rewrites ComponentCode, TypeCode and DisplayOrder from data,
                // including both columns that CreatePrimarykeyString filters on. UpdateDate is set
                // to the server's NOW(), so data.EntryDate and data.UpdateDate are not used.
                sbSQL.Append("UPDATE ComponentToTypeMaster");

                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" ComponentCode = {0}", data.ComponentCode.ToString());
                sbSQL.AppendFormat(",TypeCode = {0}", data.TypeCode.ToString());
                sbSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());

                sbSQL.Append(", UpdateDate = NOW()");

                // The condition is appended with no separator and must start with a space. An
                // empty string leaves the UPDATE without a WHERE, so every row receives these
                // values.
                sbSQL.Append(AddSQLString);

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion

        #region データ削除
        /// <summary>
        /// データ削除
        /// </summary>
        /// <param name="AddSQLString">条件文字列</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // This format inserts its own space before the condition. An empty condition
                // deletes every row in the table.
                sbSQL.AppendFormat("DELETE FROM ComponentToTypeMaster {0}", AddSQLString);

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion

        #region 構造体変換
        /// <summary>
        /// レコードアイテムを構造体に変換 (構造体に列挙型インデックスでアクセス)
        /// </summary>
        /// <param name="objwrk">データテーブル(Object配列)</param>
        /// <param name="wrk">変換後の構造体(ref パラメータ)</param>
        public void Reader2Struct(object[] objwrk, ref ComponentToTypeMaster wrk)
        {
            // Each field is read by casting its TableColumn member to an index, so objwrk must
            // follow CreateSelectSQL's column order. The timestamps arrive as the DATE_FORMAT text
            // from that SELECT and are parsed under the current culture.
            try
            {
                wrk.TypeCode = CommonMotions.cnvInt(objwrk[(int)TableColumn.TypeCode].ToString());              // 工事種別コード
                wrk.ComponentCode = CommonMotions.cnvInt(objwrk[(int)TableColumn.ComponentCode].ToString());    // 部品コード
                wrk.DisplayOrder = CommonMotions.cnvInt(objwrk[(int)TableColumn.DisplayOrder].ToString());      // 表示順序
                wrk.EntryDate  = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());                 // 登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());                // 更新日時
            }
            catch (MySqlException ex)
            {
                // Errors are logged and not rethrown. The caller gets wrk with the fields assigned
                // before the failing one updated and the later ones left as they were.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 主キー作成
        /// <summary>
        /// 主キー作成
        /// </summary>
        /// <param name="TypeCode">工事種別コード</param>
        /// <param name="ComponentCode">部品コード</param>
        /// <returns>主キー文字列</returns>
        public string CreatePrimarykeyString(int TypeCode, int ComponentCode = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // The leading space lets the text follow the table name directly. ComponentCode 0,
                // the default, adds no component filter: (5) gives " Where TypeCode = 5" and (5,
                // 12) gives " Where TypeCode = 5 And ComponentCode = 12".
                sbSQL.AppendFormat(" Where TypeCode = {0}", TypeCode);
                if (ComponentCode != 0)
                {
                    sbSQL.AppendFormat(" And ComponentCode = {0}", ComponentCode);
                }
            }
            catch (Exception ex)
            {
                // On error the text built so far is returned rather than an exception.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }

            return sbSQL.ToString();
        }
        #endregion
    }
}
