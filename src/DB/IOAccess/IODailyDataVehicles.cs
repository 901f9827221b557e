/*
 * Reads and writes rows of the DailyDataVehicles table by building MySQL statements as plain text
 * and running them through the ExecuteReader and ExecuteNonQuery methods of the MySqlProcess base.
 * Queries start from CreateSelectSQL plus a caller-supplied tail, usually the WHERE text from
 * CreatePrimarykeyString. Result rows are mapped into DataModel.DailyDataVehicles by
 * Reader2Struct, which indexes each row by the TableColumn enum. Inserts build their column list
 * from that enum, so the enum, the SELECT list and the VALUES order must stay in step.
 * Reader2Struct rethrows most conversion errors; the other public methods catch them, log the SQL
 * text and signal failure through their return value.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
//  ------------------------------------------------------------------------------
//  <システム名>
//      SekouKantokun
//  </システム名>
//  <ファイル情報>
//      名称：作業別－使用重機 DB I/O 共通処理（IODailyDataVehicles.cs）
//  </ファイル情報>
//  ------------------------------------------------------------------------------
namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Each instance is bound to the shared connection string from DB.Core.DBCommon.Instance, which
    /// the constructor hands to the MySqlProcess base; every statement below runs through that
    /// base.
    /// </summary>
    public class IODailyDataVehicles : DB.MySql.MySqlProcess
    {
        /// <summary>
        /// One logger shared by all instances, named after this class; every catch block below
        /// writes to it.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IODailyDataVehicles() : base(DB.Core.DBCommon.Instance.DBConnectString)
        {
            return;
        }

        /// <summary>
        /// SQL文字列リテラル用のエスケープ
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeString(string value)
        {
            // A null value becomes an empty string, so a null text field is stored as '' rather
            // than SQL NULL. Any other value goes through MySqlHelper.EscapeString so that quote
            // characters inside it cannot end the single-quoted literal the callers wrap around
            // the result.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// SELECT句をDBの名称にて作成する
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbsql = new StringBuilder();

            // Columns are listed in TableColumn order because Reader2Struct reads each result row
            // by enum value; a column added or moved here has to be added or moved in the enum at
            // the same position.
            sbsql.Append("SELECT");
            sbsql.Append("  PersonCode");
            // The date comes back as year/month/day text, which Reader2Struct parses back into a
            // DateTime.
            sbsql.Append(", DATE_FORMAT(DailyDataDate, '%Y/%m/%d')");
            sbsql.Append(", ConstructionCode");
            sbsql.Append(", SeqNo");
            sbsql.Append(", Model");
            sbsql.Append(", Performance");
            sbsql.Append(", Owner");
            sbsql.Append(", Driver");
            // Working times are returned with both date and time, so the full moment survives the
            // text round trip through Reader2Struct.
            sbsql.Append(", DATE_FORMAT(StartWorkingTime, '%Y/%m/%d %H:%i:%s')");
            sbsql.Append(", DATE_FORMAT(EndWorkingTime, '%Y/%m/%d %H:%i:%s')");
            sbsql.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbsql.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // Nothing follows the table name, so an AddSQLString appended by a caller must begin
            // with a space, as the WHERE text from CreatePrimarykeyString does.
            sbsql.Append(" FROM DailyDataVehicles");
            return sbsql.ToString();
        }

        /// <summary>
        /// Select文(List<DailyDataVehicles>)
        /// </summary>
        /// <param name="AddSQLString">追加条件項目</param>
        /// <param name="data">パラメータ</param>
        public bool SelectAction(string AddSQLString, ref List<DataModel.DailyDataVehicles> data, bool bConnect = true)
        {
            StringBuilder sbsql   = new StringBuilder();
            ArrayList     objwrks = new ArrayList();
            try
            {
                // The statement is the fixed SELECT followed by AddSQLString exactly as given; an
                // empty string reads the whole table.
                sbsql.Append(CreateSelectSQL());
                sbsql.Append(AddSQLString);
                // ExecuteReader fills objwrks with one object array per result row; when it
                // reports false, that false is returned and data is left as it was.
                if (!ExecuteReader(sbsql.ToString(), ref objwrks, bConnect))
                {
                    return false;
                }

                // Rows are appended to whatever data already holds, since the list is never
                // cleared here, and a query matching no rows still returns true.
                foreach (object[] objwrk in objwrks)
                {
                    DataModel.DailyDataVehicles wrk = new DataModel.DailyDataVehicles();
                    //  Select結果DATA⇒構造体へ編集
                    Reader2Struct(objwrk, ref wrk);
                    // Reader2Struct rethrows conversion errors other than MySqlException, so a row
                    // that fails to parse ends the loop through the catch below. The method then
                    // returns false while data keeps the rows added before that row.
                    data.Add(wrk);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // The logged message includes the SQL text built up to the point of failure.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Select文(DailyDataVehicles)
        /// </summary>
        /// <param name="AddSQLString">追加条件項目</param>
        /// <param name="data">パラメータ</param>
        public bool SelectAction(string AddSQLString, ref DataModel.DailyDataVehicles data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            ArrayList objwrks = new ArrayList();

            try
            {
                sbsql.Append(CreateSelectSQL());
                sbsql.Append(AddSQLString);
                if (!ExecuteReader(sbsql.ToString(), ref objwrks, bConnect))
                {
                    return false;
                }
                // An empty result also returns false, so a false result means either a failed
                // query, a row that could not be parsed, or no matching row.
                if (objwrks.Count == 0)
                {
                    return false;
                }
                // Only the first row is mapped into data, because the break leaves the loop after
                // one pass; a condition that matches several rows uses whichever row the server
                // returned first.
                foreach (object[] objwrk in objwrks)
                {
                    //  Select結果DATA⇒構造体へ編集
                    Reader2Struct(objwrk, ref data);
                    break;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }
        }

        /// <summary>
        /// insert文
        /// </summary>
        /// <param name="work">テーブル情報</param>
        public bool InsertAction(DataModel.DailyDataVehicles work, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            try
            {
                bool First = true;

                sbsql.Append("INSERT INTO DailyDataVehicles");
                sbsql.Append(" (");

                // Enum.GetValues yields members in ascending value order, so the column list runs
                // from PersonCode to UpdateDate and each enum name must equal a column name in the
                // table.
                foreach (IODailyDataVehicles.TableColumn pData in Enum.GetValues(typeof(IODailyDataVehicles.TableColumn)))
                {
                    if (!First)
                    {
                        sbsql.Append(", ");
                    }
                    sbsql.Append(pData.ToString());
                    First = false;
                }
                sbsql.Append(") VALUES (");
                // Numeric keys are written unquoted; the four text fields that follow are escaped
                // and then quoted.
                sbsql.AppendFormat("  {0}", work.PersonCode);
                // ToShortDateString follows the current culture, so this insert relies on that
                // culture writing dates as year/month/day to match the '%Y/%m/%d' pattern.
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                sbsql.AppendFormat(", {0}", work.ConstructionCode);
                sbsql.AppendFormat(", {0}", work.SeqNo);
                sbsql.AppendFormat(",'{0}'", EscapeString(work.Model));
                sbsql.AppendFormat(",'{0}'", EscapeString(work.Performance));
                sbsql.AppendFormat(",'{0}'", EscapeString(work.Owner));
                sbsql.AppendFormat(",'{0}'", EscapeString(work.Driver));
                // The working times use DateTime.ToString() in the current culture, while
                // STR_TO_DATE expects year/month/day hour:minute:second, so the two forms must
                // agree for the value to be stored as intended.
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.StartWorkingTime.ToString());
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EndWorkingTime.ToString());
                // EntryDate and UpdateDate come from the caller here, whereas UpdateAction stamps
                // UpdateDate with the server clock.
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbsql.Append(")");
                if (!ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }
        }


        /// <summary>
        /// insert文
        /// </summary>
        /// <param name="data">テーブル情報</param>
        public bool InsertAction(List<DataModel.DailyDataVehicles> data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            try
            {
                bool First = true;

                sbsql.Append("INSERT INTO DailyDataVehicles");
                sbsql.Append(" (");

                foreach (IODailyDataVehicles.TableColumn pData in Enum.GetValues(typeof(IODailyDataVehicles.TableColumn)))
                {
                    if (!First)
                    {
                        sbsql.Append(", ");
                    }
                    sbsql.Append(pData.ToString());
                    First = false;
                }
                // All items go into one INSERT with one parenthesised value group per item, so the
                // whole list is written by a single statement.
                sbsql.Append(") VALUES");

                // Loop is true only before the first group and decides whether a comma comes
                // before the opening parenthesis; three items give "VALUES ( ... ), ( ... ), ( ...
                // )".
                bool Loop = true;

                // With an empty list no value group is appended after VALUES.
                foreach (DataModel.DailyDataVehicles work in data)
                {
                    if (Loop)
                    {
                        sbsql.Append(" (");
                    }
                    else
                    {
                        sbsql.Append(", (");
                    }
                    sbsql.AppendFormat("  {0}", work.PersonCode);
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                    sbsql.AppendFormat(", {0}", work.ConstructionCode);
                    sbsql.AppendFormat(", {0}", work.SeqNo);
                    sbsql.AppendFormat(",'{0}'", EscapeString(work.Model));
                    sbsql.AppendFormat(",'{0}'", EscapeString(work.Performance));
                    sbsql.AppendFormat(",'{0}'", EscapeString(work.Owner));
                    sbsql.AppendFormat(",'{0}'", EscapeString(work.Driver));
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.StartWorkingTime.ToString());
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EndWorkingTime.ToString());
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbsql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbsql.Append(")");

                    Loop = false;
                }

                if (!ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }
        }

        /// <summary>
        /// update文
        /// </summary>
        /// <param name="AddSQLString">追加文字列</param>
        /// <param name="data">テーブル情報</param>
        public bool UpdateAction(string AddSQLString, DataModel.DailyDataVehicles data, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            try
            {
                sbsql.Append("UPDATE DailyDataVehicles");                  //  更新対象テーブル名設定

                // The key columns are also in the SET list, so an update can move a row to new key
                // values; which rows change is decided only by AddSQLString.
                sbsql.Append(" SET");
                sbsql.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sbsql.AppendFormat(",DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.DailyDataDate.ToShortDateString());
                sbsql.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode);
                sbsql.AppendFormat(",SeqNo =  {0} ", data.SeqNo);
                sbsql.AppendFormat(",Model = '{0}'", EscapeString(data.Model));
                sbsql.AppendFormat(",Performance = '{0}'", EscapeString(data.Performance));
                sbsql.AppendFormat(",Owner = '{0}'", EscapeString(data.Owner));
                sbsql.AppendFormat(",Driver = '{0}'", EscapeString(data.Driver));
                // The working times are taken from data and rewritten on every update, in the same
                // text form and pattern as InsertAction.
                sbsql.AppendFormat(",StartWorkingTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.StartWorkingTime.ToString());
                sbsql.AppendFormat(",EndWorkingTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EndWorkingTime.ToString());
                // UpdateDate is set by the server with NOW(), so data.UpdateDate is ignored here,
                // and EntryDate is never changed by an update.
                sbsql.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause and must begin with a space; an empty
                // string makes the statement update every row of the table.
                sbsql.Append(AddSQLString);
                if (!ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }
        }

        /// <summary>
        /// delete処理
        /// </summary>
        /// <param name="AddSQLString">追加文字列</param>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbsql = new StringBuilder();
            try
            {
                // The statement is only the table name plus AddSQLString, so an empty AddSQLString
                // deletes every row; callers normally pass the text from CreatePrimarykeyString.
                sbsql.AppendFormat("{0}{1}", "DELETE FROM DailyDataVehicles", AddSQLString);
                if (!ExecuteNonQuery(sbsql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Object型をデータモデルを再現する。
        /// </summary>
        /// <param name="objwrk">Select結果</param>
        /// <param name="wrk">データモデル</param>
        public void Reader2Struct(Object[] objwrk, ref DataModel.DailyDataVehicles wrk)
        {

            try
            {
                // Each value is turned into text and then parsed into the model's field type, in
                // TableColumn order, matching the text forms produced by CreateSelectSQL.
                wrk.PersonCode        = int.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.PersonCode].ToString());
                wrk.DailyDataDate     = DateTime.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.DailyDataDate].ToString());
                wrk.ConstructionCode  = int.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.ConstructionCode].ToString());
                wrk.SeqNo             = int.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.SeqNo].ToString());
                wrk.Model             = objwrk[(int)IODailyDataVehicles.TableColumn.Model].ToString();
                wrk.Performance       = objwrk[(int)IODailyDataVehicles.TableColumn.Performance].ToString();
                wrk.Owner             = objwrk[(int)IODailyDataVehicles.TableColumn.Owner].ToString();
                wrk.Driver            = objwrk[(int)IODailyDataVehicles.TableColumn.Driver].ToString();
                // Stored working times come back as yyyy/MM/dd HH:mm:ss text. A NULL time becomes
                // an empty string, which DateTime.Parse rejects, and the exception is then passed
                // on to the caller.
                wrk.StartWorkingTime  = DateTime.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.StartWorkingTime].ToString());
                wrk.EndWorkingTime    = DateTime.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.EndWorkingTime].ToString());
                wrk.EntryDate         = DateTime.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.EntryDate].ToString());
                wrk.UpdateDate        = DateTime.Parse(objwrk[(int)IODailyDataVehicles.TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException Mex)
            {
                // A MySqlException is only logged, and the method returns with wrk partly filled.
                // Any other exception is logged in the next branch and rethrown, so the calling
                // SelectAction logs it again and returns false.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", Common.CommonMotions.GetMethodName(2), Mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(2), ex.Message);
                throw;
            }
            return;
        }


        /// <summary>
        /// 主キー情報作成
        /// </summary>
        /// <param name="PersonCode">作業員コード</param>
        /// <param name="DailyDataDetailDate">日付</param>
        /// <param name="ConstructionCode">工事区間コード</param>
        /// <param name="SeqNo">連番</param>
        /// <returns>WHERE句</returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime DailyDataDetailDate, int ConstructionCode, int SeqNo)
        {
            StringBuilder sbsql = new StringBuilder();

            try
            {
                // PersonCode is always part of the condition. The other keys are added only when
                // they differ from DateTime.MinValue or 0, so those values act as wildcards.
                sbsql.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                if (DailyDataDetailDate != DateTime.MinValue)
                {
                    // Uses the same short-date text and pattern as the insert and update
                    // statements, so the stored date and the searched date are built the same way.
                    sbsql.AppendFormat(" AND DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", DailyDataDetailDate.ToShortDateString());
                }
                // For example, (7, DateTime.MinValue, 0, 2) gives " WHERE PersonCode = 7 AND SeqNo
                // = 2", which matches that sequence number on every date and construction code for
                // the person.
                if (ConstructionCode != 0)
                {
                    sbsql.AppendFormat(" AND ConstructionCode = {0}", ConstructionCode);
                }
                if(SeqNo != 0)
                {
                    sbsql.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }
                return sbsql.ToString();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
                // On an exception the empty string is returned; appended as a suffix, it produces
                // a statement with no WHERE clause.
                return string.Empty;
            }
        }

        /// <summary>
        /// 指定されたキー情報の連番の最大値を取得する
        /// </summary>
        /// <param name="AddSQLString">追加条件項目</param>
        /// <returns>連番の最大値</returns>
        public int SelectMaxAddDataCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbsql   = new StringBuilder();
            ArrayList     objwrks = new ArrayList();
            int           iMaxCnt = 0;
            try
            {
                // IFNULL turns the NULL that MAX gives over zero rows into 0. A key with stored
                // SeqNo values 1, 3 and 4 yields 4, and a key with no rows yields 0.
                sbsql.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM DailyDataVehicles{0}", AddSQLString);
                // A failed query returns the starting value 0, the same result as a key with no
                // rows.
                if (!ExecuteReader(sbsql.ToString(), ref objwrks,bConnect))
                {
                    return iMaxCnt;
                }

                // The aggregate without GROUP BY returns exactly one row, so the loop assigns
                // once; the "null" text check maps that literal to 0 before int.Parse is reached.
                foreach (Object[] objwrk in objwrks)
                {
                    //  連番の最大値取得
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        iMaxCnt = 0;
                    }
                    else
                    {
                        iMaxCnt = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including a parse failure, is logged and the method falls through
                // to return whatever iMaxCnt held, normally 0.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sbsql.ToString());
            }
            return iMaxCnt;
        }

        /// <summary>
        /// テーブル列名称
        /// </summary>
		public enum TableColumn
        {
            /// <summary>
            /// Each value must equal the column's position in CreateSelectSQL's SELECT list,
            /// because Reader2Struct indexes result rows by it. Each name must equal a table
            /// column, because the INSERT column lists are built from the names.
            /// </summary>
            PersonCode       = 0,       //  作業員コード
            DailyDataDate    = 1,       //  日付
            ConstructionCode = 2,       //  工事区間コード
            SeqNo            = 3,       //  連番
            Model            = 4,       //  機種
            Performance      = 5,       //  性能
            Owner            = 6,       //  所有者
            Driver           = 7,       //  運転手
            StartWorkingTime = 8,       //  開始時刻
            EndWorkingTime   = 9,       //  終了時刻
            EntryDate        = 10,      //  登録日
            UpdateDate       = 11       //  更新日

        };
    }
}
