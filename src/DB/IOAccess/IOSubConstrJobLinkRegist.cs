/*
 * Reads and writes the SubConstrJobLinkRegist table, converting between its rows and
 * SubConstrJobLinkRegist objects through MySQL statements assembled as strings and run by the
 * inherited ExecuteReader and ExecuteNonQuery. The TableColumn enum is shared by every step: its
 * names, in declaration order, make up the INSERT column list, and its ordinals locate each value
 * in the row arrays returned for CreateSelectSQL before Reader2Struct parses them. Filtering for
 * select, update and delete comes from a trailing clause the caller supplies, usually built by
 * CreatePrimarykeyString. The data actions log any exception with the SQL text and return false
 * rather than propagating it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// DB access for SubConstrJobLinkRegist.
    /// </summary>
    public class IOSubConstrJobLinkRegist : MySqlProcess 
    {
        /// <summary>
        /// Logger object for SubConstrJobLinkRegist.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Table column names of SubConstrJobLinkRegist.
        /// </summary>
        public enum TableColumn
        { 
        
            /// <summary>
            /// Ordinals double as positions in the SELECT output and the names as the INSERT column
            /// list, so this order must stay in step with CreateSelectSQL and with the VALUES lists
            /// in both InsertAction overloads.
            /// </summary>
            PersonCode,
            CreateDate,
            SeqNo,
            DisplayOrder,
            JobCategoryCode,
            EntryDate,
            UpdateDate            
        }

        /// <summary>
        /// Initialize a new instance of the IOSubConstrJobLinkRegist class.
        /// </summary>
        public IOSubConstrJobLinkRegist()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// Create basic select SQL query.
        /// </summary>
        /// <returns>Select SQL.</returns>
        private String CreateSelectSQL()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");
            sb.Append("  PersonCode");
            // CreateDate is returned as date-only text and the two timestamps with seconds;
            // Reader2Struct parses these strings back, so a time of day stored in CreateDate does
            // not survive a read.
            sb.Append(", DATE_FORMAT(CreateDate,'%Y/%m/%d')");
            sb.Append(", SeqNo");
            sb.Append(", DisplayOrder");
            sb.Append(", JobCategoryCode");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // The statement ends at the table name, so whatever AddSQLString is appended next has
            // to start with a space.
            sb.Append(" FROM SubConstrJobLinkRegist");
            return sb.ToString();
        }

        /// <summary>
        /// Query the SubConstrJobLinkRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="data">SubConstrJobLinkRegist data list.</param>
        /// <param name="bConnect">Database auto connect and disconnec choice.</param>
        /// <returns>Return true if the query is successful.</returns>
        public bool SelectAction(string AddSQLString, ref List<SubConstrJobLinkRegist> data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList alTable = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                // ExecuteReader failure becomes a false return as is; any exception raised while
                // building or running the query is caught below, logged with the SQL, and also
                // returns false.
                if (!ExecuteReader(sb.ToString(), ref alTable, bConnect))
                {
                    return false;
                }

                // New objects are added after whatever the list already holds, and zero matching
                // rows still counts as success.
                foreach (object[] objwrk in alTable)
                {
                    SubConstrJobLinkRegist wk = new SubConstrJobLinkRegist();
                    // Parse errors inside Reader2Struct are only logged, so a bad row is added
                    // anyway with the fields that were read before the error.
                    Reader2Struct(objwrk, ref wk);
                    data.Add(wk);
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
        /// Query SubConstrJobLinkRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="data">SubConstrJobLinkRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnec choice.</param>
        /// <returns>Return true if the query is successful.</returns>
        public bool SelectAction(string AddSQLString, ref SubConstrJobLinkRegist data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList alTable = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref alTable, bConnect))
                {
                    return false;
                }

                // Here no rows is reported as false, so callers cannot tell an empty result from a
                // query error; data keeps its prior contents in both cases.
                if (alTable.Count == 0)
                {
                    return false;
                }

                // The loop stops after the first row, so when the clause matches several rows only
                // one is copied and the rest are discarded.
                foreach (object[] objwrk in alTable)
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
        /// Insert SubConstrJobLinkRegist data.
        /// </summary>
        /// <param name="data">SubConstrJobLinkRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the insertion is successful.</returns>
        public Boolean InsertAction(SubConstrJobLinkRegist data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("INSERT INTO SubConstrJobLinkRegist");
                sb.Append("(");
                Boolean bFlg = true;
                // Columns are emitted in enum order with a comma before every name but the first,
                // giving "PersonCode, CreateDate, SeqNo, DisplayOrder, JobCategoryCode, EntryDate,
                // UpdateDate", which the values below follow.
                foreach (TableColumn s in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFlg == false)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(s.ToString());
                    bFlg = false;
                }
                sb.Append(") VALUES (");
	            sb.AppendFormat("  {0}", data.PersonCode);
	            // ToShortDateString depends on the current culture, and STR_TO_DATE only accepts
	            // it if it comes out as year/month/day separated by slashes.
	            sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());
	            sb.AppendFormat(", {0}", data.SeqNo);
	            sb.AppendFormat(", {0}", data.DisplayOrder.ToString());
	            sb.AppendFormat(", {0}", data.JobCategoryCode.ToString());
	            // Both timestamps are inserted from the object's own values using DateTime's
	            // default text form, which must line up with '%Y/%m/%d %H:%i:%s'.
	            sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
	            sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sb.Append(")");

                // bConnect is forwarded unchanged; how it affects the connection is decided inside
                // ExecuteNonQuery.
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
        /// Insert SubConstrJobLinkRegist data.
        /// </summary>
        /// <param name="data">SubConstrJobLinkRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the insertion is successful.</returns>
        public Boolean InsertAction(List<SubConstrJobLinkRegist> data, Boolean bConnect = true)
        {
            // All items go into a single INSERT with several value tuples, so one ExecuteNonQuery
            // call sends the whole list.
            StringBuilder sb = new StringBuilder();
            try
            {
                Boolean bFlg = true;
                sb.Append("INSERT INTO SubConstrJobLinkRegist");
                sb.Append(" (");
                foreach (TableColumn s in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFlg == false)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(s.ToString());
                    bFlg = false;
                }
                sb.Append(") VALUES");
                // Resetting bFlg makes the first tuple open with " (" and later ones with ", (";
                // for three items the tail is "VALUES ( ... ), ( ... ), ( ... )". With an empty
                // list the statement stops at VALUES and is still executed.
                bFlg = true;
                foreach (SubConstrJobLinkRegist wk in data)
                {
                    if (bFlg == true)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
	                sb.AppendFormat("  {0}", wk.PersonCode);
	                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wk.CreateDate.ToShortDateString());
	                sb.AppendFormat(", {0}", wk.SeqNo);
	                sb.AppendFormat(", {0}", wk.DisplayOrder.ToString());
	                sb.AppendFormat(", {0}", wk.JobCategoryCode.ToString());
	                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wk.EntryDate);
	                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wk.UpdateDate);
                    sb.Append(")");
                    bFlg = false;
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
        /// Update SubConstrJobLinkRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="data">SubConstrJobLinkRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the update is successful.</returns>
        public Boolean UpdateAction(string AddSQLString, SubConstrJobLinkRegist data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("UPDATE SubConstrJobLinkRegist");
                sb.Append(" SET");
                // Key columns are rewritten from data as well, so the targeted rows take its
                // PersonCode, CreateDate, SeqNo and DisplayOrder, while EntryDate keeps its stored
                // value.
                sb.AppendFormat("  PersonCode = {0}", data.PersonCode);
                sb.AppendFormat(", CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());
                sb.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sb.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder.ToString());
                sb.AppendFormat(", JobCategoryCode = {0}", data.JobCategoryCode.ToString());
                // NOW() stamps UpdateDate with the server's current time, so the value in
                // data.UpdateDate is not used.
                sb.Append(", UpdateDate = NOW()");
                // The WHERE condition comes only from AddSQLString; if it is empty, every row in
                // the table is updated.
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
        /// Delete SubConstrJobLinkRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the deletion is successful.</returns>
        public Boolean DeleteAction(string AddSQLString, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // AddSQLString follows the table name with no separator, so it must open with a
                // space; passing an empty string removes all rows.
                sb.AppendFormat("{0}{1}", "DELETE FROM SubConstrJobLinkRegist", AddSQLString);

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
        /// Convert SubConstrJobLinkRegist data from array to structure.
        /// </summary>
        /// <param name="objwrk">Data got from database in array format.</param>
        /// <param name="wrk">SubConstrJobLinkRegist data in structure format.</param>
        public void Reader2Struct(object[] objwrk, ref SubConstrJobLinkRegist wrk)
        {
            try
            {
                // Values are located by TableColumn ordinal rather than by statement order, so the
                // JobCategoryCode line preceding DisplayOrder has no effect on which column each
                // field receives.
                wrk.PersonCode = int.Parse(objwrk[(int)IOSubConstrJobLinkRegist.TableColumn.PersonCode].ToString());
                // DateTime.Parse reads the 'yyyy/MM/dd' and 'yyyy/MM/dd HH:mm:ss' strings produced
                // by CreateSelectSQL's DATE_FORMAT calls.
                wrk.CreateDate = DateTime.Parse(objwrk[(int)IOSubConstrJobLinkRegist.TableColumn.CreateDate].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)IOSubConstrJobLinkRegist.TableColumn.SeqNo].ToString());
                wrk.JobCategoryCode = int.Parse(objwrk[(int)IOSubConstrJobLinkRegist.TableColumn.JobCategoryCode].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[(int)IOSubConstrJobLinkRegist.TableColumn.DisplayOrder].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)IOSubConstrJobLinkRegist.TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)IOSubConstrJobLinkRegist.TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Nothing is rethrown: the caller sees no failure, fields set before the error
                // keep their new values, and those after it keep what wrk held before.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Create SubConstrJobLinkRegist primary key condition statement.
        /// </summary>
        /// <param name="PersonCode">PersonCode primary key.</param>
        /// <param name="CaretaDate">CaretaDate primary key.</param>
        /// <param name="SeqNo">SeqNo primary key.</param>
        /// <param name="DisplayOrder">DisplayOrder primary key.</param>
        /// <param name="Alias">Alias name for joining tables.</param>
        /// <returns>SubConstrJobLinkRegist primary key condition string.</returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime CaretaDate, int SeqNo = 0, int DisplayOrder = 0, string Alias = "") 
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // An empty Alias adds no prefix; otherwise every column is written as Alias
                // followed by a dot, for use in joined queries.
                string wkAlias = string.Empty;
                if (Alias.Length > 0)
                    wkAlias = string.Format("{0}.", Alias);

                // PersonCode is the only condition that is always present, and the leading space
                // lets the clause follow the table name directly.
                sb.AppendFormat(" WHERE {0}PersonCode = {1}" , wkAlias , PersonCode);
                // Parts equal to DateTime.MinValue or 0 are left out, so they act as wildcards;
                // PersonCode 3, a real date, SeqNo 0 and DisplayOrder 4 gives a WHERE on
                // PersonCode, CreateDate and DisplayOrder only, and 0 itself can never be matched.
                if (CaretaDate != DateTime.MinValue) 
                    sb.AppendFormat(" AND {0}CreateDate = STR_TO_DATE('{1}','%Y/%m/%d')" , wkAlias , CaretaDate.ToShortDateString());
                if (SeqNo != 0) 
                    sb.AppendFormat(" AND {0}SeqNo = {1}" , wkAlias , SeqNo);
                if (DisplayOrder != 0) 
                    sb.AppendFormat(" AND {0}DisplayOrder = {1}" , wkAlias , DisplayOrder);

            }
            catch (Exception ex)
            {
                // The error is logged and the clause built up to that point is returned anyway.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }
            return sb.ToString();
        }   
    }
}
