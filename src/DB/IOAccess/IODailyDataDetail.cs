/*
 * Reads and writes rows of the DailyDataDetail table by building SQL text and handing it to the
 * inherited ExecuteReader and ExecuteNonQuery. Read paths append a caller-supplied condition to a
 * fixed SELECT and convert each object[] row with Reader2Struct, indexing it by TableColumn
 * values. Insert paths take their column names from the same enum, so the enum, the SELECT list
 * and the VALUES list must keep one order. CreatePrimarykeyString builds the key filter used by
 * UpdateFeild, and SelectMaxAddDataCount reads the highest SeqNo for a condition. Public methods
 * report failures through their return value: false for the bool methods and 0 for
 * SelectMaxAddDataCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProcessManagement.DB.MySql;
using ProcessManagement.Common;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    //////////////////////////////////////////////////////////
    // 日報情報クラス
    //////////////////////////////////////////////////////////
    public class IODailyDataDetail : MySqlProcess
    {
        /// <summary>
        /// Static logger shared by all instances, named after this class through reflection.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //////////////////////////////////////////////////////////
        // 列挙
        //////////////////////////////////////////////////////////
        public enum TableColumn
        {
             /// <summary>
             /// The thirteen values 0 to 12 are both positions in the object[] rows read back and,
             /// in value order, the INSERT column list. Any change here has to be mirrored in
             /// CreateSelectSQL, both InsertAction bodies, UpdateFeild and the table.
             /// </summary>
             PersonCode = 0
            ,DailyDataDate
            ,ConstructionCode
            ,SeqNo
            ,JobCategoryCode
            ,CompanyCode
            ,TodayHeadCount
            ,TotalHeadCount
            ,TodayWork
            ,NextdayWork
            ,NextdayHeadCount
            ,EntryDate
            ,UpdateDate
        };

        //////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////
        public IODailyDataDetail() : base(DB.Core.DBCommon.Instance.DBConnectString)
        {
        }

        //////////////////////////////////////////////////////////
        // アクセスメソッド
        //////////////////////////////////////////////////////////
        private string CreateSelectSQL()
        {
            // Selects thirteen columns in TableColumn order, so row element N is read through enum
            // value N.
            System.Text.StringBuilder query = new System.Text.StringBuilder();

            query.Append("SELECT");
            query.Append("  PersonCode");
            query.Append(", DATE_FORMAT(DailyDataDate, '%Y/%m/%d')");
            query.Append(", ConstructionCode");
            query.Append(", SeqNo");
            query.Append(", JobCategoryCode");
            query.Append(", CompanyCode");
            query.Append(", TodayHeadCount");
            query.Append(", TotalHeadCount");
            query.Append(", TodayWork");
            query.Append(", NextdayWork");
            query.Append(", NextdayHeadCount");
            // Timestamps are returned as formatted text so that Reader2Struct can parse them with
            // DateTime.Parse.
            query.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            query.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            query.Append(" FROM DailyDataDetail");
            return query.ToString();
        }

        // 文字列値のエスケープ
        private static string EscapeSql(string value)
        {
            // Turns null into an empty string, so a missing TodayWork or NextdayWork is stored as
            // '' rather than NULL. Other text is escaped by the connector before being placed
            // inside single quotes.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        // 条件リスト取得
        public bool SelectAction(string AddSQLString, ref System.Collections.Generic.List<ProcessManagement.DataModel.DailyDataDetail> data, bool bConnect = true)
        {
            // Appends one DailyDataDetail per returned row to the caller's list without clearing
            // it first. Returns true even when no row matches.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();
            System.Collections.ArrayList tmparray = new System.Collections.ArrayList();

            try
            { 
                sqlstr.Append(CreateSelectSQL());
                // Appended directly after the table name, so the condition needs a leading space;
                // CreatePrimarykeyString output already has one.
                sqlstr.Append(AddSQLString);

                // ＳＱＬを指定しレコード取得する
                if (base.ExecuteReader(sqlstr.ToString(), ref tmparray, bConnect) == false)
                {
                    return false;
                }

                // 型変換して子候補リストへ格納する
                foreach (object[] o in tmparray)
                {
                    // Reader2Struct can throw here; the row being read is then not added, while
                    // earlier rows stay in the list and the method returns false from its catch.
                    ProcessManagement.DataModel.DailyDataDetail wrk = new DataModel.DailyDataDetail();

                    // リーダー情報から構造体へ転送する
                    Reader2Struct(o, ref wrk);

                    // リストに保管する。
                    data.Add(wrk);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                // Reached on a reader exception, a conversion failure passed up by Reader2Struct,
                // or a null list.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
                return false;
            }
        }

        // 条件抽出
        public bool SelectAction(string AddSQLString, ref DataModel.DailyDataDetail data, bool bConnect = true)
        {
            // Fills the caller's object from the first matching row. The result is false when
            // nothing matches or the read fails.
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
                    // Zero rows: data keeps whatever the caller passed in.
                    return false;
                }
                else if (tmparray.Count != 0)
                {
                    foreach (object[] o in tmparray)
                    {
                        // リーダー情報から構造体へ転送する
                        Reader2Struct(o, ref data);
                        // Stops after the first row, so with several matches the others are
                        // ignored; the order depends on the caller's condition.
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
        public bool InsertAction(ProcessManagement.DataModel.DailyDataDetail work, bool bConnect = true)
        {
            // Writes a single row with all thirteen columns. Numbers are inserted unquoted and the
            // two work texts are escaped and quoted.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                bool isCommnaUnnecessary = true;

                sqlstr.Append("INSERT INTO DailyDataDetail");
                sqlstr.Append(" (");

                // GetValues yields the members in ascending value order; the flag suppresses the
                // comma before the first name.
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
                sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                sqlstr.AppendFormat(", {0}", work.ConstructionCode);
                // Numeric fields are formatted with the current culture through AppendFormat and
                // placed into the SQL unquoted.
                sqlstr.AppendFormat(", {0}", work.SeqNo);
                sqlstr.AppendFormat(", {0}", work.JobCategoryCode);
                sqlstr.AppendFormat(", {0}", work.CompanyCode);
                sqlstr.AppendFormat(", {0}", work.TodayHeadCount);
                sqlstr.AppendFormat(", {0}", work.TotalHeadCount);
                // The texts are escaped by EscapeSql before being wrapped in the single quotes.
                sqlstr.AppendFormat(",'{0}'", EscapeSql(work.TodayWork));
                sqlstr.AppendFormat(",'{0}'", EscapeSql(work.NextdayWork));
                sqlstr.AppendFormat(", {0}", work.NextdayHeadCount);
                // The default DateTime text has to fit the year/month/day hour:minute:second
                // pattern handed to STR_TO_DATE.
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
        public bool InsertAction(System.Collections.Generic.List<ProcessManagement.DataModel.DailyDataDetail> data, bool bConnect = true)
        {
            // Builds one multi-row INSERT for the whole list and sends it in a single statement.
            // With an empty list the statement stops at "VALUES" and MySQL rejects it, so the
            // result is false.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                bool isCommnaUnnecessary = true;
                bool isFirstRecord;

                // １行目
                sqlstr.Append("INSERT INTO DailyDataDetail");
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

                sqlstr.Append(") VALUES");

                // ２行目以降
                isFirstRecord = true;

                foreach (ProcessManagement.DataModel.DailyDataDetail work in data)
                {
                    if (isFirstRecord == true)
                    {
                        sqlstr.Append(" (");
                    }
                    else
                    {
                        // Every tuple after the first is preceded by ", " to form "VALUES (..),
                        // (..)".
                        sqlstr.Append(", (");
                    }

                    sqlstr.AppendFormat("  {0}", work.PersonCode);
                    sqlstr.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DailyDataDate.ToShortDateString());
                    sqlstr.AppendFormat(", {0}", work.ConstructionCode);
                    sqlstr.AppendFormat(", {0}", work.SeqNo);
                    sqlstr.AppendFormat(", {0}", work.JobCategoryCode);
                    sqlstr.AppendFormat(", {0}", work.CompanyCode);
                    sqlstr.AppendFormat(", {0}", work.TodayHeadCount);
                    sqlstr.AppendFormat(", {0}", work.TotalHeadCount);
                    sqlstr.AppendFormat(",'{0}'", EscapeSql(work.TodayWork));
                    sqlstr.AppendFormat(",'{0}'", EscapeSql(work.NextdayWork));
                    sqlstr.AppendFormat(", {0}", work.NextdayHeadCount);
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
        public bool UpdateAction(string AddSQLString, ProcessManagement.DataModel.DailyDataDetail data, bool bConnect = true)
        {
            // Rewrites every column except EntryDate and sets UpdateDate with the server's NOW().
            // Which rows change depends only on AddSQLString; with an empty string the UPDATE
            // applies to the whole table.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();
            
            try
            {
                sqlstr.Append("UPDATE DailyDataDetail");
                sqlstr.Append(" SET");
                sqlstr.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sqlstr.AppendFormat(",DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.DailyDataDate.ToShortDateString());
                sqlstr.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode);
                // The key columns are written too, so this call can move a row to a different key
                // if data's key differs from the one in the condition.
                sqlstr.AppendFormat(",SeqNo =  {0} ", data.SeqNo);
                sqlstr.AppendFormat(",JobCategoryCode =  {0} ", data.JobCategoryCode);
                sqlstr.AppendFormat(",CompanyCode =  {0} ", data.CompanyCode);
                sqlstr.AppendFormat(",TodayHeadCount =  {0} ", data.TodayHeadCount);
                sqlstr.AppendFormat(",TotalHeadCount =  {0} ", data.TotalHeadCount);
                sqlstr.AppendFormat(",TodayWork = '{0}'", EscapeSql(data.TodayWork));
                sqlstr.AppendFormat(",NextdayWork = '{0}'", EscapeSql(data.NextdayWork));
                sqlstr.AppendFormat(",NextdayHeadCount =  {0} ", data.NextdayHeadCount);
                sqlstr.Append(", UpdateDate = NOW()");
                // Usually the output of CreatePrimarykeyString for the row being updated.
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

        // レコード削除
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // The condition decides what is removed; an empty one removes every row. Passing
            // CreatePrimarykeyString(p, date) without ConstructionCode or SeqNo removes all detail
            // rows for that person and date.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                sqlstr.AppendFormat("{0}{1}", "DELETE FROM DailyDataDetail", AddSQLString);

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
        /// 指定した日報詳細の構成情報を更新する
        /// </summary>
        /// <param name="PersonCode"></param>
        /// <param name="DailyDataDate"></param>
        /// <param name="ConstructionCode"></param>
        /// <param name="SeqNo"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(int PersonCode, DateTime DailyDataDate, int ConstructionCode, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            // Sets the single column picked by FeildNo plus UpdateDate, on the rows selected by
            // the four key arguments through CreatePrimarykeyString.
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {
                sqlstr.Append("UPDATE DailyDataDetail");
                sqlstr.Append(" SET");

                switch (FeildNo)
                {
                    case (int)IODailyDataDetail.TableColumn.PersonCode:            // 作成者コード
                        // Unboxing cast: value must be a boxed int exactly, or an
                        // InvalidCastException is logged and false returned.
                        sqlstr.AppendFormat(" PersonCode = {0}", (int)value);
                        break;
                    case (int)IODailyDataDetail.TableColumn.DailyDataDate:         // 日報作成日
                        sqlstr.AppendFormat(" DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)IODailyDataDetail.TableColumn.ConstructionCode:      // 工事コード
                        sqlstr.AppendFormat(" ConstructionCode = {0}", (int)value);
                        break;
                    case (int)IODailyDataDetail.TableColumn.SeqNo:                 // 構造順序
                        sqlstr.AppendFormat(" SeqNo = {0}", (int)value);
                        break;
                    case (int)IODailyDataDetail.TableColumn.JobCategoryCode:       // 工種コード
                        sqlstr.AppendFormat(" JobCategoryCode = {0}", (int)value);
                        break;
                    case (int)IODailyDataDetail.TableColumn.CompanyCode:           // 会社コード
                        sqlstr.AppendFormat(" CompanyCode = {0}", (int)value);
                        break;
                    case (int)IODailyDataDetail.TableColumn.TodayHeadCount:        // 本日人数
                        // The head-count columns require a boxed double; passing an int such as 3
                        // instead of 3.0 fails the cast and nothing is updated.
                        sqlstr.AppendFormat(" TodayHeadCount = {0}", (double)value);
                        break;
                    case (int)IODailyDataDetail.TableColumn.TotalHeadCount:        // 累計人数
                        sqlstr.AppendFormat(" TotalHeadCount = {0}", (double)value);
                        break;
                    case (int)IODailyDataDetail.TableColumn.TodayWork:          // 本日作業量
                        // The object goes through the shared conversion helper before being
                        // escaped and quoted.
                        sqlstr.AppendFormat(" TodayWork = '{0}'", EscapeSql(Common.CommonMotions.cnvString(value)));
                        break;
                    case (int)IODailyDataDetail.TableColumn.NextdayWork:        // 明日作業量
                        sqlstr.AppendFormat(" NextdayWork = '{0}'", EscapeSql(Common.CommonMotions.cnvString(value)));
                        break;
                    case (int)IODailyDataDetail.TableColumn.NextdayHeadCount:      // 明日人数
                        sqlstr.AppendFormat(" NextdayHeadCount = {0}", (double)value);
                        break;
                }

                // Always added, so any update made through this method refreshes UpdateDate.
                sqlstr.Append(", UpdateDate = NOW()");
                // A SeqNo of 0, a ConstructionCode of 0 or a DateTime.MinValue date removes that
                // condition, so the update can reach several detail rows.
                sqlstr.Append(CreatePrimarykeyString(PersonCode, DailyDataDate, ConstructionCode, SeqNo));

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
        public void Reader2Struct(object[] objwrk, ref DataModel.DailyDataDetail wrk)
        {
            try
            {
                // Codes are parsed from their text form with int.Parse, while the head counts go
                // through CommonMotions.cnvDouble instead.
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.DailyDataDate = DateTime.Parse(objwrk[(int)TableColumn.DailyDataDate].ToString());
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
                wrk.JobCategoryCode = int.Parse(objwrk[(int)TableColumn.JobCategoryCode].ToString());
                wrk.CompanyCode = int.Parse(objwrk[(int)TableColumn.CompanyCode].ToString());
                wrk.TodayHeadCount = CommonMotions.cnvDouble(objwrk[(int)TableColumn.TodayHeadCount]);
                wrk.TotalHeadCount = CommonMotions.cnvDouble(objwrk[(int)TableColumn.TotalHeadCount]);
                wrk.TodayWork = objwrk[(int)TableColumn.TodayWork].ToString();
                wrk.NextdayWork = objwrk[(int)TableColumn.NextdayWork].ToString();
                wrk.NextdayHeadCount = CommonMotions.cnvDouble(objwrk[(int)TableColumn.NextdayHeadCount]);
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                // Any other exception is logged and passed on to the caller, so a row that fails
                // partway is not treated as read.
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // This branch only logs; the method then returns normally with whatever fields
                // were already set.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", Common.CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", Common.CommonMotions.GetMethodName(2), ex.Message);
                // In both SelectAction overloads the rethrown exception is caught, logged a second
                // time, and turned into a false result.
                throw;
            }
        }

        // 作成者情報、作成日付、工事コード、構造順序の検索条件
        public string CreatePrimarykeyString(int PersonCode
                                    , DateTime DailyDataDate
                                    , int ConstructionCode = 0
                                    , int SeqNo = 0)
        {
            // Defaults of 0 let callers filter by person and date alone. For example (4, MinValue,
            // 0, 2) gives " WHERE PersonCode = 4 AND SeqNo = 2", and (4, MinValue) gives " WHERE
            // PersonCode = 4".
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();

            try
            {

                // 作成者情報
                sqlstr.AppendFormat(" WHERE PersonCode = {0}", PersonCode);

                // 作成日付
                if (DailyDataDate != DateTime.MinValue)
                {
                    sqlstr.AppendFormat(" AND DailyDataDate = STR_TO_DATE('{0}','%Y/%m/%d')", DailyDataDate.ToShortDateString());
                }

                // 工事コード
                if (ConstructionCode != 0)
                {
                    sqlstr.AppendFormat(" AND ConstructionCode = {0}", ConstructionCode);
                }

                // 順番
                if (SeqNo != 0)
                {
                    // A SeqNo of 0 cannot be targeted on its own, because 0 means "no SeqNo
                    // condition".
                    sqlstr.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }

                return sqlstr.ToString();
            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the largest SeqNo among the rows matching AddSQLString, which should begin with
        /// a space and WHERE. With SeqNo values 1, 2 and 5 the result is 5; with no matching rows
        /// IFNULL makes it 0. A failed read or an exception also yields 0, so the caller cannot
        /// tell a failure apart from an empty result.
        /// </summary>
        public int SelectMaxAddDataCount(
                  string AddSQLString,
                  bool bConnect = true)
        {
            System.Text.StringBuilder sqlstr = new System.Text.StringBuilder();
            System.Collections.ArrayList tmparray = new System.Collections.ArrayList();
            int maxCount = 0;

            try
            {
                // 日報WKのみで作成された時、DailyDataDetailの連番が振られていないため、
                // ここで取得してからデータを格納しなければならない。
                sqlstr.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM DailyDataDetail{0}", AddSQLString);

                // On a reader failure the method returns the initial 0.
                if (base.ExecuteReader(sqlstr.ToString(), ref tmparray, bConnect) == false)
                {
                    return maxCount;
                }

        
                foreach (object[] o in tmparray)
                {
                    // The aggregate produces one row; a row whose value prints as the text "null"
                    // is treated as 0.
                    if (o[0].ToString().Equals("null"))
                    {
                        maxCount = 0;
                    }
                    else
                    {
                        // int.Parse throws on any other text that is not an integer, and the catch
                        // below then leaves maxCount at 0.
                        maxCount = int.Parse(o[0].ToString());
                    }
        
                }

            }
            catch (System.Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", Common.CommonMotions.GetMethodName(2), ex.Message, sqlstr.ToString());
            }

            // This value comes from the last row processed, which is the only row an aggregate
            // query returns.
            return maxCount;
        }
    }
}
