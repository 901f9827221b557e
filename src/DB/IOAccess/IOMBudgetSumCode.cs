/*
 * Builds SQL text for the BudgetSumCode table and runs it through the inherited MySqlProcess
 * methods, mapping each result row to a BudgetSumCode record and back. The TableColumn enum drives
 * the mapping: its member names form the column lists of SELECT and INSERT, and its ordinals are
 * the indexes Reader2Struct reads from each row array, so the select order and the parse order
 * stay in step. Select, update and delete take a caller-supplied tail such as a WHERE clause,
 * often built by CreatePrimarykeyString, appended directly after the generated statement. Every
 * public action catches exceptions, logs the method name, message and SQL text, and returns false
 * instead of throwing.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using MySql.Data.MySqlClient;
using log4net;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using ProcessManagement.Common;

/*****************************************************************************/
    /// <summary>
    /// 予算種別 データアクセス
    /// </summary>
namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Statements run through the inherited ExecuteReader and ExecuteNonQuery; the connection
    /// string is read from DBCommon.Instance each time an instance is constructed.
    /// </summary>
    public class IOMBudgetSumCode : MySqlProcess
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection, so entries from this class are grouped under that type name.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /*****************************************************************************/
        /// <summary>
        /// カラム定義
        /// </summary>
        public enum TableColumn : int
        {
            /// <summary>
            /// Ordinal 0. The member order is the column order of the generated SELECT and INSERT
            /// lists and also the index order Reader2Struct uses, so inserting a member in the
            /// middle shifts every later index in both places.
            /// </summary>
            BlockCode,
            GroupCode,
            ComponentCode,
            ItemCode,
            /// <summary>
            /// ElementsName is the only text column and is passed through MySqlHelper.EscapeString
            /// whenever it is written.
            /// </summary>
            ElementsName,
            /// <summary>
            /// EntryDate and UpdateDate are read back as DATE_FORMAT text in the yyyy/MM/dd
            /// HH:mm:ss pattern and parsed with DateTime.Parse.
            /// </summary>
            EntryDate,
            UpdateDate,
        }

        /*****************************************************************************/
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMBudgetSumCode() : base(DBCommon.Instance.DBConnectString)
        {
        }


        /*****************************************************************************/
        /// <summary>
        /// Select文の発行
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            // SQL生成
            strSQL.Append("SELECT");
            // bFirst keeps the separator off the first column, so the list reads "SELECT
            // BlockCode, GroupCode, ..." with no leading comma.
            bool bFirst = true;
            // Enum.GetValues yields members in ascending ordinal order, which fixes the column
            // order of each returned row.
            foreach (TableColumn wrk in Enum.GetValues(typeof(TableColumn)))
            {
                if (!bFirst)
                {
                    strSQL.Append(", ");
                }
                // The match is by member name; both date columns are wrapped in DATE_FORMAT so the
                // reader receives them as text in one fixed pattern.
                if (wrk.ToString().Equals("EntryDate"))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')",
                        wrk.ToString());
                }
                else if (wrk.ToString().Equals("UpdateDate"))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')",
                        wrk.ToString());
                }
                else
                {
                    strSQL.AppendFormat(" {0}",
                        wrk.ToString());
                }
                bFirst = false;
            }
            // No trailing space is added, so an AddSQLString must start with its own space, as the
            // output of CreatePrimarykeyString does.
            strSQL.Append(" FROM BudgetSumCode");
            return strSQL.ToString();
        }


        /*****************************************************************************/
        /// <summary>
        /// 複数件取得
        /// </summary>
        public bool SelectAction(string AddSQLString,
            ref List<BudgetSumCode> data,
            bool bConnect = true)
        {

            // ReaderData is filled by ExecuteReader; the loop below expects one object[] per row,
            // laid out in SELECT column order.
            StringBuilder strSQL = new StringBuilder();
            ArrayList ReaderData = new ArrayList();
            try
            {

                // SQL生成
                strSQL.Append(this.CreateSelectSQL());
                // AddSQLString is appended verbatim and can carry WHERE, ORDER BY or any other
                // clause; an empty string selects every row.
                strSQL.Append(AddSQLString);

                // bConnect is handed to the base call unchanged; a false result ends the method
                // with false before any record is added.
                if (ExecuteReader(strSQL.ToString(), ref ReaderData, bConnect) == false)
                {
                    return false;
                }

                // データ設定
                foreach (object[] objWrk in ReaderData)
                {
                    // A new record per row. Reader2Struct logs rather than throws on a bad value,
                    // so such a row is still added with the fields that were set before the
                    // failure.
                    BudgetSumCode DataRec = new BudgetSumCode();
                    this.Reader2Struct(objWrk, ref DataRec);

                    // Rows are appended to whatever the caller's list already holds; the list is
                    // not cleared here and must not be null.
                    data.Add(DataRec);
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception here, for example a row that is not an object[], leaves any records
                // added before it in data.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// 1件取得
        /// </summary>
        public bool SelectAction(string AddSQLString,
            ref BudgetSumCode data,
            bool bConnect = true)
        {

            StringBuilder strSQL = new StringBuilder();
            ArrayList ReaderData = new ArrayList();
            try
            {

                // SQL生成
                strSQL.Append(this.CreateSelectSQL());
                strSQL.Append(AddSQLString);

                if (ExecuteReader(strSQL.ToString(), ref ReaderData, bConnect) == false)
                {
                    return false;
                }

                // Unlike the list overload, zero matching rows is reported as false, and data
                // keeps its previous contents.
                if (ReaderData.Count == 0)
                {
                    return false;
                }

                // データ設定
                foreach (object[] objWrk in ReaderData)
                {
                    // Only the first row is copied and the break skips the rest, so the tail
                    // should match at most one row or fix an order.
                    this.Reader2Struct(objWrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// Insert文の発行
        /// </summary>
        /// <param name="work"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(BudgetSumCode work,
                                            bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // The column list comes from the enum names, while the VALUES below are written by
                // hand in the same order; both must change together when a column is added.
                bool bFirst = true;
                strSQL.Append("INSERT INTO BudgetSumCode");
                strSQL.Append(" (");
                foreach (TableColumn wrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(wrk.ToString());
                    bFirst = false;
                }
                strSQL.Append(") VALUES (");
                // The four code columns are integers and are written unquoted.
                strSQL.AppendFormat(" {0}",
                    work.BlockCode);
                strSQL.AppendFormat(", {0}",
                    work.GroupCode);
                strSQL.AppendFormat(", {0}",
                    work.ComponentCode);
                strSQL.AppendFormat(", {0}",
                    work.ItemCode);
                // A null name is stored as an empty string; EscapeString escapes quotes so the
                // text stays inside the literal.
                strSQL.AppendFormat(",'{0}'",
                    MySqlHelper.EscapeString(work.ElementsName ?? string.Empty));
                // The DateTime is written through its default string form and read by STR_TO_DATE
                // with the same pattern CreateSelectSQL uses, so that string must come out as
                // year/month/day hour:minute:second to convert.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                    work.EntryDate);
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                    work.UpdateDate);
                strSQL.Append(")");
                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// Insert文の発行
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(List<BudgetSumCode> data,
                                            bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                bool bFirst = true;
                // Builds one multi-row INSERT: the column list once, then one parenthesised value
                // group per record.
                strSQL.Append("INSERT INTO BudgetSumCode");
                strSQL.Append(" (");
                foreach (TableColumn wrk in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(wrk.ToString());
                    bFirst = false;
                }
                strSQL.Append(") VALUES");

                // bRec is true only for the first record, so only later groups get a leading
                // comma; for two records the tail reads "VALUES ( ...), ( ...)".
                bool bRec = true;
                foreach (BudgetSumCode DataRec in data)
                {
                    // , を付けるかどうか
                    if (bRec)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }
                    strSQL.AppendFormat(" {0}",
                        DataRec.BlockCode);
                    strSQL.AppendFormat(", {0}",
                        DataRec.GroupCode);
                    strSQL.AppendFormat(", {0}",
                        DataRec.ComponentCode);
                    strSQL.AppendFormat(", {0}",
                        DataRec.ItemCode);
                    strSQL.AppendFormat(",'{0}'",
                        MySqlHelper.EscapeString(DataRec.ElementsName ?? string.Empty));
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                        DataRec.EntryDate);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                        DataRec.UpdateDate);
                    strSQL.Append(")");

                    bRec = false;
                }

                // All records go to the server in one statement through a single ExecuteNonQuery
                // call.
                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// Update文の発行
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString,
                                              BudgetSumCode data,
                                              bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // Every non-date column is rewritten from data, key columns included, so a row
                // matched by AddSQLString takes on whatever key values data holds.
                strSQL.Append("UPDATE BudgetSumCode");
                strSQL.Append(" SET");
                strSQL.AppendFormat(" BlockCode = {0}",
                    data.BlockCode);
                strSQL.AppendFormat(", GroupCode = {0}",
                    data.GroupCode);
                strSQL.AppendFormat(", ComponentCode = {0}",
                    data.ComponentCode);
                strSQL.AppendFormat(", ItemCode = {0}",
                    data.ItemCode);
                strSQL.AppendFormat(", ElementsName = '{0}'",
                    MySqlHelper.EscapeString(data.ElementsName ?? string.Empty));
                // UpdateDate takes the server clock; EntryDate is never touched here and the date
                // fields of data are not used.
                strSQL.Append(", UpdateDate = NOW()");
                // If AddSQLString has no WHERE clause the UPDATE applies to every row in the
                // table.
                strSQL.Append(AddSQLString);

                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }



        /*****************************************************************************/
        /// <summary>
        /// Delete文の発行
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString,
            bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // The tail follows the table name directly; an empty AddSQLString deletes every
                // row.
                strSQL.AppendFormat("{0}{1}",
                    "DELETE FROM BudgetSumCode",
                    AddSQLString);
                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());

                return false;
            }
        }

        /*****************************************************************************/
        /// <summary>
        /// 指定項目更新
        /// </summary>
        /// <param name="BlockCode"></param>
        /// <param name="GroupCode"></param>
        /// <param name="ComponentCode"></param>
        /// <param name="ItemCode"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(int BlockCode,
                                int GroupCode,
                                int ComponentCode,
                                int ItemCode,
                                int FeildNo,
                                object value,
                                bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {

                strSQL.Append("UPDATE BudgetSumCode");
                strSQL.Append(" SET");

                // FeildNo is compared with TableColumn ordinals, and only 0 to 4 have a case. For
                // example FeildNo 4 with value "abc" and key 1,2,3,4 gives "UPDATE BudgetSumCode
                // SET ElementsName = 'abc', UpdateDate = NOW() Where BlockCode = 1 And GroupCode =
                // 2 And ComponentCode = 3 And ItemCode = 4".
                switch (FeildNo)
                {
                    case (int)TableColumn.BlockCode:
                        // (int)value is an unboxing cast, so value must be a boxed int; a long, a
                        // string or null throws, the catch logs it and the method returns false.
                        strSQL.AppendFormat(" BlockCode = {0}",
                        ((int)value).ToString());
                        break;
                    case (int)TableColumn.GroupCode:
                        strSQL.AppendFormat(" GroupCode = {0}",
                        ((int)value).ToString());
                        break;
                    case (int)TableColumn.ComponentCode:
                        strSQL.AppendFormat(" ComponentCode = {0}",
                        ((int)value).ToString());
                        break;
                    case (int)TableColumn.ItemCode:
                        strSQL.AppendFormat(" ItemCode = {0}",
                        ((int)value).ToString());
                        break;
                    case (int)TableColumn.ElementsName:
                        // value.ToString() throws on null, which also ends in the catch and a
                        // false result.
                        strSQL.AppendFormat(" ElementsName = '{0}'",
                        MySqlHelper.EscapeString(value.ToString()));
                        break;
                }

                strSQL.Append(", UpdateDate = NOW()");
                // All four key parts are passed on, so any part given as -1 or lower is left out
                // of the WHERE clause.
                strSQL.Append(this.CreatePrimarykeyString(BlockCode, GroupCode, ComponentCode, ItemCode));

                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// データリーダーから抽出データへ
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref BudgetSumCode wrk)
        {
            // Failures are logged, not rethrown: fields assigned before the failing one keep their
            // new values, later ones keep what they held, and the caller still uses the record.
            try
            {
                // Indexes are TableColumn ordinals, matching the SELECT column order; each value
                // goes through its text form before int.Parse.
                wrk.BlockCode = int.Parse(objwrk[(int)TableColumn.BlockCode].ToString());
                wrk.GroupCode = int.Parse(objwrk[(int)TableColumn.GroupCode].ToString());
                wrk.ComponentCode = int.Parse(objwrk[(int)TableColumn.ComponentCode].ToString());
                wrk.ItemCode = int.Parse(objwrk[(int)TableColumn.ItemCode].ToString());
                wrk.ElementsName = objwrk[(int)TableColumn.ElementsName].ToString();
                // The DATE_FORMAT text is parsed with DateTime.Parse under the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// WHERE句（主キー）生成
        /// </summary>
        /// <param name="BlockCode"></param>
        public string CreatePrimarykeyString(
             int BlockCode,
             int GroupCode = -1,
             int ComponentCode = -1,
             int ItemCode = -1)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // BlockCode is always written; each later part is added only when above -1, so 0
                // counts as a real key value and -1, the default, means leave it out.
                strSQL.AppendFormat(" Where BlockCode = {0}",
                    BlockCode);
                // Each part is checked on its own: CreatePrimarykeyString(3, 5) gives " Where
                // BlockCode = 3 And GroupCode = 5", and (3, -1, 7) gives " Where BlockCode = 3 And
                // ComponentCode = 7".
                if (GroupCode > -1)
                {
                    strSQL.AppendFormat(" And GroupCode = {0}",
                        GroupCode);
                }
                if (ComponentCode > -1)
                {
                    strSQL.AppendFormat(" And ComponentCode = {0}",
                        ComponentCode);
                }
                if (ItemCode > -1)
                {
                    strSQL.AppendFormat(" And ItemCode = {0}",
                        ItemCode);
                }

                // The leading space lets the result be appended straight after a generated
                // statement.
                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return string.Empty;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// データレコードをクリアする。
        /// </summary>
        /// <param name="DataRec"></param>
        public void RecClear(ref BudgetSumCode DataRec)
        {
            // Keys go to 0 and the name to empty, while both dates take the current local time
            // rather than a minimum value.
            DataRec.BlockCode = 0;
            DataRec.GroupCode = 0;
            DataRec.ComponentCode = 0;
            DataRec.ItemCode = 0;
            DataRec.ElementsName = string.Empty;
            DataRec.EntryDate = DateTime.Now;
            DataRec.UpdateDate = DateTime.Now;
        }
    }
}
