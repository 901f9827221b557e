/*
 * Maps rows of the ProcessApprovalDetail MySQL table to ProcessApprovalDetail objects by building
 * SQL text and passing it to the inherited ExecuteReader and ExecuteNonQuery. Reads start from
 * CreateSelectSQL, whose column order Reader2Struct depends on when it converts each raw row.
 * Writes build INSERT, UPDATE and DELETE statements directly from the object's values. Filters
 * arrive as raw SQL fragments appended to the statement, usually built first with
 * CreatePrimarykeyString. The data methods catch exceptions, log them and report failure through
 * their return value instead of throwing.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;


namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Data-access class for the approval detail table; each instance opens connections with the
    /// shared connection string given to the MySqlProcess base.
    /// </summary>
    public class IOProcessApprovalDetail : MySqlProcess
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Member names are written verbatim as column names in the INSERT column list, in
        /// declaration order, so that order must match the order of the VALUES the insert methods
        /// append. UpdateFeild also uses each member's integer value (ConstructionCode = 0 through
        /// LinkCode = 4) as its field number.
        /// </summary>
        public enum ColumnName
        {
            ConstructionCode,
            ApprovalCode,
            OrderNo,
            SerialNo,
            LinkCode,

            ENTRYDATE,
            UPDATEDATE,

        };

        /// <summary>
        /// The connection string comes from the DBCommon singleton, so it must be configured before
        /// any instance is created.
        /// </summary>
        public IOProcessApprovalDetail()
            : base (DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// Dates are returned as text in 'yyyy/MM/dd HH:mm:ss' form so Reader2Struct can parse them
        /// from positions 5 and 6. The string ends right after the table name, so any appended
        /// filter must begin with a space.
        /// </summary>
        private string CreateSelectSQL()
        {
            var query = new StringBuilder();

            query.Append("SELECT");
            query.Append(" ConstructionCode");
            query.Append(",ApprovalCode");
            query.Append(",OrderNo");
            query.Append(",SerialNo");
            query.Append(",LinkCode");

            query.Append(",DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            query.Append(",DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            query.Append(" FROM ProcessApprovalDetail");
            return query.ToString();
        }

        /// <summary>
        /// Appends one object per returned row to data without clearing it, so existing entries are
        /// kept. Returns false if the reader fails. Zero rows still returns true and leaves the
        /// list unchanged.
        /// </summary>
        public bool SelectAction(string AddSQLString, ref List<ProcessApprovalDetail> data, bool bConnect = true)
        {
            var query = new StringBuilder();
            var wrk = new ArrayList();

           try
            {
                query.Append(this.CreateSelectSQL());
                // AddSQLString is concatenated as is, for example " Where ConstructionCode = 5"
                // from CreatePrimarykeyString, and may also carry ORDER BY text.
                query.Append(AddSQLString);

                if (!ExecuteReader(query.ToString(), ref wrk, bConnect))
                {
                    return false;
                }

                foreach (object[] objWrk in wrk)
                {
                    ProcessApprovalDetail wData = new ProcessApprovalDetail();
                    Reader2Struct(objWrk, ref wData);
                    data.Add(wData);
                }

               return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// Fills an existing object from the first returned row only; any further rows are ignored.
        /// </summary>
        public bool SelectAction(string AddSQLString, ref ProcessApprovalDetail data, bool bConnect = true)
        {
            var query = new StringBuilder();
            var wrk = new ArrayList();

            try
            {
                query.Append(this.CreateSelectSQL());
                query.Append(AddSQLString);

                if (!ExecuteReader(query.ToString(), ref wrk, bConnect))
                {
                    return false;
                }

                // An empty result is reported as false, the same as a query failure, so callers
                // cannot tell "not found" from "error" by the return value.
                if (wrk.Count == 0)
                {
                    return false;
                }
                object[] objWrk = (object[])wrk[0];
                Reader2Struct(objWrk, ref data);

                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sends all records as one multi-row INSERT, so they are written by a single statement.
        /// data needs at least one element, otherwise the text ends at "VALUES" with no row.
        /// </summary>
        public bool InsertAction(List<ProcessApprovalDetail> data, bool bConnect = true)
        {
            var query = new StringBuilder();

            try
            {

                bool bFirst = true;
                query.Append("INSERT INTO ProcessApprovalDetail");
                query.Append(" (");
                foreach (object s in Enum.GetValues(typeof(ColumnName)))
                {
                    if (!bFirst)
                    {
                        query.Append(", ");
                    }
                    query.Append(s.ToString());
                    bFirst = false;
                }

                query.Append(") VALUES");

                // The first row gets " (" and every later one ", (", giving for two records
                // "VALUES ( ...), ( ...)".
                bool bFirstRecord = true;
                foreach (var wData in data)
                {
                    if (bFirstRecord)
                    {
                        query.Append(" (");
                    }
                    else
                    {
                        query.Append(", (");
                    }

                    query.AppendFormat("  {0}", wData.ConstructionCode.ToString());
                    query.AppendFormat(", {0}", wData.ApprovalCode.ToString());
                    query.AppendFormat(", {0}", wData.OrderNo.ToString());
                    query.AppendFormat(", {0}", wData.SerialNo.ToString());
                    query.AppendFormat(", {0}", wData.LinkCode.ToString());

                    // The date is embedded through its default string form and parsed back by
                    // STR_TO_DATE, so that form has to match the '%Y/%m/%d %H:%i:%s' pattern.
                    query.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wData.EntryDate);
                    query.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wData.UpdateDate);


                    query.Append(")");

                    bFirstRecord = false;
                }

                if (!ExecuteNonQuery(query.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
                return false;
            }
        }
        /// <summary>
        /// Single-record version of the insert above; the column list and value order are the same.
        /// </summary>
        public bool InsertAction(ProcessApprovalDetail data, bool bConnect = true)
        {
            var query = new StringBuilder();

            try
            {
                bool bFirst = true;
                query.Append("INSERT INTO ProcessApprovalDetail");
                query.Append(" (");
                foreach (object s in Enum.GetValues(typeof(ColumnName)))
                {
                    if (!bFirst)
                    {
                        query.Append(", ");
                    }
                    query.Append(s.ToString());
                    bFirst = false;
                }

                query.Append(") VALUES (");

                query.AppendFormat("  {0}", data.ConstructionCode.ToString());
                query.AppendFormat(", {0}", data.ApprovalCode.ToString());
                query.AppendFormat(", {0}", data.OrderNo.ToString());
                query.AppendFormat(", {0}", data.SerialNo.ToString());
                query.AppendFormat(", {0}", data.LinkCode.ToString());

                query.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                query.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);

                query.Append(")");


                if (!ExecuteNonQuery(query.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// Overwrites the five key and link columns with data's values and stamps UpdateDate with
        /// the server time; EntryDate and data.UpdateDate are not written. AddSQLString supplies
        /// the WHERE clause that picks the rows.
        /// </summary>
        public bool UpdateAction(string AddSQLString, ProcessApprovalDetail data, bool bConnect = true)
        {
            var query = new StringBuilder();

            try
            {
                query.Append("UPDATE ProcessApprovalDetail");
                query.Append(" SET");

                query.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode.ToString());
                query.AppendFormat(",ApprovalCode = {0}", data.ApprovalCode.ToString());
                query.AppendFormat(",OrderNo = {0}", data.OrderNo.ToString());
                query.AppendFormat(",SerialNo = {0}", data.SerialNo.ToString());
                query.AppendFormat(",LinkCode = {0}", data.LinkCode.ToString());
                query.Append(", UpdateDate = NOW()");
                query.Append(AddSQLString);


                if (!ExecuteNonQuery(query.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// The filter is appended straight after the table name, so an empty AddSQLString deletes
        /// every row in the table.
        /// </summary>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            var query = new StringBuilder();

            try
            {
                query.AppendFormat("{0}{1}","DELETE FROM ProcessApprovalDetail", AddSQLString);

                if (!ExecuteNonQuery(query.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }

            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
                return false;
            }
        }

        /// <summary>
        /// Changes one column, chosen by FeildNo as a ColumnName value, on the row picked by the
        /// key arguments, and refreshes UpdateDate. value is unboxed as int for every case. Key
        /// arguments of 0 are left out of the WHERE clause by CreatePrimarykeyString, so they widen
        /// the match.
        /// </summary>
        public bool UpdateFeild(int ConstructionCode, int ApprovalCode, int OrderNo, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            var query = new StringBuilder();

            try
            {
                query.Append("UPDATE ProcessApprovalDetail");
                query.Append(" SET");

                switch (FeildNo)
                {
                    case (int)IOProcessApprovalDetail.ColumnName.ConstructionCode:
                        query.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)IOProcessApprovalDetail.ColumnName.ApprovalCode:
                        query.AppendFormat(" ApprovalCode = {0}", ((int)value).ToString());
                        break;

                    case (int)IOProcessApprovalDetail.ColumnName.OrderNo:
                        query.AppendFormat(" OrderNo = {0}", ((int)value).ToString());
                        break;

                    case (int)IOProcessApprovalDetail.ColumnName.SerialNo:
                        query.AppendFormat(" SerialNo = {0}", ((int)value).ToString());
                        break;

                    case (int)IOProcessApprovalDetail.ColumnName.LinkCode:
                        query.AppendFormat(" LinkCode = {0}", ((int)value).ToString());
                        break;
                }
                query.Append(", UpdateDate = NOW()");

                // SeqNo is passed as the SerialNo condition. The empty prefix means the column
                // names are not qualified.
                query.Append(CreatePrimarykeyString(ConstructionCode, ApprovalCode, OrderNo, SeqNo, ""));

                if (!ExecuteNonQuery(query.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
                return false;
            }

        }

        /// <summary>
        /// Converts one raw row from a query based on CreateSelectSQL; the indices 0 to 6 follow
        /// that select list. A parse failure is logged and not rethrown, which leaves wrk filled
        /// only up to the failing field.
        /// </summary>
        public void Reader2Struct(object[] objwrk, ref ProcessApprovalDetail wrk)
        {
            try
            {
                wrk.ConstructionCode = Int32.Parse(objwrk[0].ToString());
                wrk.ApprovalCode = Int32.Parse(objwrk[1].ToString());
                wrk.OrderNo = Int32.Parse(objwrk[2].ToString());
                wrk.SerialNo = Int32.Parse(objwrk[3].ToString());
                wrk.LinkCode = Int32.Parse(objwrk[4].ToString());

                wrk.EntryDate = DateTime.Parse(objwrk[5].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[6].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }
        /// <summary>
        /// Builds a leading-space WHERE clause in which ConstructionCode is always present and the
        /// other keys are added only when they are not 0. For example (5, 0, 3, 0, "") gives "
        /// Where ConstructionCode = 5 And OrderNo = 3". APara is put in front of every column name,
        /// so a prefix such as "A." produces A.ConstructionCode.
        /// </summary>
        public string CreatePrimarykeyString(int ConstructionCode, int ApprovalCode = 0, int OrderNo = 0, int SerialNo = 0, string APara = "")
        {
            var query = new StringBuilder();

            try
            {
                query.AppendFormat(" Where {0}ConstructionCode = {1}", APara, ConstructionCode.ToString());
                if (ApprovalCode != 0)
                {
                    query.AppendFormat(" And {0}ApprovalCode = {1}", APara, ApprovalCode.ToString());
                }
                if (OrderNo != 0)
                {
                    query.AppendFormat(" And {0}OrderNo = {1}", APara, OrderNo.ToString());
                }
                if (SerialNo != 0)
                {
                    query.AppendFormat(" And {0}SerialNo = {1}", APara, SerialNo.ToString());
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
            }

            return query.ToString();
        }

        /// <summary>
        /// Returns the largest SerialNo among rows matching AddSQLString, or 0 when none match,
        /// because IFNULL replaces the NULL from MAX over an empty set. A failed read or an
        /// exception also yields 0 unless Count was already set.
        /// </summary>
        public int MaxSerialNoCount(string AddSQLString, bool bConnect = true)
        {
            var query = new StringBuilder();
            var wrk = new ArrayList();
            int Count = 0;

            try
            {
                query.AppendFormat("SELECT IFNULL(MAX(SerialNo), 0) FROM ProcessApprovalDetail {0}", AddSQLString);

                if (!ExecuteReader(query.ToString(), ref wrk, bConnect))
                {
                    return Count;
                }

                // The aggregate returns a single row. The loop keeps whichever row is read last,
                // and a value whose text is "null" is treated as 0.
                foreach (object[] objWrk in wrk)
                {
                    if (objWrk[0].ToString().Equals("null"))
                    {
                        Count = 0;
                    }
                    else
                    {
                        Count = int.Parse(objWrk[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, query.ToString());
            }

            return Count;
        }

    }
}
