/*
 * Reads and writes rows of the UnitMaster table, each with UnitKey, DisplayOrder and UnitName plus
 * entry and update dates. It builds MySQL text and runs it through the base MySqlProcess calls.
 * SelectAction writes its column list inline in the same order Reader2Struct reads. Callers narrow
 * every read, update, delete and maximum query by appending AddSQLString, typically taken from
 * CreatePrimarykeyString. SelectMaxUnitKeyCount returns the highest UnitKey in use, and UnitName
 * passes through EscapeString before it is placed in quotes.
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

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Uses the connection string from DBCommon.Instance; each method forwards bConnect unchanged
    /// to ExecuteReader or ExecuteNonQuery.
    /// </summary>
    public class IOMUnit : MySqlProcess
    {
        #region 列挙体
        /// <summary>
        /// Only InsertAction uses these names, joined in declaration order as the column list.
        /// MySQL matches them to the table without regard to case, and the VALUES order must follow
        /// them.
        /// </summary>
        public enum NameColumn
        {
            UNITKEY,
            DISPLAYORDER,
            UNITNAME,
            ENTRYDATE,
            UPDATEDATE
        }
        #endregion

        #region フィールド
        /// <summary>
        /// Per-class log4net logger shared by all instances.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region 初期処理
        /// <summary>
        /// 工事ＤＢ接続文字列を受け取りクラスを初期化する（引継ぎ有りの場合）
        /// </summary>
        public IOMUnit() : base(DBCommon.Instance.DBConnectString)
        {

        }
        #endregion

        /// <summary>
        /// 単位マスター取得処理
        /// </summary>
        /// <param name="AddSQLString">Sql文の追加文字列</param>
        /// <param name="data">返り値</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool SelectAction(string AddSQLString, ref List<UnitMaster> data, bool bConnect = true)
        {
            // Appends one UnitMaster per row to the caller's list without clearing it; zero rows
            // returns true with the list unchanged.
            StringBuilder wSb = new StringBuilder();
            ArrayList read_array = new ArrayList();
            try
            {
                wSb.Append("SELECT");
                wSb.Append(" UnitKey, DisplayOrder, UnitName");
                // Dates are returned as text in the pattern that Reader2Struct parses with
                // DateTime.Parse.
                wSb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                wSb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                wSb.Append(" FROM UnitMaster");
                // AddSQLString follows the table name directly, so it must begin with a space, for
                // example " Where UnitKey = 3" or " Order By DisplayOrder".
                wSb.Append(AddSQLString);
                if (ExecuteReader(wSb.ToString(), ref read_array, bConnect) == false)
                {
                    return false;
                }
                foreach (object[] objwrk in read_array)
                {
                    UnitMaster wrk = new UnitMaster();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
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
        /// 単位マスターInsert処理 
        /// </summary>
        /// <param name="data">単位マスター型</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool InsertAction(List<UnitMaster> data, bool bConnect = true)
        {
            // All units go into one multi-row INSERT, and bFirst adds the comma before every tuple
            // but the first. UnitName is escaped and quoted and the keys are unquoted. The dates
            // use their current-culture ToString text, which must match the STR_TO_DATE pattern.
            StringBuilder wSb = new StringBuilder();
            try
            {
                bool isFirst = true;
                wSb.Append("INSERT INTO UnitMaster");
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
                wSb.Append(") VALUES");
                bool bFirst = true;
                foreach (UnitMaster work in data)
                {
                    if (bFirst == true)
                    {
                        wSb.Append(" (");
                    }
                    else
                    {
                        wSb.Append(", (");
                    }
                    wSb.AppendFormat("  {0}", work.UnitKey.ToString());
                    wSb.AppendFormat(", {0}", work.DisplayOrder.ToString());
                    wSb.AppendFormat(", '{0}'", EscapeString(work.UnitName));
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
        /// 単位マスターUpdate処理 
        /// </summary>
        /// <param name="data">単位マスター型</param>
        /// <param name="bConnect">接続切断のフラグ</param>
        /// <returns>登録成功時 true</returns>
        public bool UpdateAction(string AddSQLString, UnitMaster data, bool bConnect = true)
        {
            // Overwrites UnitKey, DisplayOrder and UnitName and stamps UpdateDate with NOW().
            // AddSQLString supplies the WHERE, so an empty one updates every unit.
            StringBuilder wSb = new StringBuilder();
            try
            {
                wSb.Append("UPDATE UnitMaster");
                wSb.Append(" SET");
                wSb.AppendFormat(" UnitKey = {0}", data.UnitKey.ToString());
                wSb.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                wSb.AppendFormat(",UnitName = '{0}'", EscapeString(data.UnitName));
                wSb.Append(", UpdateDate = NOW()");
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
        /// 単位マスターDELETE処理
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
                // AddSQLString is the whole filter: CreatePrimarykeyString(3) deletes unit 3 only,
                // and an empty string deletes every row.
                wSql = "DELETE FROM UnitMaster";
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
        /// objからUnitMaster
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref UnitMaster wrk)
        {
            // Indexes match SelectAction's column order. Conversion errors are logged and not
            // rethrown, so the object may be partly filled while SelectAction still returns true.
            try
            {
                wrk.UnitKey = int.Parse(objwrk[0].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[1].ToString());
                wrk.UnitName = objwrk[2].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[3].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[4].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        public string CreatePrimarykeyString(int UnitKey)
        {
            // Returns " Where UnitKey = 3" for 3; the leading space lets it follow a table name or
            // SET list directly.
            string retWhere = string.Empty;
            try
            {
                retWhere = string.Format(" Where UnitKey = {0}", UnitKey);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, retWhere);
            }
            return retWhere;

        }

        /// <summary>
        /// 単位マスターCount（MAX）取得処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns>件数</returns>
        public int SelectMaxUnitKeyCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the highest UnitKey matched by AddSQLString, or 0 when there are no rows,
            // because IFNULL replaces MAX's NULL with 0. A failed query or an exception also
            // returns 0.
            StringBuilder wSb = new StringBuilder();
            ArrayList read_array = new ArrayList();
            int wMaxCnt = 0;
            try
            {
                wSb.AppendFormat("SELECT IFNULL(MAX(UnitKey), 0) FROM UnitMaster{0}", AddSQLString);
                if (ExecuteReader(wSb.ToString(), ref read_array, bConnect) == false)
                {
                    return wMaxCnt;
                }

                // One aggregate row comes back. Blank text maps to 0 and anything else goes
                // through int.Parse, which throws on non-numeric text so control lands in the
                // catch and 0 is returned.
                foreach (object[] objwrk in read_array)
                {
                    if (objwrk[0].ToString().Equals(""))
                    {
                        wMaxCnt = 0;
                    }
                    else
                    {
                        wMaxCnt = int.Parse(objwrk[0].ToString());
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
        /// SQL文字列のエスケープ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeString(string value)
        {
            // Null becomes an empty string, so a missing UnitName is stored as ''. Other text is
            // escaped by MySqlHelper.EscapeString for use inside the single quotes the callers
            // add.
            if (value == null)
            {
                return string.Empty;
            }
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
    }
}
