/*
 * Reads and writes HolidayCalenderMaster rows, each holding a holiday date with its business year,
 * month and day, through the base class's ExecuteReader and ExecuteNonQuery. Statements are built
 * as text from a fixed head plus a caller-supplied tail, which CreatePrimarykeyString builds from
 * a date and CreateSubkeyString from year, month and day. Query rows arrive as object arrays in
 * NameColumn order and Reader2Struct copies them into HolidayCalenderMaster. Each data operation
 * logs exceptions with its SQL text and returns false rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 休日カレンダーテーブル
    /// </summary>
    public class IOMHolidayCalender : MySqlProcess
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Each member's ordinal is the index of that column in the row arrays read back, so the
        /// order must match CreateSelectSQL; the names in declaration order also form the INSERT
        /// column list.
        /// </summary>
        public enum NameColumn
        {
            Holiday,
            BusinessYear,
            TargetMonth,
            TargetDay
        };

        /// <summary>
        /// Connects with the shared connection string held by DBCommon.Instance.
        /// </summary>
        public IOMHolidayCalender()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SELECT文
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // Holiday comes back as 'yyyy/MM/dd' text with no time part, for DateTime.Parse in
            // Reader2Struct; the statement stops at the table name so callers add the WHERE tail.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append(" DATE_FORMAT(Holiday, '%Y/%m/%d')");
            sb.Append(",BusinessYear");
            sb.Append(",TargetMonth");
            sb.Append(",TargetDay");
            sb.Append(" FROM HolidayCalenderMaster");

            return sb.ToString();
        }

        /// <summary>
        /// SELECT操作
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<HolidayCalenderMaster> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                // The tail is appended with no separator and must start with a space, as both key
                // builders below do; an empty tail reads the whole table.
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list without clearing it, and a row whose
                // conversion fails partway is still added.
                foreach (Object[] objwrk in arrayList)
                {
                    HolidayCalenderMaster wrk = new HolidayCalenderMaster();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT操作
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref HolidayCalenderMaster data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect))
                {
                    return false;
                }

                // No row counts as failure here, unlike the list overload, which returns true with
                // nothing added.
                if (arrayList.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied into data; further rows are ignored.
                foreach (Object[] objwrk in arrayList)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT操作　一括
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(List<HolidayCalenderMaster> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                bool bAdd = true;
                sb.Append("INSERT INTO HolidayCalenderMaster");

                sb.Append(" (");
                foreach (NameColumn name in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bAdd)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(name.ToString());
                    bAdd = false;
                }
                sb.Append(") VALUES");
                // newcol marks the first tuple so commas go only between tuples, giving one
                // multi-row statement; an empty list leaves nothing after VALUES and that text is
                // sent as it is.
                bool newcol = true;
                foreach (HolidayCalenderMaster wrk in data)
                {
                    if (newcol)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    // The date goes in as ToShortDateString text read by STR_TO_DATE with
                    // '%Y/%m/%d', so the current culture's short date must be year, month and day
                    // separated by slashes for the value to parse.
                    sb.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", wrk.Holiday.ToShortDateString());   // 休日
                    sb.AppendFormat(", {0}", wrk.BusinessYear.ToString());      // 年度
                    sb.AppendFormat(", {0}", wrk.TargetMonth.ToString());       // 月
                    sb.AppendFormat(", {0}", wrk.TargetDay.ToString());         // 日
                    sb.Append(")");
                    newcol = false;
                }

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// UPDATE操作
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, HolidayCalenderMaster data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("UPDATE HolidayCalenderMaster");

                // All four columns are overwritten from data; this table has no update timestamp.
                // The tail supplies the WHERE part, and an empty tail changes every row.
                sb.Append(" SET");
                sb.AppendFormat(" Holiday = STR_TO_DATE('{0}','%Y/%m/%d')", data.Holiday.ToShortDateString()); // 休日
                sb.AppendFormat(",BusinessYear = {0}", data.BusinessYear.ToString());       // 年度
                sb.AppendFormat(",TargetMonth = {0}", data.TargetMonth.ToString());         // 月
                sb.AppendFormat(",TargetDay = {0}", data.TargetDay.ToString());             // 日
                sb.Append(AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE操作
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // An empty AddSQLString removes every holiday in the table.
                sb.AppendFormat("{0}{1}", "DELETE FROM HolidayCalenderMaster", AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 配列から構造体に変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(Object[] objwrk, ref HolidayCalenderMaster wrk)
        {
            // Columns are read at their NameColumn ordinals in the order listed; the first
            // conversion that throws is only logged, leaving that field and those after it
            // unchanged.
            try
            {
                wrk.Holiday = DateTime.Parse(objwrk[(int)(NameColumn.Holiday)].ToString());       // 休日
                wrk.BusinessYear = int.Parse(objwrk[(int)(NameColumn.BusinessYear)].ToString());   // 年度
                wrk.TargetMonth = int.Parse(objwrk[(int)(NameColumn.TargetMonth)].ToString());      // 月
                wrk.TargetDay = int.Parse(objwrk[(int)(NameColumn.TargetDay)].ToString());          // 日
            }
            catch (MySqlException sqlex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), sqlex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Produces " Where Holiday = DATE_FORMAT('&lt;short date&gt;','%Y/%m/%d')" with a leading
        /// space so it can follow any statement head above; the short date text depends on the
        /// current culture.
        /// </summary>
        public string CreatePrimarykeyString(DateTime Holiday)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendFormat(" Where Holiday = DATE_FORMAT('{0}','%Y/%m/%d')", Holiday.ToShortDateString());
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }
            return sb.ToString();
        }


        /// <summary>
        /// BusinessYear is always compared, while a 0 month or day leaves that column unfiltered:
        /// (y, 3) gives " Where BusinessYear = y And TargetMonth = 3", and (y, 0, 15) matches day
        /// 15 in every month of that year.
        /// </summary>
        public string CreateSubkeyString(int Year, int Month = 0, int Day = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendFormat(" Where BusinessYear = {0}", Year.ToString());      // 年
                if (Month != 0)
                {
                    sb.AppendFormat(" And TargetMonth = {0}", Month.ToString());         // 月度
                }
                if (Day != 0)
                {
                    sb.AppendFormat(" And TargetDay = {0}", Day.ToString());               // 日
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }
            return sb.ToString();
        }
    }
}
