/*
 * Maps rows of the SubConstrJobItemRegist table to and from SubConstrJobItemRegist objects by
 * building MySQL statements as text and running them through the inherited ExecuteReader and
 * ExecuteNonQuery. The TableColumn enum ties the pieces together: its names form the INSERT column
 * list, and its ordinals index each row array produced by CreateSelectSQL's column order, which
 * Reader2Struct parses back into an object. Callers narrow selects, updates and deletes by passing
 * a trailing clause, typically the WHERE text from CreatePrimarykeyString. The select, insert,
 * update and delete actions catch exceptions, log them with the SQL built so far, and report
 * failure as false instead of throwing.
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
    /// DB access for SubConstrJobItemRegist.
    /// </summary>
    public class IOSubConstrJobItemRegist : MySqlProcess 
    {
        /// <summary>
        /// Logger object for SubConstrJobItemRegist.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Table column names of SubConstrJobItemRegist.
        /// </summary>
        public enum TableColumn
        { 
        
            /// <summary>
            /// Member order matters: each ordinal is the index of that column in rows returned for
            /// CreateSelectSQL, and the names in this order become the INSERT column list, so
            /// reordering or adding a member needs matching changes to the SELECT list, both VALUES
            /// lists and Reader2Struct.
            /// </summary>
            PersonCode,
            CreateDate,
            SeqNo,
            DisplayOrder,
            ItemCode,
            EntryDate,
            UpdateDate            
        }

        /// <summary>
        /// Initialize a new instance of the IOSubConstrJobItemRegist class.
        /// </summary>
        public IOSubConstrJobItemRegist()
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

            // Dates come back as MySQL-formatted text, which Reader2Struct parses with
            // DateTime.Parse; CreateDate is formatted without a time part, so any stored time of
            // day is dropped on read.
            sb.Append("SELECT");
            sb.Append("  PersonCode");
            sb.Append(", DATE_FORMAT(CreateDate,'%Y/%m/%d')");
            sb.Append(", SeqNo");
            sb.Append(", DisplayOrder");
            sb.Append(", ItemCode");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // Nothing follows the table name, so any AddSQLString appended after this must begin
            // with a space, as the output of CreatePrimarykeyString does.
            sb.Append(" FROM SubConstrJobItemRegist");
            return sb.ToString();
        }

        /// <summary>
        /// Query the SubConstrJobItemRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="data">SubConstrJobItemRegist data list.</param>
        /// <param name="bConnect">Database auto connect and disconnec choice.</param>
        /// <returns>Return true if the query is successful.</returns>
        public bool SelectAction(string AddSQLString, ref List<SubConstrJobItemRegist> data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList alTable = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                // A false return from ExecuteReader is passed straight through; exceptions thrown
                // while building or running the query are logged with the SQL text below and also
                // become false.
                if (!ExecuteReader(sb.ToString(), ref alTable, bConnect))
                {
                    return false;
                }

                // Rows are appended to the caller's list without clearing it first, and a query
                // that matches nothing still returns true with the list unchanged.
                foreach (object[] objwrk in alTable)
                {
                    SubConstrJobItemRegist wk = new SubConstrJobItemRegist();
                    // Reader2Struct logs and swallows parse errors, so a row that cannot be parsed
                    // is still added, with only the fields set before the failure filled in.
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
        /// Query SubConstrJobItemRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="data">SubConstrJobItemRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnec choice.</param>
        /// <returns>Return true if the query is successful.</returns>
        public bool SelectAction(string AddSQLString, ref SubConstrJobItemRegist data, Boolean bConnect = true)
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

                // Unlike the list overload, an empty result counts as failure, so false means
                // either a query error or no matching row; data is not modified in either case.
                if (alTable.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied into data and any further matches are ignored, so
                // the clause should identify one record, such as a full key from
                // CreatePrimarykeyString.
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
        /// Insert SubConstrJobItemRegist data.
        /// </summary>
        /// <param name="data">SubConstrJobItemRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the insertion is successful.</returns>
        public Boolean InsertAction(SubConstrJobItemRegist data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("INSERT INTO SubConstrJobItemRegist");
                sb.Append("(");
                Boolean bFlg = true;
                // Enum.GetValues returns members in ascending ordinal order, so the column list
                // runs PersonCode through UpdateDate in the same order as the values appended
                // below; bFlg suppresses the comma before the first name.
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
	            // Values are written into the SQL text directly; CreateDate goes through
	            // ToShortDateString, so the current culture's short date must come out as
	            // year/month/day with slashes for STR_TO_DATE to accept it.
	            sb.AppendFormat("  {0}", data.PersonCode);
	            sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')" , data.CreateDate.ToShortDateString());
	            sb.AppendFormat(", {0}", data.SeqNo);
	            sb.AppendFormat(", {0}", data.DisplayOrder.ToString());
	            sb.AppendFormat(", {0}", data.ItemCode.ToString());
	            // EntryDate and UpdateDate are taken from the object and formatted with DateTime's
	            // default ToString, which must likewise match the '%Y/%m/%d %H:%i:%s' layout for
	            // STR_TO_DATE.
	            sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')" , data.EntryDate);
	            sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')" , data.UpdateDate);
                sb.Append(")");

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
        /// Insert SubConstrJobItemRegist data.
        /// </summary>
        /// <param name="data">SubConstrJobItemRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the insertion is successful.</returns>
        public Boolean InsertAction(List<SubConstrJobItemRegist> data, Boolean bConnect = true)
        {
            // Builds one multi-row INSERT for the whole list, so a single ExecuteNonQuery call
            // carries every item.
            StringBuilder sb = new StringBuilder();
            try
            {
                Boolean bFlg = true;
                sb.Append("INSERT INTO SubConstrJobItemRegist");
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
                // bFlg is reset so the first value tuple gets a leading space and each later one a
                // leading comma; two items give "VALUES ( ... ), ( ... )". An empty list leaves
                // the statement ending at VALUES, and it is still sent.
                bFlg = true;
                foreach (SubConstrJobItemRegist wk in data)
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
	                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')" , wk.CreateDate.ToShortDateString());
	                sb.AppendFormat(", {0}", wk.SeqNo);
	                sb.AppendFormat(", {0}", wk.DisplayOrder.ToString());
	                sb.AppendFormat(", {0}", wk.ItemCode.ToString());
	                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')" , wk.EntryDate);
	                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')" , wk.UpdateDate);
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
        /// Update SubConstrJobItemRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="data">SubConstrJobItemRegist data.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the update is successful.</returns>
        public Boolean UpdateAction(string AddSQLString, SubConstrJobItemRegist data, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("UPDATE SubConstrJobItemRegist");
                sb.Append(" SET");
                // The key columns are overwritten from data too, so the matched rows take data's
                // PersonCode, CreateDate, SeqNo and DisplayOrder; EntryDate is not touched.
                sb.AppendFormat("  PersonCode = {0}", data.PersonCode);
                sb.AppendFormat(", CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')" , data.CreateDate.ToShortDateString());
                sb.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sb.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder.ToString());
                sb.AppendFormat(", ItemCode = {0}", data.ItemCode.ToString());
                // UpdateDate comes from the database server clock via NOW(), so data.UpdateDate is
                // ignored here.
                sb.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause; an empty string leaves the UPDATE
                // without a condition, so it applies to every row in the table.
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
        /// Delete SubConstrJobItemRegist data.
        /// </summary>
        /// <param name="AddSQLString">Additional SQL statement.</param>
        /// <param name="bConnect">Database auto connect and disconnect choice. Set to not use.</param>
        /// <returns>Return true if the deletion is successful.</returns>
        public Boolean DeleteAction(string AddSQLString, Boolean bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The clause is concatenated straight after the table name, so it needs a leading
                // space; an empty AddSQLString deletes every row.
                sb.AppendFormat("{0}{1}", "DELETE FROM SubConstrJobItemRegist", AddSQLString);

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
        /// Convert SubConstrJobItemRegist data from array to structure.
        /// </summary>
        /// <param name="objwrk">Data got from database in array format.</param>
        /// <param name="wrk">SubConstrJobItemRegist data in structure format.</param>
        public void Reader2Struct(object[] objwrk, ref SubConstrJobItemRegist wrk)
        {
            try
            {
		// Each value is looked up by its TableColumn ordinal, turned into a string and parsed, so
		// DateTime.Parse must accept the 'yyyy/MM/dd' and 'yyyy/MM/dd HH:mm:ss' text that
		// CreateSelectSQL produces.
		wrk.PersonCode = int.Parse(objwrk[(int)IOSubConstrJobItemRegist.TableColumn.PersonCode].ToString());
		wrk.CreateDate = DateTime.Parse(objwrk[(int)IOSubConstrJobItemRegist.TableColumn.CreateDate].ToString());
		wrk.SeqNo = int.Parse(objwrk[(int)IOSubConstrJobItemRegist.TableColumn.SeqNo].ToString());
		wrk.DisplayOrder = int.Parse(objwrk[(int)IOSubConstrJobItemRegist.TableColumn.DisplayOrder].ToString());
		wrk.ItemCode = int.Parse(objwrk[(int)IOSubConstrJobItemRegist.TableColumn.ItemCode].ToString());
		wrk.EntryDate = DateTime.Parse(objwrk[(int)IOSubConstrJobItemRegist.TableColumn.EntryDate].ToString());
		wrk.UpdateDate = DateTime.Parse(objwrk[(int)IOSubConstrJobItemRegist.TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Errors are logged but not rethrown, so callers get no signal; fields assigned
                // before the failing one keep their new values and later ones keep whatever wrk
                // already held.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        /// <summary>
        /// Create SubConstrJobItemRegist primary key condition statement.
        /// </summary>
        /// <param name="PersonCode">PersonCode primary key.</param>
        /// <param name="CaretaDate">CaretaDate primary key.</param>
        /// <param name="SeqNo">SeqNo primary key.</param>
        /// <param name="DisplayOrder">DisplayOrder primary key.</param>
        /// <param name="Alias">Alias name for joining tables.</param>
        /// <returns>SubConstrJobItemRegist primary key condition string.</returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime CaretaDate, int SeqNo = 0, int DisplayOrder = 0, string Alias = "") 
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // PersonCode is always filtered; each other part is added only when it differs
                // from DateTime.MinValue or 0, so those defaults mean "any" and a SeqNo or
                // DisplayOrder of 0 cannot be matched exactly. With Alias "a", PersonCode 7,
                // CaretaDate MinValue, SeqNo 2 and DisplayOrder 0 the result is " WHERE
                // a.PersonCode = 7 AND a.SeqNo = 2".
                string wkAlias = string.Empty;
                if (Alias.Length > 0)
                    wkAlias = string.Format("{0}.", Alias);

                sb.AppendFormat(" WHERE {0}PersonCode = {1}" , wkAlias , PersonCode);
                if (CaretaDate != DateTime.MinValue) 
                    sb.AppendFormat(" AND {0}CreateDate = STR_TO_DATE('{1}','%Y/%m/%d')" , wkAlias , CaretaDate.ToShortDateString());
                if (SeqNo != 0) 
                    sb.AppendFormat(" AND {0}SeqNo = {1}" , wkAlias , SeqNo);
                if (DisplayOrder != 0) 
                    sb.AppendFormat(" AND {0}DisplayOrder = {1}" , wkAlias , DisplayOrder);

            }
            catch (Exception ex)
            {
                // After logging, the clause built up to the failure is still returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }
            return sb.ToString();
        }   
    }
}
