/*
 * Reads and writes rows of the MessageBoardTerget table, whose rows carry RecordNumber,
 * BranchNumber, SeqNum, ToCode and ToName, using SQL text built by concatenation and run by the
 * MySqlProcess base class. Callers append a tail (AddSQLString) after each fixed statement, and
 * CreatePrimarykeyString builds it by filtering on RecordNumber, BranchNumber and optionally
 * SeqNum. Reads pass through CreateSelectSQL and ExecuteReader, whose object-array rows
 * Reader2Struct maps into MessageBoardTerget records by NameColumn position. Writes pass through
 * ExecuteNonQuery for one record or a list. ClearStruct resets a record, GetMaxRecordNumber reads
 * the highest RecordNumber, and the query methods log exceptions and return false or 0 rather than
 * throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    public class IOMessageBoardTerget : ProcessManagement.DB.MySql.MySqlProcess
    {
        /// <summary>
        /// log4net logger named after this type, used by every catch block in the class.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Values index the CreateSelectSQL columns in Reader2Struct, and names in value order form
        /// the INSERT column list in both InsertAction overloads. Names must equal the table's
        /// columns, and the order must match the SELECT and VALUES lists.
        /// </summary>
        public enum NameColumn
        {
            RecordNumber = 0,
            BranchNumber = 1,
            SeqNum = 2,
            ToCode = 3,
            ToName = 4,
            EntryDate = 5,
            UpdateDate = 6
        }

        /// <summary>
        /// Every instance uses the connection string held by DBCommon.Instance.
        /// </summary>
        public IOMessageBoardTerget() : base(ProcessManagement.DB.Core.DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// Both dates are formatted as '%Y/%m/%d %H:%i:%s' text so Reader2Struct can parse them;
        /// WHERE and ORDER BY come from the caller's tail.
        /// </summary>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT");
            strSQL.Append(" RecordNumber");
            strSQL.Append(",BranchNumber");
            strSQL.Append(",SeqNum");
            strSQL.Append(",ToCode");
            strSQL.Append(",ToName");
            strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            strSQL.Append(" FROM MessageBoardTerget");

            return strSQL.ToString();
        }

        /// <summary>
        /// Select ALLレコード取得
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="data">検索結果型を設定</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<ProcessManagement.DataModel.MessageBoardTerget> data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();
            ArrayList arlst = new ArrayList();

            try
            {
                // Concatenated with no separator, so the tail must start with a space, as
                // CreatePrimarykeyString output does.
                sSQL.AppendFormat("{0}{1}", this.CreateSelectSQL(), AddSQLString);

                if (!this.ExecuteReader(sSQL.ToString(), ref arlst, bConnect))
                {
                    return false;
                }

                // Records are added after anything already in the caller's list; an empty result
                // still returns true.
                foreach (object[] objwrk in arlst)
                {
                    ProcessManagement.DataModel.MessageBoardTerget dataSelect = new ProcessManagement.DataModel.MessageBoardTerget();
                    this.Reader2Struct(objwrk, ref dataSelect);
                    data.Add(dataSelect);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Select レコード取得
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="data">検索結果型を設定</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref ProcessManagement.DataModel.MessageBoardTerget data, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            ArrayList arlst = new ArrayList();

            try
            {
                strSQL.AppendFormat("{0}{1}", this.CreateSelectSQL(), AddSQLString);

                if (!this.ExecuteReader(strSQL.ToString(), ref arlst, bConnect))
                {
                    return false;
                }

                // Zero rows returns false and leaves data unchanged.
                if (arlst.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Only the first row is copied into data. CreatePrimarykeyString without
                    // SeqNum can match several rows, and then only the first one returned is used.
                    foreach (object[] objwrk in arlst)
                    {
                        ProcessManagement.DataModel.MessageBoardTerget dataSelect = new ProcessManagement.DataModel.MessageBoardTerget();
                        this.Reader2Struct(objwrk, ref data);
                        break;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="work">登録データ</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool InsertAction(ProcessManagement.DataModel.MessageBoardTerget work, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();

            try
            {
                bool seperator = true;
                sSQL.Append("INSERT INTO MessageBoardTerget");
                sSQL.Append(" (");

                // Column list in enum value order: "(RecordNumber, BranchNumber, SeqNum, ToCode,
                // ToName, EntryDate, UpdateDate)".
                foreach (NameColumn item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (seperator == false)
                    {
                        sSQL.Append(", ");
                    }

                    sSQL.Append(item.ToString());
                    seperator = false;
                }

                sSQL.Append(") VALUES (");
                // Each value is followed by a space before the next comma; the fields must stay in
                // the NameColumn order of the column list above.
                sSQL.AppendFormat("  {0} ", Common.CommonMotions.cnvInt(work.RecordNumber.ToString()));
                sSQL.AppendFormat(", {0} ", Common.CommonMotions.cnvInt(work.BranchNumber.ToString()));
                sSQL.AppendFormat(", {0} ", work.SeqNum);
                sSQL.AppendFormat(", {0} ", work.ToCode);
                // EscapeString escapes quotes and backslashes in ToName so it stays inside the
                // single quotes; a null ToName throws at ToString(), which the catch turns into a
                // false return.
                sSQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.ToName.ToString()));

                // The DateTime is written in its default string form and STR_TO_DATE parses it
                // with the read pattern, so that form must match '%Y/%m/%d %H:%i:%s'.
                sSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sSQL.Append(")");


                // The base class result is returned unchanged.
                if (!this.ExecuteNonQuery(sSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool InsertAction(List<ProcessManagement.DataModel.MessageBoardTerget> data, bool bConnect = true)
        {
            // Builds the same statement as the single-record overload, but with one tuple per list
            // item in a single INSERT, so all items are sent in one ExecuteNonQuery call.
            StringBuilder sSQL = new StringBuilder();

            try
            {
                bool seperator = true;
                sSQL.Append("INSERT INTO MessageBoardTerget");
                sSQL.Append(" (");

                foreach (NameColumn item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (seperator == false)
                    {
                        sSQL.Append(", ");
                    }

                    sSQL.Append(item.ToString());
                    seperator = false;
                }

                sSQL.Append(") VALUES");
                // seperator2 is true only for the first tuple, so each later one starts with ",
                // ("; an empty list leaves the text ending at VALUES.
                bool seperator2 = true;
                foreach (ProcessManagement.DataModel.MessageBoardTerget work in data)
                {
                    if (seperator2)
                    {
                        sSQL.Append(" (");
                    }
                    else
                    {
                        sSQL.Append(", (");
                    }

                    sSQL.AppendFormat("  {0} ", Common.CommonMotions.cnvInt(work.RecordNumber.ToString()));
                    sSQL.AppendFormat(", {0} ", Common.CommonMotions.cnvInt(work.BranchNumber.ToString()));
                    sSQL.AppendFormat(", {0} ", work.SeqNum);
                    sSQL.AppendFormat(", {0} ", work.ToCode);
                    sSQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.ToName.ToString()));

                    sSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sSQL.Append(")");

                    seperator2 = false;
                }

                if (!this.ExecuteNonQuery(sSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, ProcessManagement.DataModel.MessageBoardTerget data, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();


            try
            {
                sSQL.Append("UPDATE MessageBoardTerget");
                sSQL.Append(" SET");
                // All three key fields are overwritten from data, so the tail alone decides which
                // rows change.
                sSQL.AppendFormat(" RecordNumber = {0} ", Common.CommonMotions.cnvInt(data.RecordNumber.ToString()));
                sSQL.AppendFormat(",BranchNumber = {0} ", Common.CommonMotions.cnvInt(data.BranchNumber.ToString()));

                sSQL.AppendFormat(",SeqNum = {0} ", data.SeqNum);
                sSQL.AppendFormat(",ToCode = {0} ", data.ToCode);
                sSQL.AppendFormat(",ToName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.ToName.ToString()));

                // UpdateDate comes from the database clock; EntryDate stays as stored.
                sSQL.Append(", UpdateDate = NOW()");

                //Primary Keyつけない
                sSQL.Append(AddSQLString);

                // An empty tail gives an UPDATE without WHERE, which changes every row.
                if (!this.ExecuteNonQuery(sSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="AddSQLString">条件等</param>
        /// <param name="bConnect">falseの場合コネクションのオープンはしない</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // An empty AddSQLString deletes every row. CreatePrimarykeyString without SeqNum
                // removes all SeqNum rows of that record and branch.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM MessageBoardTerget", AddSQLString);

                if (!this.ExecuteNonQuery(strSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// レコベルデータを構造体に設定
        /// </summary>
        /// <param name="objwrk">取得結果</param>
        /// <param name="wrk">構造体に結果を設定</param>
        /// <remarks></remarks>
        public void Reader2Struct(object[] objwrk, ref ProcessManagement.DataModel.MessageBoardTerget wrk)
        {
            try
            {
                // int.Parse throws on empty or non-numeric text; the exception is logged and not
                // rethrown, so the remaining fields keep their previous values and the select
                // methods still return the record.
                wrk.RecordNumber = int.Parse(objwrk[(int)NameColumn.RecordNumber].ToString());
                wrk.BranchNumber = int.Parse(objwrk[(int)NameColumn.BranchNumber].ToString());

                wrk.SeqNum = int.Parse(objwrk[(int)NameColumn.SeqNum].ToString());
                wrk.ToCode = int.Parse(objwrk[(int)NameColumn.ToCode].ToString());
                wrk.ToName = objwrk[(int)NameColumn.ToName].ToString();
                // Parses the text produced by DATE_FORMAT in CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }

        }

        /// <summary>
        /// Resets every field of a record: numbers to 0, ToName to an empty string, and both dates
        /// to the local current time. An insert of the cleared record would therefore carry the
        /// moment of the reset as its dates.
        /// </summary>
        public void ClearStruct(ref ProcessManagement.DataModel.MessageBoardTerget wrk)
        {
            try
            {
                wrk.RecordNumber = 0;
                wrk.BranchNumber = 0;


                wrk.SeqNum = 0;
                wrk.ToCode = 0;
                wrk.ToName = string.Empty;
                wrk.EntryDate = DateTime.Now;
                wrk.UpdateDate = DateTime.Now;
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Where句を作成（プライマリーキー）
        /// </summary>
        /// <param name="RecordNumber"></param>
        /// <param name="BranchNumber"></param>
        /// <param name="SeqNum"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int RecordNumber,int BranchNumber, int SeqNum = 0)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The leading spaces let the text follow a table name directly; (4, 1) gives "
                // Where RecordNumber = 4 And BranchNumber = 1".
                sb.AppendFormat(" Where RecordNumber = {0}", RecordNumber);
                sb.AppendFormat(" And BranchNumber = {0}", BranchNumber);

                // A SeqNum of 0 means no filter on it, so (4, 1, 2) adds " And SeqNum = 2" while
                // (4, 1) matches every SeqNum of that record and branch. A SeqNum of 0 cannot be
                // selected on its own.
                if (SeqNum != 0)
                {
                    sb.AppendFormat(" And SeqNum = {0}", SeqNum);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }

            return sb.ToString();

        }

        /// <summary>
        /// 入力最大連番を取得
        /// </summary>
        /// <param name="AddSQLString">条件</param>
        /// <returns>検索結果件数</returns>
        public int GetMaxRecordNumber(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sSQL = new StringBuilder();

            ArrayList arlst = new ArrayList();

            int irc = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives over no rows into 0, so an empty result
                // gives 0; RecordNumber values 2 and 9 give 9. The tail can narrow which rows are
                // considered.
                sSQL.AppendFormat("SELECT IFNULL(MAX(RecordNumber), 0) FROM MessageBoardTerget{0}", AddSQLString);
                // A failure also returns 0, the same as when no rows match.
                if (!this.ExecuteReader(sSQL.ToString(), ref arlst, bConnect))
                {
                    return irc;
                }


                // Without a GROUP BY in the tail the query returns one row; if several come back,
                // the last one wins.
                foreach (object[] objwrk in arlst)
                {
                    if (objwrk[0].ToString().Equals(""))
                    {
                        irc = 0;
                    }
                    else
                    {
                        // int.Parse throws on non-integer text; the catch logs it and returns irc,
                        // which is 0 unless an earlier row was parsed.
                        irc = int.Parse(objwrk[0].ToString()); ;
                    }
                }
                return irc;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sSQL.ToString());
                return irc;
            }

        }

    }
}
