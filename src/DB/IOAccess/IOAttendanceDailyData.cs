/*
 * Reads and writes rows of the AttendanceDailyData MySQL table by building SQL text and passing it
 * to the inherited ExecuteReader and ExecuteNonQuery calls. The TableColumn enum is the shared
 * schema: its order sets the column list of every SELECT and INSERT, and its integer values index
 * each fetched row in Reader2Struct and pick the column in UpdateFeild. Callers shape queries by
 * passing a raw SQL tail, often built with CreatePrimarykeyString, which is appended straight
 * after the table name or SET list. Public methods catch every exception, log the method name,
 * message and SQL, and report failure as false or zero instead of throwing.
 */
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    public class IOAttendanceDailyData : MySqlProcess
    {
        /// <summary>
        /// One log4net logger per class, named after the declaring type so every error line
        /// identifies this data-access class.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Declaration order matters: CreateSelectSQL and the INSERT column lists walk these values
        /// in order, and Reader2Struct reads row element N as the column with value N. Inserting,
        /// removing or reordering a member shifts every index at once, and the INSERT value lists
        /// are written by hand in this same order.
        /// </summary>
        public enum TableColumn
        {
            PersonCode,
            AttendanceDate,
            SeqNo,
            ConstructionCode,
            ActionResult,
            StartTime,
            CompTime,
            DayTimes,
            Overtime,
            OvertimeWA,
            WorkingComment,
            WorkKindFlg,
            EntryDate,
            UpdateDate

        };

        /// <summary>
        /// Opens this accessor against the connection string held by the shared DBCommon instance,
        /// so all instances use the same database.
        /// </summary>
        public IOAttendanceDailyData()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        //.....................................................
        // 勤怠日報データテーブルSQLコマンドの作成
        //.....................................................
        private string CreateSelectSQL()
        {
            // Builds "SELECT c1, c2, ... FROM AttendanceDailyData" without a trailing space or
            // WHERE, so any filter text appended later must begin with a space.
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");
            // isFirst keeps the comma out of the first position, so N columns produce exactly N-1
            // separators.
            bool isFirst = true;
            string tbName = string.Empty;
            foreach (TableColumn tbc in Enum.GetValues(typeof(TableColumn)))
            {
                tbName = tbc.ToString();
                if (!isFirst)
                {
                    sb.Append(",");
                }
                // Date-time columns come back as text in the form yyyy/MM/dd HH:mm:ss, which
                // Reader2Struct then turns back into DateTime with DateTime.Parse.
                if (tbName.Equals("EntryDate") || tbName.Equals("UpdateDate")
                    || tbName.Equals("StartTime") || tbName.Equals("CompTime"))
                {
                    sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", tbName);
                }
                else if(tbName.Equals("AttendanceDate"))
                {
                    // AttendanceDate is returned as a date only, in the yyyy/MM/dd shape, with no
                    // time part.
                    sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", tbName);
                }
                else
                {
                    sb.AppendFormat(" {0}", tbName);
                }
                isFirst = false;
            }
            sb.Append(" FROM AttendanceDailyData");
            return sb.ToString();
        }

        //.....................................................
        // 選択文の実行
        //.....................................................
        public bool SelectAction(string AddSQLString, ref List<AttendanceDailyData> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            ArrayList dataarray = new ArrayList();
            try
            {
                // AddSQLString is added verbatim after the table name, so it must carry its own
                // leading space plus any WHERE or ORDER BY text.
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                // bConnect is forwarded unchanged to the base class; a false result from the
                // reader ends the method without touching the list.
                if (!ExecuteReader(sb.ToString(), ref dataarray, bConnect))
                {
                    return false;
                }

                // Rows are appended to whatever the list already holds, since it is never cleared;
                // zero rows still return true, leaving the list unchanged.
                foreach (object[] wrk in dataarray)
                {
                    AttendanceDailyData workdata = new AttendanceDailyData();
                    // Reader2Struct logs its own conversion errors rather than throwing, so a row
                    // that fails to parse is still added, partly filled.
                    Reader2Struct(wrk, ref workdata);
                    data.Add(workdata);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        //.....................................................
        // 選択文の実行
        //.....................................................
        public bool SelectAction(string AddSQLString, ref AttendanceDailyData data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            ArrayList dataarray = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref dataarray, bConnect))
                {
                    return false;
                }

                // Unlike the list overload, an empty result is reported as false, so callers can
                // use the return value to test whether the row exists.
                if (dataarray.Count == 0)
                {
                    return false;
                }

                // Only the first returned row is copied into data; the break discards any further
                // rows, so the filter should identify a single record.
                foreach (object[] wrk in dataarray)
                {
                    Reader2Struct(wrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        //.....................................................
        // Insert文の実行
        //.....................................................
        public bool InsertAction(AttendanceDailyData work, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The column list comes from the enum, while the VALUES list below is written out
                // by hand in the same order; both must change together.
                bool isFirst = true;
                sb.Append("INSERT INTO AttendanceDailyData");
                sb.Append(" (");

                foreach (TableColumn tbc in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!isFirst)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(tbc.ToString());
                    isFirst = false;
                }
                sb.Append(") VALUES (");
                // Numeric fields are written bare through their default string form; text fields
                // are wrapped in single quotes after MySqlHelper.EscapeString, with null turned
                // into an empty string first.
                sb.AppendFormat("  {0}", work.PersonCode);
                // ToShortDateString follows the current culture, so the culture's short date must
                // read as year/month/day for STR_TO_DATE to accept it.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.AttendanceDate.ToShortDateString());
                sb.AppendFormat(", {0}", work.SeqNo);
                sb.AppendFormat(", {0}", work.ConstructionCode);
                sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.ActionResult ?? string.Empty));
                // The DateTime is formatted by its default current-culture ToString, which must
                // match the %Y/%m/%d %H:%i:%s pattern for MySQL to parse it.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.StartTime);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.CompTime);
                sb.AppendFormat(", {0}", work.DayTimes);
                sb.AppendFormat(", {0}", work.Overtime);
                sb.AppendFormat(", {0}", work.OvertimeWA);
                sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(work.WorkingComment ?? string.Empty));
                sb.AppendFormat(", {0}", work.WorkKindFlg);
                // EntryDate and UpdateDate are taken from the object as given, not from the
                // database clock, unlike UpdateAction which sets UpdateDate with NOW().
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sb.Append(")");

                // A single INSERT statement; the result is simply whether ExecuteNonQuery reports
                // success.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }


        //.....................................................
        // Insert文の実行(複数行)
        //.....................................................
        public bool InsertAction(List<AttendanceDailyData> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Sends every item in one multi-row INSERT, e.g. three items give "VALUES (...),
                // (...), (...)", so all rows are submitted together in a single statement.
                bool isFirst = true;
                sb.Append("INSERT INTO AttendanceDailyData");
                sb.Append(" (");

                foreach (TableColumn tbc in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!isFirst)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(tbc.ToString());
                    isFirst = false;
                }
                // If the list is empty, no row tuple follows VALUES.
                sb.Append(") VALUES");

                bool first = true;
                foreach (AttendanceDailyData wrk in data)
                {
                    // first decides whether the tuple needs a leading comma; it is separate from
                    // isFirst, which only covers the column list.
                    if (first)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    // Each tuple repeats the single-row formatting exactly, so the same culture
                    // and escaping rules apply to every item.
                    sb.AppendFormat("  {0}", wrk.PersonCode);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.AttendanceDate.ToShortDateString());
                    sb.AppendFormat(", {0}", wrk.SeqNo);
                    sb.AppendFormat(", {0}", wrk.ConstructionCode);
                    sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(wrk.ActionResult ?? string.Empty));
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.StartTime);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.CompTime);
                    sb.AppendFormat(", {0}", wrk.DayTimes);
                    sb.AppendFormat(", {0}", wrk.Overtime);
                    sb.AppendFormat(", {0}", wrk.OvertimeWA);
                    sb.AppendFormat(",'{0}'", MySqlHelper.EscapeString(wrk.WorkingComment ?? string.Empty));
                    sb.AppendFormat(", {0}", wrk.WorkKindFlg);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);
                    sb.Append(")");

                    first = false;
                }

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }


        //.....................................................
        // Update文の実行
        //.....................................................
        public bool UpdateAction(string AddSQLString, AttendanceDailyData data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Rewrites every column except EntryDate, so the creation time is kept while
                // UpdateDate is set to the server's NOW().
                sb.Append("UPDATE AttendanceDailyData");
                sb.Append(" SET");
                // Key columns PersonCode, AttendanceDate and SeqNo are also assigned, so the same
                // call can move a row to a new key if the filter matches its old key.
                sb.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sb.AppendFormat(",AttendanceDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.AttendanceDate.ToShortDateString());
                sb.AppendFormat(",SeqNo =  {0} ", data.SeqNo);
                sb.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode);
                sb.AppendFormat(",ActionResult = '{0}'", MySqlHelper.EscapeString(data.ActionResult ?? string.Empty));
                sb.AppendFormat(",StartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.StartTime);
                sb.AppendFormat(",CompTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.CompTime);
                sb.AppendFormat(",DayTimes = {0}", data.DayTimes);
                sb.AppendFormat(",Overtime = {0}", data.Overtime);
                sb.AppendFormat(",OvertimeWA = {0}", data.OvertimeWA);
                sb.AppendFormat(",WorkingComment = '{0}'", MySqlHelper.EscapeString(data.WorkingComment ?? string.Empty));
                sb.AppendFormat(",WorkKindFlg = {0}", data.WorkKindFlg);
                sb.Append(", UpdateDate = NOW()");
                // The WHERE clause comes only from AddSQLString; with an empty string the SET
                // applies to every row of the table.
                sb.Append(AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        //.....................................................
        // Delete文の実行
        //.....................................................
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The filter text follows the table name directly, so it needs a leading space,
                // and an empty AddSQLString removes every row in the table.
                sb.AppendFormat("{0}{1}", "DELETE FROM AttendanceDailyData", AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }


        //.....................................................
        // Update文の実行（一項目）
        //.....................................................
        public bool UpdateFeild(int PersonCode, DateTime AttendanceDate, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            // Updates one column picked by FeildNo, which is compared against the TableColumn
            // integer values, and always refreshes UpdateDate as well.
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.Append("UPDATE AttendanceDailyData");
                sb.Append(" SET");

                // value must be boxed as the exact type each case unboxes, such as int for codes,
                // decimal for time amounts and DateTime for dates; an int passed where decimal is
                // expected throws InvalidCastException, which the catch turns into false.
                switch (FeildNo)
                {
                    case (int)TableColumn.PersonCode:
                        sb.AppendFormat(" PersonCode = {0}", (int)value);
                        break;
                    case (int)TableColumn.AttendanceDate:
                        sb.AppendFormat(" AttendanceDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.SeqNo:
                        sb.AppendFormat(" SeqNo = {0}", (int)value);
                        break;
                    case (int)TableColumn.ConstructionCode:
                        sb.AppendFormat(" ConstructionCode = {0}", (int)value);
                        break;
                    case (int)TableColumn.ActionResult:
                        // ActionResult calls value.ToString() directly, so a null value throws and
                        // is logged, while WorkingComment goes through CommonMotions.cnvString
                        // with an empty-string fallback.
                        sb.AppendFormat(" ActionResult = '{0}'", MySqlHelper.EscapeString(value.ToString()));
                        break;
                    case (int)TableColumn.StartTime:
                        sb.AppendFormat(" StartTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString());
                        break;
                    case (int)TableColumn.CompTime:
                        sb.AppendFormat(" CompTime = STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", ((DateTime)value).ToString());
                        break;
                    case (int)TableColumn.DayTimes:
                        sb.AppendFormat(" DayTimes = {0}", (decimal)value);
                        break;
                    case (int)TableColumn.Overtime:
                        sb.AppendFormat(" Overtime = {0}", (decimal)value);
                        break;
                    case (int)TableColumn.OvertimeWA:
                        sb.AppendFormat(" OvertimeWA = {0}", (decimal)value);
                        break;
                    case (int)TableColumn.WorkingComment:
                        sb.AppendFormat(" WorkingComment = '{0}'", MySqlHelper.EscapeString(CommonMotions.cnvString(value) ?? string.Empty));
                        break;
                    case (int)TableColumn.WorkKindFlg:
                        sb.AppendFormat(" WorkKindFlg = {0}", (int)value);
                        break;
                    default:
                        break;
                }
                sb.Append(", UpdateDate = NOW()");
                // The row is picked by CreatePrimarykeyString, so passing DateTime.MinValue or
                // SeqNo 0 widens the update to every date or every sequence number of that person.
                sb.Append(CreatePrimarykeyString(PersonCode, AttendanceDate, SeqNo));

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return false;
            }
        }

        //.....................................................
        // ReaderからStructへの変換
        //.....................................................
        public void Reader2Struct(object[] objwrk, ref AttendanceDailyData wrk)
        {
            // Each field is read by its TableColumn index from a row in the order produced by
            // CreateSelectSQL; numbers and dates are parsed from their string form.
            try
            {
                // Int32.Parse and DateTime.Parse throw on DBNull, because DBNull's ToString()
                // gives an empty string; the catch then logs the error and the fields assigned up
                // to that point stay filled.
                wrk.PersonCode = Int32.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.AttendanceDate = DateTime.Parse(objwrk[(int)TableColumn.AttendanceDate].ToString());
                wrk.SeqNo = Int32.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
                wrk.ConstructionCode = Int32.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.ActionResult = objwrk[(int)TableColumn.ActionResult].ToString();
                wrk.StartTime = DateTime.Parse(objwrk[(int)TableColumn.StartTime].ToString());
                wrk.CompTime = DateTime.Parse(objwrk[(int)TableColumn.CompTime].ToString());
                // The decimal columns go through CommonMotions.cnvDecimal, which takes the raw
                // object rather than parsed text.
                wrk.DayTimes = CommonMotions.cnvDecimal(objwrk[(int)TableColumn.DayTimes]);
                wrk.Overtime = CommonMotions.cnvDecimal(objwrk[(int)TableColumn.Overtime]);
                wrk.OvertimeWA = CommonMotions.cnvDecimal(objwrk[(int)TableColumn.OvertimeWA]);
                wrk.WorkingComment = objwrk[(int)TableColumn.WorkingComment].ToString();
                wrk.WorkKindFlg = Int32.Parse(objwrk[(int)TableColumn.WorkKindFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
        }

        //.....................................................
        // PrimarykeyのWhere式を作成
        //.....................................................
        public string CreatePrimarykeyString(int PersonCode, DateTime AttendanceDate, int SeqNo = 0)
        {
            // Builds a WHERE clause with a leading space, ready to append to any method here. For
            // PersonCode 12, a real date and SeqNo 3 it gives " WHERE PersonCode = 12 AND
            // DATE(AttendanceDate) = DATE('<short date>') AND SeqNo = 3".
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                // DateTime.MinValue means any date: the date condition is left out and all of that
                // person's days match.
                if (AttendanceDate != DateTime.MinValue)
                {
                    // DATE() on both sides compares calendar days only, so any time part stored in
                    // AttendanceDate is ignored.
                    sb.AppendFormat(" AND DATE(AttendanceDate) = DATE('{0}')", AttendanceDate.ToShortDateString());
                }
                // SeqNo 0, the default, drops the sequence condition, so the filter matches every
                // sequence number on the chosen day.
                if (SeqNo != 0)
                {
                    sb.AppendFormat(" AND SeqNo = {0}", SeqNo);
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb);
                // An empty string on failure would leave a caller's statement with no WHERE clause
                // at all.
                return string.Empty;
            }
        }
        //.....................................................
        // 指定日付の追加データ数を取得
        //.....................................................
        public int SelectMaxAddDataCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the highest SeqNo matching AddSQLString, for example 2 when the rows for a
            // day hold SeqNo 1 and 2, and 0 when none match.
            string SqlString = "";
            ArrayList dataarray = new ArrayList();
            int retVal = 0;

            try
            {
                // IFNULL turns the NULL that MAX gives over zero rows into 0, and an aggregate
                // with no GROUP BY always returns exactly one row, which is why dataarray[0] is
                // read without a count check.
                SqlString = ("SELECT IFNULL(MAX(SeqNo), 0) FROM AttendanceDailyData" + AddSQLString);

                if (!ExecuteReader(SqlString, ref dataarray, bConnect))
                {
                    // On a query failure the method returns 0, the same value as an empty result,
                    // so callers cannot tell the two cases apart.
                    return retVal;
                }

                // The single scalar is the first column of the first row, converted to int by
                // CommonMotions.cnvInt.
                retVal = CommonMotions.cnvInt(((object[])dataarray[0])[0]);
            }
            catch (Exception ex)
            {
                // Errors are logged with the SQL text, and retVal keeps its default of 0.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, SqlString);
            }

            return retVal;
        }
    }
}
