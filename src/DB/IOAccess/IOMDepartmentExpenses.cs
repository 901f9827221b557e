/*
 * Reads and writes rows of DepartmentExpensesMaster through the base class's ExecuteReader and
 * ExecuteNonQuery, building each statement as SQL text. Callers pass the WHERE or ORDER part as
 * AddSQLString, which is joined directly after the fixed statement head; CreatePrimarykeyString
 * builds such a tail from department, period and name codes. Query results arrive as one object
 * array per row, positioned in NameColumn order, and Reader2Struct copies them into
 * DepartmentExpenses. Each data operation catches exceptions, logs them with the SQL text and
 * returns false or 0 instead of throwing, and bConnect is handed to the base class unchanged.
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

namespace ProcessManagement.DB.IOAccess {
    /// <summary>
    /// 部門計算書用費目分類テーブル
    /// </summary>
    public class IOMDepartmentExpenses : MySqlProcess {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Each member's ordinal is the index of that column in the row arrays read back, so the
        /// order must match CreateSelectSQL. The member names in declaration order also form the
        /// INSERT column list, and UpdateFeild compares its FeildNo against these ordinals, so
        /// reordering or renaming a member changes all three.
        /// </summary>
        public enum NameColumn {
            DepartmentCode,
            ExpensesPeriod,
            NameCode,
            NameString,
            DisplayOrder,
            ExpensesRaito,
            DeleteFlg,
            EntryDate,
            UpdateDate
        };

        /// <summary>
        /// Connects with the shared connection string held by DBCommon.Instance.
        /// </summary>
        public IOMDepartmentExpenses()
            : base(DBCommon.Instance.DBConnectString) {
        }

        /// <summary>
        /// 文字列をSQL用にエスケープ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value) {
            // A null name passes through as null; AppendFormat renders a null argument as empty
            // text, so the statements below then write ''.
            if (value == null) {
                return null;
            }
            // Escapes quote and backslash characters so the value can sit inside the single-quoted
            // literals that the INSERT and UPDATE statements build.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// SELECT文
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL() {
            // Column order must follow NameColumn because Reader2Struct reads each row by ordinal.
            // Both dates come back as 'yyyy/MM/dd HH:mm:ss' text for DateTime.Parse there. The
            // statement ends at the table name, with no WHERE, so callers add their own tail.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append(" DepartmentCode");
            sb.Append(", ExpensesPeriod");
            sb.Append(", NameCode");
            sb.Append(", NameString");
            sb.Append(", DisplayOrder");
            sb.Append(", ExpensesRaito");
            sb.Append(", DeleteFlg");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(" FROM DepartmentExpensesMaster");

            return sb.ToString();
        }

        /// <summary>
        /// SELECT操作
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data"></param>
        /// <param name="bConnect"></param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<DepartmentExpenses> data, bool bConnect = true) {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();
            try {
                // AddSQLString follows the table name with no separator, so it must start with a
                // space, as in the " Where DepartmentCode = 3" produced by CreatePrimarykeyString;
                // an empty string reads the whole table.
                sb.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // ExecuteReader fills arrayList with one object array per row; when it reports
                // failure, false goes back and data is left as it was.
                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect)) {
                    return false;
                }

                // Rows are appended to the caller's list, which is not cleared first.
                // Reader2Struct logs conversion errors rather than throwing, so a row that fails
                // partway is still added with only the fields set before the failure.
                foreach (Object[] objwrk in arrayList) {
                    DepartmentExpenses wrk = new DepartmentExpenses();
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex) {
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
        public bool SelectAction(string AddSQLString, ref DepartmentExpenses data, bool bConnect = true) {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();
            try {
                sb.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect)) {
                    return false;
                }

                // No matching row counts as failure here, whereas the list overload returns true
                // and adds nothing.
                if (arrayList.Count == 0)
                {
                    return false;
                }

                // Only the first row is copied into data and any others are ignored, so the
                // ordering in AddSQLString decides which row is used.
                foreach (Object[] objwrk in arrayList)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT操作
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(DepartmentExpenses data, bool bConnect = true) {
            StringBuilder sb = new StringBuilder();
            try {
                bool bAdd = true;
                sb.Append("INSERT INTO DepartmentExpensesMaster");

                sb.Append(" (");
                // The column list comes from the NameColumn names in declaration order, giving
                // "(DepartmentCode, ExpensesPeriod, NameCode, ..., UpdateDate)"; the values below
                // must be appended in that same order.
                foreach (NameColumn name in Enum.GetValues(typeof(NameColumn))) {
                    if (!bAdd) {
                        sb.Append(", ");
                    }
                    sb.Append(name.ToString());
                    bAdd = false;
                }
                sb.Append(") VALUES (");
                // Numeric values are written unquoted from ToString; only NameString is quoted and
                // escaped.
                sb.AppendFormat("  {0}", data.DepartmentCode.ToString());   // 部門コード
                sb.AppendFormat(", {0}", data.ExpensesPeriod.ToString());   // 月度
                sb.AppendFormat(", {0}", data.NameCode.ToString());         // 人件費コード
                sb.AppendFormat(",'{0}'", EscapeSql(data.NameString));      // 名称
                sb.AppendFormat(", {0}", data.DisplayOrder.ToString());     // 表示順 
                sb.AppendFormat(", {0}", data.ExpensesRaito.ToString());    // 人件費率
                sb.AppendFormat(", {0}", data.DeleteFlg.ToString());        // 削除フラグ 
                // Both dates are turned into text by AppendFormat and read back by STR_TO_DATE
                // with a year/month/day hour:minute:second pattern, so the DateTime text form must
                // follow that layout for the stored value to match.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                sb.Append(")");

                if (!ExecuteNonQuery(sb.ToString(), bConnect)) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT操作　一括
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool InsertAction(List<DepartmentExpenses> data, bool bConnect = true) {
            StringBuilder sb = new StringBuilder();
            try {
                bool bAdd = true;
                sb.Append("INSERT INTO DepartmentExpensesMaster");

                sb.Append(" (");
                foreach (NameColumn name in Enum.GetValues(typeof(NameColumn))) {
                    if (!bAdd) {
                        sb.Append(", ");
                    }
                    sb.Append(name.ToString());
                    bAdd = false;
                }
                sb.Append(") VALUES");
                // newcol marks the first tuple, so the statement reads " VALUES (...), (...),
                // (...)" with a comma only between tuples, and all rows go to the server in one
                // statement.
                bool newcol = true;
                // With an empty list no tuple follows VALUES and the text goes to ExecuteNonQuery
                // as it is; its result decides the return value.
                foreach (DepartmentExpenses wrk in data) {
                    if (newcol) {
                        sb.Append(" (");
                    }
                    else {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", wrk.DepartmentCode.ToString());    // 部門コード
                    sb.AppendFormat(", {0}", wrk.ExpensesPeriod.ToString());   // 月度
                    sb.AppendFormat(", {0}", wrk.NameCode.ToString());         // 人件費コード
                    sb.AppendFormat(",'{0}'", EscapeSql(wrk.NameString));      // 名称
                    sb.AppendFormat(", {0}", wrk.DisplayOrder.ToString());     // 表示順 
                    sb.AppendFormat(", {0}", wrk.ExpensesRaito.ToString());    // 人件費率
                    sb.AppendFormat(", {0}", wrk.DeleteFlg.ToString());        // 削除フラグ 
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);
                    sb.Append(")");
                    newcol = false;
                }

                if (!ExecuteNonQuery(sb.ToString(), bConnect)) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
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
        public bool UpdateAction(string AddSQLString, DepartmentExpenses data, bool bConnect = true) {
            StringBuilder sb = new StringBuilder();
            try {
                sb.Append("UPDATE DepartmentExpensesMaster");

                // Every column except EntryDate is overwritten from data, and UpdateDate takes the
                // server's NOW() rather than data.UpdateDate, so the entry timestamp survives
                // updates.
                sb.Append(" SET");
                sb.AppendFormat(" DepartmentCode = {0}", data.DepartmentCode.ToString()); // 部門コード
                sb.AppendFormat(", ExpensesPeriod = {0}", data.ExpensesPeriod.ToString()); // 月度
                sb.AppendFormat(", NameCode = {0}", data.NameCode.ToString());  //人件費コード
                sb.AppendFormat(", NameString = '{0}'", EscapeSql(data.NameString)); // 名称
                sb.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder.ToString()); // 表示順 
                sb.AppendFormat(", EXPENSESRAITO = {0}", data.ExpensesRaito.ToString()); // 人件費率
                sb.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg.ToString());  // 削除フラグ 
                sb.Append(", UpdateDate = NOW()");
                // AddSQLString is the WHERE tail, usually from CreatePrimarykeyString, and needs a
                // leading space; an empty tail updates every row in the table.
                sb.Append(AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect)) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE操作
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true) {
            StringBuilder sb = new StringBuilder();
            try {
                // Rows are removed outright, unlike LogicalDeleteAction which only sets DeleteFlg;
                // an empty AddSQLString deletes every row in the table.
                sb.AppendFormat("{0}{1}", "DELETE FROM DepartmentExpensesMaster", AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 論理的DELETE操作
        /// </summary>
        /// <returns></returns>
        public bool LogicalDeleteAction(int NameCode, bool bConnect = true)
        {
            // The key matches on NameCode alone, so the name is flagged in every department and
            // period.
            string sqlPrimary = string.Format(" Where NameCode = {0}", NameCode);
            
            try
            {
                // The SELECT only checks whether any row matches; when none does, the method
                // returns true without sending the UPDATE.
                List<DataModel.DepartmentExpenses> wrkData = new List<DataModel.DepartmentExpenses>();
                if (SelectAction(sqlPrimary, ref wrkData, bConnect))
                {
                    if (wrkData.Count == 0)
                    {
                        return true;
                    }

                    // Every row matching the key is flagged; its other columns are left as they are.
                    if (!ExecuteNonQuery("UPDATE DepartmentExpensesMaster SET DeleteFlg = 1, UpdateDate = NOW()" + sqlPrimary, bConnect))
                    {
                        // The base class's rollback() is called before returning false.
                        rollback();
                        return false;
                    }
                }
                else
                {
                    // If the SELECT fails, this path returns false.
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                // Only the WHERE tail is logged here, not the whole statement.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sqlPrimary);
                return false;
            }
        }

        /// <summary>
        /// 項目単位のUPDATE操作
        /// </summary>
        /// <param name="DepCode"></param>
        /// <param name="ExpYear"></param>
        /// <param name="NmCode"></param>
        /// <param name="FeildNo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool UpdateFeild(int DepCode, int ExpYear, int NmCode, int FeildNo , object value,bool bConnect = true) {
            StringBuilder sb = new StringBuilder();
            try {
                sb.Append("UPDATE DepartmentExpensesMaster");

                sb.Append(" SET");
                // FeildNo picks the column by its NameColumn ordinal; for example 3 (NameString)
                // with value "abc" gives " SET NameString = 'abc', UpdateDate = NOW() Where ...".
                // The integer columns unbox value with an (int) cast, so it must hold a boxed int:
                // a long or a string throws InvalidCastException, which the catch below logs
                // before returning false.
                switch (FeildNo) {
                    case (int)(IOMDepartmentExpenses.NameColumn.DepartmentCode):
                        sb.AppendFormat(" DepartmentCode = {0}", ((int)value).ToString()); // 部門コード
                        break;
                    case (int)(IOMDepartmentExpenses.NameColumn.ExpensesPeriod):
                        sb.AppendFormat(" ExpensesPeriod = {0}", ((int)value).ToString()); // 月度
                        break;
                    case (int)(IOMDepartmentExpenses.NameColumn.NameCode):
                        sb.AppendFormat(" NameCode = {0}", ((int)value).ToString());  //人件費コード
                        break;
                    case (int)(IOMDepartmentExpenses.NameColumn.NameString):
                        sb.AppendFormat(" NameString = '{0}'", EscapeSql(value.ToString())); // 名称
                        break;
                    case (int)(IOMDepartmentExpenses.NameColumn.DisplayOrder):
                        sb.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString()); // 表示順 
                        break;
                    case (int)(IOMDepartmentExpenses.NameColumn.ExpensesRaito):
                        // value is converted to double here, so a fractional ratio is kept.
                        sb.AppendFormat(" ExpensesRaito = {0}", CommonMotions.cnvDouble(value).ToString()); // 人件費率
                        break;
                    case (int)(IOMDepartmentExpenses.NameColumn.DeleteFlg):
                        sb.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());  // 削除フラグ 
                        break;
                }
                sb.Append(", UpdateDate = NOW()");
                // The key comes from CreatePrimarykeyString, which drops ExpensesPeriod or NmCode
                // when they are 0, so passing 0 widens the change to every period or every name
                // code of the department.
                sb.Append(CreatePrimarykeyString(DepCode,ExpYear,NmCode));

                if (!ExecuteNonQuery(sb.ToString(), bConnect)) {
                    return false;
                }

                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 配列から構造体に変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(Object[] objwrk, ref DepartmentExpenses wrk) {
            try {
                // Each column is read at its NameColumn ordinal and fields are set in the order
                // listed. A failure stops the rest: a NULL column arrives as DBNull, whose
                // ToString() is "", so int.Parse throws FormatException, the error is only logged,
                // and the remaining fields keep their earlier values.
                wrk.DepartmentCode = int.Parse(objwrk[(int)(NameColumn.DepartmentCode)].ToString());       // 部門コード
                wrk.NameCode = int.Parse(objwrk[(int)(NameColumn.NameCode)].ToString());                   // 人件費コード
                wrk.NameString = objwrk[(int)(NameColumn.NameString)].ToString();                          // 名称
                wrk.ExpensesPeriod = int.Parse(objwrk[(int)(NameColumn.ExpensesPeriod)].ToString());       // 月度
                wrk.DisplayOrder = int.Parse(objwrk[(int)(NameColumn.DisplayOrder)].ToString());           // 表示
                wrk.ExpensesRaito = CommonMotions.cnvDouble(objwrk[(int)(NameColumn.ExpensesRaito)]);       // 人件費率
                wrk.DeleteFlg = int.Parse(objwrk[(int)(NameColumn.DeleteFlg)].ToString());                 // 削除フラグ
                // Parses the 'yyyy/MM/dd HH:mm:ss' text produced by DATE_FORMAT in
                // CreateSelectSQL, using DateTime.Parse with the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)(NameColumn.EntryDate)].ToString());             // 登録日付
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)(NameColumn.UpdateDate)].ToString());           // 更新日付
            }
            catch (MySqlException sqlex) {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), sqlex.Message);
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Returns the largest NameCode among the rows the tail selects, e.g. 7 for codes 1, 4 and
        /// 7. IFNULL turns an empty match into 0, and a failed query or a thrown exception also
        /// yields 0, so callers see 0 in all these cases.
        /// </summary>
        public int SelectMaxCategoryHistoryCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();
            int nCount = 0;
            try
            {
                sb.AppendFormat("SELECT IFNULL(MAX(NameCode), 0) FROM DepartmentExpensesMaster{0}", AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect))
                {
                    return nCount;
                }

                foreach (Object[] objwrk in arrayList)
                {
                    // The aggregate returns a single row, so the loop runs once; the empty-text
                    // check maps a NULL result, whose DBNull ToString() is "", to 0.
                    if (objwrk[0].ToString().Equals(""))
                    {
                        nCount = 0;
                    }
                    else
                    {
                        nCount = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }
            return nCount;
        }

        /// <summary>
        /// Builds a WHERE tail with a leading space for appending to the statements above.
        /// DepartmentCode is always compared, even when 0, while a 0 period or name code leaves
        /// that column unfiltered: (5, 0, 12) gives " Where DepartmentCode = 5 And NameCode = 12".
        /// </summary>
        public string CreatePrimarykeyString(int DepartmentCode, int ExpensesPeriod = 0, int NameCode = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendFormat(" Where DepartmentCode = {0}", DepartmentCode);
                if (ExpensesPeriod != 0)
                {
                    sb.AppendFormat(" And ExpensesPeriod = {0}", ExpensesPeriod);
                }
                if (NameCode != 0)
                {
                    sb.AppendFormat(" And NameCode = {0}", NameCode);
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
