/*
 * Reads and writes the RemInvoiceData table through the inherited MySqlProcess methods, converting
 * result rows to RemInvoiceData records and records to SQL text. The NameColumn enum supplies the
 * column names for SELECT and INSERT, and its ordinals are the indexes Reader2Struct reads from
 * each row array, so the two stay aligned only while the enum order matches the table mapping.
 * Callers pass a clause tail, usually from CreatePrimarykeyString, appended unchanged to SELECT,
 * UPDATE and DELETE statements. Each public action logs exceptions with the method name, message
 * and SQL, and returns false rather than throwing.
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
    /// 請求書リマークス データアクセス
    /// </summary>
namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// The connection string is read from DBCommon.Instance at construction; statements run through
    /// the inherited ExecuteReader and ExecuteNonQuery.
    /// </summary>
    public class IORemInvoiceData : MySqlProcess
    {
        /// <summary>
        /// One logger shared by all instances, named after the declaring type found through
        /// reflection.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /*****************************************************************************/
        /// <summary>
        /// カラム定義
        /// </summary>
        public enum NameColumn : int
        {
            /// <summary>
            /// Ordinal order here is both the SELECT column order and the index order Reader2Struct
            /// uses; InvoiceNo is the only column CreatePrimarykeyString filters on.
            /// </summary>
            InvoiceNo,
            RemPerson,
            /// <summary>
            /// RemDate is selected without DATE_FORMAT, unlike the two timestamp columns.
            /// </summary>
            RemDate,
            RemComment,
            EntryDate,
            UpdateDate,
        }

        /*****************************************************************************/
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IORemInvoiceData() : base(DBCommon.Instance.DBConnectString)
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
            try
            {
                // Caption取得SQL生成
                strSQL.Append("SELECT ");
                // bFirst keeps the comma off the first column; only later columns are preceded by
                // one.
                bool bFirst = true;
                string strWrk = string.Empty;
                foreach (NameColumn wrk in Enum.GetValues(typeof(NameColumn)))
                {
                    strWrk = wrk.ToString();
                    if (!bFirst)
                    {
                        strSQL.Append(",");
                    }

                    // The match is by name: EntryDate and UpdateDate are formatted to yyyy/MM/dd
                    // HH:mm:ss so Reader2Struct can parse them back with DateTime.Parse.
                    if (strWrk.Equals(NameColumn.EntryDate.ToString()))
                    {
                        strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')",
                            wrk.ToString());
                    }
                    else if (strWrk.Equals(NameColumn.UpdateDate.ToString()))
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
                // The statement ends without a trailing space, so AddSQLString must supply its own
                // leading space.
                strSQL.Append(" FROM RemInvoiceData");
                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                // On failure an empty string is returned, and the select methods still append
                // AddSQLString to it and send the result to ExecuteReader.
                return string.Empty;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// 1件取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString,
                                 ref RemInvoiceData data,
                                 bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList ReaderData = new ArrayList();

            try
            {
                // SQL生成
                strSQL.Append(this.CreateSelectSQL());
                // The tail is appended verbatim; an empty one matches every row, of which the
                // single-record overload keeps only the first.
                strSQL.Append(AddSQLString);

                if (ExecuteReader(strSQL.ToString(),
                                  ref ReaderData,
                                  bConnect) == false)
                {
                    return false;
                }

                // データ設定
                foreach (object[] objWrk in ReaderData)
                {
                    // Only the first row is copied. With no rows the loop never runs and the
                    // method still returns true, leaving data unchanged.
                    this.Reader2Struct(objWrk, ref data);

                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return false;
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// 複数件取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString,
                                 ref List<RemInvoiceData> data,
                                 bool bConnect = true)
        {

            StringBuilder strSQL = new StringBuilder();
            ArrayList ReaderData = new ArrayList();
            try
            {
                // SQL生成
                strSQL.Append(this.CreateSelectSQL());
                // The tail is appended verbatim; an empty one returns every row of the table.
                strSQL.Append(AddSQLString);

                if (ExecuteReader(strSQL.ToString(), 
                                  ref ReaderData,
                                  bConnect) == false)
                {
                    return false;
                }

                // データ設定
                foreach (object[] objWrk in ReaderData)
                {
                    // A new record per row; a value Reader2Struct cannot parse is logged and the
                    // row is still added.
                    RemInvoiceData DataRec = new RemInvoiceData();
                    this.Reader2Struct(objWrk, ref DataRec);

                    // Rows are added to the caller's list, which is not cleared first and must not
                    // be null.
                    data.Add(DataRec);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Records added before an exception stay in data even though false is returned.
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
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
        public bool InsertAction(RemInvoiceData data,
                                            bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // The column list is built from the enum names; the VALUES below are written by
                // hand in the same order.
                strSQL.Append("INSERT INTO RemInvoiceData");
                strSQL.Append("(");
                bool bFirst = true;
                foreach (NameColumn wrk in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(wrk.ToString());
                    bFirst = false;
                }
                strSQL.Append(") VALUES (");
                // InvoiceNo and RemPerson are numeric and are written unquoted.
                strSQL.AppendFormat(" {0}",
                    data.InvoiceNo);
                strSQL.AppendFormat(", {0}",
                    data.RemPerson);
                // ToShortDateString follows the current culture, and the server's DATE() converts
                // that text to a date.
                strSQL.AppendFormat(", DATE('{0}')",
                    data.RemDate.ToShortDateString());
                strSQL.AppendFormat(",'{0}'",
                    MySqlHelper.EscapeString(data.RemComment ?? string.Empty));
                // Both timestamps take the server time; the record's EntryDate and UpdateDate are
                // not used here, unlike in the list overload.
                strSQL.Append(", NOW()");
                strSQL.Append(", NOW()");
                strSQL.Append(")");

                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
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
        public bool InsertAction(List<RemInvoiceData> data,
                                            bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                bool bFirst = true;
                strSQL.Append("INSERT INTO RemInvoiceData");
                strSQL.Append(" (");
                foreach (NameColumn wrk in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst)
                    {
                        strSQL.Append(", ");
                    }
                    strSQL.Append(wrk.ToString());
                    bFirst = false;
                }
                // The opening parenthesis of the first value group is written here, so the loop
                // only adds ", (" before later records.
                strSQL.Append(") VALUES (");

                // bRec is true only for the first record; for two records the tail reads "VALUES (
                // ...), ( ...)".
                bool bRec = true;
                foreach (RemInvoiceData DataRec in data)
                {
                    // , を付けるかどうか
                    if (!bRec)
                    {
                        strSQL.Append(", (");
                    }

                    strSQL.AppendFormat(" {0}",
                        DataRec.InvoiceNo);
                    strSQL.AppendFormat(", {0}",
                        DataRec.RemPerson);
                    strSQL.AppendFormat(", DATE('{0}')",
                        DataRec.RemDate.ToShortDateString());
                    strSQL.AppendFormat(",'{0}'",
                        MySqlHelper.EscapeString(DataRec.RemComment ?? string.Empty));
                    // This overload keeps each record's own EntryDate and UpdateDate, sent as
                    // their default string form and read by STR_TO_DATE with the SELECT pattern.
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                        DataRec.EntryDate);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')",
                        DataRec.UpdateDate);
                    strSQL.Append(")");

                    bRec = false;
                }

                // All records are sent in one statement through a single ExecuteNonQuery call.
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
                                     RemInvoiceData data,
                                     bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                strSQL.Append("UPDATE RemInvoiceData");
                strSQL.Append(" SET");
                // InvoiceNo is overwritten too, so a row matched by AddSQLString takes whatever
                // InvoiceNo data holds.
                strSQL.AppendFormat(" InvoiceNo = {0}",
                    data.InvoiceNo);
                strSQL.AppendFormat(", RemPerson = {0}",
                    data.RemPerson);
                strSQL.AppendFormat(", RemDate = DATE('{0}')",
                    data.RemDate.ToShortDateString());
                strSQL.AppendFormat(", RemComment = '{0}'",
                    MySqlHelper.EscapeString(data.RemComment ?? string.Empty));
                // Only UpdateDate is refreshed, from the server clock; EntryDate keeps its stored
                // value.
                strSQL.Append(", UpdateDate = NOW()");
                // An AddSQLString without a WHERE clause applies the update to every row.
                strSQL.Append(AddSQLString);

                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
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
                    "DELETE FROM RemInvoiceData",
                    AddSQLString);
                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}",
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
        public void Reader2Struct(object[] objwrk, ref RemInvoiceData wrk)
        {
            // Errors are only logged: fields assigned before the failure keep their new values,
            // later ones keep what they held, and the caller still adds or returns the record.
            try
            {
                // Indexes follow NameColumn ordinals, which match the SELECT column order; each
                // value goes through its text form before parsing.
                wrk.InvoiceNo = int.Parse(objwrk[(int)NameColumn.InvoiceNo].ToString());
                wrk.RemPerson = int.Parse(objwrk[(int)NameColumn.RemPerson].ToString());
                // RemDate is parsed from the text of the value the reader returned, using the
                // current culture.
                wrk.RemDate = DateTime.Parse(objwrk[(int)NameColumn.RemDate].ToString());
                wrk.RemComment = objwrk[(int)NameColumn.RemComment].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /*****************************************************************************/
        /// <summary>
        /// データレコードをクリアする。
        /// </summary>
        /// <param name="wrk"></param>
        public void ClearStruct(ref RemInvoiceData wrk)
        {
            try
            {
                // Keys go to 0 and the comment to empty; RemDate takes today's date at midnight,
                // while both timestamps take the current local time.
                wrk.InvoiceNo = 0;
                wrk.RemPerson = 0;
                wrk.RemDate = DateTime.Today;
                wrk.RemComment = string.Empty;
                wrk.EntryDate = DateTime.Now;
                wrk.UpdateDate = DateTime.Now;
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}",
                    CommonMotions.GetMethodName(1), ex.Message);
            }
        }


        /*****************************************************************************/
        /// <summary>
        /// WHERE句（主キー）生成
        /// </summary>
        /// <param name="InvoiceNo"></param>
        public string CreatePrimarykeyString(int InvoiceNo)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // Filters on InvoiceNo alone: 42 gives " Where InvoiceNo = 42", whose leading
                // space lets it follow a generated statement directly.
                strSQL.AppendFormat(" Where InvoiceNo = {0}",
                    InvoiceNo.ToString());

                return strSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(), ex.Message, strSQL.ToString());
                return string.Empty;
            }
        }
    }
}
