/*
 * Reads and writes rows of the ComponentLinkMaster table by building MySQL statement text and
 * passing it to the base class's ExecuteReader or ExecuteNonQuery. The select, update and delete
 * methods add a caller-supplied suffix, usually a WHERE clause such as the one from
 * CreatePrimarykeyString, directly after fixed text. Selected rows are mapped by Reader2Struct,
 * whose column indexes depend on the column order in CreateSelectSQL. The insert column list comes
 * from NameColumn's declaration order, so that enum and the order of the written values must stay
 * aligned. Every public method catches exceptions, logs the statement built so far, and returns
 * false or 0 instead of throwing; bConnect is passed unchanged to the base execute methods.
 */
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using log4net;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工程部品の紐付
    /// </summary>
    public class IOMComponentLink : MySqlProcess
    {
        #region フィールド
        /// <summary>
        /// Static logger named after the declaring type, found through reflection, and shared by
        /// all instances.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region 列挙体
        /// <summary>
        /// カラムNo
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// The default values 0 to 4 follow declaration order. InsertAction writes its column
            /// list in this order, and UpdateFeild matches FeildNo against these numbers, so
            /// reordering members changes both.
            /// </summary>
            ComponentCode,
            ItemCode,
            DisplayOrder,
            EntryDate,
            UpdateDate
        }
        #endregion

        #region 初期処理
        /// <summary>
        /// 工事ＤＢ接続文字列を受け取りクラスを初期化する（引継ぎ有りの場合）
        /// </summary>
        public IOMComponentLink() : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region クエリ文処理

        /// <summary>
        /// Selectクエリを組み立てる
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // Column order here fixes the indexes read in Reader2Struct (0 to 4). The dates are
            // formatted as 'yyyy/MM/dd HH:mm:ss' text so that DateTime.Parse can read them back.
            // No trailing space follows the table name, so any appended suffix must start with
            // one.
            StringBuilder wSb = new StringBuilder();
            wSb.Append("SELECT");
            wSb.Append("  ComponentCode");
            wSb.Append(", ItemCode");
            wSb.Append(", DisplayOrder");
            wSb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            wSb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            wSb.Append(" FROM ComponentLinkMaster");
            return wSb.ToString();
        }

        /// <summary>
        /// 部品紐付マスターを取得する
        /// </summary>
        /// <param name="AddSQLString">Sql文の追加文字列</param>
        /// <param name="data">返り値</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool SelectAction(string AddSQLString, ref List<ComponentLinkMaster> data, bool bConnect = true)
        {
            StringBuilder query = new StringBuilder();
            ArrayList read_array = new ArrayList();
            try
            {
                // The suffix is joined with no separator. For example, CreatePrimarykeyString(5)
                // gives " Where ComponentCode = 5". An empty suffix selects every row.
                query.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);
                if (ExecuteReader(query.ToString(), ref read_array, bConnect) == false)
                {
                    return false;
                }
                // Rows are appended to the caller's list, which is not cleared first, so earlier
                // entries stay. Zero rows still returns true and adds nothing.
                foreach (object[] objwrk in read_array)
                {
                    ComponentLinkMaster wrk = new ComponentLinkMaster();
                    // Reader2Struct logs and swallows conversion errors itself, so a row that
                    // fails part-way is still added with the fields set before the failure.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// 部品紐付マスターを取得する
        /// </summary>
        /// <param name="AddSQLString">Sql文の追加文字列</param>
        /// <param name="data">返り値</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool SelectAction(string AddSQLString, ref ComponentLinkMaster data, bool bConnect = true)
        {
            StringBuilder wSb = new StringBuilder();
            ArrayList read_array = new ArrayList();
            try
            {
                wSb.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);
                if (ExecuteReader(wSb.ToString(), ref read_array, bConnect) == false)
                {
                    return false;
                }
                // Unlike the list overload, an empty result returns false here, the same value a
                // failed query returns.
                if (read_array.Count == 0)
                {
                    // 読込データ無し
                    return false;
                }
                // Only the first row is copied into data; any further rows matched by the suffix
                // are ignored because of the break.
                foreach (object[] objwrk in read_array)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 部品紐付マスターを登録する。
        /// </summary>
        /// <param name="work"></param>
        /// <param name="bConnect"></param>
        /// <returns>登録成功時 true</returns>
        public bool InsertAction(ComponentLinkMaster work, bool bConnect = true)
        {
            StringBuilder wSb = new StringBuilder();
            try
            {
                bool isFirst = true;
                wSb.Append("INSERT INTO ComponentLinkMaster");
                wSb.Append(" (");
                // Builds the column list from the enum names with ", " between them, giving
                // "ComponentCode, ItemCode, DisplayOrder, EntryDate, UpdateDate".
                foreach (NameColumn wrk in Enum.GetValues(typeof(NameColumn)))
                {
                    if (isFirst == false)
                    {
                        wSb.Append(", ");
                    }
                    wSb.Append(wrk.ToString());
                    isFirst = false;
                }
                wSb.Append(") VALUES (");
                // The integers are written unquoted. Each DateTime is written with its default
                // string form inside STR_TO_DATE, so that text has to fit the '%Y/%m/%d %H:%i:%s'
                // pattern for MySQL to read it.
                wSb.AppendFormat("  {0}", work.ComponentCode.ToString());
                wSb.AppendFormat(", {0}", work.ItemCode.ToString());
                wSb.AppendFormat(", {0}", work.DisplayOrder.ToString());
                wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                wSb.Append(")");
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 部品紐付マスターInsert処理 
        /// </summary>
        /// <param name="data">部品紐付マスター型</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool InsertAction(List<ComponentLinkMaster> data, bool bConnect = true)
        {
            StringBuilder wSb = new StringBuilder();
            try
            {
                bool isFirst = true;
                wSb.Append("INSERT INTO ComponentLinkMaster");
                wSb.Append(" (");
                foreach (NameColumn wrk in Enum.GetValues(typeof(NameColumn)))
                {
                    if (isFirst == false)
                    {
                        wSb.Append(", ");
                    }
                    wSb.Append(wrk.ToString());
                    isFirst = false;
                }
                // All items go into one multi-row statement run by a single ExecuteNonQuery call.
                // For two items the text ends "VALUES (..), (..)".
                wSb.Append(") VALUES");
                bool bFirst = true;
                foreach (ComponentLinkMaster work in data)
                {
                    // bFirst controls commas between row tuples, while isFirst above controls
                    // commas between column names.
                    if (bFirst == true)
                    {
                        wSb.Append(" (");
                    }
                    else
                    {
                        wSb.Append(", (");
                    }
                    wSb.AppendFormat("  {0}", work.ComponentCode.ToString());
                    wSb.AppendFormat(", {0}", work.ItemCode.ToString());
                    wSb.AppendFormat(", {0}", work.DisplayOrder.ToString());
                    wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    wSb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    wSb.Append(")");
                    bFirst = false;

                }
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 部品紐付マスターを更新する
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns>登録成功時 true</returns>
        public bool UpdateAction(string AddSQLString, ComponentLinkMaster data, bool bConnect = true)
        {
            StringBuilder wSb = new StringBuilder();
            try
            {
                wSb.Append("UPDATE ComponentLinkMaster");
                wSb.Append(" SET");
                // ComponentCode, ItemCode and DisplayOrder are all overwritten from data.
                // EntryDate is left unchanged, and UpdateDate is set by the server clock through
                // NOW().
                wSb.AppendFormat(" ComponentCode = {0}", data.ComponentCode.ToString());
                wSb.AppendFormat(",ItemCode = {0}", data.ItemCode.ToString());
                wSb.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                wSb.Append(", UpdateDate = NOW()");

                // The suffix supplies the WHERE clause and must begin with a space. With an empty
                // suffix, the statement updates every row in the table.
                wSb.Append(AddSQLString);
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 部品紐付マスターの項目を更新する。
        /// </summary>
        /// <param name="ComponentCode"></param>
        /// <param name="ItemCode"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(int ComponentCode, int ItemCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder wSb = new StringBuilder();
            try
            {
                wSb.Append("UPDATE ComponentLinkMaster");
                wSb.Append(" SET");
                // FeildNo is compared with the numeric NameColumn values: 0 is ComponentCode, 1 is
                // ItemCode and 2 is DisplayOrder. value must hold a boxed int; any other type
                // makes the cast throw, which the catch below turns into a false result. Only
                // these three integer columns have a branch.
                switch (FeildNo)
                {
                    case (int)NameColumn.ComponentCode:
                        wSb.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.ItemCode:
                        wSb.AppendFormat(" ItemCode = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.DisplayOrder:
                        wSb.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
                        break;
                }
                wSb.Append(", UpdateDate = NOW()");
                // When ItemCode is 0, the condition names only ComponentCode, so every link of
                // that component is changed. For example, (7, 0, 2, 3) gives "UPDATE
                // ComponentLinkMaster SET DisplayOrder = 3, UpdateDate = NOW() Where ComponentCode
                // = 7".
                wSb.Append(CreatePrimarykeyString(ComponentCode, ItemCode));
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 部品紐付マスターを削除する。
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns>登録成功時 true</returns>

        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder wSb = new StringBuilder();
            string wSql;
            try
            {
                wSql = "DELETE FROM ComponentLinkMaster";
                // The suffix is appended with no space, so it must start with one. An empty suffix
                // deletes every row in the table.
                wSb.AppendFormat("{0}{1}", wSql, AddSQLString);
                if (ExecuteNonQuery(wSb.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
                return false;
            }
        }

        /// <summary>
        /// objからComponentLinkMaster
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref ComponentLinkMaster wrk)
        {
            try
            {
                // Indexes 0 to 4 follow the column order of CreateSelectSQL. The two dates arrive
                // as formatted text and are read by DateTime.Parse under the current culture.
                wrk.ComponentCode = CommonMotions.cnvInt(objwrk[0].ToString());
                wrk.ItemCode = CommonMotions.cnvInt(objwrk[1].ToString());
                wrk.DisplayOrder = CommonMotions.cnvInt(objwrk[2].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[3].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[4].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 連番MAX取得処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns>件数</returns>
        public int SelectMaxIDisplayOrderCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder wSb = new StringBuilder();
            ArrayList read_array = new ArrayList();
            // Starts at 0 and is also returned on query failure or exception, so the caller cannot
            // tell a failure from a table with no matching rows.
            int wMaxCnt = 0;
            try
            {
                // IFNULL turns the NULL that MAX gives over an empty match into 0. For example, if
                // the filtered rows have DisplayOrder 1, 3 and 5, the result is 5.
                wSb.AppendFormat("SELECT IFNULL(MAX(DisplayOrder), 0) FROM ComponentLinkMaster{0}", AddSQLString);
                if (ExecuteReader(wSb.ToString(), ref read_array, bConnect) == false)
                {
                    return wMaxCnt;
                }

                // The aggregate yields a single row, so the loop runs once; if there were more
                // rows, the last one would win.
                foreach (object[] objwrk in read_array)
                {
                    // A blank first column is treated as 0 instead of being passed to cnvInt.
                    if (objwrk[0].ToString().Equals(""))
                    {
                        wMaxCnt = 0;
                    }
                    else
                    {
                        wMaxCnt = CommonMotions.cnvInt(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
            }
            return wMaxCnt;
        }

        /// <summary>
        /// プライマリーキーによるwhere文作成
        /// </summary>
        /// <param name="ComponentCode">部品コード</param>
        /// <param name="ItemCode">項目コード</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int ComponentCode, int ItemCode = 0)
        {
            StringBuilder wSb = new StringBuilder();
            try
            {
                // The leading space lets the result be appended directly to the statements above.
                // ComponentCode is always included, for example (3, 12) gives " Where
                // ComponentCode = 3 And ItemCode = 12".
                wSb.AppendFormat(" Where ComponentCode = {0}", ComponentCode);
                // An ItemCode of 0, which is also the default, leaves the ItemCode condition out,
                // so the clause matches every ItemCode for that component.
                if (ItemCode != 0)
                {
                    wSb.AppendFormat(" And ItemCode = {0}", ItemCode);
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, wSb.ToString());
            }
            return wSb.ToString();
        }
        #endregion

    }
}
