/*
 * Reads and writes rows of the DailyDataConstruction table by building SQL text and handing it to
 * the inherited ExecuteReader and ExecuteNonQuery. Reads start from a fixed SELECT, append a
 * caller-supplied condition string, and turn each returned object[] row into a
 * DataModel.DailyDataConstruction through Reader2Struct, which indexes the row by TableColumn
 * values. Inserts take their column list from the same enum, so the enum order, the SELECT column
 * order and the VALUES order have to stay aligned. Every public method that returns bool logs any
 * exception and returns false instead of throwing.
 */
using System;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    // 日報構造データクラス
    public class IODailyDataConstruction : MySqlProcess
    {
        /// <summary>
        /// One logger shared by all instances, named after this class through reflection on the
        /// declaring type.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //////////////////////////////////////////////////////////
        // 列挙
        //////////////////////////////////////////////////////////
        public enum TableColumn
        {
             /// <summary>
             /// The numeric values double as positions in the object[] rows that Reader2Struct
             /// reads, and the names, in value order, become the INSERT column list. Reordering,
             /// inserting or renaming a member therefore has to be matched in CreateSelectSQL, both
             /// InsertAction bodies and the table itself.
             /// </summary>
             PersonCode = 0
            ,DailyDataDate
            ,ConstructionCode
            ,Weather
            ,EntryDate
            ,UpdateDate
        };

        //////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////
        public IODailyDataConstruction() : base(DB.Core.DBCommon.Instance.DBConnectString)
        {
        }

        //////////////////////////////////////////////////////////
        // アクセスメソッド
        //////////////////////////////////////////////////////////
        private string CreateSelectSQL()
        {
            // Columns are listed in exactly the TableColumn order (0 to 5), so row element N holds
            // the column for enum value N.
            System.Text.StringBuilder query = new System.Text.StringBuilder();

            query.Append("SELECT");
            query.Append("  PersonCode");
            // Dates come back as text in year/month/day form, and the two timestamps as
            // year/month/day hour:minute:second; Reader2Struct turns that text into DateTime with
            // DateTime.Parse.
            query.Append(", DATE_FORMAT(DailyDataDate, '%Y/%m/%d')");
            query.Append(", ConstructionCode");
            query.Append(", Weather");
            query.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            query.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No WHERE or ORDER BY is added here; the caller's condition string is appended right
            // after the table name.
            query.Append(" FROM DailyDataConstruction");
            return query.ToString();
        }

        // 文字列値のエスケープ
        private static string EscapeSql(string value)
        {
            // Null becomes an empty string, so a null Weather is stored as '' rather than SQL
            // NULL. Non-null text is escaped by the MySQL connector so that it can sit between the
            // single quotes this class wraps around it.
            return value == null ? string.Empty : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        // 条件リスト取得
        public bool SelectAction(string AddSQLString, ref System.Collections.Generic.List<ProcessManagement.DataModel.DailyDataConstruction> data, bool bConnect = true)
        {
            // Appends one model object per returned row to the list the caller passes in; the list
            // is not cleared first, so repeated calls accumulate rows. Zero matching rows still
            // returns true with the list unchanged.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();
            System.Collections.ArrayList tmparray = new System.Collections.ArrayList();

            try
            { 
                sqlstr.Append(CreateSelectSQL());
                // Appended verbatim with no separator, so a non-empty condition has to start with
                // a space, for example " WHERE PersonCode = 3". An empty string returns the whole
                // table.
                sqlstr.Append(AddSQLString);

                // ＳＱＬを指定しレコード取得する
                if (base.ExecuteReader(sqlstr.ToString(), ref tmparray, bConnect) == false)
                {
                    // The list is left untouched when the read itself fails.
                    return false;
                }

                // 型変換して子候補リストへ格納する
                foreach (object[] o in tmparray)
                {
                    // A fresh object per row, so the list entries never share state.
                    ProcessManagement.DataModel.DailyDataConstruction wrk = new DataModel.DailyDataConstruction();

                    // リーダー情報から構造体へ転送する
                    Reader2Struct(o, ref wrk);

                    // リストに保管する。
                    data.Add(wrk);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                // This also catches a null list or a non-object[] row; rows already added before
                // the exception stay in the list.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        // 条件抽出
        public bool SelectAction(string AddSQLString, ref DataModel.DailyDataConstruction data, bool bConnect = true)
        {
            // Fills the caller's single object from the first returned row only. The result is
            // true only if at least one row came back, which makes the method usable as an
            // existence check.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();
            System.Collections.ArrayList tmparray = new System.Collections.ArrayList();

            try
            {
                sqlstr.Append(CreateSelectSQL());
                sqlstr.Append(AddSQLString);

                // ＳＱＬを指定しレコード取得する
                if (base.ExecuteReader(sqlstr.ToString(), ref tmparray, bConnect) == false)
                {
                    return false;
                }

                // レコードが取得されているかチェックする。
                if (tmparray.Count == 0)
                {
                    // No row: data is left exactly as the caller passed it, and the result is
                    // false.
                    return false;
                }
                else if (tmparray.Count != 0)
                {
                    foreach (object[] o in tmparray)
                    {
                        // リーダー情報から構造体へ転送する
                        Reader2Struct(o, ref data);
                        // Only the first row is used; any further rows that match the condition
                        // are ignored.
                        break;
                    }
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        // レコード登録（１レコード分）
        public bool InsertAction(ProcessManagement.DataModel.DailyDataConstruction work, bool bConnect = true)
        {
            // Builds a single INSERT, for example "INSERT INTO DailyDataConstruction (PersonCode,
            // DailyDataDate, ConstructionCode, Weather, EntryDate, UpdateDate) VALUES (  7,
            // STR_TO_DATE(...), 120,'...', ...)". EntryDate and UpdateDate come from the object
            // and are not set by the server.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                bool isCommnaUnnecessary = true;

                // １行目
                sqlstr.Append("INSERT INTO DailyDataConstruction");
                sqlstr.Append(" (");

                // Enum.GetValues returns the members sorted by value (0 to 5), and the flag puts
                // ", " before every name except the first.
                foreach (object i in Enum.GetValues(typeof(TableColumn)))
                {
                    if (isCommnaUnnecessary == false)
                    {
                        sqlstr.Append(", ");
                    }

                    sqlstr.Append(i.ToString());
                    isCommnaUnnecessary = false;
                }

                sqlstr.Append(") VALUES (");
                sqlstr.AppendFormat("  {0}", work.PersonCode);
                // STR_TO_DATE expects year/month/day, so the text produced by ToShortDateString
                // under the current culture has to come out in that order.
                sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                sqlstr.AppendFormat(", {0}", work.ConstructionCode);
                sqlstr.AppendFormat(",'{0}'", EscapeSql(work.Weather));
                // The DateTime is written through its default string form, which has to match the
                // year/month/day hour:minute:second pattern given to STR_TO_DATE.
                sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sqlstr.Append(")");

                if (base.ExecuteNonQuery(sqlstr.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        // レコード登録（複数レコード分）
        public bool InsertAction(System.Collections.Generic.List<ProcessManagement.DataModel.DailyDataConstruction> data, bool bConnect = true)
        {
            // Sends the whole list as one multi-row INSERT, so the rows are added in a single
            // statement. An empty list leaves the text ending at "VALUES" with no row list, which
            // MySQL rejects, so the result is false.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                bool isCommnaUnnecessary = true;
                bool isFirstRecord;

                // １行目
                sqlstr.Append("INSERT INTO DailyDataConstruction");
                sqlstr.Append(" (");

                foreach (object i in Enum.GetValues(typeof(TableColumn)))
                {
                    if (isCommnaUnnecessary == false)
                    {
                        sqlstr.Append(", ");
                    }

                    sqlstr.Append(i.ToString());
                    isCommnaUnnecessary = false;
                }

                // A space before the first tuple and ", (" before each later one produce "VALUES
                // (..), (..), (..)" for three rows.
                sqlstr.Append(") VALUES");

                // ２行目以降
                isFirstRecord = true;

                foreach (ProcessManagement.DataModel.DailyDataConstruction work in data)
                {
                    if (isFirstRecord == true)
                    {
                        sqlstr.Append(" (");
                    }
                    else
                    {
                        sqlstr.Append(", (");
                    }

                    sqlstr.AppendFormat("  {0}", work.PersonCode);
                    sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                    sqlstr.AppendFormat(", {0}", work.ConstructionCode);
                    sqlstr.AppendFormat(",'{0}'", EscapeSql(work.Weather));
                    sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sqlstr.Append(")");

                    isFirstRecord = false;
                }

                if (base.ExecuteNonQuery(sqlstr.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        // レコード更新
        public bool UpdateAction(string AddSQLString, ProcessManagement.DataModel.DailyDataConstruction data, bool bConnect = true)
        {
            // Overwrites PersonCode, DailyDataDate, ConstructionCode and Weather, and stamps
            // UpdateDate with the server clock; EntryDate is left as stored. The rows affected are
            // chosen only by AddSQLString, and an empty string makes the UPDATE apply to every row
            // in the table.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();
            
            try
            {
                sqlstr.Append("UPDATE DailyDataConstruction");
                sqlstr.Append(" SET");
                sqlstr.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sqlstr.AppendFormat(",DailyDataDate = DATE_FORMAT('{0}','%Y/%m/%d')", data.DailyDataDate.ToShortDateString());
                sqlstr.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode);
                sqlstr.AppendFormat(",Weather = '{0}'", EscapeSql(data.Weather));
                // NOW() is evaluated by the MySQL server, so the value in data.UpdateDate is not
                // used here.
                sqlstr.Append(", UpdateDate = NOW()");
                sqlstr.Append(AddSQLString);

                if (base.ExecuteNonQuery(sqlstr.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        /// <summary>
        /// 指定した日報の構造情報を更新する
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="DailyDataDate"></param>
        /// <param name="ConstructionCode"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(int PersonCode, DateTime DailyDataDate, int ConstructionCode, int FeildNo, object value, bool bConnect = true)
        {
            // Changes one column chosen by FeildNo (a TableColumn value) plus UpdateDate, on the
            // rows selected by the key arguments.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                sqlstr.Append("UPDATE DailyDataConstruction");
                sqlstr.Append(" SET");

                switch (FeildNo)
                {
                    case (int)IODailyDataConstruction.TableColumn.PersonCode:            // 作成者コード
                        // value has to be a boxed int: a boxed long or a string makes the cast
                        // throw, which is logged and reported as false.
                        sqlstr.AppendFormat(" PersonCode = {0}", ((int)value).ToString());
                        break;
                    case (int)IODailyDataConstruction.TableColumn.DailyDataDate:         // 日報作成日
                        sqlstr.AppendFormat(" DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)IODailyDataConstruction.TableColumn.ConstructionCode:      // 工事コード
                        sqlstr.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)IODailyDataConstruction.TableColumn.Weather:          // 天候
                        // A null value throws at ToString and ends in the catch, so no update is
                        // sent.
                        sqlstr.AppendFormat(" Weather = '{0}'", EscapeSql(value.ToString()));
                        break;
                }

                sqlstr.Append(", UpdateDate = NOW()");
                // The key string always filters on PersonCode, but DateTime.MinValue or a
                // ConstructionCode of 0 drops that condition, widening the update to every
                // matching row of that person.
                sqlstr.Append(CreatePrimarykeyString(PersonCode, DailyDataDate, ConstructionCode));

                if (base.ExecuteNonQuery(sqlstr.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        // レコード削除
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                // An empty AddSQLString leaves a bare DELETE, which removes every row in the
                // table.
                sqlstr.AppendFormat("{0}{1}", "DELETE FROM DailyDataConstruction", AddSQLString);

                if (base.ExecuteNonQuery(sqlstr.ToString(), bConnect) == false)
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        // Reader情報変換処理
        public void Reader2Struct(object[] objwrk, ref DataModel.DailyDataConstruction wrk)
        {

            try
            {
                // Each element is turned into text first and then parsed, so the values work
                // whatever type the reader produced. A DBNull in a numeric or date column fails to
                // parse.
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.DailyDataDate = DateTime.Parse(objwrk[(int)TableColumn.DailyDataDate].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.Weather = objwrk[(int)TableColumn.Weather].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Nothing is rethrown here: after a failure the method returns normally, with the
                // fields assigned before the failing one updated and the rest left as they were.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", Common.CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        // 作成者情報、作成日付、工事コードの検索条件
        public string CreatePrimarykeyString(int PersonCode
                                    , DateTime DailyDataDate
                                    , int ConstructionCode)
        {
            // DateTime.MinValue and 0 mean "no condition" for their field, while PersonCode is
            // always included. For example (12, MinValue, 300) gives " WHERE PersonCode = 12 AND
            // ConstructionCode = 300", and (12, MinValue, 0) gives " WHERE PersonCode = 12".
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {

                // 作成者情報
                sqlstr.AppendFormat(" WHERE PersonCode = {0}", PersonCode);

                // 作成日付
                if (DailyDataDate != DateTime.MinValue)
                {
                    // Written as a year/month/day string for STR_TO_DATE, the same way the inserts
                    // write this column.
                    sqlstr.AppendFormat(" AND DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", DailyDataDate.ToShortDateString());
                }

                // 工事コード
                if (ConstructionCode != 0)
                {
                    sqlstr.AppendFormat(" AND ConstructionCode = {0}", ConstructionCode);
                }

                return sqlstr.ToString();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());

                return string.Empty;
            }
        }
    }
}
