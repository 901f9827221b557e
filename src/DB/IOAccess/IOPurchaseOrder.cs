/*
 * Maps the PurchaseOrder table to and from PurchaseOrder objects by building MySQL statements as
 * text and running them through the inherited ExecuteReader and ExecuteNonQuery. The TableColumn
 * enum is the shared backbone: its member order fixes the column list of every SELECT and INSERT,
 * the array indexes Reader2Struct reads, and the field numbers UpdateFeild accepts. Select, update
 * and delete calls take a caller-written SQL tail (a WHERE clause, for instance) that is appended
 * directly to the built statement, and CreatePrimarykeyString produces such a tail from the key
 * values. Every public operation catches its own exceptions, logs them with the SQL built so far,
 * and reports failure as false or a default value rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ProcessManagement.DB.MySql;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;

using log4net;
using System.Reflection;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Inherits ExecuteReader and ExecuteNonQuery from MySqlProcess; the constructor hands the base
    /// class the connection string held by DBCommon.Instance, so each instance talks to that one
    /// database.
    /// </summary>
    public class IOPurchaseOrder : MySqlProcess
    {
		#region　ログ
        /// <summary>
        /// One logger shared by all instances, named after this class, used by every catch block to
        /// record the message together with the partial SQL text.
        /// </summary>
        private static readonly ILog logger
            = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOPurchaseOrder()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

		#region 列挙型

		/// <summary>
		/// テーブルコラム
		/// </summary>
		public enum TableColumn
		{
			/// <summary>
			/// The numeric values double as positions: CreateSelectSQL and InsertAction list
			/// columns in this order, Reader2Struct reads objwrk[0] through objwrk[33] by these
			/// same numbers, and UpdateFeild compares its FeildNo against them, so inserting or
			/// reordering a member shifts all three at once.
			/// </summary>
			ConstructionCode = 0,
			SeqNo = 1,
			CompanyCode = 2,
			CreateDate = 3,
			OrderPrice = 4,
			LastRowStringDate = 5,
			OrderSheetType = 6,
			PaymentTerms = 7,
			CashRatio = 8,
			BillPeriod = 9,
			PrePayments = 10,
			PrePaymentsDays = 11,
			PrePaymentsPrice = 12,
			PartialPayment = 13,
			PartialPaymentMounth = 14,
			PartialPaymentDay1 = 15,
			PartialPaymentDay2 = 16,
			PartialPaymentPrice = 17,
			CompletionPayment = 18,
			CompletionPaymentDays = 19,
			CompletionPaymentPrice = 20,
			LeadEngineerCode = 21,
			LeadEngineerName = 22,
			SafetyOfficerCode = 23,
			SafetyOfficerName = 24,
			WorkersCount = 25,
			PrintoutDate = 26,
			RePrintFlag = 27,
			OrderDate = 28,
			OrderStatus = 29,
			OrderStDate = 30,
			OrderEdDate = 31,
			EntryDate = 32,
			UpdateDate = 33,
		}
		#endregion

		#region CreateSelectSQL
		/// <summary>
        /// テーブルからデータを取得するＳＱＬを作成する
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // Builds "SELECT col, col, ... FROM PurchaseOrder" with no WHERE clause; the select
            // methods append the caller's tail after it.
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");

            // bSep is true only before the first column, so the comma goes between names and never
            // before the first one.
            bool bSep = true;
            string col = string.Empty;
            // Enum.GetValues returns members sorted by their numeric value, which keeps the
            // selected column order equal to the indexes Reader2Struct expects.
            foreach (TableColumn val in System.Enum.GetValues(typeof(TableColumn)))
            {
                // The member name is used as the column name, so each enum member must be spelled
                // exactly like its table column.
                col = val.ToString();

                if (!bSep)
                {
                    sb.Append(",");
                }

                // 日付項目の場合、変換する
                if (col.Equals("EntryDate") || col.Equals("UpdateDate"))
                {
                    // The two timestamp columns come back as text with time of day, for example
                    // "year/month/day 13:05:09", which Reader2Struct then turns back into DateTime
                    // with DateTime.Parse.
                    sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", col);
                }
                else if (col.Equals("CreateDate") || col.Equals("LastRowStringDate") || col.Equals("PrintoutDate") || col.Equals("OrderDate"))
                {
                    // These four date columns are returned as text without a time part;
                    // OrderStDate and OrderEdDate are not in this list and come back as whatever
                    // value the driver produces for them.
                    sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", col);
                }
                else
                {
                    // Every other column is selected as is, with a leading space to separate it
                    // from the keyword or comma before it.
                    sb.AppendFormat(" {0}", col);
                }

                bSep = false;
            }
            // The string ends right after the table name, so a tail such as " Where
            // ConstructionCode = 5" needs its own leading space.
            sb.Append(" FROM PurchaseOrder");

            return sb.ToString();
        }
		#endregion

		/// <summary>
        /// テーブルからデータを取得する
        /// </summary>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<PurchaseOrder> data, bool bConnect = true)
        {
            #region SQL文の作成

            // status is filled by ExecuteReader with one object[] per result row, each array
            // ordered like TableColumn.
            StringBuilder sb = new StringBuilder();
            ArrayList status = new ArrayList();

            try
            {
                // ＳＥＬＥＣＴ文を作成
                sb.Append(CreateSelectSQL());

                // ＳＥＬＥＣＴ文の続きを作成
                sb.Append(AddSQLString);

                #endregion

                // The caller's tail is appended without any separator, so it must start with a
                // space; an empty tail selects every row of the table.
                if (!ExecuteReader(sb.ToString(), ref status, bConnect))
                {
                    // エラーの場合
                    return false;
                }
                else
                {
                    // 取得したデータを読み込む
                    foreach (object[] objwrk in status)
                    {
                        // A fresh PurchaseOrder per row keeps rows from sharing one object; each
                        // is appended to data, so any items already in the list are kept and zero
                        // rows still returns true.
                        PurchaseOrder usrwrk = new PurchaseOrder();

                        // Reader2Struct logs and swallows its own parse errors, so a row that
                        // fails to convert is still added, holding whatever fields were set before
                        // the failure.
                        Reader2Struct(objwrk, ref usrwrk);

                        // 構造体にセット
                        data.Add(usrwrk);
                    }
                }

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                // Logs the method name, the exception message and the SQL text built up to the
                // failure, then reports false like a reader error.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// テーブルからデータを取得する
        /// </summary>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref PurchaseOrder data, bool bConnect = true)
        {
            #region SQL文の作成

            // Same query path as the list overload, but fills the caller's single object in place.
            StringBuilder sb = new StringBuilder();
            ArrayList status = new ArrayList();

            try
            {
                // ＳＥＬＥＣＴ文を作成
                sb.Append(CreateSelectSQL());

                // ＳＥＬＥＣＴ文の続きを作成
                sb.Append(AddSQLString);

                #endregion

                // False comes back both for a reader error and for an empty result, so a caller
                // cannot tell "not found" from "failed" by the return value; in both cases data
                // keeps its previous contents.
                if (!ExecuteReader(sb.ToString(), ref status, bConnect))
                {
                    // エラーの場合
                    return false;
                }
                else
                {
                    // 取得件数確認
                    if (status.Count == 0)
                    {
                        // データが存在しない場合
                        return false;
                    }

                    // 取得したデータを読み込む
                    foreach (object[] objwrk in status)
                    {
                        // 構造体にセット
                        Reader2Struct(objwrk, ref data);

                        // Only the first row is used; with a tail that matches several rows, the
                        // rest are ignored and the choice depends on the database's row order
                        // unless the tail has an ORDER BY.
                        break;
                    }
                }

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());

                // On an exception data may already be partly filled, because Reader2Struct writes
                // into it field by field.
                return false;
            }
        }

		/// <summary>
        /// テーブルにデータを保存する
        /// </summary>
        /// <returns></returns>
        public bool InsertAction(PurchaseOrder work, bool bConnect = true)
        {
            #region SQL文の作成

            // Writes one row; the column list comes from TableColumn while the values below are
            // written by hand in the same order, so both must change together.
            StringBuilder sb = new StringBuilder();

            try
            {
                // INSERT文を作成
                bool bSep = true;
                // The statement has the form "INSERT INTO PurchaseOrder (c0, c1, ...) VALUES (
                // v0,v1,...)".
                sb.Append("INSERT INTO PurchaseOrder");
                sb.Append(" (");
                // Same comma logic as CreateSelectSQL: bSep stays true only for the first name.
                foreach (TableColumn val in System.Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bSep)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(val.ToString());

                    bSep = false;
                }
                // From here the values must follow TableColumn order exactly, 34 in all, or MySQL
                // will store them in the wrong columns or reject the count.
                sb.Append(") VALUES (");
                // Numeric fields are written unquoted using their default ToString formatting
                // under the current culture.
                sb.AppendFormat(" {0}", work.ConstructionCode);
                sb.AppendFormat(",{0}", work.SeqNo);
                sb.AppendFormat(",{0}", work.CompanyCode);
                // ToShortDateString follows the current culture, while STR_TO_DATE is told to
                // expect year/month/day separated by slashes, so the stored date matches only when
                // the culture's short date has that shape; the time of day is dropped.
                sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());
                sb.AppendFormat(",{0}", work.OrderPrice);
                sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.LastRowStringDate.ToShortDateString());
                sb.AppendFormat(",{0}", work.OrderSheetType);
                sb.AppendFormat(",{0}", work.PaymentTerms);
                sb.AppendFormat(",{0}", work.CashRatio);
                sb.AppendFormat(",{0}", work.BillPeriod);
                sb.AppendFormat(",{0}", work.PrePayments);
                sb.AppendFormat(",{0}", work.PrePaymentsDays);
                sb.AppendFormat(",{0}", work.PrePaymentsPrice);
                sb.AppendFormat(",{0}", work.PartialPayment);
                sb.AppendFormat(",{0}", work.PartialPaymentMounth);
                sb.AppendFormat(",{0}", work.PartialPaymentDay1);
                sb.AppendFormat(",{0}", work.PartialPaymentDay2);
                sb.AppendFormat(",{0}", work.PartialPaymentPrice);
                sb.AppendFormat(",{0}", work.CompletionPayment);
                sb.AppendFormat(",{0}", work.CompletionPaymentDays);
                sb.AppendFormat(",{0}", work.CompletionPaymentPrice);
                sb.AppendFormat(",{0}", work.LeadEngineerCode);
                // Names are the only text columns; EscapeString turns null into an empty string
                // and escapes the value so it can sit inside the single quotes.
                sb.AppendFormat(",'{0}'", EscapeString(work.LeadEngineerName));
                sb.AppendFormat(",{0}", work.SafetyOfficerCode);
                sb.AppendFormat(",'{0}'", EscapeString(work.SafetyOfficerName));
                sb.AppendFormat(",{0}", work.WorkersCount);
                sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.PrintoutDate.ToShortDateString());
                sb.AppendFormat(",{0}", work.RePrintFlag);
                sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.OrderDate.ToShortDateString());
                sb.AppendFormat(",{0}", work.OrderStatus);
                sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.OrderStDate.ToShortDateString());
                sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.OrderEdDate.ToShortDateString());
                // EntryDate and UpdateDate are written with the DateTime's default ToString, not
                // the short date, and parsed with a pattern that includes hours, minutes and
                // seconds.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sb.Append(")");

                #endregion

                // bConnect is passed through unchanged; its handling of the connection lies in the
                // base class.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    // エラーの場合
                    return false;
                }

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                // An exception while building or running the statement is logged with the partial
                // SQL and reported as false.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// テーブルにデータを保存する
        /// </summary>
        /// <returns></returns>
        public bool InsertAction(List<PurchaseOrder> data, bool bConnect = true)
        {
            #region SQL文の作成

            // Inserts every item of data in one multi-row INSERT, so all rows travel in a single
            // statement and MySQL applies it as one statement.
            StringBuilder sb = new StringBuilder();

            try
            {
                // INSERT文を作成
                bool bSep = true;
                sb.Append("INSERT INTO PurchaseOrder");
                sb.Append(" (");
                foreach (TableColumn val in System.Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bSep)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(val.ToString());

                    bSep = false;
                }
                // Each element adds one parenthesised value group after VALUES, separated by
                // commas; with an empty list nothing follows VALUES.
                sb.Append(") VALUES");

                // bSep is reused here to mark the first value group, which gets no leading comma.
                bSep = true;
                // The value lines inside the loop mirror the single-row InsertAction and must keep
                // the same TableColumn order.
                foreach (PurchaseOrder work in data)
                {
                    if (bSep)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        // For example, three orders produce "VALUES ( ...), ( ...), ( ...)".
                        sb.Append(", (");
                    }
                    sb.AppendFormat(" {0}", work.ConstructionCode);
                    sb.AppendFormat(",{0}", work.SeqNo);
                    sb.AppendFormat(",{0}", work.CompanyCode);
                    sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());
                    sb.AppendFormat(",{0}", work.OrderPrice);
                    sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.LastRowStringDate.ToShortDateString());
                    sb.AppendFormat(",{0}", work.OrderSheetType);
                    sb.AppendFormat(",{0}", work.PaymentTerms);
                    sb.AppendFormat(",{0}", work.CashRatio);
                    sb.AppendFormat(",{0}", work.BillPeriod);
                    sb.AppendFormat(",{0}", work.PrePayments);
                    sb.AppendFormat(",{0}", work.PrePaymentsDays);
                    sb.AppendFormat(",{0}", work.PrePaymentsPrice);
                    sb.AppendFormat(",{0}", work.PartialPayment);
                    sb.AppendFormat(",{0}", work.PartialPaymentMounth);
                    sb.AppendFormat(",{0}", work.PartialPaymentDay1);
                    sb.AppendFormat(",{0}", work.PartialPaymentDay2);
                    sb.AppendFormat(",{0}", work.PartialPaymentPrice);
                    sb.AppendFormat(",{0}", work.CompletionPayment);
                    sb.AppendFormat(",{0}", work.CompletionPaymentDays);
                    sb.AppendFormat(",{0}", work.CompletionPaymentPrice);
                    sb.AppendFormat(",{0}", work.LeadEngineerCode);
                    sb.AppendFormat(",'{0}'", EscapeString(work.LeadEngineerName));
                    sb.AppendFormat(",{0}", work.SafetyOfficerCode);
                    sb.AppendFormat(",'{0}'", EscapeString(work.SafetyOfficerName));
                    sb.AppendFormat(",{0}", work.WorkersCount);
                    sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.PrintoutDate.ToShortDateString());
                    sb.AppendFormat(",{0}", work.RePrintFlag);
                    sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.OrderDate.ToShortDateString());
                    sb.AppendFormat(",{0}", work.OrderStatus);
                    sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.OrderStDate.ToShortDateString());
                    sb.AppendFormat(",STR_TO_DATE('{0}','%Y/%m/%d')", work.OrderEdDate.ToShortDateString());
                    // Like the single-row version, the two timestamps use the default DateTime
                    // text with a date-and-time pattern.
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sb.Append(")");

                    bSep = false;
                }

                #endregion

                // Any failure, including one bad row, makes the whole statement fail and the
                // method return false.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    // エラーの場合
                    return false;
                }

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// テーブルを更新する
        /// </summary>
        /// <param name="AddSQLString">条件</param>
        /// <param name="bConnect">コネクトの制御</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, PurchaseOrder data, bool bConnect = true)
        {
            // Sets every column except EntryDate from data, including the key columns
            // ConstructionCode and SeqNo, so the update can also move a row to a new key.
            StringBuilder sb = new StringBuilder();

            try
            {
                // UPDATE文を作成
                sb.Append("UPDATE PurchaseOrder");
                sb.Append(" SET");
                // The first assignment starts with a space and no comma; every later one starts
                // with a comma.
                sb.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                sb.AppendFormat(",SeqNo = {0}", data.SeqNo);
                sb.AppendFormat(",CompanyCode = {0}", data.CompanyCode);
                sb.AppendFormat(",CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());
                sb.AppendFormat(",OrderPrice = {0}", data.OrderPrice);
                sb.AppendFormat(",LastRowStringDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.LastRowStringDate.ToShortDateString());
                sb.AppendFormat(",OrderSheetType = {0}", data.OrderSheetType);
                sb.AppendFormat(",PaymentTerms = {0}", data.PaymentTerms);
                sb.AppendFormat(",CashRatio = {0}", data.CashRatio);
                sb.AppendFormat(",BillPeriod = {0}", data.BillPeriod);
                sb.AppendFormat(",PrePayments = {0}", data.PrePayments);
                sb.AppendFormat(",PrePaymentsDays = {0}", data.PrePaymentsDays);
                sb.AppendFormat(",PrePaymentsPrice = {0}", data.PrePaymentsPrice);
                sb.AppendFormat(",PartialPayment = {0}", data.PartialPayment);
                sb.AppendFormat(",PartialPaymentMounth = {0}", data.PartialPaymentMounth);
                sb.AppendFormat(",PartialPaymentDay1 = {0}", data.PartialPaymentDay1);
                sb.AppendFormat(",PartialPaymentDay2 = {0}", data.PartialPaymentDay2);
                sb.AppendFormat(",PartialPaymentPrice = {0}", data.PartialPaymentPrice);
                sb.AppendFormat(",CompletionPayment = {0}", data.CompletionPayment);
                sb.AppendFormat(",CompletionPaymentDays = {0}", data.CompletionPaymentDays);
                sb.AppendFormat(",CompletionPaymentPrice = {0}", data.CompletionPaymentPrice);
                sb.AppendFormat(",LeadEngineerCode = {0}", data.LeadEngineerCode);
                sb.AppendFormat(",LeadEngineerName = '{0}'", EscapeString(data.LeadEngineerName));
                sb.AppendFormat(",SafetyOfficerCode = {0}", data.SafetyOfficerCode);
                sb.AppendFormat(",SafetyOfficerName = '{0}'", EscapeString(data.SafetyOfficerName));
                sb.AppendFormat(",WorkersCount = {0}", data.WorkersCount);
                sb.AppendFormat(",PrintoutDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PrintoutDate.ToShortDateString());
                sb.AppendFormat(",RePrintFlag = {0}", data.RePrintFlag);
                sb.AppendFormat(",OrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderDate.ToShortDateString());
                sb.AppendFormat(",OrderStatus = {0}", data.OrderStatus);
                sb.AppendFormat(",OrderStDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderStDate.ToShortDateString());
                sb.AppendFormat(",OrderEdDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderEdDate.ToShortDateString());
                // UpdateDate comes from the database clock via NOW(), and data.UpdateDate is not
                // used.
                sb.Append(", UpdateDate = NOW()");
                // The tail is appended directly and must begin with a space, for example the
                // output of CreatePrimarykeyString; an empty tail updates every row in the table.
                sb.Append(AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    // エラーの場合
                    return false;
                }

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// テーブルを削除する
        /// </summary>
        /// <param name="AddSQLString">条件</param>
        /// <param name="bConnect">コネクトの制御</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // The whole statement is "DELETE FROM PurchaseOrder" plus the tail; with an empty tail
            // every row is removed.
            StringBuilder sb = new StringBuilder();

            try
            {
                // DELETE文を作成
                sb.AppendFormat("{0}{1}",
                                "DELETE FROM PurchaseOrder", AddSQLString);

                // Returns true when ExecuteNonQuery succeeds, which the shown code does not tie to
                // any row having matched.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    // エラーの場合
                    return false;
                }

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// テーブルを更新する
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="SeqNo">連番</param>
        /// <param name="FeildNo">項目番号</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">コネクトの制御</param>
        /// <returns></returns>
        public bool UpdateFeild(int ConstructionCode, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            // Changes one column, chosen by FeildNo, on the rows matched by ConstructionCode and
            // SeqNo, and stamps UpdateDate with NOW().
            StringBuilder sb = new StringBuilder();

            try
            {
                // UPDATE文を作成
                sb.Append("UPDATE PurchaseOrder");
                sb.Append(" SET");

                // FeildNo is compared with the TableColumn numbers, for example 4 selects
                // OrderPrice and 29 selects OrderStatus; EntryDate (32), UpdateDate (33) and
                // numbers outside 0 to 33 match no case and add no assignment.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        // value must hold a boxed int for this and the other integer columns; a
                        // boxed long or a null value makes the cast throw, which the catch block
                        // logs before returning false.
                        sb.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SeqNo:
                        sb.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.CompanyCode:
                        sb.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.CreateDate:
                        sb.AppendFormat(" CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderPrice:
                        // Price and ratio columns require a boxed double, so passing an int for
                        // OrderPrice throws instead of converting.
                        sb.AppendFormat(" OrderPrice = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.LastRowStringDate:
                        sb.AppendFormat(" LastRowStringDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderSheetType:
                        sb.AppendFormat(" OrderSheetType = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PaymentTerms:
                        sb.AppendFormat(" PaymentTerms = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.CashRatio:
                        sb.AppendFormat(" CashRatio = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.BillPeriod:
                        sb.AppendFormat(" BillPeriod = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PrePayments:
                        sb.AppendFormat(" PrePayments = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PrePaymentsDays:
                        sb.AppendFormat(" PrePaymentsDays = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PrePaymentsPrice:
                        sb.AppendFormat(" PrePaymentsPrice = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.PartialPayment:
                        sb.AppendFormat(" PartialPayment = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PartialPaymentMounth:
                        sb.AppendFormat(" PartialPaymentMounth = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PartialPaymentDay1:
                        sb.AppendFormat(" PartialPaymentDay1 = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PartialPaymentDay2:
                        sb.AppendFormat(" PartialPaymentDay2 = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PartialPaymentPrice:
                        sb.AppendFormat(" PartialPaymentPrice = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.CompletionPayment:
                        sb.AppendFormat(" CompletionPayment = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.CompletionPaymentDays:
                        sb.AppendFormat(" CompletionPaymentDays = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.CompletionPaymentPrice:
                        sb.AppendFormat(" CompletionPaymentPrice = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.LeadEngineerCode:
                        sb.AppendFormat(" LeadEngineerCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.LeadEngineerName:
                        // The name columns accept any non-null object and store its ToString text,
                        // escaped and single-quoted.
                        sb.AppendFormat(" LeadEngineerName = '{0}'", EscapeString(value.ToString()));
                        break;
                    case (int)TableColumn.SafetyOfficerCode:
                        sb.AppendFormat(" SafetyOfficerCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SafetyOfficerName:
                        sb.AppendFormat(" SafetyOfficerName = '{0}'", EscapeString(value.ToString()));
                        break;
                    case (int)TableColumn.WorkersCount:
                        sb.AppendFormat(" WorkersCount = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PrintoutDate:
                        sb.AppendFormat(" PrintoutDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.RePrintFlag:
                        sb.AppendFormat(" RePrintFlag = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.OrderDate:
                        sb.AppendFormat(" OrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderStatus:
						sb.AppendFormat(" OrderStatus = {0}", ((int)value).ToString());
						break;
                    case (int)TableColumn.OrderStDate:
                        sb.AppendFormat(" OrderStDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderEdDate:
                        sb.AppendFormat(" OrderEdDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                }
                // The timestamp is added after the chosen column, so every successful call also
                // refreshes UpdateDate.
                sb.Append(", UpdateDate = NOW()");
                // The WHERE clause comes from CreatePrimarykeyString, so SeqNo 0 drops the SeqNo
                // condition and the change applies to every row with that ConstructionCode.
                sb.Append(CreatePrimarykeyString(ConstructionCode, SeqNo));

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    // エラーの場合
                    return false;
                }

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                // Cast failures and database errors both end here and yield false.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());

                return false;
            }
        }

        /// <summary>
        /// ＤＢからの値を構造体に設定する
        /// </summary>
		/// <param name="objwrk"></param>
		/// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref PurchaseOrder wrk)
        {
            // objwrk must be ordered like TableColumn, as CreateSelectSQL produces it; each field
            // is parsed from the value's string form.
            try
            {
                // Integer columns go through int.Parse, so an empty string or a fractional text
                // such as "3.0" throws and ends the conversion at that field.
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.SeqNo = int.Parse(objwrk[1].ToString());
                wrk.CompanyCode = int.Parse(objwrk[2].ToString());
                wrk.CreateDate = DateTime.Parse(objwrk[3].ToString());
                wrk.OrderPrice = CommonMotions.cnvDouble(objwrk[4]);
                wrk.LastRowStringDate = DateTime.Parse(objwrk[5].ToString());
                wrk.OrderSheetType = int.Parse(objwrk[6].ToString());
                wrk.PaymentTerms = int.Parse(objwrk[7].ToString());
                wrk.CashRatio = CommonMotions.cnvDouble(objwrk[8]);
                wrk.BillPeriod = int.Parse(objwrk[9].ToString());
                wrk.PrePayments = int.Parse(objwrk[10].ToString());
                wrk.PrePaymentsDays = int.Parse(objwrk[11].ToString());
                // The price fields at indexes 12, 17 and 20 go through cnvDouble, so a stored
                // value with a fraction, such as "1500.5", keeps its fraction.
                wrk.PrePaymentsPrice = CommonMotions.cnvDouble(objwrk[12]);
                wrk.PartialPayment = int.Parse(objwrk[13].ToString());
                wrk.PartialPaymentMounth = int.Parse(objwrk[14].ToString());
                wrk.PartialPaymentDay1 = int.Parse(objwrk[15].ToString());
                wrk.PartialPaymentDay2 = int.Parse(objwrk[16].ToString());
                wrk.PartialPaymentPrice = CommonMotions.cnvDouble(objwrk[17]);
                wrk.CompletionPayment = int.Parse(objwrk[18].ToString());
                wrk.CompletionPaymentDays = int.Parse(objwrk[19].ToString());
                wrk.CompletionPaymentPrice = CommonMotions.cnvDouble(objwrk[20]);
                wrk.LeadEngineerCode = int.Parse(objwrk[21].ToString());
                // Names are taken as the plain string form of the value, with no parsing.
                wrk.LeadEngineerName = objwrk[22].ToString();
                wrk.SafetyOfficerCode = int.Parse(objwrk[23].ToString());
                wrk.SafetyOfficerName = objwrk[24].ToString();
                wrk.WorkersCount = int.Parse(objwrk[25].ToString());
                wrk.PrintoutDate = DateTime.Parse(objwrk[26].ToString());
                wrk.RePrintFlag = int.Parse(objwrk[27].ToString());
                wrk.OrderDate = DateTime.Parse(objwrk[28].ToString());
                wrk.OrderStatus = int.Parse(objwrk[29].ToString());
                wrk.OrderStDate = DateTime.Parse(objwrk[30].ToString());
                wrk.OrderEdDate = DateTime.Parse(objwrk[31].ToString());
				// Fields are assigned one after another, so when a parse throws, the fields above
				// it hold new values while those below keep what wrk had before; the caller only
				// sees the log entry.
				wrk.EntryDate = DateTime.Parse(objwrk[32].ToString());
				wrk.UpdateDate = DateTime.Parse(objwrk[33].ToString());
			}
			catch (global::MySql.Data.MySqlClient.MySqlException dbEx)
            {
                // The exception is logged and not rethrown, so callers such as SelectAction carry
                // on with the partly filled object.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), dbEx.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// プライマリキーの文字列を作成
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="SeqNo">連番</param>
        /// <returns>プライマリキー文字列</returns>
        public string CreatePrimarykeyString(int ConstructionCode, int SeqNo = 0)
        {
            // Produces a WHERE tail with a leading space, ready to append to the UPDATE, DELETE or
            // SELECT text.
            StringBuilder sb = new StringBuilder();

            try
            {
                // For (100, 3) the result is " Where ConstructionCode = 100 And SeqNo = 3".
                sb.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                // SeqNo 0, the default, acts as "any sequence number": (100) yields only " Where
                // ConstructionCode = 100", matching every row of that construction.
                if (SeqNo != 0)
                {
                    sb.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// 文字列をＳＱＬ用にエスケープする
        /// </summary>
        /// <param name="value">文字列</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeString(string value)
        {
            // A null name becomes an empty string, so it is stored as '' rather than SQL NULL.
            if (value == null)
            {
                return string.Empty;
            }

            // The MySQL connector's helper escapes quote and backslash characters so the text
            // cannot close the surrounding single quotes.
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

		/// <summary>
		/// テーブルからデータを取得する
		/// </summary>
		/// <returns></returns>
		public int SelectMaxSeqNoCount(string AddSQLString, bool bConnect = true)
		{
			#region SQL文の作成

			// Returns the highest SeqNo among rows matched by the tail, or 0 when none match or
			// anything fails.
			StringBuilder sb = new StringBuilder();
			ArrayList status = new ArrayList();
			// iSeqNo stays 0 unless a row is read successfully, which makes 0 the result for
			// errors as well as for an empty table.
			int iSeqNo = 0;

			try
			{
				// ＳＥＬＥＣＴ文を作成
				sb.AppendFormat("SELECT IFNULL(MAX(SeqNo), 0) FROM PurchaseOrder {0}", AddSQLString);

				#endregion
		
				// Unlike the other methods, the format string puts a space before the tail; IFNULL
				// turns MAX over zero rows into 0 instead of NULL.
				if (!ExecuteReader(sb.ToString(), ref status, bConnect))
				{
					// エラーの場合
					return iSeqNo;
				}
				else
				{
					// 取得したデータを読み込む
					foreach (object[] objwrk in status)
					{
						// A value whose text is exactly "null" is treated as 0; any other text is
						// parsed as an int.
						if (objwrk[0].ToString().Equals("null"))
						{
							iSeqNo = 0;
						}
						else
						{
							// Without GROUP BY the aggregate yields one row; if the tail groups
							// rows, the loop overwrites iSeqNo and the last row's maximum wins.
							iSeqNo = int.Parse(objwrk[0].ToString());
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
					CommonMotions.GetMethodName(2), ex.Message, sb.ToString());
			}

			// Exceptions, including a failed int.Parse, are logged and the method still returns
			// the value held at that point.
			return iSeqNo;
		}
	}
}
