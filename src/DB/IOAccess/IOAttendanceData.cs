/*
 * Reads and writes rows of the MySQL table AttendanceData through the base class's ExecuteReader
 * and ExecuteNonQuery. The TableColumn enum drives the column lists: CreateSelectSQL and both
 * inserts walk its values in declaration order, and Reader2Struct reads each row array by the
 * enum's integer value. The enum order must therefore match the order of the selected columns and
 * of the hand-written value lists. Callers pass WHERE or ORDER text as AddSQLString, often built
 * by CreatePrimarykeyString. Each Select, Insert, Update and Delete action catches exceptions,
 * logs the caller name, the message and the SQL, then returns false, and passes bConnect straight
 * to the base call.
 */
using log4net;
using MySql.Data.MySqlClient;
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
    /// 勤怠データテーブルアクセスクラス
    /// </summary>
    public class IOAttendanceData : MySqlProcess
    {
        // ログ
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 初期化
        /// </summary>
        public IOAttendanceData()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SELECT文作成
        /// </summary>
        private string CreateSelectSQL()
        {
            // Builds the SELECT with every enum column and no WHERE clause, and callers add any
            // conditions. Enum.GetValues returns the values sorted by value, so the columns come
            // out in positions 0 to 18.
            StringBuilder selects = new StringBuilder();

            selects.Append("SELECT");

            // The First flag keeps the comma off the first column, giving "SELECT PersonCode,
            // AttendanceMonth, ..." and never "SELECT, PersonCode".
            bool First = true;
            string Column = string.Empty;
            foreach (TableColumn tmp in System.Enum.GetValues(typeof(TableColumn)))
            {
                Column = tmp.ToString();

                if (!First)
                {
                    selects.Append(",");
                }

                // The two timestamp columns are turned into 'year/month/day hour:minute:second'
                // text so that DateTime.Parse in Reader2Struct can read them. The match is on the
                // column name string.
                if (Column.Equals(TableColumn.EntryDate.ToString()) || Column.Equals(TableColumn.UpdateDate.ToString()))
                {
                    selects.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", Column);
                }
                else
                {
                    selects.AppendFormat(" {0}", Column);
                }
                First = false;
            }

            // No space follows the table name, so AddSQLString must start with one, as " WHERE
            // ..." from CreatePrimarykeyString does.
            selects.Append(" FROM AttendanceData");

            return selects.ToString();
        }

        /// <summary>
        /// 勤怠データテーブルを検索、追加条件は補てん
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">検索結果リスト</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<AttendanceData> data, bool bConnect = true)
        {
            // Adds the matching rows to the caller's list without clearing it first. A second call
            // with the same list appends again.
            StringBuilder SelectSQL = new StringBuilder();

            ArrayList rows = new ArrayList();
            try
            {
                SelectSQL.Append(CreateSelectSQL());
                SelectSQL.Append(AddSQLString);
                // A false result from ExecuteReader is passed on unchanged, and data gets no new
                // entries.
                if (!ExecuteReader(SelectSQL.ToString(), ref rows, bConnect))
                {
                    return false;
                }

                // Each row is an object[] in enum order. If Reader2Struct fails on a cell, it only
                // logs, and the partly filled object is still added to the list.
                foreach (object[] rowdata in rows)
                {
                    AttendanceData wrk = new AttendanceData();
                    Reader2Struct(rowdata, ref wrk);
                    data.Add(wrk);
                }

                // Returns true even when no rows matched, so an empty list is a success here.
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SelectSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 勤怠データテーブルを検索、追加条件は補てん
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">検索結果</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref AttendanceData data, bool bConnect = true)
        {
            // This overload fills the caller's existing instance in place instead of creating new
            // objects.
            StringBuilder SelectSQL = new StringBuilder();

            ArrayList rows = new ArrayList();
            try
            {
                SelectSQL.Append(CreateSelectSQL());
                SelectSQL.Append(AddSQLString);
                if (!ExecuteReader(SelectSQL.ToString(), ref rows, bConnect))
                {
                    return false;
                }

                // No matching rows gives false, the same result as a database error. A false
                // return alone doesn't tell "not found" apart from a failure.
                if (rows.Count == 0)
                {
                    return false;
                }

                // Only the first row is read and the loop breaks, so any other rows are ignored.
                // To target exactly one row, pass both keys to CreatePrimarykeyString.
                foreach (object[] rowdata in rows)
                {
                    Reader2Struct(rowdata, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, SelectSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 勤怠データテーブルを登録
        /// </summary>
        /// <param name="work">登録情報</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool InsertAction(AttendanceData work, bool bConnect = true)
        {
            StringBuilder sql = new StringBuilder();

            try
            {
                sql.Append("INSERT INTO AttendanceData");

                sql.Append("(");

                bool First = true;
                // The column list follows the enum, so the values appended below must keep the
                // same order, one value per enum member.
                foreach (IOAttendanceData.TableColumn tmp in System.Enum.GetValues(typeof(IOAttendanceData.TableColumn)))
                {
                    if (!First)
                    {
                        sql.Append(", ");
                    }
                    sql.Append(tmp.ToString());
                    First = false;
                }

                sql.Append(") VALUES (");
                // Numeric values are written unquoted as their default text. For example,
                // NormalTimes 7.5 becomes 7.5 in the statement.
                sql.AppendFormat("  {0}", work.PersonCode);
                sql.AppendFormat(", {0}", work.AttendanceMonth);
                sql.AppendFormat(", {0}", work.LastDays);
                sql.AppendFormat(", {0}", work.AttendDayCount);
                sql.AppendFormat(", {0}", work.NormalTimes);
                sql.AppendFormat(", {0}", work.OutEarlyTimes);
                sql.AppendFormat(", {0}", work.OverTimes);
                sql.AppendFormat(", {0}", work.HolidayWorkTimes);
                sql.AppendFormat(", {0}", work.TransferHolidayTimes);
                sql.AppendFormat(", {0}", work.CompensatoryHolidayTimes);
                sql.AppendFormat(", {0}", work.PaidHolidaysTimes);
                sql.AppendFormat(", {0}", work.AbsenceTimes);
                sql.AppendFormat(", {0}", work.LateTimes);
                sql.AppendFormat(", {0}", work.LeaveEarlyTimes);
                sql.AppendFormat(", {0}", work.GoOutTimes);
                sql.AppendFormat(", {0}", work.OrderDate);
                sql.AppendFormat(", {0}", work.OrderNo);
                // The DateTime's default string form is quoted and must fit the '%Y/%m/%d
                // %H:%i:%s' pattern for STR_TO_DATE to turn it back into a timestamp.
                sql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sql.Append(")");

                // The result of ExecuteNonQuery is passed on as is.
                if (!ExecuteNonQuery(sql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 勤怠データテーブルを登録
        /// </summary>
        /// <param name="data">登録情報</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool InsertAction(List<AttendanceData> data, bool bConnect = true)
        {
            // Sends one multi-row INSERT for the whole list, so all rows go in a single statement.
            // For example, two items give "VALUES ( ... ), ( ... )". An empty list leaves "VALUES"
            // with no row groups after it.
            StringBuilder SQL = new StringBuilder();
            try
            {
                bool First = true;
                SQL.Append("INSERT INTO AttendanceData");
                SQL.Append(" (");

                foreach (TableColumn tmp in System.Enum.GetValues(typeof(TableColumn)))
                {
                    if (!First)
                    {
                        SQL.Append(", ");
                    }
                    SQL.Append(tmp.ToString());
                    First = false;
                }

                SQL.Append(") VALUES");

                // First is reset here so that it now controls the comma between row groups rather
                // than between column names.
                First = true;
                foreach (AttendanceData attendanceData in data)
                {
                    // Row groups are written as " (" for the first and ", (" for each later one,
                    // and each group closes with ")".
                    if (First) { SQL.Append(" ("); }
                    else { SQL.Append(", ("); }

                    SQL.AppendFormat("  {0}", attendanceData.PersonCode);
                    SQL.AppendFormat(", {0}", attendanceData.AttendanceMonth);
                    SQL.AppendFormat(", {0}", attendanceData.LastDays);
                    SQL.AppendFormat(", {0}", attendanceData.AttendDayCount);
                    SQL.AppendFormat(", {0}", attendanceData.NormalTimes);
                    SQL.AppendFormat(", {0}", attendanceData.OutEarlyTimes);
                    SQL.AppendFormat(", {0}", attendanceData.OverTimes);
                    SQL.AppendFormat(", {0}", attendanceData.HolidayWorkTimes);
                    SQL.AppendFormat(", {0}", attendanceData.TransferHolidayTimes);
                    SQL.AppendFormat(", {0}", attendanceData.CompensatoryHolidayTimes);
                    SQL.AppendFormat(", {0}", attendanceData.PaidHolidaysTimes);
                    SQL.AppendFormat(", {0}", attendanceData.AbsenceTimes);
                    SQL.AppendFormat(", {0}", attendanceData.LateTimes);
                    SQL.AppendFormat(", {0}", attendanceData.LeaveEarlyTimes);
                    SQL.AppendFormat(", {0}", attendanceData.GoOutTimes);
                    SQL.AppendFormat(", {0}", attendanceData.OrderDate);
                    SQL.AppendFormat(", {0}", attendanceData.OrderNo);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", attendanceData.EntryDate);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", attendanceData.UpdateDate);
                    SQL.Append(")");

                    First = false;
                }

                if (!ExecuteNonQuery(SQL.ToString(), bConnect))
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
        /// 勤怠データテーブル更新、更新日は現在日付
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="data">更新情報</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool UpdateAction(string AddSQLString, AttendanceData data, bool bConnect = true)
        {
            // Overwrites every column except EntryDate with values from data, including the key
            // columns PersonCode and AttendanceMonth. UpdateDate comes from the server clock and
            // not from data.UpdateDate.
            StringBuilder sql = new StringBuilder();

            try
            {
                sql.Append("UPDATE AttendanceData");
                sql.Append(" SET");
                sql.AppendFormat(" {0} = {1}", TableColumn.PersonCode, data.PersonCode);
                sql.AppendFormat(", {0} = {1}", TableColumn.AttendanceMonth, data.AttendanceMonth);
                sql.AppendFormat(", {0} = {1} ", TableColumn.LastDays, data.LastDays);
                sql.AppendFormat(", {0} = {1} ", TableColumn.AttendDayCount, data.AttendDayCount);
                sql.AppendFormat(", {0} = {1}", TableColumn.NormalTimes, data.NormalTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.OutEarlyTimes, data.OutEarlyTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.OverTimes, data.OverTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.HolidayWorkTimes, data.HolidayWorkTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.TransferHolidayTimes, data.TransferHolidayTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.CompensatoryHolidayTimes, data.CompensatoryHolidayTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.PaidHolidaysTimes, data.PaidHolidaysTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.AbsenceTimes, data.AbsenceTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.LateTimes, data.LateTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.LeaveEarlyTimes, data.LeaveEarlyTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.GoOutTimes, data.GoOutTimes);
                sql.AppendFormat(", {0} = {1}", TableColumn.OrderDate, data.OrderDate);
                sql.AppendFormat(", {0} = {1} ", TableColumn.OrderNo, data.OrderNo);
                // NOW() uses the MySQL server's time, so UpdateDate doesn't depend on the client's
                // clock.
                sql.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause. An empty string updates every row in the
                // table.
                sql.Append(AddSQLString);

                if (!ExecuteNonQuery(sql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 勤怠データテーブルを削除
        /// </summary>
        /// <param name="AddSQLString">追加条件</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sql = new StringBuilder();

            try
            {
                // The condition is joined on directly, so an empty AddSQLString deletes every row.
                sql.AppendFormat("{0}{1}", "DELETE FROM AttendanceData", AddSQLString);

                if (!ExecuteNonQuery(sql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sql.ToString());
                return false;
            }
        }

        /// <summary>
        /// フィールドを更新
        /// </summary>
        /// <param name="PersonCode">従業員コード</param>
        /// <param name="AttendanceMonth">勤怠月</param>
        /// <param name="FeildNo">フィールド番号</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">　接続、切断引数</param>
        /// <returns>true:正常終了、false:異常終了</returns>
        public bool UpdateFeild(int PersonCode, int AttendanceMonth, int FeildNo, object value, bool bConnect = true)
        {
            // FeildNo is a TableColumn integer. value must be a boxed int for the integer columns
            // and a boxed double for the hour columns. For example, passing a boxed int 8 for
            // NormalTimes throws InvalidCastException, which is caught, logged and reported as
            // false.
            StringBuilder sql = new StringBuilder();

            try
            {
                sql.Append("UPDATE AttendanceData");
                sql.Append(" SET");

                // EntryDate, UpdateDate or any out-of-range FeildNo matches no case, so no
                // assignment is written before ", UpdateDate".
                switch (FeildNo)
                {
                    case (int)TableColumn.PersonCode:
                        sql.AppendFormat(" {0} = {1}", TableColumn.PersonCode, (int)value);
                        break;
                    case (int)TableColumn.AttendanceMonth:
                        sql.AppendFormat(" {0} = {1}", TableColumn.AttendanceMonth, (int)value);
                        break;
                    case (int)TableColumn.LastDays:
                        sql.AppendFormat(" {0} = {1}", TableColumn.LastDays, (int)value);
                        break;
                    case (int)TableColumn.AttendDayCount:
                        sql.AppendFormat(" {0} = {1}", TableColumn.AttendDayCount, (int)value);
                        break;
                    case (int)TableColumn.NormalTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.NormalTimes, (double)value);
                        break;
                    case (int)TableColumn.OutEarlyTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.OutEarlyTimes, (double)value);
                        break;
                    case (int)TableColumn.OverTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.OverTimes, (double)value);
                        break;
                    case (int)TableColumn.HolidayWorkTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.HolidayWorkTimes, (double)value);
                        break;
                    case (int)TableColumn.TransferHolidayTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.TransferHolidayTimes, (double)value);
                        break;
                    case (int)TableColumn.CompensatoryHolidayTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.CompensatoryHolidayTimes, (double)value);
                        break;
                    case (int)TableColumn.PaidHolidaysTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.PaidHolidaysTimes, (double)value);
                        break;
                    case (int)TableColumn.AbsenceTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.AbsenceTimes, (double)value);
                        break;
                    case (int)TableColumn.LateTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.LateTimes, (double)value);
                        break;
                    case (int)TableColumn.LeaveEarlyTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.LeaveEarlyTimes, (double)value);
                        break;
                    case (int)TableColumn.GoOutTimes:
                        sql.AppendFormat(" {0} = {1}", TableColumn.GoOutTimes, (double)value);
                        break;
                    case (int)TableColumn.OrderDate:
                        sql.AppendFormat(" {0} = {1}", TableColumn.OrderDate, (int)value);
                        break;
                    case (int)TableColumn.OrderNo:
                        sql.AppendFormat(" {0} = {1}", TableColumn.OrderNo, (int)value);
                        break;
                }

                // UpdateDate is refreshed by every single-field update, whichever field changed.
                sql.Append(", UpdateDate = NOW()");
                // The row is picked by PersonCode and AttendanceMonth. An AttendanceMonth of 0
                // drops the month condition and updates all of that person's months.
                sql.Append(CreatePrimarykeyString(PersonCode, AttendanceMonth));

                if (!ExecuteNonQuery(sql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sql.ToString());
                return false;
            }
        }

        /// <summary>
        /// クラスにセット
        /// </summary>
        /// <param name="objwrk">オブジェクト配列</param>
        /// <param name="wrk">勤怠データテーブルデータモデル</param>
        public void Reader2Struct(object[] objwrk, ref AttendanceData wrk)
        {
            // Converts each cell through ToString and then parses it. Fields are set in order, so
            // an error leaves earlier fields set and later ones as they were. The error is only
            // logged and not reported to the caller.
            try
            {
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                wrk.AttendanceMonth = int.Parse(objwrk[(int)TableColumn.AttendanceMonth].ToString());
                wrk.LastDays = int.Parse(objwrk[(int)TableColumn.LastDays].ToString());
                wrk.AttendDayCount = int.Parse(objwrk[(int)TableColumn.AttendDayCount].ToString());
                // The hour columns are parsed as double and the other counts as int. A cell whose
                // text doesn't fit the type throws and stops the fill here.
                wrk.NormalTimes = double.Parse(objwrk[(int)TableColumn.NormalTimes].ToString());
                wrk.OutEarlyTimes = double.Parse(objwrk[(int)TableColumn.OutEarlyTimes].ToString());
                wrk.OverTimes = double.Parse(objwrk[(int)TableColumn.OverTimes].ToString());
                wrk.HolidayWorkTimes = double.Parse(objwrk[(int)TableColumn.HolidayWorkTimes].ToString());
                wrk.TransferHolidayTimes = double.Parse(objwrk[(int)TableColumn.TransferHolidayTimes].ToString());
                wrk.CompensatoryHolidayTimes = double.Parse(objwrk[(int)TableColumn.CompensatoryHolidayTimes].ToString());
                wrk.PaidHolidaysTimes = double.Parse(objwrk[(int)TableColumn.PaidHolidaysTimes].ToString());
                wrk.AbsenceTimes = double.Parse(objwrk[(int)TableColumn.AbsenceTimes].ToString());
                wrk.LateTimes = double.Parse(objwrk[(int)TableColumn.LateTimes].ToString());
                wrk.LeaveEarlyTimes = double.Parse(objwrk[(int)TableColumn.LeaveEarlyTimes].ToString());
                wrk.GoOutTimes = double.Parse(objwrk[(int)TableColumn.GoOutTimes].ToString());
                wrk.OrderDate = int.Parse(objwrk[(int)TableColumn.OrderDate].ToString());
                wrk.OrderNo = int.Parse(objwrk[(int)TableColumn.OrderNo].ToString());
                // Reads the text made by the DATE_FORMAT in CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());

            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// プライマリキーの前項に型をそろえて追加条件を補てん
        /// </summary>
        public string CreatePrimarykeyString(int PersonCode, int AttendanceMonth = 0)
        {
            // For example, (1001, 202404) gives " WHERE PersonCode = 1001 AND AttendanceMonth =
            // 202404", and (1001) gives " WHERE PersonCode = 1001". The leading space lets the
            // result be appended straight after a table name or SET list.
            StringBuilder sql = new StringBuilder();

            try
            {
                sql.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                // 0 is treated as "no month filter", so a month value of 0 can't be matched
                // through this method.
                if (AttendanceMonth != 0)
                {
                    sql.AppendFormat(" AND AttendanceMonth = {0}", AttendanceMonth);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sql);
            }

            return sql.ToString();
        }

        // テーブルカラム
        public enum TableColumn
        {
            /// <summary>
            /// Each value is both a column position in SELECT and INSERT and an index into the row
            /// array. Adding or moving a member requires matching changes in the insert value
            /// lists, UpdateAction, UpdateFeild and Reader2Struct.
            /// </summary>
            PersonCode = 0,
            AttendanceMonth,
            LastDays,
            AttendDayCount,
            NormalTimes,
            OutEarlyTimes,
            OverTimes,
            HolidayWorkTimes,
            TransferHolidayTimes,
            CompensatoryHolidayTimes,
            PaidHolidaysTimes,
            AbsenceTimes,
            LateTimes,
            LeaveEarlyTimes,
            GoOutTimes,
            OrderDate,
            OrderNo,
            EntryDate,
            UpdateDate
        }
    }
}
