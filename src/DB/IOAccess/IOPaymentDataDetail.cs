/*
 * Maps rows of the PaymentDataDetail MySQL table to PaymentDataDetail objects and back by building
 * SQL text and passing it to the inherited ExecuteReader and ExecuteNonQuery. The NameColumn enum
 * is the one column list: its order sets the SELECT column order and the INSERT column list, and
 * its ordinal values are the indexes Reader2Struct uses on each returned row array. So the enum,
 * the VALUES lists, the UPDATE SET list and Reader2Struct must change together. Callers build
 * filters with CreatePrimarykeyString and pass them as AddSQLString, which the select, update,
 * delete and count methods append unchanged. Each public operation that runs SQL catches
 * exceptions, logs them with the SQL built so far, and reports failure through a false or -1
 * return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// Table access class for PaymentDataDetail; the connection string comes from DBCommon.Instance
    /// and is handed to the MySqlProcess base constructor.
    /// </summary>
    public class IOPaymentDataDetail : MySqlProcess
    {
        /// <summary>
        /// Column order matters: CreateSelectSQL emits columns in this declaration order, and
        /// Reader2Struct casts each member to int to index the row array. Inserting a member in the
        /// middle shifts every later index. Both INSERT methods also take their column list from
        /// here.
        /// </summary>
        public enum NameColumn
        {
            CompanyCode,
            TargetDate,
            SeqNo,
            LineCount,
            LabourKind,
            BillPrice,
            DiscountPrice,
            OffsetPrice,
            NextCoPrice,
            HighwPrice,
            HardwPrice,
            IndsWasteTax,
            CnstrPrice,
            CnstrPriceExist,
            ApprovalPersonCode,
            ApprovalDate,
            ApprovalEndFlg,
            EntryDate,
            UpdateDate,
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public IOPaymentDataDetail()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// ロガー静的メンバの定義
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(
           System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Select文作成メソッド
        /// </summary>
        /// <returns>string Select文</returns>
        private string CreateSelectSQL()
        {
            // Builds "SELECT c1, c2, ... FROM PaymentDataDetail" with no WHERE clause, so callers
            // must add any filter, starting with a space.
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT");
            Boolean first = true;
            string strColumn = string.Empty;
            // The first flag suppresses the comma before the first column only, giving "SELECT
            // CompanyCode, TargetDate, ..." with no leading or trailing comma.
            foreach (NameColumn item in Enum.GetValues(typeof(NameColumn)))
            {
                strColumn = item.ToString();
                if (!first)
                {
                    sb.Append(",");
                }

                // The two timestamp columns are returned as text in year/month/day
                // hour:minute:second form, which Reader2Struct later turns back into DateTime with
                // DateTime.Parse. ApprovalDate is not reformatted here.
                if (strColumn.Equals("EntryDate") || strColumn.Equals("UpdateDate"))
                {
                    sb.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strColumn);
                }
                else
                {
                    sb.AppendFormat(" {0}", strColumn);
                }
                first = false;
            }
            // The table name follows the last column directly, so the result ends at the table
            // name and AddSQLString is appended right after it.
            sb.Append(" FROM PaymentDataDetail");

            return sb.ToString();
        }

        /// <summary>
        /// SELECTメソッド 複数データ返答型
        /// </summary>
        /// <param name="AddSQLString">追加條件</param>
        /// <param name="data">データ</param>
        /// <param name="bConnect">MySqlに接続状態</param>
        /// <returns>bool true:正常終了 false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref System.Collections.Generic.List<PaymentDataDetail> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            System.Collections.ArrayList objwrk = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                // AddSQLString is appended with no separator, so it must begin with a space, for
                // example the " Where ..." text from CreatePrimarykeyString. An empty string
                // selects every row.
                sb.Append(AddSQLString);

                // ExecuteReader fills objwrk with one object[] per row, columns in NameColumn
                // order. On false the method returns at once and data keeps whatever the caller
                // already put in it.
                if (!ExecuteReader(sb.ToString(), ref objwrk, bConnect))
                {
                    return false;
                }

                // Rows are added to the caller's list, not written over it, so passing a list that
                // already has items gives the old and new rows together.
                foreach (object[] obwrk in objwrk)
                {
                    PaymentDataDetail wrk = new PaymentDataDetail();

                    // Reader2Struct logs its own parse errors and does not rethrow them, so a row
                    // that fails to parse part way is still added with the fields set before the
                    // failure.
                    Reader2Struct(obwrk, ref wrk);

                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECTメソッド 単数返答データ
        /// </summary>
        /// <param name="AddSQLString">追加條件</param>
        /// <param name="data">データ</param>
        /// <param name="bConnect">MySqlに接続状態</param>
        /// <returns>bool true:正常終了 false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref PaymentDataDetail data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            System.Collections.ArrayList objwrk = new ArrayList();
            try
            {
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                if (!ExecuteReader(sb.ToString(), ref objwrk, bConnect))
                {
                    return false;
                }

                // Only the first row is read; any further rows are ignored. If the query returns
                // no rows, indexing objwrk[0] throws, the catch below logs it and the method
                // returns false.
                object[] obwrk = (object[])objwrk[0];
                Reader2Struct(obwrk, ref data);
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERTメソッド (Struct)
        /// </summary>
        /// <param name="work">追加構造體データ</param>
        /// <param name="bConnect">MySqlに接続状態</param>
        /// <returns>bool true:正常終了 false:異常終了</returns>
        public bool InsertAction(PaymentDataDetail work, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Clear();
                // The column list is built from NameColumn, so the VALUES below must give one
                // value per enum member in the same order: 17 values from work plus two NOW()
                // calls, 19 in all.
                sb.Append("INSERT INTO PaymentDataDetail");
                sb.Append("(");

                Boolean first = true;
                foreach (NameColumn item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(item.ToString());

                    first = false;
                }

                // Numeric fields are written as bare literals from ToString, with no quotes,
                // matching integer and long columns.
                sb.Append(") VALUES (");
                sb.AppendFormat("  {0}", work.CompanyCode.ToString());
                sb.AppendFormat(", {0}", work.TargetDate.ToString());
                sb.AppendFormat(", {0}", work.SeqNo.ToString());
                sb.AppendFormat(", {0}", work.LineCount.ToString());
                sb.AppendFormat(", {0}", work.LabourKind.ToString());
                sb.AppendFormat(", {0}", work.BillPrice.ToString());
                sb.AppendFormat(", {0}", work.DiscountPrice.ToString());
                sb.AppendFormat(", {0}", work.OffsetPrice.ToString());
                sb.AppendFormat(", {0}", work.NextCoPrice.ToString());
                sb.AppendFormat(", {0}", work.HighwPrice.ToString());
                sb.AppendFormat(", {0}", work.HardwPrice.ToString());
                sb.AppendFormat(", {0}", work.IndsWasteTax.ToString());
                sb.AppendFormat(", {0}", work.CnstrPrice.ToString());
                sb.AppendFormat(", {0}", work.CnstrPriceExist.ToString());
                sb.AppendFormat(", {0}", work.ApprovalPersonCode.ToString());
                // ToShortDateString drops the time of day, and STR_TO_DATE reads the text with a
                // year/month/day pattern, so the stored ApprovalDate has no time part.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ApprovalDate.ToShortDateString());
                sb.AppendFormat(", {0}", work.ApprovalEndFlg.ToString());
                // The two NOW() calls fill EntryDate and UpdateDate, so those values on work are
                // never written; the database clock sets both.
                sb.Append(", NOW()");
                sb.Append(", NOW()");
                sb.Append(")");

                // The outcome of ExecuteNonQuery is passed straight through as the method's
                // result.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERTメソッド (List<Struct>)
        /// </summary>
        /// <param name="data">追加構造體データ</param>
        /// <param name="bConnect">MySqlに接続状態</param>
        /// <returns>bool true:正常終了 false:異常終了</returns>
        public bool InsertAction(List<PaymentDataDetail> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Clear();
                sb.Append("INSERT INTO PaymentDataDetail");
                sb.Append("(");

                Boolean first = true;
                foreach (NameColumn item in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!first)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(item.ToString());

                    first = false;
                }

                // All rows go into one INSERT statement with several value tuples, so they are
                // sent in a single ExecuteNonQuery call.
                sb.Append(") VALUES");

                Boolean flg = true;
                foreach (PaymentDataDetail work in data)
                {
                    // flg marks the first tuple so it opens with " (" and each later tuple with ",
                    // (". For two items the text reads "VALUES (...), (...)".
                    if (flg)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", work.CompanyCode.ToString());
                    sb.AppendFormat(", {0}", work.TargetDate.ToString());
                    sb.AppendFormat(", {0}", work.SeqNo.ToString());
                    sb.AppendFormat(", {0}", work.LineCount.ToString());
                    sb.AppendFormat(", {0}", work.LabourKind.ToString());
                    sb.AppendFormat(", {0}", work.BillPrice.ToString());
                    sb.AppendFormat(", {0}", work.DiscountPrice.ToString());
                    sb.AppendFormat(", {0}", work.OffsetPrice.ToString());
                    sb.AppendFormat(", {0}", work.NextCoPrice.ToString());
                    sb.AppendFormat(", {0}", work.HighwPrice.ToString());
                    sb.AppendFormat(", {0}", work.HardwPrice.ToString());
                    sb.AppendFormat(", {0}", work.IndsWasteTax.ToString());
                    sb.AppendFormat(", {0}", work.CnstrPrice.ToString());
                    sb.AppendFormat(", {0}", work.CnstrPriceExist.ToString());
                    sb.AppendFormat(", {0}", work.ApprovalPersonCode.ToString());
                    // Same date handling as the single-row insert: time of day dropped, text read
                    // with a year/month/day pattern.
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ApprovalDate.ToShortDateString());
                    sb.AppendFormat(", {0}", work.ApprovalEndFlg.ToString());
                    sb.Append(", NOW()");
                    sb.Append(", NOW()");
                    sb.Append(")");
                    flg = false;
                }

                // The statement is run once for the whole list, so all rows succeed or fail as one
                // statement.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// UPDATEメソッド
        /// </summary>
        /// <param name="AddSQLString">追加條件</param>
        /// <param name="data">更新構造體データ</param>
        /// <param name="bConnect">MySqlに接続状態</param>
        /// <returns>bool true:正常終了 false:異常終了</returns>
        public bool UpdateAction(string AddSQLString, PaymentDataDetail data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.Append("UPDATE PaymentDataDetail");
                sb.Append(" SET");
                // The SET list also writes the key columns CompanyCode, TargetDate, SeqNo,
                // LineCount and LabourKind from data, so matched rows take the key values held in
                // data.
                sb.AppendFormat("  CompanyCode = {0}", data.CompanyCode);
                sb.AppendFormat(", TargetDate = {0}", data.TargetDate);
                sb.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sb.AppendFormat(", LineCount = {0}", data.LineCount);
                sb.AppendFormat(", LabourKind = {0}", data.LabourKind.ToString());
                sb.AppendFormat(", BillPrice = {0}", data.BillPrice.ToString());
                sb.AppendFormat(", DiscountPrice = {0}", data.DiscountPrice.ToString());
                sb.AppendFormat(", OffsetPrice = {0}", data.OffsetPrice.ToString());
                sb.AppendFormat(", NextCoPrice = {0}", data.NextCoPrice.ToString());
                sb.AppendFormat(", HighwPrice = {0}", data.HighwPrice.ToString());
                sb.AppendFormat(", HardwPrice = {0}", data.HardwPrice.ToString());
                sb.AppendFormat(", IndsWasteTax = {0}", data.IndsWasteTax.ToString());
                sb.AppendFormat(", CnstrPrice = {0}", data.CnstrPrice.ToString());
                sb.AppendFormat(", CnstrPriceExist = {0}", data.CnstrPriceExist.ToString());
                sb.AppendFormat(", ApprovalPersonCode = {0}", data.ApprovalPersonCode.ToString());
                // ApprovalDate is written date-only, as in the inserts; EntryDate is not in the
                // SET list, so the creation time stays as it was.
                sb.AppendFormat(", ApprovalDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ApprovalDate.ToShortDateString());
                sb.AppendFormat(", ApprovalEndFlg = {0}", data.ApprovalEndFlg.ToString());
                // UpdateDate is always set from the database clock; data.UpdateDate is ignored.
                sb.Append(", UpdateDate = NOW()");
                // The filter is appended after the SET list and must begin with a space. With an
                // empty AddSQLString the statement has no WHERE clause and every row in the table
                // is updated.
                sb.Append(AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deleteメソッド
        /// </summary>
        /// <param name="AddSQLString">追加條件</param>
        /// <param name="bConnect">MySqlに接続状態</param>
        /// <returns>bool true:正常終了 false:異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The filter follows the table name directly, so it must start with a space. An
                // empty AddSQLString gives "DELETE FROM PaymentDataDetail", which removes every
                // row.
                sb.AppendFormat("{0}{1}", "DELETE FROM PaymentDataDetail", AddSQLString);
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ整形メソッド
        /// </summary>
        /// <param name="objwrk">Objectオブジェクト</param>
        /// <param name="wrk">支払明細データクラス</param>
        public void Reader2Struct(object[] objwrk, ref PaymentDataDetail wrk)
        {
            // Turns one row array from CreateSelectSQL's query into fields of wrk, reading each
            // cell by its NameColumn index. Cells that chkCellBlank reports as blank are skipped,
            // so those fields keep the value wrk already had. Exceptions are logged here and not
            // rethrown, and fields assigned before a failure keep their new values.
            try
            {
                // Each cell is turned to text and parsed, so the parse only works if the database
                // value prints as a plain number; otherwise int.Parse throws and the catch below
                // ends the whole mapping.
                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.CompanyCode]))
                {
                    wrk.CompanyCode = int.Parse(objwrk[(int)NameColumn.CompanyCode].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.TargetDate]))
                {
                    wrk.TargetDate = int.Parse(objwrk[(int)NameColumn.TargetDate].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.SeqNo]))
                {
                    wrk.SeqNo = int.Parse(objwrk[(int)NameColumn.SeqNo].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.LineCount]))
                {
                    wrk.LineCount = int.Parse(objwrk[(int)NameColumn.LineCount].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.LabourKind]))
                {
                    wrk.LabourKind = int.Parse(objwrk[(int)NameColumn.LabourKind].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.BillPrice]))
                {
                    // Price and tax columns are read as long, while the code, kind, flag and count
                    // columns are read as int.
                    wrk.BillPrice = long.Parse(objwrk[(int)NameColumn.BillPrice].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.DiscountPrice]))
                {
                    wrk.DiscountPrice = long.Parse(objwrk[(int)NameColumn.DiscountPrice].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.OffsetPrice]))
                {
                    wrk.OffsetPrice = long.Parse(objwrk[(int)NameColumn.OffsetPrice].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.NextCoPrice]))
                {
                    wrk.NextCoPrice = long.Parse(objwrk[(int)NameColumn.NextCoPrice].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.HighwPrice]))
                {
                    wrk.HighwPrice = long.Parse(objwrk[(int)NameColumn.HighwPrice].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.HardwPrice]))
                {
                    wrk.HardwPrice = long.Parse(objwrk[(int)NameColumn.HardwPrice].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.IndsWasteTax]))
                {
                    wrk.IndsWasteTax = long.Parse(objwrk[(int)NameColumn.IndsWasteTax].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.CnstrPrice]))
                {
                    wrk.CnstrPrice = long.Parse(objwrk[(int)NameColumn.CnstrPrice].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.CnstrPriceExist]))
                {
                    wrk.CnstrPriceExist = int.Parse(objwrk[(int)NameColumn.CnstrPriceExist].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.ApprovalPersonCode]))
                {
                    wrk.ApprovalPersonCode = int.Parse(objwrk[(int)NameColumn.ApprovalPersonCode].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.ApprovalDate]))
                {
                    // ApprovalDate is selected without DATE_FORMAT, so it is parsed from whatever
                    // text the driver value's ToString gives.
                    wrk.ApprovalDate = DateTime.Parse(objwrk[(int)NameColumn.ApprovalDate].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.ApprovalEndFlg]))
                {
                    wrk.ApprovalEndFlg = int.Parse(objwrk[(int)NameColumn.ApprovalEndFlg].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.EntryDate]))
                {
                    // EntryDate and UpdateDate arrive already formatted as text by
                    // CreateSelectSQL's DATE_FORMAT and are parsed back into DateTime here.
                    wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                }

                if (!CommonMotions.chkCellBlank(objwrk[(int)NameColumn.UpdateDate]))
                {
                    wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
                }

            }
            catch (global::MySql.Data.MySqlClient.MySqlException e)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), e.Message);
            }
        }

        /// <summary>
        /// 指定したデータが条件により存在件数を戻す
        /// </summary>
        /// <param name="AddSQLString">追加條件</param>
        /// <param name="bConnect">MySqlに接続状態</param>
        /// <returns>-1:異常終了 0件以上:データ件数</returns>
        public int DataCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            System.Collections.ArrayList objwrk = new ArrayList();
            try
            {
                // The trailing space after the table name lets a filter without a leading space
                // still work, unlike the other methods.
                sb.Append("SELECT count(*) FROM PaymentDataDetail ");
                sb.Append(AddSQLString);
                if (!ExecuteReader(sb.ToString(), ref objwrk, bConnect))
                {
                    return -1;
                }

                // count(*) returns one row with one column, so the value is read at [0][0] and
                // converted with cnvInt. The result is 0 or more on success and -1 on any failure.
                return CommonMotions.cnvInt(((object[])objwrk[0])[0]);
            }
            catch (Exception e)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Whereの文字列を作成
        /// </summary>
        /// <returns>string sb.toString()</returns>
        public string CreatePrimarykeyString(int CompanyCode, int TargetDate, int SeqNo = -1, int LineCount = -1, int LabourKind = -1)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                sb.AppendFormat(" And TargetDate = {0}", TargetDate);

                // Each optional key is checked on its own, so a later key can be given while an
                // earlier one is left out, for example LabourKind without SeqNo.
                if (SeqNo >= 0) sb.AppendFormat(" And SeqNo = {0}", SeqNo);
                if (LineCount >= 0) sb.AppendFormat(" And LineCount = {0}", LineCount);
                if (LabourKind >= 0) sb.AppendFormat(" And LabourKind = {0}", LabourKind);
            }
            catch (Exception e)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb);
            }

            // The built text is returned even after a logged exception, so the caller gets
            // whatever was appended before the failure.
            return sb.ToString();
        }

        /// <summary>
        /// 指定したデータ行のロック
        /// </summary>
        /// <param name="bConnect">MySqlに接続状態 true 接続状態 false 未接続状態</param>
        /// <returns>bool true:正常終了 false:異常終了</returns>
        public bool RowLock(int CompanyCode, int TargetDate, int SeqNo, int LineCount, int LabourKind, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList objwrk = new ArrayList();
            try
            {
                // All five key columns are required here, so the query targets one detail row by
                // its full key.
                sb.Append("Select * From PaymentDataDetail");
                sb.AppendFormat(" Where CompanyCode = {0}", CompanyCode);
                sb.AppendFormat(" And TargetDate = {0}", TargetDate);
                sb.AppendFormat(" And SeqNo = {0}", SeqNo);
                sb.AppendFormat(" And LineCount = {0}", LineCount);
                sb.AppendFormat(" And LabourKind = {0}", LabourKind);
                // FOR UPDATE makes MySQL hold row locks on the matched rows until the current
                // transaction ends, so this only has an effect inside a transaction on the same
                // connection that later updates the row.
                sb.Append(" for update");

                // The rows read into objwrk are discarded; the call is made only to take the lock,
                // and the return value reports only whether the query ran.
                if (!ExecuteReader(sb.ToString(), ref objwrk, bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                //ログ出力
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sb.ToString());
                return false;
            }
        }
    }
}
