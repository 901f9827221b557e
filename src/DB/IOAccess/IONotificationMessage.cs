/*
 * Reads and writes rows of the NotificationMessage table by building SQL text and running it
 * through the inherited ExecuteReader and ExecuteNonQuery. The ColumnCnt enum acts as the schema.
 * Its member order drives both the SELECT and the INSERT column lists, and Reader2Struct reads
 * each result row by the same positions, so all three must stay aligned. Callers append their own
 * condition text through AddSQLString; CreatePrimarykeyString builds one such tail, and
 * GetMaxBranchNumber uses it to find the highest SeqNo for a date. The Select, Insert, Update and
 * Delete actions catch every exception, log it with the SQL built so far, and return false instead
 * of throwing.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using log4net;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// ＩＯアクセス
    /// </summary>
    public class IONotificationMessage : MySqlProcess
    {
        /// <summary>
        /// ロガーの取得
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region　**************** 列挙型構造体 ****************
        /// <summary>
        /// 列挙構造体 (フィールド配置と同順で設定)
        /// </summary>
        public enum ColumnCnt : int
        {
            /// <summary>
            /// The numeric values fix column order. Enum.GetValues returns members sorted by value,
            /// so these numbers set the order of the generated SELECT and INSERT column lists, and
            /// they match the objwrk indexes used in Reader2Struct. Adding a column means adding a
            /// member here, a value in both InsertAction bodies, and a line in Reader2Struct at the
            /// same index.
            /// </summary>
            MessageDate = 0,
            SeqNo = 1,
            MessageTitle = 2,
            MessageContent = 3,
            PersonCode = 4,
            ShareFlag = 5,
            MessageColor = 6,
            BackColor = 7,
            QueSeqNo = 8,
            EntryDate = 9,
            UpdateDate = 10,
        }
        #endregion

        #region　**************** 構築子 ****************
        /// <summary>
        /// 構築子
        /// </summary>
        public IONotificationMessage() : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region　**************** 共通関数 ****************
        /// <summary>
        /// 検索用ＳＱＬを作成する
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            //--
            StringBuilder sbSQL = new StringBuilder();
            // No trailing space is added here, because every column appended below brings its own
            // leading space.
            sbSQL.Append("SELECT");

            //--
            bool firstFlag = true;
            string strColumnName = string.Empty;
            // For this enum the loop yields "SELECT DATE_FORMAT(MessageDate, '%Y/%m/%d'), SeqNo,
            // MessageTitle, ..., DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s') FROM
            // NotificationMessage", with no WHERE clause. Callers supply any condition.
            foreach (ColumnCnt citem in Enum.GetValues(typeof(ColumnCnt)))
            {
                strColumnName = citem.ToString();

                //--
                if (!firstFlag)
                {
                    // firstFlag suppresses the separator before the first column only. This gives
                    // exactly one comma between each pair of columns.
                    sbSQL.Append(","); //additional comma
                }
                //--
                if (strColumnName.Equals("EntryDate") || strColumnName.Equals("UpdateDate"))
                {
                    // The timestamp columns are returned as "yyyy/MM/dd HH:mm:ss" text, and
                    // Reader2Struct turns that text back into DateTime with DateTime.Parse.
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strColumnName);
                }
                else if (strColumnName.Equals("MessageDate"))
                {
                    // MessageDate is returned as a date-only string, so the time part of a value
                    // read back is midnight.
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", strColumnName);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", strColumnName);
                }
                //--
                firstFlag = false;
            }
            //--
            sbSQL.Append(" FROM NotificationMessage");

            //--
            return sbSQL.ToString();
        }
        #endregion

        #region　**************** 実行処理 ****************
        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        public bool SelectAction(string AddSQLString, ref List<NotificationMessage> data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();
            // ExecuteReader fills this list, and each element is cast to object[] as one row, with
            // values in ColumnCnt order.
            ArrayList readarr = new ArrayList();

            try
            {
                //--
                sbSQL.AppendFormat("{0}{1}",
                                    CreateSelectSQL(),
                                    AddSQLString);

                //--
                if (ExecuteReader(sbSQL.ToString(), ref readarr, bConnect) == false) return false;

                //--
                foreach (object[] objwrk in readarr)
                {
                    // Rows are appended to the caller's list without clearing it first, so entries
                    // already in the list are kept and a repeated call can duplicate them.
                    NotificationMessage wrk = new NotificationMessage();
                    // Reader2Struct logs conversion errors instead of throwing. A row that fails
                    // to parse is still added, holding the fields set before the failure plus the
                    // defaults of a new NotificationMessage.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
            }
            catch (Exception ex)
            {
                // The log includes the SQL text assembled so far, which lets you replay the
                // failing statement.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        public bool SelectAction(string AddSQLString, ref NotificationMessage data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readarr = new ArrayList();

            try
            {
                //--
                sbSQL.AppendFormat("{0}{1}",
                                    CreateSelectSQL(),
                                    AddSQLString);

                //--
                if (ExecuteReader(sbSQL.ToString(), ref readarr, bConnect) == false) return false;

                //--
                if (readarr.Count == 0) return false;

                //--
                foreach (object[] objwrk in readarr)
                {
                    // Only the first row is copied into data, and the rest are ignored. When there
                    // are no rows the method has already returned false and left data unchanged.
                    Reader2Struct(objwrk, ref data);
                    break;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 追加処理
        /// </summary>
        /// <param name="data"></param>
        public bool InsertAction(NotificationMessage data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // The column list comes from the enum, but the VALUES below are written out by hand in
            // the same order. The two must be edited together.
            try
            {
                //--
                bool firstFlag = true;
                //--
                sbSQL.Append("INSERT INTO NotificationMessage");
                //--
                sbSQL.Append(" (");

                //--
                foreach (ColumnCnt citem in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!firstFlag)
                    {
                        sbSQL.Append(", "); //additionalcomma
                    }
                    //--
                    sbSQL.Append(citem.ToString());
                    //--
                    firstFlag = false;
                }
                //--
                sbSQL.Append(") VALUES (");

                // The date is written with the current culture's short date pattern and read back
                // with '%Y/%m/%d'. The STR_TO_DATE pattern only matches if that culture formats
                // dates as year/month/day.
                sbSQL.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", data.MessageDate.ToShortDateString());
                // Numeric columns are inserted unquoted, straight from their default string form.
                sbSQL.AppendFormat(", {0} ", data.SeqNo);
                // Text columns pass through EscapeSqlText and are wrapped in single quotes. A null
                // property is stored as an empty string.
                sbSQL.AppendFormat(",'{0}'", EscapeSqlText(data.MessageTitle));
                sbSQL.AppendFormat(",'{0}'", EscapeSqlText(data.MessageContent));
                sbSQL.AppendFormat(", {0} ", data.PersonCode.ToString());
                sbSQL.AppendFormat(", {0} ", data.ShareFlag.ToString());
                sbSQL.AppendFormat(",'{0}'", EscapeSqlText(data.MessageColor));
                sbSQL.AppendFormat(",'{0}'", EscapeSqlText(data.BackColor));
                sbSQL.AppendFormat(", {0} ", data.QueSeqNo);
                // EntryDate and UpdateDate go through the default DateTime formatting of the
                // current culture. The text must match '%Y/%m/%d %H:%i:%s' for STR_TO_DATE to read
                // it.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);


                // This closes the single VALUES tuple. It holds eleven values in ColumnCnt order.
                sbSQL.Append(")");

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 追加処理　＊データがある場合に一括挿入
        /// </summary>
        /// <param name="data"></param>
        public bool InsertAction(List<NotificationMessage> data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // All items are sent as one INSERT statement with one VALUES tuple per item, so the
            // database receives a single statement rather than one per row.
            try
            {
                //--
                bool firstFlag = true;
                //--
                sbSQL.Append("INSERT INTO NotificationMessage");
                //--
                sbSQL.Append(" (");

                //--
                foreach (ColumnCnt citem in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!firstFlag)
                    {
                        sbSQL.Append(", "); //additionalcomma
                    }
                    //--
                    sbSQL.Append(citem.ToString());
                    //--
                    firstFlag = false;
                }
                //--
                sbSQL.Append(") VALUES");
                //--
                bool firstData = true;
                //--
                foreach (NotificationMessage NotificationMessage in data)
                {
                    // The first tuple gets no leading comma. Two items produce "VALUES ( ...), (
                    // ...)". An empty list appends no tuple, leaving the statement ending at
                    // VALUES, so pass at least one item.
                    if (firstData)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    // The values per tuple match the single-row InsertAction, in the same order
                    // and with the same formatting and escaping.
                    sbSQL.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", NotificationMessage.MessageDate.ToShortDateString());
                    sbSQL.AppendFormat(", {0} ", NotificationMessage.SeqNo);
                    sbSQL.AppendFormat(",'{0}'", EscapeSqlText(NotificationMessage.MessageTitle));
                    sbSQL.AppendFormat(",'{0}'", EscapeSqlText(NotificationMessage.MessageContent));
                    sbSQL.AppendFormat(", {0} ", NotificationMessage.PersonCode.ToString());
                    sbSQL.AppendFormat(", {0} ", NotificationMessage.ShareFlag.ToString());
                    sbSQL.AppendFormat(",'{0}'", EscapeSqlText(NotificationMessage.MessageColor));
                    sbSQL.AppendFormat(",'{0}'", EscapeSqlText(NotificationMessage.BackColor));
                    sbSQL.AppendFormat(", {0} ", NotificationMessage.QueSeqNo);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", NotificationMessage.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", NotificationMessage.UpdateDate);

                    sbSQL.Append(")");

                    //--
                    firstData = false;
                }

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        public bool UpdateAction(string AddSQLString, NotificationMessage data, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // SET rewrites every column except EntryDate, including MessageDate and SeqNo. Which
            // rows change depends only on AddSQLString; an empty string leaves no condition, so
            // every row in the table is updated.
            try
            {
                //--
                sbSQL.Append("UPDATE NotificationMessage");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" MessageDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.MessageDate.ToShortDateString());
                sbSQL.AppendFormat(", SeqNo = {0} ", data.SeqNo);
                // Unlike InsertAction, ToString() is called on the property first. A null title,
                // content or colour therefore raises an exception here, and the method logs it and
                // returns false instead of storing an empty string.
                sbSQL.AppendFormat(", MessageTitle = '{0}'", EscapeSqlText(data.MessageTitle.ToString()));
                sbSQL.AppendFormat(", MessageContent = '{0}'", EscapeSqlText(data.MessageContent.ToString()));
                sbSQL.AppendFormat(", PersonCode = {0} ", data.PersonCode.ToString());
                sbSQL.AppendFormat(", ShareFlag = {0} ", data.ShareFlag.ToString());
                sbSQL.AppendFormat(", MessageColor = '{0}'", EscapeSqlText(data.MessageColor.ToString()));
                sbSQL.AppendFormat(", BackColor = '{0}'", EscapeSqlText(data.BackColor.ToString()));
                sbSQL.AppendFormat(", QueSeqNo = {0} ", data.QueSeqNo);
                // UpdateDate takes the database server's current time, and data.UpdateDate is
                // ignored.
                sbSQL.Append(", UpdateDate = NOW()");

                //--
                sbSQL.Append(AddSQLString);

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // The condition comes entirely from AddSQLString. An empty string produces "DELETE
            // FROM NotificationMessage", which removes every row.
            try
            {
                //--
                sbSQL.AppendFormat("{0}{1}",
                                    "DELETE FROM NotificationMessage",
                                    AddSQLString);

                //--
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect)) return false;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
                return false;
            }
            return true;
        }
        #endregion

        #region　**************** 共通 ****************
        /// <summary> 情報格納 </summary>
        /// <remarks>
        /// オーバーライドしてデータベースに格納されているフィールドの順番から 
        /// 用意された構造体の要素に値を格納させます。 
        /// </remarks>
        public void Reader2Struct(object[] objwrk, ref NotificationMessage wrk)
        {
            //-- データベースの情報を工程情報構造体に格納 
            try
            {
                // The indexes 0 to 10 follow ColumnCnt. Dates are parsed from the DATE_FORMAT text
                // produced by CreateSelectSQL, and numbers from their string form.
                wrk.MessageDate = DateTime.Parse(objwrk[0].ToString());
                wrk.SeqNo = int.Parse(objwrk[1].ToString());
                wrk.MessageTitle = objwrk[2].ToString();
                wrk.MessageContent = objwrk[3].ToString();
                wrk.PersonCode = int.Parse(objwrk[4].ToString());
                wrk.ShareFlag = int.Parse(objwrk[5].ToString());
                wrk.MessageColor = objwrk[6].ToString();
                wrk.BackColor = objwrk[7].ToString();
                wrk.QueSeqNo = int.Parse(objwrk[8].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[9].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[10].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException mex)
            {
                // Errors are logged and not rethrown, so the caller cannot tell from this method
                // that the struct is only partly filled. Fields assigned before the failing index
                // keep their new values.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                                    CommonMotions.GetMethodName(1),
                                    mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                                    CommonMotions.GetMethodName(1),
                                    ex.Message);
            }
        }
        /// <summary>
        /// 主キー条件文生成
        /// </summary>
        /// <param name="MessageDate"></param>
        /// <param name="SeqNo"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(DateTime MessageDate, int SeqNo = 0)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();

            // The result starts with a space so it can be appended directly after a table name. A
            // date and SeqNo 3 give " Where DATE(MessageDate) = DATE('<short date>') And SeqNo =
            // 3".
            try
            {
                //--
                sbSQL.AppendFormat(" Where DATE(MessageDate) = DATE('{0}')",MessageDate.ToShortDateString());
                // A SeqNo of 0, the default, or any negative value omits the SeqNo condition, so
                // the clause selects every row on that date.
                if (SeqNo > 0)
                {
                    sbSQL.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
            }
            catch(Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
            }
            return sbSQL.ToString();
        }
        /// <summary>
        /// 枝番の最大枝番を取得する
        /// </summary>
        /// <param name="MessageDate"></param>
        /// <returns></returns>
        public int GetMaxBranchNumber(DateTime MessageDate, bool bConnect = true)
        {
            //--
            StringBuilder sbSQL = new StringBuilder();
            ArrayList readarr = new ArrayList();
            // This value is also the result when the query fails or throws. A failure therefore
            // cannot be told apart from a date with no rows.
            int intMaxSeqNo = 0;

            // IFNULL turns the NULL that MAX returns for a date with no rows into 0. For example,
            // a date holding SeqNo 1, 2 and 5 yields 5, and an empty date yields 0.
            try
            {
                //--
                sbSQL.Append("SELECT IFNULL(MAX(SeqNo), 0) FROM NotificationMessage");
                // CreatePrimarykeyString is called with its default SeqNo of 0, so only the date
                // condition is added.
                sbSQL.Append(CreatePrimarykeyString(MessageDate));

                //--
                if (ExecuteReader(sbSQL.ToString(), ref readarr, bConnect) == false) return intMaxSeqNo;

                //--
                foreach (object[] objwrk in readarr)
                {
                    // The aggregate returns a single row. An empty string still maps to 0 here,
                    // and any other text must parse as an int or the catch below returns 0.
                    if(objwrk[0].ToString().Equals(""))
                    {
                        intMaxSeqNo = 0;
                    }
                    else
                    {
                        intMaxSeqNo = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(),
                                    ex.Message,
                                    sbSQL.ToString());
            }
            return intMaxSeqNo;
        }
        /// <summary>
        /// 文字列値をＳＱＬ用にエスケープする
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Null is turned into an empty string, so a null property ends up stored as ''.
            if (value == null) return string.Empty;
            // MySqlHelper.EscapeString escapes quote and backslash characters, so the value stays
            // inside the single quotes that the callers wrap around it.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        #endregion　共通
    }
}
