/*
 * Reads and writes rows of the PersonInChargeMaster table in MySQL by building SQL text and
 * passing it to ExecuteReader or ExecuteNonQuery from the base class. The order of the ColumnCnt
 * enum is the shared contract between the methods. It fixes the SELECT column list, the INSERT
 * column list, the positions Reader2Struct reads and the field numbers UpdateFeild accepts.
 * Callers add their own WHERE or ORDER BY text through AddSQLString, which must start with a
 * space, and CreatePrimarykeyString builds such text for one PersonCode. Failures are logged and
 * turned into false or 0, except in Reader2Struct, which logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using ProcessManagement.DB.MySql;
using MySql.Data.MySqlClient;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 担当者マスタ　Access層
    /// </summary>
    public class IOMPersonInCharge : MySqlProcess
    {

        // ログ用のオブジェクト
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Every instance uses the connection string held by the DBCommon singleton; the bConnect
        /// argument of each method is passed on to the base class unchanged.
        /// </summary>
        public IOMPersonInCharge()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SQL文字列リテラル用にエスケープする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeValue(string value)
        {
            // A null becomes an empty string, so a null property is stored as '' rather than SQL
            // NULL; every caller wraps the result in single quotes itself.
            if (value == null) return string.Empty;
            // EscapeString backslash-escapes quote and backslash characters, so a value such as
            // it's becomes it\'s and its quote no longer ends the surrounding literal.
            return MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 担当者マスタを取得するSELECT文を作成する
        /// </summary>
        /// <returns>SELECT文（文字列）</returns>
        private string CreateSelectSQL()
        {
            // Columns are emitted in ColumnCnt order, which is the order Reader2Struct later
            // indexes by, so the two must change together.
            var strSQL = new StringBuilder();

            // The keyword has no trailing space because each column below adds its own leading
            // space.
            strSQL.Append("SELECT");
            var firstflg = true;
            var strCol = string.Empty;
            foreach (var vColumn in Enum.GetValues(typeof(ColumnCnt)))
            {
                strCol = vColumn.ToString();
                // The comma goes before every column except the first, giving "SELECT PersonCode,
                // DisplayOrder, ..." with no trailing comma.
                if (!firstflg) strSQL.Append(",");
                // The two timestamp columns are formatted in the database as year/month/day
                // hour:minute:second, so DateTime.Parse in Reader2Struct receives text of a fixed
                // shape.
                if (strCol.Equals("EntryDate") || strCol.Equals("UpdateDate"))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strCol);
                }
                else if (strCol.Equals("StartDate") || strCol.Equals("EndDate"))
                {
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", strCol);
                }
                else
                {
                    strSQL.AppendFormat(" {0}", strCol);
                }

                firstflg = false;
            }

            // No WHERE clause is added here; SelectAction appends the caller's fragment straight
            // after the table name.
            strSQL.Append(" FROM PersonInChargeMaster");
            return strSQL.ToString();
        }

        /// <summary>
        /// 担当者マスタを取得するメソッド
        /// </summary>
        /// <param name="AddSQLString">追加のSQL文</param>
        /// <param name="data">[OUT]担当者マスタ</param>
        /// <param name="bConnect">接続先（false：作業用）</param>
        /// <returns>true:正常　false:異常</returns>
        public bool SelectAction(string AddSQLString, ref List<PersonInChargeMaster> data, bool bConnect = true)
        {
            // Rows are appended to the caller's list without clearing it first, so two calls with
            // the same list accumulate both results.
            var ret = false;
            var strSQL = new StringBuilder();
            // ExecuteReader fills this with one object[] per result row, which the loop below
            // casts back.
            var dataReader = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                // The fragment is concatenated as is and needs its own leading space; " WHERE
                // DeleteFlg = 0 ORDER BY DisplayOrder" yields "... FROM PersonInChargeMaster WHERE
                // DeleteFlg = 0 ORDER BY DisplayOrder".
                strSQL.Append(AddSQLString);

                // A failed read returns false before any row is added, leaving the list as it was.
                if (!ExecuteReader(strSQL.ToString(), ref dataReader, bConnect))
                    return false;

                // SELECT文結果を全て取得する
                foreach (object[] objwrk in dataReader)
                {
                    // Each row gets a new instance, so entries in the list never share one object.
                    var wrk = new PersonInChargeMaster();
                    // Reader2Struct rethrows on an unparsable value; the catch below then returns
                    // false, but rows mapped before the failing one stay in the list.
                    Reader2Struct(objwrk, ref wrk);
                    // A null list throws here as well and also ends in the catch with false.
                    data.Add(wrk);
                }
                ret = true;
            }
            catch (Exception ex)
            {
                // The log line carries the full SQL text, so the appended fragment that failed can
                // be read from it.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return ret;
        }

        /// <summary>
        /// 担当者マスタを取得するメソッド
        /// </summary>
        /// <param name="AddSQLString">追加のSQL文</param>
        /// <param name="data">[OUT]担当者マスタ</param>
        /// <param name="bConnect">接続先（false：作業用）</param>
        /// <returns>true:正常　false:異常</returns>
        public bool SelectAction(string AddSQLString, ref PersonInChargeMaster data, bool bConnect = true)
        {
            // Fills one record from the first row only; further rows are ignored, so an ORDER BY
            // in the fragment decides which row is used when several match.
            var ret = false;
            var strSQL = new StringBuilder();
            var dataReader = new ArrayList();

            try
            {
                strSQL.Append(CreateSelectSQL());
                strSQL.Append(AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref dataReader, bConnect))
                    return false;
                // With no matching row the method returns false and data keeps whatever it held,
                // so the return value alone does not tell "not found" apart from a database
                // failure.
                if (dataReader.Count == 0)
                    return false;

                var objwrk = (object[])dataReader[0];
                // Values are written into the caller's record in place through ref.
                Reader2Struct(objwrk, ref data);

                ret = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return ret;
        }

        /// <summary>
        /// 担当者マスタを挿入するメソッド
        /// </summary>
        /// <param name="work">担当者マスタ</param>
        /// <param name="bConnect">接続先（false：作業用）</param>
        /// <returns>false:失敗 true:成功</returns>
        public bool InsertAction(PersonInChargeMaster work, bool bConnect = true)
        {
            // Builds one INSERT naming every ColumnCnt column and supplying all 37 values in the
            // same order; a value added or removed without the matching enum member shifts every
            // later column.
            var strSQL = new StringBuilder();

            try
            {
                strSQL.Append("INSERT INTO PersonInChargeMaster");
                strSQL.Append(" (");
                var firstflg = true;
                // Same column list as CreateSelectSQL, joined by ", " and without any date
                // formatting.
                foreach (var vColumn in Enum.GetValues(typeof(ColumnCnt))) { if (!firstflg) strSQL.Append(", "); strSQL.Append(vColumn.ToString()); firstflg = false; }
                strSQL.Append(") VALUES (");
                // Numeric fields are written unquoted through their ToString under the current
                // culture; text fields are escaped and single-quoted.
                strSQL.AppendFormat("  {0}", work.PersonCode);
                strSQL.AppendFormat(", {0}", work.DisplayOrder);
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.PersonName));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.PersonNameKana));
                strSQL.AppendFormat(", {0}", work.Sex);
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.BloodType));

                // ToShortDateString follows the current culture, and STR_TO_DATE parses it only
                // when that text is year/month/day separated by slashes.
                strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", work.Birthday.ToShortDateString());
              
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.ZipCode));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.Address1));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.Address2));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.Address3));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.PhoneNumber));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.EmgPhoneNumber));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.EmgContact)); 
                strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", work.StartDate.ToShortDateString());
                
                strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", work.EndDate.ToShortDateString());
                
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.PassWord));
                strSQL.AppendFormat(", {0}", work.SecurityManagement);
                strSQL.AppendFormat(", {0}", work.SecCode);
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.MsgBackColor));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.DisplayString));
                strSQL.AppendFormat(", {0}", work.DepartmentCode);
                strSQL.AppendFormat(", {0}", work.MonthlySalary);
                strSQL.AppendFormat(", {0}", work.YearSalary);
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.Qualification));
                strSQL.AppendFormat(", '{0}'", EscapeValue(work.SealPrintName));
                strSQL.AppendFormat(", {0}", work.EmployeeClassFlg);
                strSQL.AppendFormat(", {0}", work.LedgerFlg);
                strSQL.AppendFormat(", {0}", work.CommutingDistance);
                strSQL.AppendFormat(", {0}", work.CommuteCosts);
                strSQL.AppendFormat(", {0}", work.PaidVacationDays);
                strSQL.AppendFormat(", {0}", work.PaidVacationDaysPrev); // 前年度からの有給付与分
                strSQL.AppendFormat(", {0}", work.WorkingCode);
                strSQL.AppendFormat(", {0}", work.PaidDayOffFlg);
                strSQL.AppendFormat(", {0}", work.DeleteFlg);

                // EntryDate and UpdateDate come from the record itself in full date-time form,
                // unlike UpdateAction, which takes UpdateDate from the server clock.
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                strSQL.Append(")");

                // A false result from ExecuteNonQuery is passed on; exceptions raised while
                // building the text end in the catch below.
                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends all records as a single multi-row INSERT statement, one tuple per record, with the
        /// same column order and value formatting as the single-record overload.
        /// </summary>
        public bool InsertAction(List<PersonInChargeMaster> data, bool bConnect = true)
        {
            var strSQL = new StringBuilder();

            try
            {
                var firstflg = true;
                strSQL.Append("INSERT INTO PersonInChargeMaster");
                strSQL.Append(" (");
                foreach (var vColumn in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!firstflg) strSQL.Append(", ");
                    strSQL.Append(vColumn.ToString());
                    firstflg = false;
                }
                // With an empty list nothing follows "VALUES", which is not a valid statement.
                strSQL.Append(") VALUES");

                // A separate flag from firstflg: it places commas between row tuples, so two
                // records give "VALUES (  1, ...), (  2, ...)".
                var frstflg = true;
                foreach (PersonInChargeMaster work in data)
                {
                    if (frstflg)
                        strSQL.Append(" (");
                    else
                        strSQL.Append(", (");

                    // The value lines repeat the single-record InsertAction one for one; both
                    // overloads must be edited together to keep the column order.
                    strSQL.AppendFormat("  {0}", work.PersonCode);
                    strSQL.AppendFormat(", {0}", work.DisplayOrder);
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.PersonName));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.PersonNameKana));
                    strSQL.AppendFormat(", {0}", work.Sex);
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.BloodType));
                    strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", work.Birthday.ToShortDateString());
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.ZipCode));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.Address1));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.Address2));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.Address3));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.PhoneNumber));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.EmgPhoneNumber));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.EmgContact));
                    strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", work.StartDate.ToShortDateString());
                    strSQL.AppendFormat(", STR_TO_DATE('{0}' ,'%Y/%m/%d')", work.EndDate.ToShortDateString());
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.PassWord));
                    strSQL.AppendFormat(", {0}", work.SecurityManagement);
                    strSQL.AppendFormat(", {0}", work.SecCode);
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.MsgBackColor));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.DisplayString));
                    strSQL.AppendFormat(", {0}", work.DepartmentCode);
                    strSQL.AppendFormat(", {0}", work.MonthlySalary);
                    strSQL.AppendFormat(", {0}", work.YearSalary);
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.Qualification));
                    strSQL.AppendFormat(", '{0}'", EscapeValue(work.SealPrintName));
                    strSQL.AppendFormat(", {0}", work.EmployeeClassFlg);
                    strSQL.AppendFormat(", {0}", work.LedgerFlg);
                    strSQL.AppendFormat(", {0}", work.CommutingDistance);
                    strSQL.AppendFormat(", {0}", work.CommuteCosts);
                    strSQL.AppendFormat(", {0}", work.PaidVacationDays);
                    strSQL.AppendFormat(", {0}", work.PaidVacationDaysPrev); // 前年度からの有給付与分
                    strSQL.AppendFormat(", {0}", work.WorkingCode);
                    strSQL.AppendFormat(", {0}", work.PaidDayOffFlg);
                    strSQL.AppendFormat(", {0}", work.DeleteFlg);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    strSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    strSQL.Append(")");
                    frstflg = false;
                }

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;

            }
        }

        /// <summary>
        /// 担当者マスタを更新するメソッド
        /// </summary>
        /// <param name="AddSQLString">追加のSQL文　更新（主に更新条件）</param>
        /// <param name="data">担当者マスタ</param>
        /// <param name="bConnect">接続先（false：作業用）</param>
        /// <returns>false:失敗 true:成功</returns>
        public bool UpdateAction(string AddSQLString, PersonInChargeMaster data, bool bConnect = true)
        {
            // Rewrites every column except EntryDate from data, including PersonCode itself, so
            // the WHERE text in AddSQLString decides which rows change.
            var strSQL = new StringBuilder();

            try
            {
                // No WHERE clause of its own; the condition comes only from AddSQLString appended
                // after the SET list.
                strSQL.Append("UPDATE PersonInChargeMaster");
                strSQL.Append(" SET");
                strSQL.AppendFormat("  PersonCode = {0}", data.PersonCode);
                strSQL.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder);
                strSQL.AppendFormat(", PersonName = '{0}'", EscapeValue(data.PersonName));
                strSQL.AppendFormat(", PersonNameKana = '{0}'", EscapeValue(data.PersonNameKana));
                strSQL.AppendFormat(", Sex = {0}", data.Sex);
                strSQL.AppendFormat(", BloodType = '{0}'", EscapeValue(data.BloodType));
                // Dates go through ToShortDateString and STR_TO_DATE as in InsertAction, so the
                // same culture requirement applies.
                strSQL.AppendFormat(", Birthday = STR_TO_DATE('{0}' ,'%Y/%m/%d')", data.Birthday.ToShortDateString());
                strSQL.AppendFormat(", ZipCode = '{0}'", EscapeValue(data.ZipCode));
                strSQL.AppendFormat(", Address1 = '{0}'", EscapeValue(data.Address1));
                strSQL.AppendFormat(", Address2 = '{0}'", EscapeValue(data.Address2));
                strSQL.AppendFormat(", Address3 = '{0}'", EscapeValue(data.Address3));
                strSQL.AppendFormat(", PhoneNumber = '{0}'", EscapeValue(data.PhoneNumber));
                strSQL.AppendFormat(", EmgPhoneNumber = '{0}'", EscapeValue(data.EmgPhoneNumber));
                strSQL.AppendFormat(", EmgContact = '{0}'", EscapeValue(data.EmgContact));
                strSQL.AppendFormat(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                strSQL.AppendFormat(", EndDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.EndDate.ToShortDateString());
                strSQL.AppendFormat(", PassWord = '{0}'", EscapeValue(data.PassWord));
                strSQL.AppendFormat(", SecurityManagement = {0}", data.SecurityManagement);
                strSQL.AppendFormat(", SecCode = {0}", data.SecCode);                
                strSQL.AppendFormat(", MsgBackColor = '{0}'", EscapeValue(data.MsgBackColor));
                strSQL.AppendFormat(", DisplayString = '{0}'", EscapeValue(data.DisplayString));
                strSQL.AppendFormat(", DepartmentCode = {0}", data.DepartmentCode);
                strSQL.AppendFormat(", MonthlySalary = {0}", data.MonthlySalary);
                strSQL.AppendFormat(", YearSalary = {0}", data.YearSalary);
                strSQL.AppendFormat(", Qualification = '{0}'", EscapeValue(data.Qualification));
                strSQL.AppendFormat(", SealPrintName = '{0}'", EscapeValue(data.SealPrintName));
                strSQL.AppendFormat(", EmployeeClassFlg = {0}", data.EmployeeClassFlg);
                strSQL.AppendFormat(", LedgerFlg = {0}", data.LedgerFlg);
                strSQL.AppendFormat(", CommutingDistance = {0}", data.CommutingDistance);
                strSQL.AppendFormat(", CommuteCosts = {0}", data.CommuteCosts);
                strSQL.AppendFormat(", PaidVacationDays = {0}", data.PaidVacationDays);
                strSQL.AppendFormat(", PaidVacationDaysPrev = {0}", data.PaidVacationDaysPrev); // 前年度からの有給付与分
                strSQL.AppendFormat(", WorkingCode = {0}", data.WorkingCode);
                strSQL.AppendFormat(", PaidDayOffFlg = {0}", data.PaidDayOffFlg);
                strSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
                // UpdateDate comes from the database clock via NOW(), so data.UpdateDate is never
                // used here.
                strSQL.Append(", UpdateDate = NOW()");
                
                // Appended after the SET list with no separator; CreatePrimarykeyString(5)
                // supplies " Where PersonCode = 5". An empty fragment applies the same values to
                // every row.
                strSQL.Append(AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 担当者マスタを削除するメソッド
        /// </summary>
        /// <param name="AddSQLString">追加のSQL文　削除（主に削除条件）</param>
        /// <param name="bConnect">接続先（false：作業用）</param>
        /// <returns>false:失敗 true:成功</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            var strSQL = new StringBuilder();

            try
            {
                // The fragment is appended directly: " Where PersonCode = 5" deletes one row,
                // while an empty string deletes every row of the table.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM PersonInChargeMaster", AddSQLString);

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 担当者マスタを更新するメソッド
        /// </summary>
        /// <param name="PersonCode">主キー</param>
        /// <param name="FeildNo">更新フィールドNo</param>
        /// <param name="value">更新値</param>
        /// <param name="bConnect">接続先（false：作業用）</param>
        /// <returns>false:失敗 true:成功</returns>
        public bool UpdateFeild(int PersonCode, int FeildNo, object value, bool bConnect = true)
        {
            // Changes one column of one row, selected by its ColumnCnt number, and stamps
            // UpdateDate; UpdateFeild(5, (int)ColumnCnt.DisplayOrder, 3) sends "UPDATE
            // PersonInChargeMaster SET DisplayOrder = 3, UpdateDate = NOW() Where PersonCode = 5".
            var strSQL = new StringBuilder();

            try
            {
                // SET is followed by one assignment from the switch below, then the UpdateDate
                // stamp.
                strSQL.Append("UPDATE PersonInChargeMaster");
                strSQL.Append(" SET");

                // The casts unbox, so value must be boxed as exactly the column's type: int for
                // codes and flags, double for the salaries and CommutingDistance, decimal for the
                // vacation days, DateTime for dates. A boxed long or a null throws, and the method
                // returns false.
                switch (FeildNo)
                {
                    case (int)ColumnCnt.PersonCode:
                        // Changing the key works because the WHERE clause uses the PersonCode
                        // argument: with old code 5 and value 7 the text is "SET PersonCode = 7,
                        // ... Where PersonCode = 5".
                        strSQL.AppendFormat(" PersonCode = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.DisplayOrder:
                        strSQL.AppendFormat(" DisplayOrder = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.PersonName:
                        // Text values go through ToString before escaping, so a null value throws
                        // before EscapeValue sees it.
                        strSQL.AppendFormat(" PersonName = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.PersonNameKana:
                        strSQL.AppendFormat(" PersonNameKana = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.Sex:
                        strSQL.AppendFormat(" Sex = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.BloodType:
                        strSQL.AppendFormat(" BloodType = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.Birthday:
                        // A DateTime must be passed boxed; a date string throws
                        // InvalidCastException instead of being parsed.
                        strSQL.AppendFormat(" Birthday = STR_TO_DATE('{0}' ,'%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)ColumnCnt.ZipCode:
                        strSQL.AppendFormat(" ZipCode = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.Address1:
                        strSQL.AppendFormat(" Address1 = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.Address2:
                        strSQL.AppendFormat(" Address2 = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.Address3:
                        strSQL.AppendFormat(" Address3 = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.PhoneNumber:
                        strSQL.AppendFormat(" PhoneNumber = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.EmgPhoneNumber:
                        strSQL.AppendFormat(" EmgPhoneNumber = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.EmgContact:
                        strSQL.AppendFormat(" EmgContact = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.StartDate:
                        strSQL.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)ColumnCnt.EndDate:
                        strSQL.AppendFormat(" EndDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)ColumnCnt.PassWord:
                        strSQL.AppendFormat(" PassWord = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.SecurityManagement:
                        strSQL.AppendFormat(" SecurityManagement = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.SecCode:
                        strSQL.AppendFormat(" SecCode = {0}", ((int)value));
                        break;                    
                    case (int)ColumnCnt.MsgBackColor:
                        strSQL.AppendFormat(" MsgBackColor = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.DisplayString:
                        strSQL.AppendFormat(" DisplayString = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.DepartmentCode:
                        strSQL.AppendFormat(" DepartmentCode = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.MonthlySalary:
                        strSQL.AppendFormat(" MonthlySalary = {0}", ((double)value));
                        break;
                    case (int)ColumnCnt.YearSalary:
                        strSQL.AppendFormat(" YearSalary = {0}", ((double)value));
                        break;
                    case (int)ColumnCnt.Qualification:
                        strSQL.AppendFormat(" Qualification = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.SealPrintName:
                        strSQL.AppendFormat(" SealPrintName = '{0}'", EscapeValue(value.ToString()));
                        break;
                    case (int)ColumnCnt.EmployeeClassFlg:
                        strSQL.AppendFormat(" EmployeeClassFlg = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.LedgerFlg:
                        strSQL.AppendFormat(" LedgerFlg = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.CommutingDistance:
                        strSQL.AppendFormat(" CommutingDistance = {0}", ((double)value));
                        break;
                    case (int)ColumnCnt.CommuteCosts:
                        strSQL.AppendFormat(" CommuteCosts = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.PaidVacationDays:
                        // The vacation-day columns expect a boxed decimal, so a boxed double such
                        // as 1.5 throws InvalidCastException.
                        strSQL.AppendFormat(" PaidVacationDays = {0}", ((decimal)value));
                        break;
                    case (int)ColumnCnt.PaidVacationDaysPrev:
                        strSQL.AppendFormat(" PaidVacationDaysPrev = {0}", ((decimal)value));
                        break;
                    case (int)ColumnCnt.WorkingCode:
                        strSQL.AppendFormat(" WorkingCode = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.PaidDayOffFlg:
                        strSQL.AppendFormat(" PaidDayOffFlg = {0}", ((int)value));
                        break;
                    case (int)ColumnCnt.DeleteFlg:
                        strSQL.AppendFormat(" DeleteFlg = {0}", ((int)value));
                        break;
                }

                // EntryDate, UpdateDate and any number outside the enum have no case, so nothing
                // is written after SET and the text reads "SET, UpdateDate = NOW()", which MySQL
                // rejects.
                strSQL.Append(", UpdateDate = NOW()");

                // Targets exactly one PersonCode; the number of rows changed is not checked here.
                strSQL.Append(CreatePrimarykeyString(PersonCode));

                if (!ExecuteNonQuery(strSQL.ToString(), bConnect))
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// リーダーから構造体へデータを移すメソッド
        /// </summary>
        /// <param name="objwrk">SELECT文で取得したデータ</param>
        /// <param name="wrk">[OUT]担当者マスタ</param>
        public void Reader2Struct(object[] objwrk, ref PersonInChargeMaster wrk)
        {
            // Reads fields by position using ColumnCnt ordinals, so objwrk must follow
            // CreateSelectSQL's column order; text columns take ToString as is.
            try
            {
                // int.Parse on ToString throws FormatException for a NULL column, because DBNull's
                // text is empty; the general catch below logs this and rethrows.
                wrk.PersonCode = int.Parse(objwrk[(int)ColumnCnt.PersonCode].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[(int)ColumnCnt.DisplayOrder].ToString());
                wrk.PersonName = objwrk[(int)ColumnCnt.PersonName].ToString();
                wrk.PersonNameKana = objwrk[(int)ColumnCnt.PersonNameKana].ToString();
                wrk.Sex = int.Parse(objwrk[(int)ColumnCnt.Sex].ToString());
                wrk.BloodType = objwrk[(int)ColumnCnt.BloodType].ToString();
                // Birthday is selected unformatted, so this parse depends on the column value's
                // own ToString being readable by DateTime.Parse in the current culture.
                wrk.Birthday = DateTime.Parse(objwrk[(int)ColumnCnt.Birthday].ToString());
                wrk.ZipCode = objwrk[(int)ColumnCnt.ZipCode].ToString();
                wrk.Address1 = objwrk[(int)ColumnCnt.Address1].ToString();
                wrk.Address2 = objwrk[(int)ColumnCnt.Address2].ToString();
                wrk.Address3 = objwrk[(int)ColumnCnt.Address3].ToString();
                wrk.PhoneNumber = objwrk[(int)ColumnCnt.PhoneNumber].ToString();
                wrk.EmgPhoneNumber = objwrk[(int)ColumnCnt.EmgPhoneNumber].ToString();
                wrk.EmgContact = objwrk[(int)ColumnCnt.EmgContact].ToString();

                // StartDate arrives as year/month/day text from DATE_FORMAT and is parsed back
                // into a DateTime at midnight.
                wrk.StartDate = DateTime.Parse(objwrk[(int)ColumnCnt.StartDate].ToString());
               
                wrk.EndDate = DateTime.Parse(objwrk[(int)ColumnCnt.EndDate].ToString());
                
                wrk.PassWord = objwrk[(int)ColumnCnt.PassWord].ToString();
                wrk.SecurityManagement = int.Parse(objwrk[(int)ColumnCnt.SecurityManagement].ToString());
                wrk.SecCode = int.Parse(objwrk[(int)ColumnCnt.SecCode].ToString());               
                wrk.MsgBackColor = objwrk[(int)ColumnCnt.MsgBackColor].ToString();
                wrk.DisplayString = objwrk[(int)ColumnCnt.DisplayString].ToString();
                wrk.DepartmentCode = int.Parse(objwrk[(int)ColumnCnt.DepartmentCode].ToString());
                // The salaries use CommonMotions.cnvDouble, unlike the other numeric fields, which
                // use Parse methods directly.
                wrk.MonthlySalary = CommonMotions.cnvDouble(objwrk[(int)ColumnCnt.MonthlySalary]);
                wrk.YearSalary = CommonMotions.cnvDouble(objwrk[(int)ColumnCnt.YearSalary]);
                wrk.Qualification = objwrk[(int)ColumnCnt.Qualification].ToString();
                wrk.SealPrintName = objwrk[(int)ColumnCnt.SealPrintName].ToString();
                wrk.EmployeeClassFlg = int.Parse(objwrk[(int)ColumnCnt.EmployeeClassFlg].ToString());
                wrk.LedgerFlg = int.Parse(objwrk[(int)ColumnCnt.LedgerFlg].ToString());
                // CommutingDistance and the vacation-day fields are parsed as double and decimal,
                // so fractional values are kept rather than cut to whole numbers.
                wrk.CommutingDistance = double.Parse(objwrk[(int)ColumnCnt.CommutingDistance].ToString());
                wrk.CommuteCosts = int.Parse(objwrk[(int)ColumnCnt.CommuteCosts].ToString());
                wrk.PaidVacationDays = decimal.Parse(objwrk[(int)ColumnCnt.PaidVacationDays].ToString());
                wrk.PaidVacationDaysPrev = decimal.Parse(objwrk[(int)ColumnCnt.PaidVacationDaysPrev].ToString());
                wrk.WorkingCode = int.Parse(objwrk[(int)ColumnCnt.WorkingCode].ToString());
                wrk.PaidDayOffFlg = int.Parse(objwrk[(int)ColumnCnt.PaidDayOffFlg].ToString());
                wrk.DeleteFlg = int.Parse(objwrk[(int)ColumnCnt.DeleteFlg].ToString());

                // EntryDate and UpdateDate parse the full date-time text produced by DATE_FORMAT
                // in CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)ColumnCnt.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)ColumnCnt.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // The MySqlException handler has to come before the general one, since C# requires
                // a catch for a derived type to precede its base; both log, then rethrow with
                // throw, which keeps the original stack trace.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                // In SelectAction the rethrown exception is caught again, logged a second time,
                // and turned into false.
                throw;
            }
        }

        /// <summary>
        /// 担当者マスタをクリアするメソッド
        /// </summary>
        /// <param name="wrk">[OUT]担当者マスタ</param>
        public void ClearStruct(ref PersonInChargeMaster wrk)
        {
            // Resets every field to zero, an empty string or DateTime.MinValue, giving a blank
            // record; it does not touch the database.
            wrk.PersonCode = 0;
            wrk.DisplayOrder = 0;
            wrk.PersonName = string.Empty;
            wrk.PersonNameKana = string.Empty;
            wrk.Sex = 0;
            wrk.BloodType = string.Empty;
            // DateTime.MinValue stands for an unset date here; it is not turned into NULL if such
            // a record is later written.
            wrk.Birthday = DateTime.MinValue;
            wrk.ZipCode = string.Empty;
            wrk.Address1 = string.Empty;
            wrk.Address2 = string.Empty;
            wrk.Address3 = string.Empty;
            wrk.PhoneNumber = string.Empty;
            wrk.EmgPhoneNumber = string.Empty;
            wrk.EmgContact = string.Empty;
            wrk.StartDate = DateTime.MinValue;
            wrk.EndDate = DateTime.MinValue;
            wrk.PassWord = string.Empty;
            wrk.SecurityManagement = 0;
            wrk.SecCode = 0;            
            wrk.MsgBackColor = string.Empty;
            wrk.DisplayString = string.Empty;
            wrk.DepartmentCode = 0;
            wrk.MonthlySalary = 0;
            wrk.YearSalary = 0;
            wrk.Qualification = string.Empty;
            wrk.SealPrintName = string.Empty;
            wrk.EmployeeClassFlg = 0;
            wrk.LedgerFlg = 0;
            wrk.CommutingDistance = 0;
            wrk.CommuteCosts = 0;
            wrk.PaidVacationDays = 0;
            wrk.PaidVacationDaysPrev = 0; // 前年度からの有給付与分
            wrk.WorkingCode = 0;
            wrk.PaidDayOffFlg = 0;
            wrk.DeleteFlg = 0;
            // EntryDate and UpdateDate are cleared too, and InsertAction writes whatever these
            // fields hold.
            wrk.EntryDate = DateTime.MinValue;
            wrk.UpdateDate = DateTime.MinValue;
        }
        
        /// <summary>
        /// 単独帳簿有無（LedgerFlg）
        /// </summary>
        public enum LedgerFlags : int
        {
            /// <summary>
            /// Values stored in the LedgerFlg column, which the write methods send as plain
            /// integers.
            /// </summary>
            NotUse = 0,
            Use = 1,
        }

        /// <summary>
        /// CommonMotions.CreateMan2DepInfoSQLの取得列
        /// </summary>
        public enum GetData2 : int
        {
            /// <summary>
            /// Positions of the four columns in rows returned by the SQL from
            /// CommonMotions.CreateMan2DepInfoSQL, starting at 0 for PersonCode.
            /// </summary>
            PersonCode = 0,
            PersonName,
            DepartmentCode,
            DepartmentName,
        }

        /// <summary>
        /// 担当者マスタのColunm数
        /// </summary>
        public enum ColumnCnt : int
        {
            /// <summary>
            /// Ordinals start at 0 and run to 36 without gaps; inserting a member in the middle
            /// shifts every later index used by Reader2Struct and UpdateFeild, and the hand-written
            /// VALUES and SET lists must be updated to match.
            /// </summary>
            PersonCode = 0,         // 担当者コード
            DisplayOrder,           // 表示順
            PersonName,             // 名前
            PersonNameKana,         // 名前カナ
            Sex,                    // 性別
            BloodType,              // 血液型
            Birthday,               // 生年月日
            ZipCode,                // 郵便番号
            Address1,               // 住所１
            Address2,               // 住所２
            Address3,               // 住所３
            PhoneNumber,            // 電話番号
            EmgPhoneNumber,         // 緊急時連絡先１
            EmgContact,             // 緊急時連絡先２
            StartDate,              // 開始日
            EndDate,                // 終了日
            PassWord,               // パスワード
            SecurityManagement,
            SecCode,
            MsgBackColor,           // 文言色
            DisplayString,          // 表示文言
            DepartmentCode,         // 所属
            MonthlySalary,          // 月間給与
            YearSalary,             // 年収
            Qualification,          // 所有資格
            SealPrintName,          // 印鑑印刷名称
            EmployeeClassFlg,       // 雇用形態
            LedgerFlg,              // 有給管理台帳利用可否フラグ
            CommutingDistance,      // 通勤距離
            CommuteCosts,           // 交通費
            PaidVacationDays,       // 有給休暇付与日数
            PaidVacationDaysPrev,   // 前年度からの有給付与分
            WorkingCode,
            PaidDayOffFlg,          // 有給休日取得可否フラグ
            DeleteFlg,              // 削除フラグ
            EntryDate,              // 登録日
            UpdateDate              // 更新日
        }

        /// <summary>
        /// 担当者マスタの最大値を取得するメソッド
        /// </summary>
        /// <param name="AddSQLString">追加のSQL文</param>
        public int SelectMaxPersonCodeCount(string AddSQLString, bool bConnect = true)
        {
            // IFNULL turns the NULL of an empty table into 0, so codes 3, 8 and 12 give 12 and no
            // rows give 0; a failed query also returns 0.
            var strSQL = new StringBuilder();
            var dataReader = new ArrayList();
            var max = 0;

            try
            {
                // An aggregate with no GROUP BY yields one row, so the loop below reads a single
                // value; AddSQLString goes right after the table name and needs a leading space,
                // such as " WHERE DeleteFlg = 0".
                strSQL.AppendFormat("SELECT IFNULL(MAX(PersonCode), 0) FROM PersonInChargeMaster{0}", AddSQLString);

                // On a failed read the initial 0 is returned unchanged.
                if (!ExecuteReader(strSQL.ToString(), ref dataReader, bConnect))
                    return max;

                // SELECT文結果を全て取得する
                foreach (object[] objwrk in dataReader)
                {
                    // データ移行
                    if (objwrk[0].ToString().Equals("null"))
                        max = 0;
                    else
                        max = CommonMotions.cnvInt(objwrk[0].ToString());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the SQL text and fall through to return the current
                // value of max.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return max;
        }

        /// <summary>
        /// 担当者マスタの最大値を取得するメソッド
        /// </summary>
        /// <param name="AddSQLString">追加のSQL文</param>
        public int SelectMaxDisplayCount(string AddSQLString, bool bConnect = true)
        {
            // Follows the same steps as SelectMaxPersonCodeCount but over DisplayOrder; display
            // orders 1, 2 and 5 give 5, and no rows or any failure give 0.
            var strSQL = new StringBuilder();
            var dataReader = new ArrayList();
            var max = 0;

            try
            {
                // The value is converted by CommonMotions.cnvInt after the text "null" is mapped
                // to 0, as in the PersonCode variant.
                strSQL.AppendFormat("SELECT IFNULL(MAX(DisplayOrder), 0) FROM PersonInChargeMaster{0}", AddSQLString);

                if (!ExecuteReader(strSQL.ToString(), ref dataReader, bConnect))
                    return max;

                // SELECT文結果を全て取得する
                foreach (object[] objwrk in dataReader)
                {
                    // データ移行
                    if (objwrk[0].ToString().Equals("null"))
                        max = 0;
                    else
                        max = CommonMotions.cnvInt(objwrk[0].ToString());
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, strSQL.ToString());
            }

            return max;
        }

        /// <summary>
        /// プライマリキー文を生成するメソッド
        /// </summary>
        /// <param name="PersonCode">担当者ＣＤ</param>
        /// <returns>プライマリキー文</returns>
        public string CreatePrimarykeyString(
            int PersonCode
            )
        {
            // For 12 this returns " Where PersonCode = 12", whose leading space lets UpdateFeild
            // and callers append it straight after a statement.
            var pkval = new StringBuilder();
            try
            {
                // An int formats as digits with at most a minus sign, so no quoting or escaping is
                // needed.
                pkval.AppendFormat(" Where PersonCode = {0}", PersonCode);

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, pkval.ToString());
            }
            return pkval.ToString();

        }

    }
}
