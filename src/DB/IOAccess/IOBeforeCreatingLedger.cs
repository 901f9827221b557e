/*
 * Reads and writes rows of the BeforeCreatingLedger table by building MySQL statements as text and
 * running them through ExecuteReader or ExecuteNonQuery, which come from MySqlProcess. The TblCol
 * enum is the one column list. CreateSelectSQL and both InsertAction overloads walk it in
 * declaration order, and Reader2Struct reads each result row by the same positions, so these must
 * stay in step. Callers pass filters as ready-made SQL tails, usually built by
 * CreatePrimarykeyString, and these are appended directly after the table name or SET list. Each
 * public operation catches its own exceptions, logs the method name, the message and the SQL text,
 * and reports failure as false rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    public class IOBeforeCreatingLedger : MySqlProcess
    {
        /// <summary>ｌｏｇ４ｎｅｔ初期化</summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each member's name is written verbatim as the SQL column name. Its position is also the
        /// row index Reader2Struct reads and the FeildNo value that UpdateFeild switches on (0 to
        /// 3). Reordering or inserting a member shifts all of these at once.
        /// </summary>
        public enum TblCol
        {
            ConstructionCode,
            GroupCount,
            TargetMonth,
            PaymentAmount,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// Every instance is bound to the connection string held by the shared DBCommon instance,
        /// and no other connection can be chosen per call.
        /// </summary>
        public IOBeforeCreatingLedger() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SELECT句作成
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("SELECT");
            bool bfirst = true;
            string colName = string.Empty;
            // With the current enum this yields "SELECT ConstructionCode, GroupCount, TargetMonth,
            // PaymentAmount, DATE_FORMAT(EntryDate, ...), DATE_FORMAT(UpdateDate, ...) FROM
            // BeforeCreatingLedger".
            foreach (var value in Enum.GetValues(typeof(TblCol)))
            {
                colName = value.ToString();
                // A comma goes before every column except the first, so the list never ends with a
                // stray comma.
                if (!bfirst) sbSql.Append(",");
                // The two timestamp columns are returned by MySQL as "yyyy/MM/dd HH:mm:ss" text,
                // the form Reader2Struct later passes to DateTime.Parse. The other columns are
                // selected raw.
                if (colName.Equals("EntryDate") || colName.Equals("UpdateDate"))
                {
                    sbSql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", colName);
                }
                else
                { 
                    sbSql.AppendFormat(" {0}", colName);
                }
                bfirst = false;
            }
            // No trailing space or WHERE is added, so any AddSQLString appended after this must
            // begin with its own space, as the output of CreatePrimarykeyString does.
            sbSql.Append(" FROM BeforeCreatingLedger");
            return sbSql.ToString();
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<BeforeCreatingLedger> data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                sbSql.Append(CreateSelectSQL());
                // AddSQLString is the WHERE or ORDER BY tail; an empty string reads every row of
                // the table.
                sbSql.Append(AddSQLString);

                // On success al holds one object[] per row, with columns in SELECT order. A false
                // return ends the method before data is touched.
                if (!ExecuteReader(sbSql.ToString(), ref al, bConnect)) return false;

                // Rows are added to the caller's list without clearing it first, so entries from
                // earlier calls remain.
                foreach (object[] objwrk in al)
                {
                    BeforeCreatingLedger wrk = new BeforeCreatingLedger();
                    // Reader2Struct only logs conversion errors, so a row that fails to parse is
                    // still added, holding whatever fields were set before the failure.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // If an exception comes partway through the loop, data already holds the rows
                // added before it even though false is returned.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }
        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref BeforeCreatingLedger data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();
            ArrayList al = new ArrayList();

            try
            {
                sbSql.Append(CreateSelectSQL());
                sbSql.Append(AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref al, bConnect)) return false;
                // Zero rows counts as failure, so false means either a query error or no match,
                // and in both cases data is left unchanged.
                if (al.Count == 0) return false;

                // Only the first row is copied, straight into the caller's variable through ref;
                // any further matches are ignored.
                foreach (object[] objwrk in al)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 新規登録
        /// </summary>
        /// <param name="work"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(BeforeCreatingLedger work, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bfirst = true;
                sbSql.Append("INSERT INTO BeforeCreatingLedger");
                sbSql.Append(" (");
                // The column list comes from TblCol, but the six values below are appended by
                // hand, so their order must be kept matching the enum.
                foreach (var value in Enum.GetValues(typeof(TblCol)))
                {
                    if (!bfirst) sbSql.Append(", ");
                    sbSql.Append(value.ToString());
                    bfirst = false;
                }
                sbSql.Append(") VALUES (");
                // Numeric fields are written unquoted in their default string form.
                sbSql.AppendFormat("  {0}", work.ConstructionCode);
                sbSql.AppendFormat(", {0}", work.GroupCount);
                sbSql.AppendFormat(", {0}", work.TargetMonth);
                sbSql.AppendFormat(", {0}", work.PaymentAmount);
                // Dates go through DateTime's default string conversion inside STR_TO_DATE, so
                // that text must match the "yyyy/MM/dd HH:mm:ss" pattern given as the format
                // argument for MySQL to read it.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSql.Append(")");

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 新規登録(複数行対応版)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool InsertAction(List<BeforeCreatingLedger> data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bfirst = true;
                sbSql.Append("INSERT INTO BeforeCreatingLedger");
                sbSql.Append(" (");
                foreach (var value in Enum.GetValues(typeof(TblCol)))
                {
                    if (!bfirst) sbSql.Append(", ");
                    sbSql.Append(value.ToString());
                    bfirst = false;
                }
                // bfirst is reset so the comma logic starts again for the value tuples. For
                // example, two items give "VALUES ( ...), ( ...)", a single statement that inserts
                // both rows.
                sbSql.Append(") VALUES");
                bfirst = true;
                // With an empty list no tuple is appended, and the statement text ends at VALUES.
                foreach (BeforeCreatingLedger work in data)
                {
                    if (bfirst)
                        sbSql.Append(" (");
                    else
                        sbSql.Append(", (");
                    sbSql.AppendFormat("  {0}", work.ConstructionCode);
                    sbSql.AppendFormat(", {0}", work.GroupCount);
                    sbSql.AppendFormat(", {0}", work.TargetMonth);
                    sbSql.AppendFormat(", {0}", work.PaymentAmount);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSql.Append(")");
                    bfirst = false;
                }
                // All rows travel in one statement, so success or failure is reported once for the
                // whole list.
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, BeforeCreatingLedger data, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE BeforeCreatingLedger");
                sbSql.Append(" SET");
                // All four non-date columns are overwritten from data, including the key columns,
                // so this can change a row's key. EntryDate is left as it is and UpdateDate takes
                // the server clock.
                sbSql.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sbSql.AppendFormat(", GroupCount = {0}", data.GroupCount);
                sbSql.AppendFormat(", TargetMonth = {0}", data.TargetMonth);
                sbSql.AppendFormat(", PaymentAmount = {0}", data.PaymentAmount);
                sbSql.Append(", UpdateDate = NOW()");
                // AddSQLString supplies the WHERE clause, for example from CreatePrimarykeyString.
                // With an empty string every row in the table is updated.
                sbSql.Append(AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 削除処理
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // The filter is appended directly, so an empty AddSQLString deletes every row in
                // the table.
                sbSql.AppendFormat("{0}{1}", "DELETE FROM BeforeCreatingLedger", AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(string strWhere, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE BeforeCreatingLedger");
                sbSql.Append(" SET");
                // FeildNo picks the column by TblCol position 0 to 3; the date columns cannot be
                // set here. The value is unboxed with an exact cast, so it must be a boxed int for
                // 0 to 2 and a boxed Int64 for 3. A boxed int passed for 3 throws
                // InvalidCastException, and the catch turns that into false.
                switch (FeildNo)
                {
                    case 0: sbSql.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString()); break;
                    case 1: sbSql.AppendFormat(" GroupCount = {0}", ((int)value).ToString()); break;
                    case 2: sbSql.AppendFormat(" TargetMonth = {0}", ((int)value).ToString()); break;
                    case 3: sbSql.AppendFormat(" PaymentAmount = {0}", ((Int64)value).ToString()); break;
                }
                // UpdateDate is refreshed together with whichever column was chosen.
                sbSql.Append(", UpdateDate = NOW()");
                // strWhere is appended as it is and must carry its own leading space and WHERE
                // keyword.
                sbSql.Append(strWhere);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }
        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="ConstructionCode"></param>
        /// <param name="GroupCount"></param>
        /// <param name="TargetMonth"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool UpdateFeild(int ConstructionCode, int GroupCount, int TargetMonth, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE BeforeCreatingLedger");
                sbSql.Append(" SET");
                switch (FeildNo)
                {
                // Setting a key column changes the key in place, while the WHERE below still
                // matches on the old key values passed in.
                case 0: sbSql.AppendFormat(" ConstructionCode = {0}", (int)value); break;
                case 1: sbSql.AppendFormat(" GroupCount = {0}", (int)value); break;
                case 2: sbSql.AppendFormat(" TargetMonth = {0}", ((int)value).ToString()); break;
                // Unlike the string-filter overload, PaymentAmount here expects a boxed double. An
                // Int64 or decimal fails the cast, and the method returns false.
                case 3: sbSql.AppendFormat(" PaymentAmount = {0}", (double)value); break;
                }
                sbSql.Append(", UpdateDate = NOW()");
                // The filter is built from the key arguments. A zero GroupCount or TargetMonth
                // drops that condition, so the update can reach every matching row of the
                // construction code.
                sbSql.Append(CreatePrimarykeyString(ConstructionCode, GroupCount, TargetMonth));

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect)) return false;

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// struct要素にセット
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref BeforeCreatingLedger wrk)
        {
            // Indexes 0 to 5 follow the TblCol order produced by CreateSelectSQL, and the two
            // dates arrive as formatted text. Any failing step is only logged, so fields assigned
            // before it keep their new values and later fields keep what wrk already held.
            try
            {
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.GroupCount = int.Parse(objwrk[1].ToString());
                wrk.TargetMonth = int.Parse(objwrk[2].ToString());
                // This cell is handed as the raw object to CommonMotions.cnvDecimal instead of
                // going through ToString and a parse like the integer fields.
                wrk.PaymentAmount = CommonMotions.cnvDecimal(objwrk[3]);
                wrk.EntryDate = DateTime.Parse(objwrk[4].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[5].ToString());
            }
            catch (MySqlException mex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// 主キー取得
        /// </summary>
        /// <param name="ConstructionCode"></param>
        /// <param name="GroupCount"></param>
        /// <param name="TargetMonth"></param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int ConstructionCode, int GroupCount = 0, int TargetMonth = 0)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // Where句作成
                sbSql.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                // Zero means "not given", so that condition is left out and the clause widens. For
                // example, (5, 2, 0) yields " Where ConstructionCode = 5 And GroupCount = 2",
                // which means zero can never be used as a filter value for these two columns.
                if (GroupCount != 0) sbSql.AppendFormat(" And GroupCount = {0}", GroupCount);
                if (TargetMonth != 0) sbSql.AppendFormat(" And TargetMonth = {0}", TargetMonth);
                return sbSql.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSql.ToString());
                return string.Empty;
            }
        }
    }
}
