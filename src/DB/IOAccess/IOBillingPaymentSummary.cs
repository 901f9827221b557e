/*
 * Maps rows of the BillingPaymentSummary MySQL table to BillingPaymentSummary objects. It builds
 * SQL as text and runs it through the inherited ExecuteReader and ExecuteNonQuery. The order of
 * NameColumn members drives three things: the generated SELECT column list, the generated INSERT
 * column list, and the row positions that Reader2Struct reads. CreatePrimarykeyString produces a
 * leading-space " Where ..." fragment in the form that SelectAction, UpdateAction and DeleteAction
 * append verbatim after their base statement. Every Select, Insert, Update, Delete and RowLock
 * method catches exceptions, logs the message with the SQL text, and reports failure as false.
 */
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
    /// 請求支払概算 テーブルアクセスIOクラス
    /// </summary>
    public class IOBillingPaymentSummary : MySqlProcess
    {
        /// <summary>DBレイヤ用ロギングオブジェクト</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Column order here is the SELECT and INSERT column order, so it must match the order of
        /// the row indexes that Reader2Struct uses. The enum
        /// member names double as the database column names.
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// The StringValue attributes are not read anywhere in this class; SQL text uses only
            /// the member names. With no explicit values, the (int) casts run from CompanyCode = 0
            /// to UpdateDate = 14, fifteen members in all.
            /// </summary>
            [StringValue("会社コード")]
            CompanyCode,
            [StringValue("対象年月")]
            TargetDate,
            [StringValue("区分")]
            ChargePaymentKind,
            [StringValue("支払対象日")]
            Payday,
            [StringValue("金額(工事)")]
            BillPriceStotal,
            [StringValue("消費税率")]
            ConsumptionTaxRate,
            [StringValue("消費税金額")]
            ConsumptionTaxPrice,
            [StringValue("金額(間接高速)")]
            HighwPriceStotal,
            [StringValue("金額(1人親方)")]
            HardwPriceStotal,
            [StringValue("金額(間接産廃)")]
            IndsWasteTaxStotal,
            [StringValue("金額他(率)")]
            CnstrPriceRate,
            [StringValue("金額他(金額)")]
            CnstrPriceStotal,
            [StringValue("請求・支払合計額")]
            BillingPriceTotal,
            /// <summary>
            /// CreateSelectSQL matches the exact names EntryDate and UpdateDate to wrap them in
            /// DATE_FORMAT. Both INSERT methods fill these columns with NOW() as their last two
            /// values, so renaming or moving either member changes both behaviours.
            /// </summary>
            [StringValue("登録日時")]
            EntryDate,
            [StringValue("更新日時")]
            UpdateDate
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOBillingPaymentSummary() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 基本SELECT文を作成する
        /// </summary>
        /// <returns>string</returns>
        private string CreateSelectSQL()
        {
            // Produces "SELECT CompanyCode, TargetDate, ..., DATE_FORMAT(EntryDate, '%Y/%m/%d
            // %H:%i:%s'), DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s') FROM
            // BillingPaymentSummary", with one column per NameColumn member.
            StringBuilder sbSQLCommand = new StringBuilder();
            sbSQLCommand.Append("SELECT");
            bool first = true;
            string wwork = string.Empty;
            // Enum.GetValues returns members in ascending value order, which here is declaration
            // order. That keeps the SELECT column at each position equal to the (int) cast that
            // Reader2Struct uses for it.
            foreach (NameColumn tmpType in NameColumn.GetValues(typeof(NameColumn)))
            {
                wwork = tmpType.ToString();
                if (!first)
                {
                    sbSQLCommand.Append(",");
                }
                // The two timestamps are turned into year/month/day hour:minute:second text on the
                // server, so DateTime.Parse in Reader2Struct receives one fixed layout.
                if (wwork.Equals("EntryDate") || wwork.Equals("UpdateDate"))
                {
                    sbSQLCommand.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", wwork);
                }
                else if (wwork.Equals("PAYDAY"))
                {
                    sbSQLCommand.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", wwork);
                }
                else
                {
                    sbSQLCommand.AppendFormat(" {0}", wwork);
                }

                first = false;
            }
            // No trailing space is added after the table name, so any clause appended by a caller
            // must start with its own space, as CreatePrimarykeyString's fragments do.
            sbSQLCommand.Append(" FROM BillingPaymentSummary");
            return sbSQLCommand.ToString();
        }

        /// <summary>
        /// SELECT文を実行
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="data">BillingPaymentSummaryクラスのリスト</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<BillingPaymentSummary> data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            ArrayList arData = new ArrayList();

            try
            {
                //基本形取得
                sbSQLCommand.Append(CreateSelectSQL());

                //追加SQLの実行
                sbSQLCommand.Append(AddSQLString);

                //Execute呼出し
                if (!ExecuteReader(sbSQLCommand.ToString(), ref arData, bConnect))
                {
                    // A false from ExecuteReader is passed straight through, and data is not
                    // touched.
                    return false;
                }

                // Rows are appended to the caller's list without clearing it, so entries already
                // in data stay there. If a later row fails to convert, the rows added before it
                // remain in the list even though the method returns false.
                foreach (object[] obj in arData)
                {
                    BillingPaymentSummary temp = new BillingPaymentSummary();
                    // Reader2Struct logs a conversion error and rethrows it, so the catch below
                    // returns false instead of adding a partly filled object.
                    Reader2Struct(obj, ref temp);
                    data.Add(temp);
                }

                // Returns true even when the query matched no rows; data then simply gains
                // nothing.
                return true;
            }
            catch (Exception e)
            {
                // The logged SQL includes the caller's AddSQLString, so the exact failing
                // statement can be read from the log.
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT文を実行
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="data">BillingPaymentSummaryクラス</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool SelectAction(string AddSQLString, ref BillingPaymentSummary data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            ArrayList arData = new ArrayList();

            try
            {
                //基本形取得
                sbSQLCommand.Append(CreateSelectSQL());

                //追加SQLの実行
                sbSQLCommand.Append(AddSQLString);

                //Execute呼出し
                if (!ExecuteReader(sbSQLCommand.ToString(), ref arData, bConnect))
                {
                    return false;
                }

                // Only the first row is read and any further matches are ignored. When no row
                // matches, arData[0] throws ArgumentOutOfRangeException, which the catch logs and
                // turns into false, so false here also means "no match".
                object[] obj = (object[])arData[0];
                // data is filled in place through ref. If a conversion fails partway, the fields
                // assigned before the failing column keep their new values.
                Reader2Struct(obj, ref data);

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT文を実行
        /// </summary>
        /// <param name="work">BillingPaymentSummaryクラス</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool InsertAction(BillingPaymentSummary work, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                sbSQLCommand.Clear();
                sbSQLCommand.Append("INSERT INTO BillingPaymentSummary");
                sbSQLCommand.Append(" (");

                bool first = true;
                // The column list comes from NameColumn order, but the VALUES below are written
                // out by hand in the same order. Adding or reordering a member therefore means
                // editing both lists, or values land in the wrong columns.
                foreach (NameColumn tmpType in NameColumn.GetValues(typeof(NameColumn)))
                {
                    if (!first) sbSQLCommand.Append(", ");
                    sbSQLCommand.Append(tmpType.ToString());
                    first = false;
                }
                sbSQLCommand.Append(") VALUES (");

                // Numeric properties are written unquoted through ToString() and become SQL
                // numeric literals. The three key fields CompanyCode, TargetDate and
                // ChargePaymentKind come first.
                sbSQLCommand.AppendFormat("  {0}", work.CompanyCode.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.TargetDate.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.ChargePaymentKind.ToString());
                // ToShortDateString follows the current culture, and STR_TO_DATE reads the text as
                // year/month/day separated by slashes. The culture's short date pattern must
                // therefore produce that order for Payday to be stored as intended.
                sbSQLCommand.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.Payday.ToShortDateString());
                sbSQLCommand.AppendFormat(", {0}", work.BillPriceStotal.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.ConsumptionTaxRate.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.ConsumptionTaxPrice.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.HighwPriceStotal.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.HardwPriceStotal.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.IndsWasteTaxStotal.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.CnstrPriceRate.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.CnstrPriceStotal.ToString());
                sbSQLCommand.AppendFormat(", {0}", work.BillingPriceTotal.ToString());
                // EntryDate and UpdateDate take the database server's clock; any values set on
                // work for these two properties are not used.
                sbSQLCommand.Append(", NOW()");
                sbSQLCommand.Append(", NOW()");
                sbSQLCommand.Append(")");

                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT文を実行
        /// </summary>
        /// <param name="data">BillingPaymentSummaryクラスのリスト</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool InsertAction(List<BillingPaymentSummary> data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                sbSQLCommand.Clear();
                sbSQLCommand.Append("INSERT INTO BillingPaymentSummary");
                sbSQLCommand.Append(" (");

                bool first = true;
                foreach (NameColumn tmpType in NameColumn.GetValues(typeof(NameColumn)))
                {
                    if (!first) sbSQLCommand.Append(", ");
                    sbSQLCommand.Append(tmpType.ToString());
                    first = false;
                }
                sbSQLCommand.Append(") VALUES");

                bool firstFlg = true;
                // All items go into one multi-row INSERT statement. For two items the text ends
                // "VALUES ( ...), ( ...)", because firstFlg leaves the leading comma off only the
                // first tuple.
                foreach (BillingPaymentSummary work in data)
                {
                    if (firstFlg)
                    {
                        sbSQLCommand.Append(" (");
                    }
                    else
                    {
                        sbSQLCommand.Append(", (");
                    }
                    sbSQLCommand.AppendFormat("  {0}", work.CompanyCode.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.TargetDate.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.ChargePaymentKind.ToString());
                    sbSQLCommand.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.Payday.ToShortDateString());
                    sbSQLCommand.AppendFormat(", {0}", work.BillPriceStotal.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.ConsumptionTaxRate.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.ConsumptionTaxPrice.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.HighwPriceStotal.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.HardwPriceStotal.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.IndsWasteTaxStotal.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.CnstrPriceRate.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.CnstrPriceStotal.ToString());
                    sbSQLCommand.AppendFormat(", {0}", work.BillingPriceTotal.ToString());
                    sbSQLCommand.Append(", NOW()");
                    sbSQLCommand.Append(", NOW()");
                    sbSQLCommand.Append(")");
                    firstFlg = false;
                }

                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// UPDATE文を実行
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="data">BillingPaymentSummaryクラス</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool UpdateAction(string AddSQLString, BillingPaymentSummary data, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                //基本形
                sbSQLCommand.Append("UPDATE BillingPaymentSummary");
                sbSQLCommand.Append(" SET");

                // Only Payday, the amounts and the rates are written, plus UpdateDate = NOW().
                // CompanyCode, TargetDate, ChargePaymentKind and EntryDate are never changed here,
                // so the rows to update are chosen entirely by AddSQLString.
                sbSQLCommand.AppendFormat(" Payday = STR_TO_DATE('{0}','%Y/%m/%d')", data.Payday.ToShortDateString());
                sbSQLCommand.AppendFormat(",BillPriceStotal = {0}", data.BillPriceStotal.ToString());
                sbSQLCommand.AppendFormat(",ConsumptionTaxRate = {0}", data.ConsumptionTaxRate.ToString());
                sbSQLCommand.AppendFormat(",ConsumptionTaxPrice = {0}", data.ConsumptionTaxPrice.ToString());
                sbSQLCommand.AppendFormat(",HighwPriceStotal = {0}", data.HighwPriceStotal.ToString());
                sbSQLCommand.AppendFormat(",HardwPriceStotal = {0}", data.HardwPriceStotal.ToString());
                sbSQLCommand.AppendFormat(",IndsWasteTaxStotal = {0}", data.IndsWasteTaxStotal.ToString());
                sbSQLCommand.AppendFormat(",CnstrPriceRate = {0}", data.CnstrPriceRate.ToString());
                sbSQLCommand.AppendFormat(",CnstrPriceStotal = {0}", data.CnstrPriceStotal.ToString());
                sbSQLCommand.AppendFormat(",BillingPriceTotal = {0}", data.BillingPriceTotal.ToString());
                sbSQLCommand.Append(", UpdateDate = NOW()");
                // AddSQLString is appended right after the last SET item, so it must begin with a
                // space and its own WHERE. An empty string adds no WHERE, and every row in the
                // table is updated.
                sbSQLCommand.Append(AddSQLString);
                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE文を実行
        /// </summary>
        /// <param name="AddSQLString">追加するWHERE句</param>
        /// <param name="bConnect">再接続フラグ省略時はTrue</param>
        /// <returns>boolean：True=成功,False=失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            try
            {
                // The fragment is appended directly to the table name. " Where CompanyCode = 3 And
                // TargetDate = 7" deletes every kind for that pair, and an empty string deletes
                // every row.
                sbSQLCommand.AppendFormat("{0}{1}", "DELETE FROM BillingPaymentSummary", AddSQLString);

                if (!ExecuteNonQuery(sbSQLCommand.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reader2Struct:読込データを構造体に変換
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">BillingPaymentSummaryクラス</param>
        public void Reader2Struct(object[] objwrk, ref BillingPaymentSummary wrk)
        {
            try
            {
                // Each column is read by its NameColumn ordinal, so objwrk must be a row in
                // CreateSelectSQL order. A NULL column arrives as DBNull, whose ToString() is
                // empty, and that makes int.Parse and long.Parse throw FormatException.
                wrk.CompanyCode = int.Parse(objwrk[(int)NameColumn.CompanyCode].ToString());
                wrk.TargetDate = int.Parse(objwrk[(int)NameColumn.TargetDate].ToString());
                wrk.ChargePaymentKind = int.Parse(objwrk[(int)NameColumn.ChargePaymentKind].ToString());
                wrk.Payday = DateTime.Parse(objwrk[(int)NameColumn.Payday].ToString());
                wrk.BillPriceStotal = long.Parse(objwrk[(int)NameColumn.BillPriceStotal].ToString());
                wrk.ConsumptionTaxRate = CommonMotions.cnvDouble(objwrk[(int)NameColumn.ConsumptionTaxRate]);
                wrk.ConsumptionTaxPrice = long.Parse(objwrk[(int)NameColumn.ConsumptionTaxPrice].ToString());
                wrk.HighwPriceStotal = long.Parse(objwrk[(int)NameColumn.HighwPriceStotal].ToString());
                wrk.HardwPriceStotal = long.Parse(objwrk[(int)NameColumn.HardwPriceStotal].ToString());
                wrk.IndsWasteTaxStotal = long.Parse(objwrk[(int)NameColumn.IndsWasteTaxStotal].ToString());
                wrk.CnstrPriceRate = CommonMotions.cnvDouble(objwrk[(int)NameColumn.CnstrPriceRate]);
                wrk.CnstrPriceStotal = long.Parse(objwrk[(int)NameColumn.CnstrPriceStotal].ToString());
                wrk.BillingPriceTotal = long.Parse(objwrk[(int)NameColumn.BillingPriceTotal].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                // Fields assigned before the failing column keep their new values, because wrk is
                // filled in place rather than swapped in at the end.
                throw;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
                throw;
            }
        }

        /// <summary>
        /// 行ロックを実施する
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <returns>boolean True:正常 False:異常</returns>
        public bool RowLock(int CompanyCode, int TargetDate, int ChargePaymentKind, bool bConnect = true)
        {
            // Runs SELECT ... FOR UPDATE on the full three-part key. The rows read are discarded,
            // and true only means the statement ran, including when no row matched. In MySQL the
            // row locks last until the current transaction commits or rolls back; under autocommit
            // that is the end of this statement.
            StringBuilder sbSQLCommand = new StringBuilder();
            ArrayList arData = new ArrayList();

            try
            {
                //追加SQLの実行
                sbSQLCommand.AppendFormat("select * from BillingPaymentSummary where CompanyCode = {0} and TargetDate = {1} and ChargePaymentKind = {2} for update;", CompanyCode, TargetDate, ChargePaymentKind);

                //Execute呼出し
                if (!ExecuteReader(sbSQLCommand.ToString(), ref arData, bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
                return false;
            }
        }

        /// <summary>
        /// プライマリキー作成(請求支払概算テーブル用抽出条件文字列)
        /// </summary>
        /// <param name="CompanyCode">会社コード</param>
        /// <param name="TargetDate">対象年月</param>
        /// <param name="ChargePaymentKind">区分(省略時は条件に含めない)</param>
        /// <returns>抽出条件文字列</returns>
        public string CreatePrimarykeyString(int CompanyCode, int TargetDate, int ChargePaymentKind = -1)
        {
            // (3, 7, 2) gives " Where CompanyCode = 3 And TargetDate = 7 And ChargePaymentKind =
            // 2". The leading space lets the result be appended straight after the SELECT, UPDATE
            // or DELETE text.
            StringBuilder sbSQLCommand = new StringBuilder();

            try
            {
                //会社コード
                sbSQLCommand.AppendFormat(" Where CompanyCode = {0}", CompanyCode);

                //年月日付け
                sbSQLCommand.AppendFormat(" And TargetDate = {0}", TargetDate);

                //区分
                if (ChargePaymentKind > -1)
                {
                    sbSQLCommand.AppendFormat(" And ChargePaymentKind = {0}", ChargePaymentKind);
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSQLCommand.ToString());
            }
            return sbSQLCommand.ToString();
        }
    }
}
