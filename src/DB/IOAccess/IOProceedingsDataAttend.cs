/*
 * Reads and writes rows of the ProceedingsDataAttend MySQL table through the inherited
 * ExecuteReader and ExecuteNonQuery helpers, building each statement as plain SQL text. Selects
 * join the fixed column list from CreateSelectSQL with a condition string from the caller, usually
 * built by CreatePrimarykeyString, and Reader2Struct maps each returned row array onto a
 * ProceedingsDataAttend object. The TableColumn enum is shared by every method: its member names
 * form the INSERT column list and its ordinals index the row arrays. Enum order, SELECT column
 * order and INSERT value order must therefore stay aligned. Every public method catches
 * exceptions, logs them with the SQL built so far and reports failure as false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using log4net;
using System.Collections;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 出席者データアクセスクラス
    /// </summary>
    public class IOProceedingsDataAttend : MySqlProcess
    {
        #region enum & 定数
        /// <summary>ロガー</summary>
        static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().
                                                                      DeclaringType);

        /// <summary>テーブルの項目</summary>
        public enum TableColumn
        {
            /// <summary>
            /// Ordinals are indexes into the row array that ExecuteReader returns, and names are
            /// written as-is as INSERT column names. Adding or reordering a member shifts both, so
            /// CreateSelectSQL and both INSERT value lists must change with it.
            /// </summary>
            ConstructionCode = 0,         //工事コード
            ProceedingsDataDate,          //協議日付
            StartMeetingTime,             //開始時間
            SeqNo,                        //連番
            Department,                   //所属部署
            AttendName,                   //出席者氏名
            EntryDate,                    //登録日時
            UpdateDate                    //更新日時
        };


        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクター
        /// </summary>
        public IOProceedingsDataAttend(): 
            base(DB.Core.DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region メソッド(public)

        #region SELECT文
        /// <summary>
        /// SELECT文を作成する
        /// </summary>
        /// <returns>作成した文字列</returns>
        private string CreateSelectSQL()
        {
            StringBuilder strSQL = new StringBuilder();

            // The order of the selected expressions fixes the positions that Reader2Struct reads
            // through TableColumn ordinals. For example, AttendName is the sixth expression, so it
            // is read at index 5.
            strSQL.Append("SELECT");
            strSQL.Append(" ConstructionCode");                                      //工事コード
            // The date comes back as text in year/month/day form with slashes, ready for
            // DateTime.Parse in Reader2Struct, and carries no time part.
            strSQL.Append(", DATE_FORMAT(ProceedingsDataDate, '%Y/%m/%d')");         //協議日付
            strSQL.Append(", StartMeetingTime");                                     //開始時間
            strSQL.Append(", SeqNo");                                                //連番
            strSQL.Append(", Department");                                           //所属部署
            strSQL.Append(", AttendName");                                           //出席者氏名
            // EntryDate and UpdateDate come back as the same slash-separated text, but include
            // hours, minutes and seconds.
            strSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");          //登録日
            strSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");         //更新日
            // No WHERE or ORDER BY is added here. Callers append those through AddSQLString, which
            // must therefore start with its own leading space.
            strSQL.Append(" FROM ProceedingsDataAttend");

            return strSQL.ToString();
        }
        #endregion

        #region SelectAction
        /// <summary>
        /// 取得処理
        /// </summary>
        /// <param name="data">指定の協議書出席者データ</param>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool SelectAction(string AddSQLString, ref List<ProceedingsDataAttend> data, bool bConnect = true)
        {
            // After ExecuteReader runs, al holds one object[] per result row, with columns in
            // CreateSelectSQL order.
            StringBuilder SQL = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                // AddSQLString is joined on verbatim after the FROM clause, for example the output
                // of CreatePrimarykeyString, which starts with " WHERE".
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);

                // bConnect is handed through unchanged to ExecuteReader. Per the parameter doc, it
                // says whether this call controls the connection state itself.
                if (ExecuteReader(SQL.ToString(), ref al, bConnect) == false)
                {
                    return false;
                }

                // Rows are added to the caller's list, so existing entries are kept. A query that
                // matches nothing still returns true and leaves the list unchanged.
                foreach (object[] objrec in al)
                {
                    ProceedingsDataAttend ProceedingsDataAttendwrk = new ProceedingsDataAttend();

                    // A fresh object is created per row, and Reader2Struct fills it in place
                    // through its ref parameter before it is added.
                    Reader2Struct(objrec, ref ProceedingsDataAttendwrk);

                    data.Add(ProceedingsDataAttendwrk);
                } 

                return true;
            }
            catch (Exception ex)
            {
                // The log entry carries the exception message and the SQL text built so far, so
                // the failing statement can be seen.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// 取得処理
        /// </summary>
        /// <param name="data">出席者データ</param>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool SelectAction(string AddSQLString, ref ProceedingsDataAttend data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);

                if (ExecuteReader(SQL.ToString(), ref al, bConnect) == false)
                {
                    return false;
                }

                #region データ読込
                // Unlike the list overload, an empty result returns false and leaves data
                // untouched, so the return value works as an existence check.
                if (al.Count == 0)
                {
                    return false;
                }
                else
                {
                    // Only the first row is mapped, because the break ends the loop after one
                    // pass. Any further matching rows are ignored.
                    foreach (object[] objrec in al)
                    {             
                        Reader2Struct(objrec, ref data);
                        break;
                    }
                }
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        } 
        #endregion

        #region InsertAction
        /// <summary>
        /// 登録処理
        /// </summary>
        /// <param name="work">出席者データ</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool InsertAction(ProceedingsDataAttend work, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                #region SQL作成 INSERT INTO
                SQL.Append("INSERT INTO ProceedingsDataAttend");
                SQL.Append(" (");

                // The first flag drops the comma before the first name. The column list becomes
                // "ConstructionCode, ProceedingsDataDate, ..., UpdateDate" in enum order.
                bool first = true;
                foreach (var clm in Enum.GetValues(typeof(TableColumn)))
                {
                    if (first == false)
                    {
                        SQL.Append(", ");
                    }

                    SQL.Append(clm.ToString());

                    first = false;
                }
                SQL.Append(") VALUES (");
                // Numeric fields are written without quotes. The values must follow TableColumn
                // order so that each one lands in the matching column.
                SQL.AppendFormat(" {0}", work.ConstructionCode);                                           //工事コード
                // Only the date part reaches STR_TO_DATE, which reads it with a year/month/day
                // pattern; ToShortDateString drops the time.
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ProceedingsDataDate.ToShortDateString());//協議日付
                SQL.AppendFormat(", {0}", work.StartMeetingTime);                                          //開始時刻
                SQL.AppendFormat(", {0}", work.SeqNo);                                                     //連番
                // Text fields are escaped with MySqlHelper.EscapeString and wrapped in quotes. A
                // null value is stored as an empty string, not as SQL NULL.
                SQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.Department ?? ""));   //所属部署
                SQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.AttendName ?? ""));   //出席者氏名
                // Both timestamps are taken from the object as given and parsed with a pattern
                // that includes seconds. Unlike UpdateAction, the database clock is not used here.
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);              //登録日時
                SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);             //更新日時
                SQL.Append(")");

                #endregion

                // The result of ExecuteNonQuery is passed back directly as the method's result.
                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        }

        /// <summary>
        /// 一括登録処理
        /// </summary>
        /// <param name="data">出席者データ</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool InsertAction(List<ProceedingsDataAttend> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                bool first = true;

                #region SQL作成 INSERT INTO
                // All records go into a single multi-row INSERT statement, executed by one
                // ExecuteNonQuery call.
                SQL.Append("INSERT INTO ProceedingsDataAttend");
                SQL.Append(" (");
                
                foreach (var clm in Enum.GetValues(typeof(TableColumn)))
                {
                    if (first == false)
                    {
                        SQL.Append(", ");
                    }

                    SQL.Append(clm.ToString());

                    first = false;
                }
                
                // first is reset here to separate the value tuples, so three records produce "
                // (...), (...), (...)".
                SQL.Append(") VALUES");
                first = true;
                foreach (ProceedingsDataAttend work in data)
                {
                    if (first == true)
                    {
                        SQL.Append(" (");
                    }
                    else
                    {
                        SQL.Append(", (");
                    }
                    
                    // Each tuple lists its values in TableColumn order, with the same quoting,
                    // escaping and date handling as the single-record overload.
                    SQL.AppendFormat(" {0}", work.ConstructionCode);                                           //工事コード
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ProceedingsDataDate.ToShortDateString());//協議日付
                    SQL.AppendFormat(", {0}", work.StartMeetingTime);                                          //開始時刻
                    SQL.AppendFormat(", {0}", work.SeqNo);                                                     //連番
                    SQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.Department ?? ""));   //所属部署
                    SQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.AttendName ?? ""));   //出席者氏名
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);              //登録日時
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);             //更新日時
                    SQL.Append(")");

                    first = false;
                }
                #endregion

                // The whole batch is sent in one call, so the single true or false result covers
                // every tuple.
                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        } 
        #endregion

        #region UpdateAction
        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="data">出席者データ</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool UpdateAction(string AddSQLString, ProceedingsDataAttend data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                #region SQL作成
                // Every column except the timestamps is overwritten, key columns included, so each
                // row matched by AddSQLString takes all of its values from data. EntryDate is left
                // as stored.
                SQL.Append("UPDATE ProceedingsDataAttend");
                SQL.Append(" SET");
                SQL.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);                                           //工事コード
                SQL.AppendFormat(",ProceedingsDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ProceedingsDataDate.ToShortDateString());//協議日付
                SQL.AppendFormat(",StartMeetingTime = {0}", data.StartMeetingTime);                                          //開始時間
                SQL.AppendFormat(",SeqNo = {0}", data.SeqNo);                                                     //連番
                SQL.AppendFormat(",Department = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.Department ?? ""));   //所属部署
                SQL.AppendFormat(",AttendName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.AttendName ?? ""));   //出席者氏名
                // UpdateDate is set from the database clock with NOW(); data.UpdateDate is not
                // used.
                SQL.Append(", UpdateDate = NOW()");

                // The condition comes only from AddSQLString. If it is empty, every row in the
                // table receives the same values.
                SQL.Append(AddSQLString);
  
                #endregion

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());

                return false;
            }
        } 
        #endregion

        #region DeleteAction
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="AddSQLString">抽出条件文字列</param>
        /// <param name="bConnect">接続状態を自分で制御するかどうか</param>
        /// <returns>処理フラグ(true:成功、false:失敗)</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                #region SQL作成
                // The statement is the fixed DELETE prefix followed directly by AddSQLString. An
                // empty condition therefore deletes every row in the table.
                SQL.AppendFormat("{0}{1}", "DELETE FROM ProceedingsDataAttend", AddSQLString);

                #endregion

                if (ExecuteNonQuery(SQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SQL.ToString());
                return false;
            }
        } 
        #endregion

        #region 個別メソッド
        /// <summary>
        /// 出席者データ構造体にDBのRecordした時の値を渡す
        /// </summary>
        /// <param name="objwrk">結果配列</param>
        /// <param name="wrk">受け渡し用記結果構造体</param>
        public void Reader2Struct(object[] objwrk, ref ProceedingsDataAttend wrk)
        {
            try
            {
                // Each value is turned into text and parsed. A DBNull column gives an empty
                // string, which Int32.Parse and DateTime.Parse reject with an exception.
                wrk.ConstructionCode = Int32.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());         //工事コード
                wrk.ProceedingsDataDate = DateTime.Parse(objwrk[(int)TableColumn.ProceedingsDataDate].ToString());//協議日付
                wrk.StartMeetingTime= Int32.Parse(objwrk[(int)TableColumn.StartMeetingTime].ToString());           //開始時刻
                wrk.SeqNo= Int32.Parse(objwrk[(int)TableColumn.SeqNo].ToString());                                 //連番
                // String columns are copied as text; a NULL column arrives as an empty string.
                wrk.Department = objwrk[(int)TableColumn.Department].ToString();                                   //所属部署
                wrk.AttendName = objwrk[(int)TableColumn.AttendName].ToString();                                   //出席者氏名
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());                     //登録日
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());                   //更新日

            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Exceptions are logged and not rethrown. The caller sees no failure, and wrk
                // keeps whatever fields were set before the throw.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }
        #endregion

        #region 抽出条件作成メソッド
        /// <summary>
        /// 指定の協議書出席者の抽出条件を作成する
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="ProceedingsDataDate">協議日付</param>
        /// <param name="StartMeetingTime">開始時刻</param>
        /// <param name="SeqNo">連番</param>
        /// <returns>作成した文字列</returns>
        public string CreatePrimarykeyString(int ConstructionCode, DateTime ProceedingsDataDate, int StartMeetingTime = 0, int SeqNo = 0)
        {
            StringBuilder strwhere = new StringBuilder();

            try
            {
                // ConstructionCode is always included, so the result always begins with " WHERE"
                // and can be appended to any statement in this class.
                strwhere.AppendFormat(" WHERE ConstructionCode = {0}", ConstructionCode);

                // DateTime.MinValue and zero act as "not specified" markers, so a real zero cannot
                // be filtered on. For example, (12, MinValue, 3, 0) gives " WHERE ConstructionCode
                // = 12 AND StartMeetingTime = 3".
                if (ProceedingsDataDate != DateTime.MinValue)
                {
                    strwhere.AppendFormat(" AND ProceedingsDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", ProceedingsDataDate.ToShortDateString());
                }

                if (StartMeetingTime != 0)
                {
                    strwhere.AppendFormat(" AND StartMeetingTime = {0}", StartMeetingTime);
                }

                if (SeqNo != 0)
                {
                    strwhere.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strwhere.ToString());
            }

            // Whatever was built is returned, even after a logged exception.
            return strwhere.ToString();
        } 
        #endregion

        #endregion
    }
}
