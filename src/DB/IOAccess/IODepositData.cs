/*
 * Reads and writes rows of the DepositData table by building MySQL statements as text and running
 * them through the inherited ExecuteReader and ExecuteNonQuery methods. The ColumnName enum is the
 * shared column map: its order sets the SELECT list, the INSERT column list, the index
 * Reader2Struct uses into each returned row, and the FeildNo numbers UpdateFeild accepts. Callers
 * append their own filter text, often built by CreatePrimarykeyString, to the select, update and
 * delete statements. Each action method reports success as a bool, logs exceptions with the SQL
 * text built so far, and does not rethrow.
 */
using ProcessManagement.DataModel;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using MySqlClient = MySql.Data.MySqlClient;
using ProcessManagement.Common;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 入金データ：DepositData
    /// </summary>
    public class IODepositData : MySqlProcess
    {
        /// <summary>
        /// カラム名の列挙定義
        /// </summary>
        public enum ColumnName : int
        {
            /// <summary>発注者区分</summary>
            OrderersDivision = 0,
            /// <summary>発注者コード</summary>
            OrderersCode,
            /// <summary>対象日付</summary>
            TargetDate,
            /// <summary>順序番号</summary>
            SeqNo,
            /// <summary>営業期(営業期番号)</summary>
            BusinessPeriod,
            /// <summary>入金日</summary>
            DepositDate,
            /// <summary>入金額</summary>
            DepositAmount,
            /// <summary>入金額内訳.入金額_現金</summary>
            DepositAmountCash,
            /// <summary>入金額内訳.入金額_手形</summary>
            DepositAmountBill,
            /// <summary>値引き</summary>
            Fees,
            /// <summary>その他調整額</summary>
            OtherAdjustments,
            /// <summary>消費税按分</summary>
            CnstrPrice,
            /// <summary>入金残額</summary>
            RemainingClearing,
            /// <summary>入金回収者コード</summary>
            DepositPersonCode,
            /// <summary>備考</summary>
            Note,
            /// <summary>登録日</summary>
            EntryDate,
            /// <summary>更新日</summary>
            UpdateDate,
        }
        /// <summary>
        /// ログ
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IODepositData() :
                base(DBCommon.Instance.DBConnectString)
        {
            
        }

        /// <summary>
        /// SELECT文を作成
        /// </summary>
        private string CreateSelectSQL()
        {
            // Builds "SELECT OrderersDivision, OrderersCode, ..., DATE_FORMAT(DepositDate,
            // '%Y/%m/%d'), ... FROM DepositData" with one entry per enum member. Reader2Struct
            // reads each row by enum index, so this column order and the enum order must stay
            // identical.
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT");
            // Suppresses the comma before the first column only.
            bool blFirst = true;
            string val = string.Empty;
            // Enum.GetValues returns the members in ascending numeric order. Here that is
            // declaration order 0 through 16, because the values are sequential from 0.
            foreach (ColumnName item in System.Enum.GetValues(typeof(ColumnName)))
            {
                val = item.ToString();
                if (blFirst == false)
                {
                    // The comma is written before each column after the first, so no trailing
                    // comma is left before FROM.
                    strSQL.Append(",");
                }
                //Format変換対象
                if (val.Equals(ColumnName.EntryDate.ToString()) == true
                    || val.Equals(ColumnName.UpdateDate.ToString()) == true)
                {
                    //ex)DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", val);
                    
                }
                else if (val.Equals(ColumnName.DepositDate.ToString()) == true)
                {
                    //ex)DATE_FORMAT(DepositDate, '%Y/%m/%d')
                    strSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", val);
                }
                else
                {
                    // Unformatted columns are selected by their bare enum name, so each enum
                    // member name must equal a real column name.
                    strSQL.AppendFormat(" {0}", val);
                }

                blFirst = false;
            }
            // No trailing space is added after the table name, so any text appended by callers
            // must begin with a space, as " Where ..." from CreatePrimarykeyString does.
            strSQL.Append(" FROM DepositData");

            return strSQL.ToString();
        }

        /// <summary>
        /// 入金データを取得する
        /// </summary>
        public bool SelectAction(string AddSQLString, ref List<DepositData> data, bool bConnect = true)
        {
            // Appends rows to the caller's list without clearing it, so items already in the list
            // stay. Zero matching rows still returns true with nothing added.
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrSQLData = new ArrayList();
            try
            {
                strSQL.Append(CreateSelectSQL());
                // The caller's text is appended as written, for example " Where OrderersDivision =
                // 1", so it can add a filter, an ORDER BY or both.
                strSQL.Append(AddSQLString);

                // A false result from ExecuteReader is passed on without logging here.
                if (ExecuteReader(strSQL.ToString(), ref arrSQLData, bConnect) == false)
                {
                    return false;
                }

                //取得データ数分ループ
                foreach (object[] objwrk in arrSQLData)
                {
                    // Each row is handled as an object[] whose positions follow the ColumnName
                    // order.
                    DepositData wrkdata = new DepositData();
                    // Reader2Struct handles its own parse errors, so a row that fails part way is
                    // still added with only some of its fields set.
                    Reader2Struct(objwrk, ref wrkdata);

                    // If an exception occurs during this loop, the rows added before it remain in
                    // the list even though the method returns false.
                    data.Add(wrkdata);
                }


                return true;

            }
            catch (Exception e)
            {
                // The logged SQL lets the failing statement be reproduced.
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 入金データを一件取得する
        /// </summary>
        public bool SelectAction(string AddSQLString, ref DepositData data, bool bConnect = true)
        {
            // Fills one record from the first returned row. Unlike the list overload, it returns
            // false when no row matches. That lets callers tell "not found" apart from success.
            StringBuilder strSQL = new StringBuilder();
            ArrayList arrSQLData = new ArrayList();
            try
            {

                strSQL.Append(CreateSelectSQL());
                // No ORDER BY or LIMIT is added here, so which row comes first depends entirely on
                // the text the caller passes.
                strSQL.Append(AddSQLString);

                if (ExecuteReader(strSQL.ToString(), ref arrSQLData, bConnect) == false)
                {
                    return false;
                }
                if (arrSQLData.Count == 0)
                {
                    return false;
                }

                // Only row 0 is read. Any further rows are ignored.
                object[] objwrk = (object[])arrSQLData[0];
                Reader2Struct(objwrk, ref data);

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// 入金データを挿入する
        /// </summary>
        public bool InsertAction(System.Collections.Generic.List<ProcessManagement.DataModel.DepositData> data, bool bConnect = true)
        {
            // Writes every record in the list as one multi-row INSERT statement, so the batch is
            // sent in a single ExecuteNonQuery call.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                bool blFirst = true;

                // SQL文を作成
                strSQL.Append("INSERT INTO DepositData");
                // The column list comes from the enum, so the values appended for each record
                // below must follow the same order.
                strSQL.Append(" (");
                // カラム文を生成
                foreach (ColumnName item in System.Enum.GetValues(typeof(ColumnName)))
                {
                    if (blFirst == false)
                    {
                        strSQL.Append(", ");
                    }
                    // カラム名
                    strSQL.Append(item.ToString());

                    blFirst = false;
                }
                // 値文を生成

                strSQL.Append(") VALUES");

                // This flag is separate from blFirst. It controls the separator between value
                // tuples, so two records give "VALUES ( ...), ( ...)".
                bool bfirst = true;
                foreach (DepositData d in data)
                {
                    if (bfirst == true)
                    {
                        strSQL.Append(" (");
                    }
                    else
                    {
                        strSQL.Append(", (");
                    }

                    // Numeric fields are written unquoted through ToString.
                    strSQL.AppendFormat("  {0}", d.OrderersDivision.ToString());
                    strSQL.AppendFormat(", {0}", d.OrderersCode.ToString());
                    strSQL.AppendFormat(", {0}", d.TargetDate.ToString());
                    strSQL.AppendFormat(", {0}", d.SeqNo.ToString());
                    strSQL.AppendFormat(", {0}", d.BusinessPeriod.ToString());
                    // ToShortDateString follows the current culture, and its text is passed to
                    // DATE_FORMAT with a year/month/day pattern.
                    strSQL.AppendFormat(", DATE_FORMAT('{0}','%Y/%m/%d')", d.DepositDate.ToShortDateString());
                    strSQL.AppendFormat(", {0}", d.DepositAmount.ToString());
                    strSQL.AppendFormat(", {0}", d.DepositAmountCash.ToString());
                    strSQL.AppendFormat(", {0}", d.DepositAmountBill.ToString());
                    strSQL.AppendFormat(", {0}", d.Fees.ToString());
                    strSQL.AppendFormat(", {0}", d.OtherAdjustments.ToString());
                    strSQL.AppendFormat(", {0}", d.CnstrPrice.ToString());
                    strSQL.AppendFormat(", {0}", d.RemainingClearing.ToString());
                    strSQL.AppendFormat(", {0}", d.DepositPersonCode.ToString());
                    // The note is escaped with MySqlHelper.EscapeString and wrapped in single
                    // quotes. A null Note throws here, and that exception is caught below and
                    // returns false.
                    strSQL.AppendFormat(", '{0}'", MySqlClient.MySqlHelper.EscapeString(d.Note.ToString()));
                    // EntryDate and UpdateDate are both set by the server's NOW(), so any values
                    // held in the records are ignored.
                    strSQL.Append(", NOW()");
                    strSQL.Append(", NOW()");

                    strSQL.Append(")");

                    bfirst = false;
                }

                // Because the batch is one statement, the whole batch is passed or failed as a
                // single bool.
                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 入金データを挿入する
        /// </summary>
        public bool InsertAction(DepositData data, bool bConnect = true)
        {
            // Single-record form of the list overload. It builds the same column list and the same
            // value order, so both methods must change together when the enum changes.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                bool blFirst = true;

                // SQL文を作成
                strSQL.Append("INSERT INTO DepositData");
                strSQL.Append(" (");
                // カラム文を生成
                foreach (ColumnName item in System.Enum.GetValues(typeof(ColumnName)))
                {
                    if (blFirst == false)
                    {
                        strSQL.Append(", ");
                    }
                    // カラム名
                    strSQL.Append(item.ToString());

                    blFirst = false;
                }
                // The opening parenthesis of the only value tuple is written together with VALUES.
                strSQL.Append(") VALUES (");

                strSQL.AppendFormat("  {0}", data.OrderersDivision.ToString());
                strSQL.AppendFormat(", {0}", data.OrderersCode.ToString());
                strSQL.AppendFormat(", {0}", data.TargetDate.ToString());
                strSQL.AppendFormat(", {0}", data.SeqNo.ToString());
                strSQL.AppendFormat(", {0}", data.BusinessPeriod.ToString());
                // Same culture-dependent short date text as in the list overload.
                strSQL.AppendFormat(", DATE_FORMAT('{0}','%Y/%m/%d')", data.DepositDate.ToShortDateString());
                strSQL.AppendFormat(", {0}", data.DepositAmount.ToString());
                strSQL.AppendFormat(", {0}", data.DepositAmountCash.ToString());
                strSQL.AppendFormat(", {0}", data.DepositAmountBill.ToString());
                strSQL.AppendFormat(", {0}", data.Fees.ToString());
                strSQL.AppendFormat(", {0}", data.OtherAdjustments.ToString());
                strSQL.AppendFormat(", {0}", data.CnstrPrice.ToString());
                strSQL.AppendFormat(", {0}", data.RemainingClearing.ToString());
                strSQL.AppendFormat(", {0}", data.DepositPersonCode.ToString());
                // The note is escaped and quoted here in the same way as in the batch insert.
                strSQL.AppendFormat(", '{0}'", MySqlClient.MySqlHelper.EscapeString(data.Note.ToString()));
                // The server clock again supplies both EntryDate and UpdateDate.
                strSQL.Append(", NOW()");
                strSQL.Append(", NOW()");

                strSQL.Append(")");

                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 入金データを更新する
        /// </summary>
        public bool UpdateAction(string AddSQLString, DepositData data, bool bConnect = true)
        {
            // Rewrites every column from the record except EntryDate, which is left untouched, and
            // UpdateDate, which is set to NOW(). The key columns are also overwritten with the
            // record's values.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // SQL文を作成
                strSQL.Append("UPDATE DepositData");
                strSQL.Append(" SET");
                strSQL.AppendFormat(" OrderersDivision = {0}", data.OrderersDivision.ToString());
                strSQL.AppendFormat(",OrderersCode = {0}", data.OrderersCode.ToString());
                strSQL.AppendFormat(",TargetDate = {0}", data.TargetDate.ToString());
                strSQL.AppendFormat(",SeqNo = {0}", data.SeqNo.ToString());
                strSQL.AppendFormat(",BusinessPeriod = {0}", data.BusinessPeriod.ToString());
                strSQL.AppendFormat(",DepositDate = DATE_FORMAT('{0}','%Y%m%d')", data.DepositDate.ToString());
                strSQL.AppendFormat(",DepositAmount = {0}", data.DepositAmount.ToString());
                strSQL.AppendFormat(",DepositAmountCash = {0}", data.DepositAmountCash.ToString());
                strSQL.AppendFormat(",DepositAmountBill = {0}", data.DepositAmountBill.ToString());
                strSQL.AppendFormat(",Fees = {0}", data.Fees.ToString());
                strSQL.AppendFormat(",OtherAdjustments = {0}", data.OtherAdjustments.ToString());
                strSQL.AppendFormat(",CnstrPrice = {0}", data.CnstrPrice.ToString());
                strSQL.AppendFormat(",RemainingClearing = {0}", data.RemainingClearing.ToString());
                strSQL.AppendFormat(",DepositPersonCode =  {0}", data.DepositPersonCode.ToString());
                // The note is escaped before it is placed in quotes, in the same way as on insert.
                strSQL.AppendFormat(",Note =  '{0}'", MySqlClient.MySqlHelper.EscapeString(data.Note.ToString()));
                strSQL.Append(", UpdateDate = NOW()");
                // The caller's filter comes straight after "UpdateDate = NOW()" and needs a
                // leading space. An empty string applies the SET to every row in the table.
                strSQL.Append(AddSQLString);

                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 入金データを削除する
        /// </summary>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // The filter is concatenated without a separator, so it needs a leading space. An
                // empty string deletes every row.
                strSQL.AppendFormat("{0}{1}", "DELETE FROM DepositData", AddSQLString);

                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// リーダー→構造体 変換処理
        /// </summary>
        public void Reader2Struct(object[] objwrk, ref DepositData wrk)
        {

            // Copies one row into the record by index, using (int)ColumnName. Each value is turned
            // into text and then parsed, so a database NULL becomes an empty string and makes
            // int.Parse, long.Parse or DateTime.Parse throw. On such a failure the fields set
            // earlier keep their new values, the later ones keep their old values, the error is
            // only logged, and the caller is not told.
            try
            {

                // The key and code columns are parsed as int.
                wrk.OrderersDivision = int.Parse(objwrk[(int)ColumnName.OrderersDivision].ToString());
                wrk.OrderersCode = int.Parse(objwrk[(int)ColumnName.OrderersCode].ToString());
                wrk.TargetDate = int.Parse(objwrk[(int)ColumnName.TargetDate].ToString());
                wrk.SeqNo = int.Parse(objwrk[(int)ColumnName.SeqNo].ToString());
                wrk.BusinessPeriod = int.Parse(objwrk[(int)ColumnName.BusinessPeriod].ToString());
                // DepositDate arrives as text from the DATE_FORMAT in CreateSelectSQL and is
                // parsed back with DateTime.Parse.
                wrk.DepositDate = DateTime.Parse(objwrk[(int)ColumnName.DepositDate].ToString());
                // The amount columns are parsed as long, the same type UpdateFeild converts them
                // to.
                wrk.DepositAmount = long.Parse(objwrk[(int)ColumnName.DepositAmount].ToString());
                wrk.DepositAmountCash = long.Parse(objwrk[(int)ColumnName.DepositAmountCash].ToString());
                wrk.DepositAmountBill = long.Parse(objwrk[(int)ColumnName.DepositAmountBill].ToString());
                wrk.Fees = long.Parse(objwrk[(int)ColumnName.Fees].ToString());
                wrk.OtherAdjustments = long.Parse(objwrk[(int)ColumnName.OtherAdjustments].ToString());
                wrk.CnstrPrice = long.Parse(objwrk[(int)ColumnName.CnstrPrice].ToString());
                wrk.RemainingClearing = long.Parse(objwrk[(int)ColumnName.RemainingClearing].ToString());
                wrk.DepositPersonCode = int.Parse(objwrk[(int)ColumnName.DepositPersonCode].ToString());
                // Note is copied as text. A NULL note becomes an empty string rather than null.
                wrk.Note = objwrk[(int)ColumnName.Note].ToString();
                // EntryDate and UpdateDate are parsed from the date-and-time text produced by
                // CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)ColumnName.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)ColumnName.UpdateDate].ToString());


            }
            catch (MySqlClient.MySqlException e)
            {
                // MySQL errors are logged under their own label. Other exceptions, including parse
                // failures, fall through to the general handler.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }

        }

        /// <summary>
        /// PrimaryKey文のSQLを作成する
        /// </summary>
        public string CreatePrimarykeyString(int OrderersDivision, int OrderersCode = 0, int TargetDate = 0, int SeqNo = 0)
        {
            // Returns filter text that starts with " Where", so it can be appended directly to the
            // select, update and delete statements. OrderersDivision is always included. Each
            // other key part is added only when it is non-zero, so 0 means "do not filter on this
            // part". For example (1, 25, 0, 3) gives " Where OrderersDivision = 1 And OrderersCode
            // = 25 And SeqNo = 3".
            StringBuilder strSql = new StringBuilder();

            try
            {
                strSql.AppendFormat(" Where OrderersDivision = {0}", OrderersDivision.ToString());
                // Because zero is treated as "omitted", a stored key value of 0 cannot be matched
                // by this method.
                if (OrderersCode != 0)
                {
                    strSql.AppendFormat(" And OrderersCode = {0}", OrderersCode.ToString());
                }
                if(TargetDate != 0)
                {
                    // TargetDate is formatted directly rather than through ToString, which gives
                    // the same text for an int.
                    strSql.AppendFormat(" And TargetDate = {0}", TargetDate);
                }
                if(SeqNo != 0)
                {
                    strSql.AppendFormat(" And SeqNo = {0}", SeqNo.ToString());
                }
                return strSql.ToString();


            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSql.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 指定項目のみ更新する
        /// </summary>
        public bool UpdateFeild(int OrderersDivision, int OrderersCode, int TargetDate, int SeqNo, int FeildNo, object value, bool bConnect = true)
        {
            // Updates one column, chosen by FeildNo, and refreshes UpdateDate for the rows matched
            // by the key parts. The filter comes from CreatePrimarykeyString, so any key part
            // passed as 0 widens the match.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // SQL文を作成
                strSQL.Append("UPDATE DepositData");
                strSQL.Append(" SET");

                // FeildNo is matched against ColumnName values; a number with no case, including
                // EntryDate and UpdateDate, adds nothing after SET.
                switch (FeildNo)
                {
                    case (int)ColumnName.OrderersDivision:
                        // (int)value is an unboxing cast, so value must hold exactly an Int32. A
                        // boxed long or short throws InvalidCastException, which is caught below
                        // and returns false.
                        strSQL.AppendFormat(" OrderersDivision = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.OrderersCode:
                        strSQL.AppendFormat(" OrderersCode = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.TargetDate:
                        strSQL.AppendFormat(" TargetDate = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.SeqNo:
                        strSQL.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.BusinessPeriod:
                        strSQL.AppendFormat(" BusinessPeriod = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.DepositDate:
                        // value must be a DateTime. Its short date text is parsed by STR_TO_DATE
                        // using a year/month/day pattern.
                        strSQL.AppendFormat(" DepositDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)ColumnName.DepositAmount:
                        // Amount columns are converted to long here, matching how Reader2Struct
                        // reads them.
                        strSQL.AppendFormat(" DepositAmount = {0}", Convert.ToInt64(value).ToString());
                        break;
                    case (int)ColumnName.DepositAmountCash:
                        // Convert.ToInt64 accepts any convertible numeric value or numeric string,
                        // unlike the int columns.
                        strSQL.AppendFormat(" DepositAmountCash = {0}", Convert.ToInt64(value).ToString());
                        break;
                    case (int)ColumnName.DepositAmountBill:
                        strSQL.AppendFormat(" DepositAmountBill = {0}", Convert.ToInt64(value).ToString());
                        break;
                    case (int)ColumnName.Fees:
                        strSQL.AppendFormat(" Fees = {0}", Convert.ToInt64(value).ToString());
                        break;
                    case (int)ColumnName.OtherAdjustments:
                        strSQL.AppendFormat(" OtherAdjustments = {0}", Convert.ToInt64(value).ToString());
                        break;
                    case (int)ColumnName.CnstrPrice:
                        strSQL.AppendFormat(" CnstrPrice = {0}", Convert.ToInt64(value).ToString());
                        break;
                    case (int)ColumnName.RemainingClearing:
                        strSQL.AppendFormat(" RemainingClearing = {0}", Convert.ToInt64(value).ToString());
                        break;
                    case (int)ColumnName.DepositPersonCode:
                        // Like the key columns, DepositPersonCode needs a boxed Int32.
                        strSQL.AppendFormat(" DepositPersonCode = {0}", ((int)value).ToString());
                        break;
                    case (int)ColumnName.Note:
                        // Any object is accepted for Note. Its ToString text is escaped and
                        // quoted.
                        strSQL.AppendFormat(" Note = '{0}'", MySqlClient.MySqlHelper.EscapeString(value.ToString()));
                        break;
                }
                // UpdateDate is refreshed on every call, after whichever column was set.
                strSQL.Append(", UpdateDate = NOW()");
                // The filter is appended last, after the SET list, because a WHERE clause must
                // follow all assignments.
                strSQL.Append(CreatePrimarykeyString(OrderersDivision, OrderersCode, TargetDate, SeqNo));

                // The return value reports only whether the statement ran. It does not say whether
                // any row matched.
                if (ExecuteNonQuery(strSQL.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, strSQL.ToString());
                return false;
            }
        }
    }
}
