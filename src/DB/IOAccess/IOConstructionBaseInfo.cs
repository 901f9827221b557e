/*
 * Reads and writes rows of the ConstructionBaseInfo table by building MySQL statement text and
 * running it through the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess.
 * The TableColumn enum ties everything together: its member order gives the SELECT column list,
 * the INSERT column list, the index into each reader row used by Reader2Struct, and the field
 * numbers accepted by UpdateFeild. Callers pass WHERE or ORDER text in AddSQLString, and it is
 * appended unchanged after the generated statement. Every method catches exceptions, logs them
 * together with the statement built so far, and reports failure through a false, -1, 0 or
 * empty-string return instead of throwing. The numbering methods treat a construction code as a
 * base number times 100 plus a two-digit branch number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using log4net;
using System.Text;

using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Table-access class for ConstructionBaseInfo; each instance opens its connection through the
    /// MySqlProcess base, so statements on one instance share that connection while bConnect is
    /// passed through to the base calls.
    /// </summary>
    public class IOConstructionBaseInfo : MySqlProcess
    {
        #region [ 1.宣言 ]
        /// <summary>
        /// One log4net logger shared by all instances, named after the declaring type found through
        /// reflection, so every error line written here is tagged with this class.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Member order is significant: each member's integer value is the position of that column
        /// in the SELECT built by CreateSelectSQL and the index Reader2Struct reads, and the order
        /// is also the INSERT column list that the hand-written VALUES lists in both InsertAction
        /// overloads must follow one for one. Adding, removing or reordering a member means
        /// changing all of those places together.
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Position 0 and the key column: CreatePrimarykeyString filters on it, and
            /// RecordCopyAction swaps its name for a literal code in the copied SELECT.
            /// </summary>
            ConstructionCode,
            TyingFlg,
            JoinFlg,
            ConstructionYear,
            ConstructionPeriod,
            RequestedDate,
            EstimatessubmitDeadLine,
            EstimatessubmittedDate,
            ProvisionAlorderDate,
            OrderDate,
            OrderStartingDate,
            OrderCompletionDate,
            PreparationStartDate,
            ConstructionStartingDate,
            ConstructionCompletionDate,
            NonOrderDate,
            OrdersDecisionPrice,
            OrdersDecisionPriceInTax,
            SalesDepCode,
            SalesPersonCode,
            SalesSubDepCode,
            SalesSubPersonCode,
            ConstrDepCode,
            ConstructionPersonCode,
            ConstrSubDepCode,
            ConstrSubPersonCode,
            ConstrInstrDepCode,
            ConstructionInstructor,
            TransferConstruction,
            TransferConstructionDate,
            OrderersDivision,
            OrderersCode,
            EstimatesExpirationDate,
            ConstructionPeriodStart,
            ConstructionPeriodEnd,
            ConstructionPeriodStart2,
            ConstructionPeriodEnd2,
            StartDate,
            EndDate,
            PurchaseOrderMailingDate,
            PurchaseOrderReturnDate,
            PurchaseOrderReturnCheckDate,
            ConsumptionTaxFlg,
            PrimecontractorFlg,
            SalesCostFlg,
            ConstructionStatusFlg,
            ConstructionType,
            EstimateType,
            BillingStartDate,
            BillingDate,
            BillingSplitFlg,
            BillingSendDate,
            LedgerComplateDate,
            InspectPlanningDate,
            InspectExecuteDate,
            RevCompleteDate,
            ExpectedOrder,
            /// <summary>
            /// EntryDate and UpdateDate are the only columns handled as full date-times; every
            /// other date column is read and written as a date only.
            /// </summary>
            EntryDate,
            UpdateDate
        };

        #endregion

        #region ● 1.コンストラクタ [ IOConstructionBaseInfo() ]
        /// <summary>
        /// Takes the connection string from the shared DBCommon instance, so every object of this
        /// class talks to the same database.
        /// </summary>
        public IOConstructionBaseInfo() : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region ○ 1.CreateSelectSQL
        /// <summary>
        /// Builds "SELECT col1, col2, ... FROM ConstructionBaseInfo" in enum order with no WHERE
        /// clause, so callers append their own filter text. Date columns come back as formatted
        /// text rather than as raw values, which is what Reader2Struct parses. Returns an empty
        /// string if building fails.
        /// </summary>
        String CreateSelectSQL()
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                // The trailing space separates the keyword from the first column, which is also
                // written with a leading space.
                strSql.Append("SELECT ");

                String TableItem;
                Boolean bFirst = true;
                // Enum.GetValues yields members in ascending value order, which is what keeps each
                // column's position equal to its enum value.
                foreach (var item in Enum.GetValues(typeof(TableColumn)))
                {
                    TableItem = item.ToString();
                    // Comma goes before every column except the first, so the list has no leading
                    // or trailing comma.
                    if (bFirst == false) strSql.Append(",");

                    // Date-time columns are returned as text like 2020/04/01 13:05:09, keeping
                    // hours, minutes and seconds.
                    if ((TableItem.Equals("EntryDate")) || (TableItem.Equals("UpdateDate")))
                    {
                        // The column name is reused unquoted inside the function call;
                        // RecordCopyAction later strips "DATE_FORMAT(" and this exact format tail
                        // out of the text, so the spacing here must stay as it is.
                        strSql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", TableItem);
                    }
                    else if (
                        (TableItem.Equals("RequestedDate")) ||
                        (TableItem.Equals("EstimatesSubmitDeadline")) ||
                        (TableItem.Equals("EstimatesSubmittedDate")) ||
                        (TableItem.Equals("ProvisionalOrderDate")) ||
                        (TableItem.Equals("OrderDate")) ||
                        (TableItem.Equals("OrderStartingDate")) ||
                        (TableItem.Equals("OrderCompletionDate")) ||
                        (TableItem.Equals("PreparationStartDate")) ||
                        (TableItem.Equals("ConstructionStartingDate")) ||
                        (TableItem.Equals("ConstructionCompletionDate")) ||
                        (TableItem.Equals("NonOrderDate")) ||
                        (TableItem.Equals("TransferConstructionDate")) ||
                        (TableItem.Equals("EstimatesExpirationDate")) ||
                        (TableItem.Equals("ConstructionPeriodStart")) ||
                        (TableItem.Equals("ConstructionPeriodEnd")) ||
                        (TableItem.Equals("ConstructionPeriodStart2")) ||
                        (TableItem.Equals("ConstructionPeriodEnd2")) ||
                        (TableItem.Equals("StartDate")) ||
                        (TableItem.Equals("EndDate")) ||
                        (TableItem.Equals("PurchaseOrderMailingDate")) ||
                        (TableItem.Equals("PurchaseOrderReturnDate")) ||
                        (TableItem.Equals("PurchaseOrderReturnCheckDate")) ||
                        (TableItem.Equals("BillingStartDate")) ||
                        (TableItem.Equals("BillingDate")) ||
                        (TableItem.Equals("BillingSendDate")) ||
                        (TableItem.Equals("LedgerComplateDate")) ||
                        (TableItem.Equals("InspectPlanningDate")) ||
                        (TableItem.Equals("InspectExecuteDate")) ||
                        (TableItem.Equals("RevCompleteDate"))
                        ) 
                    {
                        // Listed date columns come back as text like 2020/04/01 with the time
                        // dropped, so DateTime.Parse later produces midnight for them.
                        strSql.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", TableItem);
                    }
                    else
                    {
                        // Any column not matched by name above is selected as its raw value.
                        strSql.AppendFormat(" {0}", TableItem);
                    }

                    bFirst = false;
                }
                // Leading space lets the caller's AddSQLString start directly with " WHERE" or "
                // ORDER BY".
                strSql.Append(" FROM ConstructionBaseInfo");

                return strSql.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                // An empty string here makes the calling method run only its own AddSQLString
                // text.
                return string.Empty;
            }
        }
        #endregion

        #region ○ 2.SelectAction [ SelectAction(string AddSQLString, ref List<ConstructionBaseInfo> data, bool bConnect = true) ]
        /// <summary>
        /// Runs the generated SELECT plus AddSQLString and appends one new ConstructionBaseInfo per
        /// returned row to data. The list is not cleared first, so rows are added after whatever it
        /// already holds. Returns false if the reader call fails or an exception occurs; zero rows
        /// still returns true and leaves data unchanged.
        /// </summary>
        public Boolean SelectAction(string AddSQLString, ref List<ConstructionBaseInfo> data, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();
            ArrayList objarr = new ArrayList();

            try
            {
                strSql.Append(CreateSelectSQL());
                // AddSQLString is raw SQL text, for example " WHERE ConstructionCode = 15000101",
                // and must start with a space because nothing is inserted between it and "FROM
                // ConstructionBaseInfo".
                strSql.Append(AddSQLString);

                //コネクトを張ってActionする
                if (!ExecuteReader(strSql.ToString(), ref objarr, bConnect))
                {
                    // On a failed read the list is left exactly as it was passed in.
                    return false;
                }

                // 出力をクラスにコピー
                foreach (Object[] objwrk in objarr)
                {
                    // A fresh object per row is needed because each one is added to the list by
                    // reference; reusing one object would make every entry the same row.
                    ConstructionBaseInfo wrk = new ConstructionBaseInfo();
                    Reader2Struct(objwrk, ref wrk);

                    // Reader2Struct logs and returns when a value fails to parse, so an object
                    // whose fields were only partly filled can still be added here.
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }

        /// <summary>
        /// Single-row form: fills the caller's object from the first returned row only and ignores
        /// any further rows, so AddSQLString should narrow the result to the wanted record.
        /// </summary>
        public Boolean SelectAction(string AddSQLString, ref ConstructionBaseInfo data, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();
            ArrayList objarr = new ArrayList();

            try
            {
                strSql.Append(CreateSelectSQL());
                strSql.Append(AddSQLString);

                //コネクトを張ってActionする
                if (!ExecuteReader(strSql.ToString(), ref objarr, bConnect))
                {
                    return false;
                }

                // No matching row returns false, the same result as a database failure, and data
                // keeps the values it had on entry.
                if (objarr.Count == 0)
                {
                    return false;
                }
                // 出力をクラスにコピー
                foreach (Object[] objwrk in objarr)
                {
                    // Only the first row is copied; the break ends the loop after it.
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }
        #endregion

        #region ○ 3.InsertAction [ InsertAction(ConstructionBaseInfo data, bool bConnect = true) ]
        /// <summary>
        /// Writes one row with an INSERT whose column list comes from the enum and whose VALUES are
        /// appended by hand in the same order. Numbers are written as bare literals and dates as
        /// STR_TO_DATE calls, so the statement is plain text with no parameters. Returns true only
        /// when ExecuteNonQuery reports success.
        /// </summary>
        public Boolean InsertAction(ConstructionBaseInfo data, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.Append("INSERT INTO ConstructionBaseInfo");
                strSql.Append("(");

                Boolean bFirst = true;
                // Same enum walk as CreateSelectSQL, so the column list here has one entry per
                // enum member in value order.
                foreach (var item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFirst == false) strSql.Append(", ");
                    strSql.Append(item.ToString());
                    bFirst = false;
                }
                // From here on each appended value must match the enum member at the same
                // position; a missing or extra value makes the column count differ from the VALUES
                // count.
                strSql.Append(") VALUES (");
                // Integer fields are written with their default string form, so a value like
                // 15000101 goes in as a bare number.
                strSql.AppendFormat("  {0}", data.ConstructionCode);
                strSql.AppendFormat(", {0}", data.TyingFlg);
                strSql.AppendFormat(", {0}", data.JoinFlg);
                strSql.AppendFormat(", {0}", data.ConstructionYear);
                strSql.AppendFormat(", {0}", data.ConstructionPeriod);
                // ToShortDateString follows the current culture, and STR_TO_DATE reads it with the
                // pattern year/month/day; the stored date is right only while the culture's short
                // date pattern is in that order with slashes.
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.RequestedDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.EstimatesSubmitDeadline.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.EstimatesSubmittedDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ProvisionalOrderDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderStartingDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderCompletionDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.PreparationStartDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionStartingDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionCompletionDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.NonOrderDate.ToShortDateString());
                // Price fields are written with their default string form, so any decimal
                // separator comes from the current culture.
                strSql.AppendFormat(", {0}", data.OrdersDecisionPrice);
                strSql.AppendFormat(", {0}", data.OrdersDecisionPriceInTax);
                strSql.AppendFormat(", {0}", data.SalesDepCode);
                strSql.AppendFormat(", {0}", data.SalesPersonCode);
                strSql.AppendFormat(", {0}", data.SalesSubDepCode);
                strSql.AppendFormat(", {0}", data.SalesSubPersonCode);
                strSql.AppendFormat(", {0}", data.ConstrDepCode);
                strSql.AppendFormat(", {0}", data.ConstructionPersonCode);
                strSql.AppendFormat(", {0}", data.ConstrSubDepCode);
                strSql.AppendFormat(", {0}", data.ConstrSubPersonCode);
                strSql.AppendFormat(", {0}", data.ConstrInstrDepCode);
                strSql.AppendFormat(", {0}", data.ConstructionInstructor);
                strSql.AppendFormat(", {0}", data.TransferConstruction);
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.TransferConstructionDate.ToShortDateString());
                strSql.AppendFormat(", {0}", data.OrderersDivision);
                strSql.AppendFormat(", {0}", data.OrderersCode);
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.EstimatesExpirationDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodStart.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodEnd.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodStart2.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodEnd2.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.EndDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.PurchaseOrderMailingDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.PurchaseOrderReturnDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.PurchaseOrderReturnCheckDate.ToShortDateString());
                strSql.AppendFormat(", {0}", data.ConsumptionTaxFlg);
                strSql.AppendFormat(", {0}", data.PrimeContractorFlg);
                strSql.AppendFormat(", {0}", data.SalesCostFlg);
                strSql.AppendFormat(", {0}", data.ConstructionStatusFlg);
                strSql.AppendFormat(", {0}", data.ConstructionType);
                strSql.AppendFormat(", {0}", data.EstimateType);
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingStartDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingDate.ToShortDateString());
                strSql.AppendFormat(", {0}", data.BillingSplitFlg);
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingSendDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.LedgerComplateDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.InspectPlanningDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.InspectExecuteDate.ToShortDateString());
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", data.RevCompleteDate.ToShortDateString());
                strSql.AppendFormat(", {0}", data.ExpectedOrder);
                // EntryDate is passed as a DateTime and formatted by its default ToString, then
                // read with a year/month/day hour:minute:second pattern, so the culture's general
                // date format must match that pattern.
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate); 
                // UpdateDate is written from the object here as well, unlike UpdateAction, which
                // always stamps NOW().
                strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);
                strSql.Append(")");

                //コネクトを張ってActionする
                if (!ExecuteNonQuery(strSql.ToString(), bConnect))
                {
                    // The statement has run only if this point is passed without a false result;
                    // nothing here checks how many rows were written.
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }
        #endregion

        #region ○ 4.InsertAction [ InsertAction(List<ConstructionBaseInfo> data, bool bConnect = true) ]
        /// <summary>
        /// Writes many rows in one multi-row INSERT: one shared column list, then one parenthesised
        /// VALUES group per list entry, so the whole list is sent as a single statement.
        /// </summary>
        public Boolean InsertAction(List<ConstructionBaseInfo> data, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                Boolean bFirst = true;
                strSql.Append("INSERT INTO ConstructionBaseInfo");
                strSql.Append(" (");
                foreach (var item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFirst == false) strSql.Append(", ");
                    strSql.Append(item.ToString());
                    bFirst = false;
                }
                // With an empty list nothing follows "VALUES", and the statement sent has no row
                // group.
                strSql.Append(") VALUES");

                // Tracks the first row so that every later group is preceded by a comma, giving
                // "VALUES (..), (..), (..)".
                var loopFirst = true;
                foreach (ConstructionBaseInfo wrk in data)
                {
                    if (loopFirst == true)
                        strSql.Append(" (");
                    else
                        strSql.Append(", (");

                    // The values inside each group follow the same enum order and formatting rules
                    // as the single-row InsertAction.
                    strSql.AppendFormat("  {0}", wrk.ConstructionCode);
                    strSql.AppendFormat(", {0}", wrk.TyingFlg);
                    strSql.AppendFormat(", {0}", wrk.JoinFlg);
                    strSql.AppendFormat(", {0}", wrk.ConstructionYear);
                    strSql.AppendFormat(", {0}", wrk.ConstructionPeriod);
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.RequestedDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.EstimatesSubmitDeadline.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.EstimatesSubmittedDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ProvisionalOrderDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.OrderDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.OrderStartingDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.OrderCompletionDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.PreparationStartDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ConstructionStartingDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ConstructionCompletionDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.NonOrderDate.ToShortDateString());
                    strSql.AppendFormat(", {0}", wrk.OrdersDecisionPrice);
                    strSql.AppendFormat(", {0}", wrk.OrdersDecisionPriceInTax);
                    strSql.AppendFormat(", {0}", wrk.SalesDepCode);
                    strSql.AppendFormat(", {0}", wrk.SalesPersonCode);
                    strSql.AppendFormat(", {0}", wrk.SalesSubDepCode);
                    strSql.AppendFormat(", {0}", wrk.SalesSubPersonCode);
                    strSql.AppendFormat(", {0}", wrk.ConstrDepCode);
                    strSql.AppendFormat(", {0}", wrk.ConstructionPersonCode);
                    strSql.AppendFormat(", {0}", wrk.ConstrSubDepCode);
                    strSql.AppendFormat(", {0}", wrk.ConstrSubPersonCode);
                    strSql.AppendFormat(", {0}", wrk.ConstrInstrDepCode);
                    strSql.AppendFormat(", {0}", wrk.ConstructionInstructor);
                    strSql.AppendFormat(", {0}", wrk.TransferConstruction);
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.TransferConstructionDate.ToShortDateString());
                    strSql.AppendFormat(", {0}", wrk.OrderersDivision);
                    strSql.AppendFormat(", {0}", wrk.OrderersCode);
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.EstimatesExpirationDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ConstructionPeriodStart.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ConstructionPeriodEnd.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ConstructionPeriodStart2.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ConstructionPeriodEnd2.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.StartDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.EndDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.PurchaseOrderMailingDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.PurchaseOrderReturnDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.PurchaseOrderReturnCheckDate.ToShortDateString());
                    strSql.AppendFormat(", {0}", wrk.ConsumptionTaxFlg);
                    strSql.AppendFormat(", {0}", wrk.PrimeContractorFlg);
                    strSql.AppendFormat(", {0}", wrk.SalesCostFlg);
                    strSql.AppendFormat(", {0}", wrk.ConstructionStatusFlg);
                    strSql.AppendFormat(", {0}", wrk.ConstructionType);
                    strSql.AppendFormat(", {0}", wrk.EstimateType);
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.BillingStartDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.BillingDate.ToShortDateString());
                    strSql.AppendFormat(", {0}", wrk.BillingSplitFlg);
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.BillingSendDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.LedgerComplateDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.InspectPlanningDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.InspectExecuteDate.ToShortDateString());
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.RevCompleteDate.ToShortDateString());
                    strSql.AppendFormat(", {0}", wrk.ExpectedOrder);
                    // As in the single-row form, EntryDate and UpdateDate are written as full
                    // date-times taken from each object.
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.EntryDate);
                    strSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", wrk.UpdateDate);
                    strSql.Append(")");
                    // Cleared after the first group is closed, so only that group lacks the
                    // leading comma.
                    loopFirst = false;
                }

                //コネクトを張ってActionする
                if (!ExecuteNonQuery(strSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }
        #endregion

        #region ○ 5.UpdateAction [ UpdateAction(string AddSQLString, ConstructionBaseInfo data, bool bConnect = true) ]
        /// <summary>
        /// Rewrites every column of the rows matched by AddSQLString with the values in data,
        /// including ConstructionCode itself. AddSQLString is appended as the filter, so an empty
        /// string updates every row in the table. EntryDate is never changed here.
        /// </summary>
        public Boolean UpdateAction(string AddSQLString, ConstructionBaseInfo data, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.Append("UPDATE ConstructionBaseInfo");
                strSql.Append(" SET");
                // The key column is set from data too, so passing a different code from the one in
                // the WHERE text renumbers the matched row.
                strSql.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                strSql.AppendFormat(", TyingFlg = {0}", data.TyingFlg);
                strSql.AppendFormat(", JoinFlg = {0}", data.JoinFlg);
                strSql.AppendFormat(", ConstructionYear = {0}", data.ConstructionYear);
                strSql.AppendFormat(", ConstructionPeriod = {0}", data.ConstructionPeriod);
                strSql.AppendFormat(", RequestedDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.RequestedDate.ToShortDateString());
                strSql.AppendFormat(", EstimatesSubmitDeadline = STR_TO_DATE('{0}','%Y/%m/%d')", data.EstimatesSubmitDeadline.ToShortDateString());
                strSql.AppendFormat(", EstimatesSubmittedDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.EstimatesSubmittedDate.ToShortDateString());
                strSql.AppendFormat(", ProvisionalOrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ProvisionalOrderDate.ToShortDateString());
                strSql.AppendFormat(", OrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderDate.ToShortDateString());
                strSql.AppendFormat(", OrderStartingDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderStartingDate.ToShortDateString());
                strSql.AppendFormat(", OrderCompletionDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.OrderCompletionDate.ToShortDateString());
                strSql.AppendFormat(", PreparationStartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PreparationStartDate.ToShortDateString());
                strSql.AppendFormat(", ConstructionStartingDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionStartingDate.ToShortDateString());
                strSql.AppendFormat(", ConstructionCompletionDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionCompletionDate.ToShortDateString());
                strSql.AppendFormat(", NonOrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.NonOrderDate.ToShortDateString());
                strSql.AppendFormat(", OrdersDecisionPrice = {0}", data.OrdersDecisionPrice);
                strSql.AppendFormat(", OrdersDecisionPriceInTax = {0}", data.OrdersDecisionPriceInTax);
                strSql.AppendFormat(", SalesDepCode = {0}", data.SalesDepCode);
                strSql.AppendFormat(", SalesPersonCode = {0}", data.SalesPersonCode);
                strSql.AppendFormat(", SalesSubDepCode = {0}", data.SalesSubDepCode);
                strSql.AppendFormat(", SalesSubPersonCode = {0}", data.SalesSubPersonCode);
                strSql.AppendFormat(", ConstrDepCode = {0}", data.ConstrDepCode);
                strSql.AppendFormat(", ConstructionPersonCode = {0}", data.ConstructionPersonCode);
                strSql.AppendFormat(", ConstrSubDepCode = {0}", data.ConstrSubDepCode);
                strSql.AppendFormat(", ConstrSubPersonCode = {0}", data.ConstrSubPersonCode);
                strSql.AppendFormat(", ConstrInstrDepCode = {0}", data.ConstrInstrDepCode);
                strSql.AppendFormat(", ConstructionInstructor = {0}", data.ConstructionInstructor);
                strSql.AppendFormat(", TransferConstruction = {0}", data.TransferConstruction);
                strSql.AppendFormat(", TransferConstructionDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.TransferConstructionDate.ToShortDateString());
                strSql.AppendFormat(", OrderersDivision = {0}", data.OrderersDivision);
                strSql.AppendFormat(", OrderersCode = {0}", data.OrderersCode);
                strSql.AppendFormat(", EstimatesExpirationDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.EstimatesExpirationDate.ToShortDateString());
                strSql.AppendFormat(", ConstructionPeriodStart = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodStart.ToShortDateString());
                strSql.AppendFormat(", ConstructionPeriodEnd = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodEnd.ToShortDateString());
                strSql.AppendFormat(", ConstructionPeriodStart2 = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodStart2.ToShortDateString());
                strSql.AppendFormat(", ConstructionPeriodEnd2 = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionPeriodEnd2.ToShortDateString());
                strSql.AppendFormat(", StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.StartDate.ToShortDateString());
                strSql.AppendFormat(", EndDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.EndDate.ToShortDateString());
                strSql.AppendFormat(", PurchaseOrderMailingDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PurchaseOrderMailingDate.ToShortDateString());
                strSql.AppendFormat(", PurchaseOrderReturnDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PurchaseOrderReturnDate.ToShortDateString());
                strSql.AppendFormat(", PurchaseOrderReturnCheckDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.PurchaseOrderReturnCheckDate.ToShortDateString());
                strSql.AppendFormat(", ConsumptionTaxFlg = {0}", data.ConsumptionTaxFlg);
                strSql.AppendFormat(", PrimeContractorFlg = {0}", data.PrimeContractorFlg);
                strSql.AppendFormat(", SalesCostFlg = {0}", data.SalesCostFlg);
                strSql.AppendFormat(", ConstructionStatusFlg = {0}", data.ConstructionStatusFlg);
                strSql.AppendFormat(", ConstructionType = {0}", data.ConstructionType);
                strSql.AppendFormat(", EstimateType = {0}", data.EstimateType);
                strSql.AppendFormat(", BillingStartDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingStartDate.ToShortDateString());
                strSql.AppendFormat(", BillingDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingDate.ToShortDateString());
                strSql.AppendFormat(", BillingSplitFlg = {0}", data.BillingSplitFlg);
                strSql.AppendFormat(", BillingSendDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.BillingSendDate.ToShortDateString());
                strSql.AppendFormat(", LedgerComplateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.LedgerComplateDate.ToShortDateString());
                strSql.AppendFormat(", InspectPlanningDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.InspectPlanningDate.ToShortDateString());
                strSql.AppendFormat(", InspectExecuteDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.InspectExecuteDate.ToShortDateString());
                strSql.AppendFormat(", RevCompleteDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.RevCompleteDate.ToShortDateString());
                strSql.AppendFormat(", ExpectedOrder = {0}", data.ExpectedOrder);
                // UpdateDate is stamped with the database server's clock and data.UpdateDate is
                // ignored.
                strSql.Append(", UpdateDate = NOW()");
                // The WHERE text comes last; CreatePrimarykeyString builds the usual " Where
                // ConstructionCode = n" form for a single-row update.
                strSql.Append(AddSQLString);

                //コネクトを張ってActionする
                if (!ExecuteNonQuery(strSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }
        #endregion

        #region ○ 6.DeleteAction [ DeleteAction(string AddSQLString, bool bConnect = true) ]
        /// <summary>
        /// Deletes the rows matched by AddSQLString; with an empty string the statement becomes
        /// "DELETE FROM ConstructionBaseInfo" and removes every row.
        /// </summary>
        public Boolean DeleteAction(string AddSQLString, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                // AddSQLString is joined straight onto the table name, so it must begin with a
                // space.
                strSql.AppendFormat("{0}{1}", "DELETE FROM ConstructionBaseInfo", AddSQLString);

                //コネクトを張ってActionする
                if (!ExecuteNonQuery(strSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }
        #endregion

        #region ● 2.Reader2Struct [ Reader2Struct(object[] objwrk, ref ConstructionBaseInfo wrk) ]
        /// <summary>
        /// Copies one reader row into wrk, reading each value by its enum position, so the row must
        /// come from the SELECT built by CreateSelectSQL. Integers go through Int32.Parse of the
        /// value's text and dates through DateTime.Parse of the formatted text. The first value
        /// that fails to parse stops the copy: the error is logged, earlier fields keep their new
        /// values, later fields keep their old ones, and the caller is not told.
        /// </summary>
        public void Reader2Struct(object[] objwrk, ref ConstructionBaseInfo wrk)
        {
            try
            {
                // 出力をクラスにコピー
                wrk.ConstructionCode = Int32.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.TyingFlg = Int32.Parse(objwrk[(int)TableColumn.TyingFlg].ToString());
                wrk.JoinFlg = Int32.Parse(objwrk[(int)TableColumn.JoinFlg].ToString());
                wrk.ConstructionYear = Int32.Parse(objwrk[(int)TableColumn.ConstructionYear].ToString());
                wrk.ConstructionPeriod = Int32.Parse(objwrk[(int)TableColumn.ConstructionPeriod].ToString());
                // The date text arrives as year/month/day from DATE_FORMAT and is parsed with the
                // current culture's rules.
                wrk.RequestedDate = DateTime.Parse(objwrk[(int)TableColumn.RequestedDate].ToString());
                wrk.EstimatesSubmitDeadline = DateTime.Parse(objwrk[(int)TableColumn.EstimatessubmitDeadLine].ToString());
                wrk.EstimatesSubmittedDate = DateTime.Parse(objwrk[(int)TableColumn.EstimatessubmittedDate].ToString());
                wrk.ProvisionalOrderDate = DateTime.Parse(objwrk[(int)TableColumn.ProvisionAlorderDate].ToString());
                wrk.OrderDate = DateTime.Parse(objwrk[(int)TableColumn.OrderDate].ToString());
                wrk.OrderStartingDate = DateTime.Parse(objwrk[(int)TableColumn.OrderStartingDate].ToString());
                wrk.OrderCompletionDate = DateTime.Parse(objwrk[(int)TableColumn.OrderCompletionDate].ToString());
                wrk.PreparationStartDate = DateTime.Parse(objwrk[(int)TableColumn.PreparationStartDate].ToString());
                wrk.ConstructionStartingDate = DateTime.Parse(objwrk[(int)TableColumn.ConstructionStartingDate].ToString());
                wrk.ConstructionCompletionDate = DateTime.Parse(objwrk[(int)TableColumn.ConstructionCompletionDate].ToString());
                wrk.NonOrderDate = DateTime.Parse(objwrk[(int)TableColumn.NonOrderDate].ToString());
                // Both price columns go through CommonMotions.cnvDouble on the raw object instead
                // of Int32.Parse.
                wrk.OrdersDecisionPrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.OrdersDecisionPrice]);
                wrk.OrdersDecisionPriceInTax = CommonMotions.cnvDouble(objwrk[(int)TableColumn.OrdersDecisionPriceInTax]);
                wrk.SalesDepCode = Int32.Parse(objwrk[(int)TableColumn.SalesDepCode].ToString());
                wrk.SalesPersonCode = Int32.Parse(objwrk[(int)TableColumn.SalesPersonCode].ToString());
                wrk.SalesSubDepCode = Int32.Parse(objwrk[(int)TableColumn.SalesSubDepCode].ToString());
                wrk.SalesSubPersonCode = Int32.Parse(objwrk[(int)TableColumn.SalesSubPersonCode].ToString());
                wrk.ConstrDepCode = Int32.Parse(objwrk[(int)TableColumn.ConstrDepCode].ToString());
                wrk.ConstructionPersonCode = Int32.Parse(objwrk[(int)TableColumn.ConstructionPersonCode].ToString());
                wrk.ConstrSubDepCode = Int32.Parse(objwrk[(int)TableColumn.ConstrSubDepCode].ToString());
                wrk.ConstrSubPersonCode = Int32.Parse(objwrk[(int)TableColumn.ConstrSubPersonCode].ToString());
                wrk.ConstrInstrDepCode = Int32.Parse(objwrk[(int)TableColumn.ConstrInstrDepCode].ToString());
                wrk.ConstructionInstructor = Int32.Parse(objwrk[(int)TableColumn.ConstructionInstructor].ToString());
                wrk.TransferConstruction = Int32.Parse(objwrk[(int)TableColumn.TransferConstruction].ToString());
                wrk.TransferConstructionDate = DateTime.Parse(objwrk[(int)TableColumn.TransferConstructionDate].ToString());
                wrk.OrderersDivision = Int32.Parse(objwrk[(int)TableColumn.OrderersDivision].ToString());
                wrk.OrderersCode = Int32.Parse(objwrk[(int)TableColumn.OrderersCode].ToString());
                wrk.EstimatesExpirationDate = DateTime.Parse(objwrk[(int)TableColumn.EstimatesExpirationDate].ToString());
                wrk.ConstructionPeriodStart = DateTime.Parse(objwrk[(int)TableColumn.ConstructionPeriodStart].ToString());
                wrk.ConstructionPeriodEnd = DateTime.Parse(objwrk[(int)TableColumn.ConstructionPeriodEnd].ToString());
                wrk.ConstructionPeriodStart2 = DateTime.Parse(objwrk[(int)TableColumn.ConstructionPeriodStart2].ToString());
                wrk.ConstructionPeriodEnd2 = DateTime.Parse(objwrk[(int)TableColumn.ConstructionPeriodEnd2].ToString());
                wrk.StartDate = DateTime.Parse(objwrk[(int)TableColumn.StartDate].ToString());
                wrk.EndDate = DateTime.Parse(objwrk[(int)TableColumn.EndDate].ToString());
                wrk.PurchaseOrderMailingDate = DateTime.Parse(objwrk[(int)TableColumn.PurchaseOrderMailingDate].ToString());
                wrk.PurchaseOrderReturnDate = DateTime.Parse(objwrk[(int)TableColumn.PurchaseOrderReturnDate].ToString());
                wrk.PurchaseOrderReturnCheckDate = DateTime.Parse(objwrk[(int)TableColumn.PurchaseOrderReturnCheckDate].ToString());
                wrk.ConsumptionTaxFlg = Int32.Parse(objwrk[(int)TableColumn.ConsumptionTaxFlg].ToString());
                // Reads the position named PrimecontractorFlg in the enum into PrimeContractorFlg
                // on the object.
                wrk.PrimeContractorFlg = Int32.Parse(objwrk[(int)TableColumn.PrimecontractorFlg].ToString());
                wrk.SalesCostFlg = Int32.Parse(objwrk[(int)TableColumn.SalesCostFlg].ToString());
                wrk.ConstructionStatusFlg = Int32.Parse(objwrk[(int)TableColumn.ConstructionStatusFlg].ToString());
                wrk.ConstructionType = Int32.Parse(objwrk[(int)TableColumn.ConstructionType].ToString());
                wrk.EstimateType = Int32.Parse(objwrk[(int)TableColumn.EstimateType].ToString());
                wrk.BillingStartDate = DateTime.Parse(objwrk[(int)TableColumn.BillingStartDate].ToString());
                wrk.BillingDate = DateTime.Parse(objwrk[(int)TableColumn.BillingDate].ToString());
                wrk.BillingSplitFlg = Int32.Parse(objwrk[(int)TableColumn.BillingSplitFlg].ToString());
                wrk.BillingSendDate = DateTime.Parse(objwrk[(int)TableColumn.BillingSendDate].ToString());
                wrk.LedgerComplateDate = DateTime.Parse(objwrk[(int)TableColumn.LedgerComplateDate].ToString());
                wrk.InspectPlanningDate = DateTime.Parse(objwrk[(int)TableColumn.InspectPlanningDate].ToString());
                wrk.InspectExecuteDate = DateTime.Parse(objwrk[(int)TableColumn.InspectExecuteDate].ToString());
                wrk.RevCompleteDate = DateTime.Parse(objwrk[(int)TableColumn.RevCompleteDate].ToString());
                wrk.ExpectedOrder = Int32.Parse(objwrk[(int)TableColumn.ExpectedOrder].ToString());
                // EntryDate and UpdateDate keep their time of day because CreateSelectSQL formats
                // them with hours, minutes and seconds.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Logged without rethrowing; the method has no return value, so callers cannot
                // tell a partial copy from a full one.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }
        #endregion

        #region ○ 3.UpdateFeild
        /// <summary>
        /// Changes one column of the row whose key equals ConstructionCode, choosing the column by
        /// FeildNo, which is the integer value of a TableColumn member. UpdateDate is always
        /// stamped with NOW() in the same statement. value is unboxed with a direct cast, so it
        /// must be a boxed int for number columns and a boxed DateTime for date columns, or the
        /// cast throws and the method logs and returns false.
        /// </summary>
        public bool UpdateFeild(int ConstructionCode, int FeildNo, object value, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.Append("UPDATE ConstructionBaseInfo");
                strSql.Append(" SET");

                // Each case writes a " column = value" fragment; the fragment is followed directly
                // by ", UpdateDate = NOW()" and the key filter.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        // Example: FeildNo 0 with value 15000102 produces "UPDATE
                        // ConstructionBaseInfo SET ConstructionCode = 15000102, UpdateDate = NOW()
                        // Where ConstructionCode = n", which renumbers the row.
                        strSql.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.TyingFlg:
                        strSql.AppendFormat(" TyingFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.JoinFlg:
                        strSql.AppendFormat(" JoinFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstructionYear:
                        strSql.AppendFormat(" ConstructionYear = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstructionPeriod:
                        strSql.AppendFormat(" ConstructionPeriod = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.RequestedDate:
                        // Date fields are written date-only with the same culture-dependent
                        // ToShortDateString and year/month/day pattern used by InsertAction.
                        strSql.AppendFormat(" RequestedDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.EstimatessubmitDeadLine:
                        strSql.AppendFormat(" EstimatesSubmitDeadline = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.EstimatessubmittedDate:
                        strSql.AppendFormat(" EstimatesSubmittedDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ProvisionAlorderDate:
                        strSql.AppendFormat(" ProvisionalOrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderDate:
                        strSql.AppendFormat(" OrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderStartingDate:
                        strSql.AppendFormat(" OrderStartingDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderCompletionDate:
                        strSql.AppendFormat(" OrderCompletionDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.PreparationStartDate:
                        strSql.AppendFormat(" PreparationStartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ConstructionStartingDate:
                        strSql.AppendFormat(" ConstructionStartingDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ConstructionCompletionDate:
                        strSql.AppendFormat(" ConstructionCompletionDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.NonOrderDate:
                        strSql.AppendFormat(" NonOrderDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrdersDecisionPrice:
                        // The price columns take a boxed int here, unlike Reader2Struct, which
                        // reads them as doubles.
                        strSql.AppendFormat(" OrdersDecisionPrice = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.OrdersDecisionPriceInTax:
                        strSql.AppendFormat(" OrdersDecisionPriceInTax = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SalesDepCode:
                        strSql.AppendFormat(" SalesDepCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SalesPersonCode:
                        strSql.AppendFormat(" SalesPersonCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SalesSubDepCode:
                        strSql.AppendFormat(" SalesSubDepCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SalesSubPersonCode:
                        strSql.AppendFormat(" SalesSubPersonCode = {0}", ((int)value).ToString());
                        break;                        
                    case (int)TableColumn.ConstrDepCode:
                        strSql.AppendFormat(" ConstrDepCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstructionPersonCode:
                        strSql.AppendFormat(" ConstructionPersonCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstrSubDepCode:
                        strSql.AppendFormat(" ConstrSubDepCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstrSubPersonCode:
                        strSql.AppendFormat(" ConstrSubPersonCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstrInstrDepCode:
                        strSql.AppendFormat(" ConstrInstrDepCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstructionInstructor:
                        strSql.AppendFormat(" ConstructionInstructor = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.TransferConstruction:
                        strSql.AppendFormat(" TransferConstruction = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.TransferConstructionDate:
                        strSql.AppendFormat(" TransferConstructionDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.OrderersDivision:
                        strSql.AppendFormat(" OrderersDivision = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.OrderersCode:
                        strSql.AppendFormat(" OrderersCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.EstimatesExpirationDate:
                        strSql.AppendFormat(" EstimatesExpirationDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ConstructionPeriodStart:
                        strSql.AppendFormat(" ConstructionPeriodStart = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ConstructionPeriodEnd:
                        strSql.AppendFormat(" ConstructionPeriodEnd = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ConstructionPeriodStart2:
                        strSql.AppendFormat(" ConstructionPeriodStart2 = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ConstructionPeriodEnd2:
                        strSql.AppendFormat(" ConstructionPeriodEnd2 = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.StartDate:
                        strSql.AppendFormat(" StartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.EndDate:
                        strSql.AppendFormat(" EndDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.PurchaseOrderMailingDate:
                        strSql.AppendFormat(" PurchaseOrderMailingDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.PurchaseOrderReturnDate:
                        strSql.AppendFormat(" PurchaseOrderReturnDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.PurchaseOrderReturnCheckDate:
                        strSql.AppendFormat(" PurchaseOrderReturnCheckDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ConsumptionTaxFlg:
                        strSql.AppendFormat(" ConsumptionTaxFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.PrimecontractorFlg:
                        strSql.AppendFormat(" PrimeContractorFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SalesCostFlg:
                        strSql.AppendFormat(" SalesCostFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstructionStatusFlg:
                        strSql.AppendFormat(" ConstructionStatusFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.ConstructionType:
                        strSql.AppendFormat(" ConstructionType = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.EstimateType:
                        strSql.AppendFormat(" EstimateType = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.BillingStartDate:
                        strSql.AppendFormat(" BillingStartDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.BillingDate:
                        strSql.AppendFormat(" BillingDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.BillingSplitFlg:
                        strSql.AppendFormat(" BillingSplitFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.BillingSendDate:
                        strSql.AppendFormat(" BillingSendDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.LedgerComplateDate:
                        strSql.AppendFormat(" LedgerComplateDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.InspectPlanningDate:
                        strSql.AppendFormat(" InspectPlanningDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.InspectExecuteDate:
                        strSql.AppendFormat(" InspectExecuteDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.RevCompleteDate:
                        strSql.AppendFormat(" RevCompleteDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ExpectedOrder:
                        strSql.AppendFormat(" ExpectedOrder = {0}", ((int)value).ToString());
                        break;
                }
                // Appended after the chosen fragment, so every field change also refreshes
                // UpdateDate.
                strSql.Append(", UpdateDate = NOW()");
                // Limits the update to the single key given as the first parameter.
                strSql.Append(CreatePrimarykeyString(ConstructionCode));

                //コネクトを張ってActionする
                if (!ExecuteNonQuery(strSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }
        #endregion
    
        #region ● 3.SelectMaxConstructionCodeCount [ SelectMaxConstructionCodeCount(string AddSQLString, bool bConnect = true) ]
        //最大値レコード取得
        public int SelectMaxConstructionCodeCount(string AddSQLString, Boolean bConnect = true)
        {
            // Returns the highest ConstructionCode matching AddSQLString, or -1 when the read
            // fails or an exception occurs.
            StringBuilder strSql = new StringBuilder();
            ArrayList objarr = new ArrayList();
            // Starting value -1 is also what is returned if the reader reports success but yields
            // no row.
            int iMaxCode = -1;

            try
            {
                // IFNULL turns an empty match into 0, so "no rows" comes back as 0 and is told
                // apart from failure, which is -1.
                strSql.Append("SELECT IFNULL(MAX(ConstructionCode), 0) FROM ConstructionBaseInfo");
                // AddSQLString supplies the WHERE text; CreateNewCounstructionCode passes a code
                // range here.
                strSql.Append(AddSQLString);

                //コネクトを張ってActionする
                if (!ExecuteReader(strSql.ToString(), ref objarr, bConnect))
                {
                    return iMaxCode;
                }

                // 出力をクラスにコピー
                foreach (object[] objwrk in objarr)
                {
                    // A result whose text is exactly "null" maps to -1.
                    if( objwrk[0].ToString().Equals("null") )
                    {
                        iMaxCode = -1;
                    }
                    else
                    {
                        // The loop keeps overwriting, so with several rows the last one wins; the
                        // aggregate query returns one row.
                        iMaxCode = Int32.Parse(objwrk[0].ToString());
                    }
                }

                // 取得結果を返す
                return iMaxCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                // -1 signals failure to callers; CreateNewCounstructionCode tests only for 0, so
                // -1 goes down its "existing code" branch.
                return -1;
            }
        }
        #endregion

        #region ● 4.CreatePrimarykeyString
        /// <summary>
        /// Builds the " Where ConstructionCode = n" filter used by UpdateFeild and
        /// RecordCopyAction; the leading space lets it be appended straight after a statement.
        /// </summary>
        public string CreatePrimarykeyString(int ConstructionCode)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                // Example: 15000101 gives " Where ConstructionCode = 15000101".
                strSql.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);

                return strSql.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return string.Empty;
            }
        }
        #endregion

        #region ● 5.RecordCopyAction
        /// <summary>
        /// Copies the row keyed FromCode to a new row keyed ToCode with INSERT ... SELECT, then
        /// resets the year, period, two flags and the second construction period on the new row.
        /// The two statements run one after another with no rollback shown, so if the second fails
        /// the copied row stays and the method returns false. Returns true only when both
        /// statements succeed.
        /// </summary>
        public  bool RecordCopyAction(int FromCode, int ToCode, Boolean bConnect = true)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                // No column list follows the table name, so the SELECT list must line up with the
                // table's own column order, which the enum order is relied on to match.
                strSql.Append("Insert Into ConstructionBaseInfo ");
                // Turns the SELECT text into a copy: the key column name becomes the literal
                // ToCode, and the DATE_FORMAT wrappers and their format tails are removed so each
                // column is copied as a raw value. Example: " DATE_FORMAT(OrderDate, '%Y/%m/%d')"
                // becomes " OrderDate", and " ConstructionCode" becomes " 15000201".
                strSql.Append(CreateSelectSQL().Replace("ConstructionCode", ToCode.ToString()).Replace("DATE_FORMAT(", "").Replace(", '%Y/%m/%d')", "").Replace(", '%Y/%m/%d %H:%i:%s')", ""));
                // Appended after the replacements on purpose; if it were added first, its
                // "ConstructionCode" would also be replaced by ToCode and the filter would test a
                // constant.
                strSql.Append(CreatePrimarykeyString(FromCode));

                //コネクトを張ってActionする
                if (!ExecuteNonQuery(strSql.ToString(), bConnect))
                {
                    return false;
                }

                // The same builder is reused, so the logged statement on a later error is the
                // UPDATE, not the copy.
                strSql.Clear();
                strSql.Append("UPDATE ConstructionBaseInfo");
                strSql.Append(" SET");
                // Year and period are taken from the shared SystemMasterData rather than copied
                // from the source row.
                strSql.AppendFormat("  ConstructionYear = {0}", CommonMotions.SystemMasterData.ConstrYear);
                strSql.AppendFormat(", ConstructionPeriod = {0}", CommonMotions.SystemMasterData.BusinessPeriod);
                // Both flags are cleared on the new row.
                strSql.AppendFormat(", TyingFlg = {0}", 0);
                strSql.AppendFormat(", JoinFlg = {0}", 0);
                // DateTime.MinValue is written through its default culture string and read back
                // with a date-time pattern, marking the second period as an empty date.
                strSql.AppendFormat(", ConstructionPeriodStart2 = STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')", DateTime.MinValue.ToString());   //対象外を空日に設定
                strSql.AppendFormat(", ConstructionPeriodEnd2 = STR_TO_DATE('{0}', '%Y/%m/%d %H:%i:%s')", DateTime.MinValue.ToString());     //対象外を空日に設定
                // Applies the reset only to the new row, leaving the source row as it was.
                strSql.Append(CreatePrimarykeyString(ToCode));

                //コネクトを張ってActionする
                if (!ExecuteNonQuery(strSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, strSql.ToString());
                return false;
            }
        }
        #endregion

        #region ● 6.CreateNewCounstructionCode
        /// <summary>
        /// Computes the base year for a period value through CommonMotions.GetBaseCounstructionYear
        /// and returns it in MinCode, with MaxCode one higher. On an exception it only logs, and
        /// both refs keep whatever the caller passed in.
        /// </summary>
        private void GetBaseCounstrYear(int PeriodValue, ref int MinCode, ref int MaxCode)
        {
            try
            {
                //出力をクラスにセット
                MinCode = CommonMotions.GetBaseCounstructionYear(PeriodValue);
                // The pair marks a half-open year range, used below as [MinCode, MaxCode) after
                // scaling.
                MaxCode = MinCode + 1;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// Returns the next new construction code for the year of PeriodValue, always ending in
        /// branch 01. It finds the largest code in that year's range of one million codes and moves
        /// to the next hundred; with no codes in range it starts at year times 1000000 plus 101.
        /// Returns 0 if an exception occurs.
        /// </summary>
        public int CreateNewCounstructionCode(int PeriodValue)
        {
            try
            {
                // 取得した年度に対するレコードの最大値を取得
                int wrkMaxConstrCode = 0;
                int minConstr = 0;
                int maxConstr = 0;
                GetBaseCounstrYear(PeriodValue, ref minConstr, ref maxConstr);
                // Each base year owns a block of one million codes; the last two digits of a code
                // are its branch number.
                const int CounstrCalcPar = 1000000;

                //最大工事コードがあるかを判定
                StringBuilder whkSQL = new StringBuilder();
                // Example: a base year of 15 gives the range 15000000 <= code < 16000000.
                whkSQL.AppendFormat(" WHERE {0} <= CONSTRUCTIONCODE AND CONSTRUCTIONCODE < {1}", (minConstr * CounstrCalcPar), (maxConstr * CounstrCalcPar));
                // The call opens a connection with the default bConnect on this instance, as the
                // other methods do.
                int wrkCode = SelectMaxConstructionCodeCount(whkSQL.ToString());
                // Only 0 means "no code in range"; a failed read returns -1 and is treated as an
                // existing code.
                if (wrkCode != 0)
                {
                    // Drops the branch digits, moves to the next base, and adds branch 01.
                    // Example: max 15000203 gives truncate(150002.03) = 150002, then 150003 * 100
                    // + 1 = 15000301.
                    wrkMaxConstrCode = (CommonMotions.cnvTruncate(wrkCode / (double)100) + 1) * 100 + 1;
                }
                else
                {
                    // First code of the year: with base year 15 this gives 15000101, i.e. base
                    // 150001 with branch 01.
                    wrkMaxConstrCode = (minConstr * CounstrCalcPar) + 101;
                }

                return wrkMaxConstrCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                // 0 tells the caller no code was produced.
                return 0;
            }
        }
        #endregion

        #region ● 7.CreateNextBranchCounstructionCode
        //工事コード枝番を採番する
        public int CreateNextBranchCounstructionCode(int NowCode)
        {
            // Runs the query on a separate instance with its own connection, closed in the finally
            // block, so this object's connection is not touched.
            IOConstructionBaseInfo clsBaseInfoDB = new IOConstructionBaseInfo();
            try
            {
                // -1 is returned both when the read fails and when no code shares the base.
                int wrkMaxConstrCode = -1;

                //最大工事コードがあるかを判定
                StringBuilder whkSQL = new StringBuilder();
                // IFNULL makes an empty match come back as -1.
                whkSQL.Append("SELECT IFNULL(MAX(CONSTRUCTIONCODE), -1) FROM CONSTRUCTIONBASEINFO");
                // Matches every code with the same base as NowCode. Example: NowCode 15000301 has
                // base 150003, which matches 15000301 through 15000399.
                whkSQL.AppendFormat(" WHERE TRUNCATE(CONSTRUCTIONCODE / 100,0) = {0}", CommonMotions.cnvTruncate(NowCode/100));
                ArrayList arrWork = new ArrayList();
                // Called with the default bConnect on the helper instance.
                if (!clsBaseInfoDB.ExecuteReader(whkSQL.ToString(), ref arrWork))
                {
                    return wrkMaxConstrCode;
                }
                // The aggregate always returns one row, so the first value of the first row is the
                // maximum or -1.
                wrkMaxConstrCode = CommonMotions.cnvInt( ((object[])arrWork[0])[0]);
                //NULLでない場合は最大値+1を取得
                if( wrkMaxConstrCode > 1 )
                {
                    // Example: a maximum of 15000302 gives 15000303 as the next branch. Values of
                    // 1 or below, including -1, are returned unchanged.
                    wrkMaxConstrCode++;
                }

                return wrkMaxConstrCode;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
                return -1;
            }
            finally
            {
                // Runs on every path, including after the early return and after an exception, so
                // the helper's connection is always closed.
                clsBaseInfoDB.close();
                clsBaseInfoDB = null;
            }
        }
        #endregion

    }
}
