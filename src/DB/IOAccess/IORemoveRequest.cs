/*
 * Reads and writes rows of the MySQL RemoveRequest table by building SQL text and passing it to
 * the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess. The NameColumn enum
 * fixes the one column order that every statement shares. CreateSelectSQL lists the columns in
 * enum order, Reader2Struct reads each row's object array by the enum's integer values, and
 * InsertAction generates its column list from the enum and writes its VALUES by hand in the same
 * order. SELECT, UPDATE and DELETE are narrowed by a trailing clause the caller passes, such as
 * the one CreatePrimarykeyString returns. NumberingRemoveNo derives a new RemoveNo from the
 * highest one already stored for a RemoveDate. Each method catches and logs its exceptions instead
 * of letting them propagate.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 除却請求
    /// </summary>
    public class IORemoveRequest : MySqlProcess
    {
        /// <summary>
        /// One log4net logger is shared by all instances and named after the declaring type found
        /// by reflection, so its entries show this class as their source.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// カラム名
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// Member order matters. Each member's integer value is that column's position in
            /// CreateSelectSQL's output and the index Reader2Struct reads, and InsertAction's
            /// VALUES follow the same order. A new column must therefore be inserted at the same
            /// position in all three places.
            /// </summary>
            RemoveNo,
            RemoveDate,
            RemovePersonCode,
            RemoveComment,
            RequestNo,
            ReqConstructionCode,
            OrderNo, // 2015.11.05 発注番号追加
            RequestMonth,
            OrderersDivision,
            OrderersCode,
            OrderersName,
            ReqConstructionName,
            RequestTotalAmount,
            RequestAmount,
            TaxAmount,
            UnpaidAmount,
            Note,
            AssignedFlg,
            InvoiceNo,
            /// <summary>
            /// These two columns are filled with NOW() by InsertAction, and UpdateAction refreshes
            /// only UPDATEDATE.
            /// </summary>
            ENTRYDATE,
            UPDATEDATE,
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IORemoveRequest()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 除却請求取得用SELECT文の作成
        /// </summary>
        /// <returns>SELECT文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                sbSQL.Append("SELECT ");

                // first suppresses the comma before the first column, so the text reads "SELECT
                // RemoveNo, RemoveDate, ..." with each name preceded by a space.
                bool first = true;
                string strColumn = string.Empty;
                foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
                {
                    strColumn = col.ToString();
                    if (!first)
                    {
                        sbSQL.Append(",");
                    }
                    if (strColumn.Equals("EntryDate") == true ||
                        strColumn.Equals("UpdateDate") == true)
                    {
                        // 2015.10.02 時刻追加
                        sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strColumn);
                    }
                    else
                    {
                        sbSQL.AppendFormat(" {0}", strColumn);
                    }
                    first = false;
                }
                // No WHERE is added here. SelectAction appends the caller's clause directly after
                // the table name, so that clause must start with a space.
                sbSQL.Append(" FROM RemoveRequest");
                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                // With an empty result, SelectAction's statement consists of AddSQLString alone.
                return string.Empty;
            }
        }

        /// <summary>
        /// 除却請求テーブルのSELECT文を実施
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">取得データのリスト</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool SelectAction(string AddSQLString, ref List<RemoveRequest> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylist = new ArrayList();

            try
            {
                // The statement is the fixed column list followed by AddSQLString verbatim. For
                // example, CreatePrimarykeyString(501) yields "... FROM RemoveRequest Where
                // RemoveNo = 501".
                sbSQL.Append(CreateSelectSQL());
                sbSQL.Append(AddSQLString);
                // ExecuteReader fills arylist with one object[] per row. On a false result, the
                // method returns before touching data.
                if (ExecuteReader(sbSQL.ToString(), ref arylist, bConnect) == false)
                {
                    // DBエラー
                    return false;
                }

                // Rows are appended to the caller's list rather than replacing it, so anything
                // already in data stays. Each element is an object[] in NameColumn order.
                foreach (object[] objwrk in arylist)
                {
                    RemoveRequest work = new RemoveRequest();

                    // Reader2Struct only logs conversion errors, so a row that fails partway is
                    // still added. In that case the fields after the failing one keep the defaults
                    // of a new RemoveRequest.
                    Reader2Struct(objwrk, ref work);
                    data.Add(work);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }


        /// <summary>
        /// 除却請求テーブルに履歴挿入
        /// </summary>
        /// <param name="data">INSERTデータ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool InsertAction(RemoveRequest data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool first = true;

                sbSQL.Append("INSERT INTO RemoveRequest");
                sbSQL.Append(" (");
                // The column names come from the enum, so this list always matches
                // CreateSelectSQL's. The 21 values below must follow the same order by hand.
                foreach (NameColumn col in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(col.ToString());
                    first = false;
                }
                sbSQL.Append(") VALUES (");

                // Numeric fields are written unquoted in their default string form. Text fields
                // are passed through MySqlHelper.EscapeString and wrapped in single quotes, with
                // null written as ''.
                sbSQL.AppendFormat(" {0}", data.RemoveNo);
                sbSQL.AppendFormat(", {0}", data.RemoveDate);
                sbSQL.AppendFormat(", {0}", data.RemovePersonCode);
                sbSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(data.RemoveComment ?? string.Empty));
                sbSQL.AppendFormat(", {0}", data.RequestNo);
                sbSQL.AppendFormat(", {0}", data.ReqConstructionCode);
                sbSQL.AppendFormat(", {0}", data.OrderNo);
                sbSQL.AppendFormat(", {0}", data.RequestMonth);
                sbSQL.AppendFormat(", {0}", data.OrderersDivision);
                sbSQL.AppendFormat(", {0}", data.OrderersCode);
                sbSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(data.OrderersName ?? string.Empty));
                sbSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(data.ReqConstructionName ?? string.Empty));
                sbSQL.AppendFormat(", {0}", data.RequestTotalAmount);
                sbSQL.AppendFormat(", {0}", data.RequestAmount);
                sbSQL.AppendFormat(", {0}", data.TaxAmount);
                sbSQL.AppendFormat(", {0}", data.UnpaidAmount);
                sbSQL.AppendFormat(",'{0}'", MySqlHelper.EscapeString(data.Note ?? string.Empty));
                sbSQL.AppendFormat(", {0}", data.AssignedFlg);
                sbSQL.AppendFormat(", {0}", data.InvoiceNo);
                // ENTRYDATE and UPDATEDATE both take the server's current time, so any timestamps
                // held in data are not stored.
                sbSQL.Append(", NOW()");
                sbSQL.Append(", NOW()");
                sbSQL.Append(")");

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// 除却請求テーブルを更新
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">UPDATEデータ</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool UpdateAction(string AddSQLString, RemoveRequest data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Every column except RequestNo and ENTRYDATE is overwritten from data, so data
                // has to carry the full set of current values. RequestNo keeps its stored value.
                sbSQL.Append("UPDATE RemoveRequest");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" RemoveNo = {0}", data.RemoveNo);
                sbSQL.AppendFormat(", RemoveDate = {0}", data.RemoveDate);
                sbSQL.AppendFormat(", RemovePersonCode = {0}", data.RemovePersonCode);
                sbSQL.AppendFormat(", RemoveComment = '{0}'", MySqlHelper.EscapeString(data.RemoveComment ?? string.Empty));
                sbSQL.AppendFormat(", ReqConstructionCode = {0}", data.ReqConstructionCode);
                sbSQL.AppendFormat(", OrderNo = {0}", data.OrderNo);
                sbSQL.AppendFormat(", RequestMonth = {0}", data.RequestMonth);
                sbSQL.AppendFormat(", OrderersDivision = {0}", data.OrderersDivision);
                sbSQL.AppendFormat(", OrderersCode = {0}", data.OrderersCode);
                sbSQL.AppendFormat(", OrderersName = '{0}'", MySqlHelper.EscapeString(data.OrderersName ?? string.Empty));
                sbSQL.AppendFormat(", ReqConstructionName = '{0}'", MySqlHelper.EscapeString(data.ReqConstructionName ?? string.Empty));
                sbSQL.AppendFormat(", RequestTotalAmount = {0}", data.RequestTotalAmount);
                sbSQL.AppendFormat(", RequestAmount = {0}", data.RequestAmount);
                sbSQL.AppendFormat(", TaxAmount = {0}", data.TaxAmount);
                sbSQL.AppendFormat(", UnpaidAmount = {0}", data.UnpaidAmount);
                sbSQL.AppendFormat(", Note = '{0}'", MySqlHelper.EscapeString(data.Note ?? string.Empty));
                sbSQL.AppendFormat(", AssignedFlg = {0}", data.AssignedFlg);
                sbSQL.AppendFormat(", InvoiceNo = {0}", data.InvoiceNo);
                sbSQL.Append(", UpdateDate = NOW()");
                // AddSQLString is the only row filter. When it is empty, the SET applies to every
                // row of the table.
                sbSQL.Append(AddSQLString);
                
                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// 除却請求テーブルを削除
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="bConnect">コネクト閉塞（オプション引数）true：コネクトあり、false：コネクトなし</param>
        /// <returns>true=正常、false=異常</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {

                // With an empty AddSQLString, every row is removed. With
                // CreatePrimarykeyString(501), only rows whose RemoveNo is 501 are removed.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM RemoveRequest", AddSQLString);

                if (ExecuteNonQuery(sbSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());

                return false;
            }
        }


        /// <summary>
        /// データベースIo用データ転送 
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        /// <returns></returns>
        public void Reader2Struct(object[] objwrk, ref RemoveRequest wrk)
        {
            try
            {
                // Each value is read at its NameColumn index and converted from its ToString text.
                // A DBNull gives an empty string, which makes int.Parse or long.Parse throw
                // FormatException.
                wrk.RemoveNo = int.Parse(objwrk[(int)NameColumn.RemoveNo].ToString());
                wrk.RemoveDate = int.Parse(objwrk[(int)NameColumn.RemoveDate].ToString());
                wrk.RemovePersonCode = int.Parse(objwrk[(int)NameColumn.RemovePersonCode].ToString());
                wrk.RemoveComment = objwrk[(int)NameColumn.RemoveComment].ToString();
                wrk.RequestNo = int.Parse(objwrk[(int)NameColumn.RequestNo].ToString());
                wrk.ReqConstructionCode = int.Parse(objwrk[(int)NameColumn.ReqConstructionCode].ToString());
                wrk.OrderNo = int.Parse(objwrk[(int)NameColumn.OrderNo].ToString());
                wrk.RequestMonth = int.Parse(objwrk[(int)NameColumn.RequestMonth].ToString());
                wrk.OrderersDivision = int.Parse(objwrk[(int)NameColumn.OrderersDivision].ToString());
                wrk.OrderersCode = int.Parse(objwrk[(int)NameColumn.OrderersCode].ToString());
                wrk.OrderersName = objwrk[(int)NameColumn.OrderersName].ToString();
                wrk.ReqConstructionName = objwrk[(int)NameColumn.ReqConstructionName].ToString();
                wrk.RequestTotalAmount = long.Parse(objwrk[(int)NameColumn.RequestTotalAmount].ToString());
                wrk.RequestAmount = long.Parse(objwrk[(int)NameColumn.RequestAmount].ToString());
                wrk.TaxAmount = long.Parse(objwrk[(int)NameColumn.TaxAmount].ToString());
                wrk.UnpaidAmount = long.Parse(objwrk[(int)NameColumn.UnpaidAmount].ToString());
                wrk.Note = objwrk[(int)NameColumn.Note].ToString();
                wrk.AssignedFlg = int.Parse(objwrk[(int)NameColumn.AssignedFlg].ToString());
                wrk.InvoiceNo = int.Parse(objwrk[(int)NameColumn.InvoiceNo].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.ENTRYDATE].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UPDATEDATE].ToString());
            }
            catch (MySqlException ex)
            {
                // A failure stops the copy at the failing field and is only logged. Fields set
                // before it keep their new values, and later fields keep whatever wrk held.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// WHERE句の作成（Primarykey）
        /// </summary>
        /// <param name="RemoveNo"></param>
        /// <param name="RemoveDate"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int RemoveNo, int RemoveDate = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // The result starts with a space so it can be appended directly after a table name
                // or SET list. For example, (501) gives " Where RemoveNo = 501", and (501, 5) adds
                // " And RemoveDate = 5".
                sbSQL.AppendFormat(" Where RemoveNo = {0}", RemoveNo);
                // A value of 0 means "no filter", so a RemoveDate of 0 itself cannot be matched.
                if (RemoveDate != 0)
                {
                    sbSQL.AppendFormat(" And RemoveDate = {0}", RemoveDate);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }
            return sbSQL.ToString();
        }


        /// <summary>
        /// 採番処理（除却番号）
        /// </summary>
        /// <param name="RemoveDate"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public int NumberingRemoveNo(int RemoveDate, bool bConnect = true)
        {
            // -1 is what the caller receives when the query fails or an exception occurs before a
            // number is set.
            int nNumber = -1;
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylist = new ArrayList();

            try
            {
                // IFNULL turns the NULL MAX of a date with no rows into 0, so the query always
                // returns one row.
                sbSQL.AppendFormat("SELECT IFNULL(MAX(RemoveNo),0) FROM RemoveRequest WHERE RemoveDate = {0}", RemoveDate);

                if (ExecuteReader(sbSQL.ToString(), ref arylist, bConnect) == false)
                {
                    // DBエラー
                    return -1;
                }

                // Only the first column of the first row is read, since the aggregate yields a
                // single row.
                foreach (object objwrk in arylist)
                {
                    nNumber = int.Parse(((object[])objwrk)[0].ToString());
                    break;
                }

                // For example, with RemoveDate 5 and no stored number (0), the result is 5 * 100 +
                // 1 = 501. With 501 already stored, the result is 502. A RemoveDate stays within
                // its own block of numbers up to the 99th (599).
                if (nNumber > 0)
                {
                    nNumber++;
                }
                else
                {
                    // In C#'s default unchecked context, a RemoveDate above 21474836 makes
                    // RemoveDate * 100 wrap past int.MaxValue.
                    nNumber = RemoveDate * 100 + 1;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }
            return nNumber;
        }
    }
}
