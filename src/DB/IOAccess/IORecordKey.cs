/*
 * Reads and writes rows of the RecordKey table through MySqlProcess, which is given the connection
 * string held by DBCommon.Instance. Every statement is built as plain text. The column list comes
 * from walking the TableColumn enum, and callers add their own WHERE or ORDER text through
 * AddSQLString, which is appended with no separator. Selects go through ExecuteReader, which fills
 * an ArrayList with one object[] per row, and Reader2Struct then reads each row by TableColumn
 * ordinal. Each public method catches any exception, logs it with the SQL built so far, and
 * returns false, 0 or an empty string instead of throwing.
 */
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Each instance opens its own MySqlProcess on the shared connection string, so bConnect is
    /// passed through to the base-class calls unchanged.
    /// </summary>
    public class IORecordKey :
        MySqlProcess
    {
        #region 定数定義

        #endregion
        //ロガー
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IORecordKey()
            : base(DBCommon.Instance.DBConnectString)
        {

        }

        #endregion

        #region private

        //テーブルのカラムEnum
        public enum TableColumn
        {
            /// <summary>
            /// The members serve both as column names, through ToString, and as zero-based indexes
            /// into each result row: KeyNo 0, RecordNumber 1, EntryDate 2, UpdateDate 3. Reordering
            /// or inserting a member changes the SELECT and INSERT column lists and every index
            /// Reader2Struct reads, all at once.
            /// </summary>
            KeyNo = 0
            , RecordNumber
            , EntryDate
            , UpdateDate
        }


        /// <summary>
        /// Select文作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {

            // The builder is declared outside the try block so the catch block can log whatever
            // SQL text was built before the failure.
            StringBuilder sqlString = new StringBuilder();

            try
            {


                sqlString.Append("SELECT ");

                bool first = true;
                string wkColumn = string.Empty;

                // Enum.GetValues returns the members in value order, so the text becomes "SELECT
                // KeyNo, RecordNumber, DATE_FORMAT(EntryDate, ...), DATE_FORMAT(UpdateDate, ...)".
                // Each column after the first is preceded by a comma.
                foreach (TableColumn sWork in Enum.GetValues(typeof(TableColumn)))
                {
                    wkColumn = sWork.ToString();
                    if (!first)
                    {
                        sqlString.Append(",");
                    }
                    // The two timestamp columns are formatted on the server as 'yyyy/MM/dd
                    // HH:mm:ss' text, which is the form Reader2Struct hands to DateTime.Parse.
                    if (wkColumn.Equals("EntryDate") || wkColumn.Equals("UpdateDate"))
                    {
                        sqlString.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", wkColumn);
                    }
                    else
                    {
                        sqlString.AppendFormat(" {0}", wkColumn);
                    }
                    first = false;
                }

                // The text ends at the table name with no trailing space, so any AddSQLString
                // appended after it must begin with a space.
                sqlString.Append(" FROM RecordKey");



                return sqlString.ToString();

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                                    CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                // On failure an empty string is returned. SelectAction would then append
                // AddSQLString to nothing and send only that text.
                return string.Empty;
            }
        }





        #endregion

        #region public

        /// <summary>
        /// リスト取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<RecordKey> data, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();

            // ExecuteReader fills this list with one object[] per result row, in SELECT column
            // order.
            ArrayList arrWork = new ArrayList();

            try
            {

                sqlString.Append(this.CreateSelectSQL());
                // The caller's clause is appended directly. For example, " WHERE KeyNo = 1"
                // produces "... FROM RecordKey WHERE KeyNo = 1".
                sqlString.Append(AddSQLString);

                if (!this.ExecuteReader(sqlString.ToString(), ref arrWork, bConnect))
                {
                    return false;
                }

                // Rows are added to the caller's list without clearing it first. An empty result
                // still returns true and leaves the list as it was.
                foreach (object[] sWork in arrWork)
                {
                    RecordKey wrk = new RecordKey();
                    // Reader2Struct logs and swallows conversion errors, so a row that fails
                    // partway is still added with only the fields assigned before the error.
                    this.Reader2Struct(sWork, ref wrk);

                    data.Add(wrk);
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="AddSQLString">SQL文</param>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref RecordKey data, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();

            ArrayList arrWork = new ArrayList();

            try
            {

                sqlString.Append(this.CreateSelectSQL());
                sqlString.Append(AddSQLString);

                if (!this.ExecuteReader(sqlString.ToString(), ref arrWork, bConnect))
                {
                    return false;
                }

                // Unlike the list overload, zero rows here return false, so a caller can tell "not
                // found" apart from a row that was found.
                if (arrWork.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied into the caller's data. Any further rows from a
                // condition that matches more than one row are ignored.
                foreach (object[] sWork in arrWork)
                {
                    RecordKey wrk = new RecordKey();
                    this.Reader2Struct(sWork, ref data);
                    break;
                }

                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }



        /// <summary>
        /// 複数データ追加
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool InsertAction(List<RecordKey> data, bool bConnect = true)
        {

            StringBuilder sqlString = new StringBuilder();

            try
            {

                bool first = true;
                sqlString.Append("INSERT INTO RecordKey");
                sqlString.Append(" (");

                // The column list is built from the enum as "(KeyNo, RecordNumber, EntryDate,
                // UpdateDate)", so the values appended below must follow this same order.
                foreach (TableColumn sWork in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sqlString.Append(", ");
                    }
                    sqlString.Append(sWork.ToString());
                    first = false;
                }

                sqlString.Append(") VALUES");

                bool first2 = true;
                // Each element adds one parenthesised tuple, with a comma before every tuple after
                // the first, and the whole list is sent as a single multi-row INSERT. With an
                // empty list no tuple is added and the text ends at "VALUES".
                foreach (RecordKey wrk in data)
                {
                    if (first2)
                    {
                        sqlString.Append(" (");
                    }
                    else
                    {
                        sqlString.Append(", (");
                    }
                    sqlString.AppendFormat("{0}", wrk.KeyNo);
                    sqlString.AppendFormat(",{0}", wrk.RecordNumber);
                    // The DateTime values are written with their default string conversion and
                    // read back by STR_TO_DATE using '%Y/%m/%d %H:%i:%s', so that text must follow
                    // the same year/month/day hour:minute:second layout.
                    sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);

                    sqlString.Append(")");

                    first2 = false;
                }

                // ExecuteNonQuery receives the caller's bConnect unchanged. A false return from it
                // is passed on to the caller as false.
                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }




        /// <summary>
        /// 複数データ追加
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool InsertAction(RecordKey data, bool bConnect = true)
        {

            StringBuilder sqlString = new StringBuilder();

            try
            {

                bool first = true;
                sqlString.Append("INSERT INTO RecordKey");
                sqlString.Append(" (");

                foreach (TableColumn sWork in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!first)
                    {
                        sqlString.Append(", ");
                    }
                    sqlString.Append(sWork.ToString());
                    first = false;
                }

                // This writes the same single tuple layout as the list overload, in enum column
                // order.
                sqlString.Append(") VALUES (");
                sqlString.AppendFormat("{0}", data.KeyNo);
                sqlString.AppendFormat(",{0}", data.RecordNumber);
                sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sqlString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sqlString.Append(")");


                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }


        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="AddSQLString">SQL</param>
        /// <param name="data">更新内容</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, RecordKey data, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();
            try
            {


                sqlString.Append("UPDATE RecordKey");

                sqlString.Append(" SET");
                // Only KeyNo and RecordNumber are taken from data. UpdateDate is set by the
                // server's NOW() and EntryDate is left unchanged. AddSQLString supplies the
                // condition, for example CreatePrimarykeyString(data.KeyNo); if it is empty, the
                // UPDATE applies to every row.
                sqlString.AppendFormat(" KeyNo = {0}", data.KeyNo);
                sqlString.AppendFormat(", RecordNumber = {0}", data.RecordNumber);
                sqlString.Append(", UpdateDate = NOW()");


                sqlString.Append(AddSQLString);


                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }


                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }



        /// <summary>
        /// データ削除
        /// </summary>
        /// <param name="AddSQLString">SQL文</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString,bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();
            try
            {


                //削除
                sqlString.AppendFormat("{0}{1}", "DELETE FROM RecordKey", AddSQLString);


                // The statement is "DELETE FROM RecordKey" followed by AddSQLString verbatim. An
                // empty AddSQLString deletes every row in the table.
                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }


                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }

        /// <summary>
        /// 単一項目更新
        /// </summary>
        /// <param name="PrimaryCode">SQL</param>
        /// <param name="FeildNo">更新内容</param>
        /// <param name="value">バリュー</param>
        /// <param name="bConnect">接続有無</param>
        /// <returns></returns>
        public bool UpdateFeild(int PrimaryCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sqlString = new StringBuilder();
            try
            {


                sqlString.Append("UPDATE RecordKey");

                sqlString.Append(" SET");
                // FeildNo is compared against TableColumn ordinals, and value must be a boxed int;
                // any other type throws InvalidCastException, which is caught and returns false.
                // For example, UpdateFeild(5, (int)TableColumn.RecordNumber, 12) builds "UPDATE
                // RecordKey SET RecordNumber = 12, UpdateDate = NOW() Where KeyNo = 5".
                switch (FeildNo)
                {
                    case (int)TableColumn.KeyNo:
                        sqlString.AppendFormat(" KeyNo = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.RecordNumber:
                        sqlString.AppendFormat(" RecordNumber = {0}", ((int)value).ToString());
                        break;
                }         
                
                sqlString.Append(", UpdateDate = NOW()");


                // PrimaryCode selects the row through CreatePrimarykeyString, whose result begins
                // with a space.
                sqlString.Append(CreatePrimarykeyString(PrimaryCode));

                if (!ExecuteNonQuery(sqlString.ToString(), bConnect))
                {
                    return false;
                }


                return true;

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());

                return false;
            }
        }


        /// <summary>
        /// 取得データ変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref RecordKey wrk)
        {
            try
            {
                // Each cell is turned into a string and then parsed. Fields are assigned in order
                // and any exception is only logged, so after a failure the caller's wrk holds the
                // new values up to the failing field and its old values after it.
                wrk.KeyNo = int.Parse(objwrk[(int)TableColumn.KeyNo].ToString());
                wrk.RecordNumber = int.Parse(objwrk[(int)TableColumn.RecordNumber].ToString());
                // Parses the 'yyyy/MM/dd HH:mm:ss' text produced by DATE_FORMAT in
                // CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// プライマリキー文作成
        /// </summary>
        /// <param name="KeyNo">キー</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int KeyNo)
        {
            // Returns text such as " Where KeyNo = 7". The leading space lets it be appended
            // straight after a table name or a SET list.
            StringBuilder sqlString = new StringBuilder();

            try
            {
                //条件作成
                sqlString.AppendFormat(" Where KeyNo = {0}"
                                        , KeyNo);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                            CommonMotions.GetMethodName(2), ex.Message, sqlString.ToString());
            }
            return sqlString.ToString();
        }


        /// <summary>
        /// 掲示明細最大データ数取得
        /// </summary>
        /// <param name="KeyNo"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public long SelectMaxMessageBoardDataKeyCount(int KeyNo, bool bConnect = true)
        {
            int chkval = 0;

            IORecordKey dbProcess = new IORecordKey();

            try
            {
                StringBuilder sqlString = new StringBuilder();
                ArrayList arrWork = new ArrayList();


                // Reads the stored RecordNumber of the single KeyNo row, with NULL read as 0; it
                // does not count rows. For example, KeyNo 3 holding RecordNumber 41 yields 41.
                sqlString.Append("SELECT IFNULL(RecordNumber, 0) FROM RecordKey");
                sqlString.AppendFormat(" Where KeyNo = {0}", KeyNo);

                if (!this.ExecuteReader(sqlString.ToString(), ref arrWork, bConnect))
                {
                    return chkval;
                }

                // Only the first column of the first row is read. When no row matches, arrWork[0]
                // throws, the catch logs it, and 0 is returned.
                chkval = int.Parse(((object[])arrWork[0])[0].ToString());


            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                            CommonMotions.GetMethodName(2), ex.Message);
            }
            finally
            {
                // The finally block runs on every path, including the early return after a failed
                // ExecuteReader, so dbProcess is always closed.
                dbProcess.close();

                dbProcess = null;
            }

            // The int result widens to the long return type, and stays 0 after any failure.
            return chkval;
        }

        #endregion
    }
}
