/*
 * Reads and writes rows of the MailContentsMaster table, keyed by MailDelivery, by composing MySQL
 * statements as text and running them through ExecuteReader or ExecuteNonQuery from MySqlProcess.
 * The NameColumn enum fixes the column order used by CreateSelectSQL, both InsertAction overloads
 * and the positional reads in Reader2Struct, so these must change together. Text fields are passed
 * through MySqlHelper.EscapeString and wrapped in single quotes, and null is treated as an empty
 * string. Timestamps on writes always come from the server's NOW(), never from the object. Each
 * operation logs exceptions together with the SQL text and returns false instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    public class IOMMailContentsMaster : MySqlProcess
    {
        /// <summary>ｌｏｇ４ｎｅｔ初期化</summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Member names are emitted as the SQL column names. Their positions are the row indexes
        /// Reader2Struct reads and the FeildNo values 0 to 2 that UpdateFeild accepts.
        /// </summary>
        public enum NameColumn
        {
            MailDelivery,
            MailTitle,
            MailContent,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// Every instance uses the connection string held by the shared DBCommon instance.
        /// </summary>
        public IOMMailContentsMaster() : base(DBCommon.Instance.DBConnectString)
        {
        }
        
        /// <summary>
        /// SELECT句作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("SELECT");
            bool bfirst = true;
            string colName = string.Empty;
            // With the current enum this produces "SELECT MailDelivery, MailTitle, MailContent,
            // DATE_FORMAT(EntryDate, ...), DATE_FORMAT(UpdateDate, ...) FROM MailContentsMaster".
            // The formatted dates are the text Reader2Struct parses back.
            foreach (var value in Enum.GetValues(typeof(NameColumn)))
            {
                colName = value.ToString();
                if (!bfirst) sbSql.Append(",");
                if (colName.Equals("EntryDate") || colName.Equals("UpdateDate"))
                {
                    sbSql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", colName);
                }
                else
                { 
                    sbSql.AppendFormat(" {0}", colName);
                }
                bfirst = false;
            }
            // No trailing space is added, so any appended filter must start with its own space.
            sbSql.Append(" FROM MailContentsMaster");
            return sbSql.ToString();
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<MailContentsMaster> data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                // AddSQLString is glued directly after the table name, so it must begin with a
                // space, as the result of CreatePrimarykeyString does; an empty string reads all
                // rows.
                sbSql.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref al, bConnect)) return false;

                // Rows are appended without clearing data, and each row is converted by
                // Reader2Struct, which only logs conversion errors.
                foreach (object[] objwrk in al)
                {
                    MailContentsMaster wrk = new MailContentsMaster();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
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
        /// 検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref MailContentsMaster data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                sbSql.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref al, bConnect)) return false;
                // An empty result returns false and leaves data unchanged. When several rows
                // match, only the first is copied into the caller's variable.
                if (al.Count == 0) return false;

                foreach (object[] objwrk in al)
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
        /// 新規登録
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(MailContentsMaster data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bfirst = true;
                sbSql.Append("INSERT INTO MailContentsMaster");
                sbSql.Append(" (");
                foreach (var value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bfirst) sbSql.Append(", ");
                    sbSql.Append(value.ToString());
                    bfirst = false;
                }
                sbSql.Append(") VALUES (");
                // MailDelivery is written unquoted as an integer. Title and content are escaped
                // and wrapped in single quotes, and null becomes an empty string.
                sbSql.AppendFormat("  {0}", data.MailDelivery.ToString());
                sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.MailTitle ?? string.Empty));
                sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(data.MailContent ?? string.Empty));
                // EntryDate and UpdateDate both take the server time, and the object's own date
                // fields are not used.
                sbSql.Append(", NOW()");
                sbSql.Append(", NOW()");
                sbSql.Append(")");

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 新規登録(複数行対応版)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(List<MailContentsMaster> data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bfirst = true;
                sbSql.Append("INSERT INTO MailContentsMaster");
                sbSql.Append(" (");
                foreach (var value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bfirst) sbSql.Append(", ");
                    sbSql.Append(value.ToString());
                    bfirst = false;
                }
                sbSql.Append(") VALUES");
                // bfirst is reused to separate the tuples. For example, two items give "VALUES (
                // 1, '...', '...', NOW(), NOW()), ( 2, ...)" as one statement.
                bfirst = true;
                // With an empty list no tuple is appended, and the text ends at VALUES.
                foreach (MailContentsMaster wrk in data)
                {
                    if (bfirst)
                        sbSql.Append(" (");
                    else
                        sbSql.Append(", (");
                    sbSql.AppendFormat("  {0}", wrk.MailDelivery.ToString());
                    sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.MailTitle ?? string.Empty));
                    sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(wrk.MailContent ?? string.Empty));
                    sbSql.Append(", NOW()");
                    sbSql.Append(", NOW()");
                    sbSql.Append(")");
                    bfirst = false;
                }
                // All rows are sent in one statement, so the result covers the whole list at once.
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }
        
        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, MailContentsMaster data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE MailContentsMaster");
                sbSql.Append(" SET");
                // Every column, including the key MailDelivery, is overwritten from data.
                // EntryDate is kept and UpdateDate is set by the server.
                sbSql.AppendFormat(" MailDelivery = {0}", data.MailDelivery.ToString());
                sbSql.AppendFormat(", MailTitle = '{0}'", MySqlHelper.EscapeString(data.MailTitle ?? string.Empty));
                sbSql.AppendFormat(", MailContent = '{0}'", MySqlHelper.EscapeString(data.MailContent ?? string.Empty));
                sbSql.Append("      , UpdateDate = NOW()");
                // AddSQLString is the WHERE clause. With an empty string every row in the table is
                // updated.
                sbSql.Append(AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="MailDelivery"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(int MailDelivery, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE MailContentsMaster");
                sbSql.Append(" SET");
                // FeildNo 0 to 2 picks the column by NameColumn position. Case 0 needs a boxed
                // int, since any other boxed type throws InvalidCastException and the call returns
                // false. Cases 1 and 2 accept any object through ToString, but a null value throws
                // and also returns false.
                switch (FeildNo)
                {
                    case 0: sbSql.AppendFormat(" MailDelivery = {0}", ((int)value).ToString()); break;
                    case 1: sbSql.AppendFormat(" MailTitle = '{0}'", MySqlHelper.EscapeString(value.ToString())); break;
                    case 2: sbSql.AppendFormat(" MailContent = '{0}'", MySqlHelper.EscapeString(value.ToString())); break;
                }
                sbSql.Append(", UpdateDate = NOW()");
                // The row is located by the MailDelivery argument. With FeildNo 0 the old key
                // finds the row and value becomes its new key.
                sbSql.Append(CreatePrimarykeyString(MailDelivery));

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }
        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // The filter is appended directly, so an empty AddSQLString deletes every row in
                // the table.
                sbSql.AppendFormat("{0}{1}", "DELETE FROM MailContentsMaster", AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// struct要素にセット
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref MailContentsMaster wrk)
        {
            try
            {
                // Indexes 0 to 4 follow the NameColumn order from CreateSelectSQL. A failure at
                // any step is only logged, so fields assigned before it are updated and the rest
                // keep their previous values.
                wrk.MailDelivery = int.Parse(objwrk[0].ToString());
                wrk.MailTitle = objwrk[1].ToString();
                wrk.MailContent = objwrk[2].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[3].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[4].ToString());
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// struct要素にセット
        /// </summary>
        /// <param name="wrk"></param>
        public void ClearStruct(ref MailContentsMaster wrk)
        {
            try
            {
                // Resets wrk to a blank record: key zero, empty texts, and both dates set to the
                // current local time rather than the default DateTime.
                wrk.MailDelivery = 0;
                wrk.MailTitle = string.Empty;
                wrk.MailContent = string.Empty;
                wrk.EntryDate = DateTime.Now;
                wrk.UpdateDate = DateTime.Now;
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        
        /// <summary>
        /// 主キー取得
        /// </summary>
        /// <param name="SeqNo"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int SeqNo)
        {
            // Returns the filter with a leading space so it can be appended straight after a
            // SELECT, UPDATE or DELETE body; for example, 12 gives " Where MailDelivery = 12".
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // Where句作成
                sbSql.AppendFormat(" Where MailDelivery = {0}", SeqNo);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
            }
            return sbSql.ToString();
        }
    }
}
