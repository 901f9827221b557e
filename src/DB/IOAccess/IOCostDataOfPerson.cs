/*
 * Reads and writes rows of the CostDataOfPerson MySQL table by building SQL text and passing it to
 * the inherited ExecuteReader and ExecuteNonQuery methods. The declaration order of TableColumn
 * links the three parts of the class. It is the column order of the SELECT list, it produces the
 * INSERT column list, and its ordinals are the array indexes Reader2Struct reads, so all three
 * must change together. Callers usually build a WHERE clause with CreatePrimarykeyString and pass
 * it as AddSQLString to the select, update, delete and max methods, which append it right after
 * the table name. Every public method except Reader2Struct catches its own exceptions, logs them
 * and returns false, zero or an empty string.
 */
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 個人原価データ 複数I/Oクラス
    /// </summary>
    public class IOCostDataOfPerson : MySqlProcess
    {
        /// <summary>
        /// ログ出力用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// データ項目列
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// 個人別コード
            /// </summary>
            PersonCode,
            /// <summary>
            /// 処理日
            /// </summary>
            ActionDate,
            /// <summary>
            /// データ種別
            /// </summary>
            DataType,
            /// <summary>
            /// データ追加回数
            /// </summary>
            DataAddCount,
            /// <summary>
            /// 対象月
            /// </summary>
            TargetMonth,
            /// <summary>
            /// 工事コード
            /// </summary>
            ConstructionCode,
            /// <summary>
            /// 取引先コード
            /// </summary>
            SuppliersCode,
            /// <summary>
            /// 取引先名
            /// </summary>
            SuppliersName,
            /// <summary>
            /// 支払内容
            /// </summary>
            PaymentContent,
            /// <summary>
            /// 支払区分
            /// </summary>
            PaymentType,
            /// <summary>
            /// 入力価格
            /// </summary>
            EntryPrice,
            /// <summary>
            /// 消費税込み入力価格
            /// </summary>
            EntryPriceInTax,
            /// <summary>
            /// 伝票番号
            /// </summary>
            SlipNumber,
            /// <summary>
            /// 納品確認チェック完了フラグ
            /// </summary>
            ComplateFlg,
            /// <summary>
            /// 提出チェック完了フラグ
            /// </summary>
            ApprovalFlg,
            /// <summary>
            /// 入力日時
            /// </summary>
            EntryDate,
            /// <summary>
            /// 更新日時
            /// </summary>
            UpdateDate
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOCostDataOfPerson()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SQL文字列値のエスケープ
        /// </summary>
        /// <param name="value">文字列値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string Escape(string value)
        {
            // A null value becomes an empty string, so a null string property is written as '' and
            // later reads back as an empty string rather than null. Other values go through
            // MySqlHelper.EscapeString, so quotes and backslashes are escaped before the insert
            // and update builders wrap the result in single quotes.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Select文作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sb = new StringBuilder();
            // The selected columns must stay in TableColumn order because Reader2Struct reads each
            // value by the enum's ordinal. For example, SuppliersName is read from index 7.
            sb.Append("SELECT");
            sb.Append("  PersonCode");
            // ActionDate comes back as slash-separated year/month/day text with no time part, and
            // Reader2Struct turns it back into a DateTime with DateTime.Parse.
            sb.Append(", DATE_FORMAT(ActionDate, '%Y/%m/%d')");
            sb.Append(", DataType");
            sb.Append(", DataAddCount");
            sb.Append(", TargetMonth");
            sb.Append(", ConstructionCode");
            sb.Append(", SuppliersCode");
            sb.Append(", SuppliersName");
            sb.Append(", PaymentContent");
            sb.Append(", PaymentType");
            sb.Append(", EntryPrice");
            sb.Append(", EntryPriceInTax");
            sb.Append(", SlipNumber");
            sb.Append(", ComplateFlg");
            sb.Append(", ApprovalFlg");
            // EntryDate and UpdateDate keep their time of day to the second, in the same
            // slash-separated form.
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // Nothing follows the table name, so any AddSQLString appended after it must begin
            // with a space, as the strings from CreatePrimarykeyString do.
            sb.Append(" FROM CostDataOfPerson");

            return sb.ToString();
        }

        /// <summary>
        /// Select文作成 リスト格納
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<CostDataOfPerson> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();

            try
            {
                // SQL文作成
                sb.Append(CreateSelectSQL());
                // AddSQLString is appended as it is and carries the WHERE, ORDER BY or other
                // clauses. An empty string selects every row of the table.
                sb.Append(AddSQLString);

                // SQL文発行
                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect))
                {
                    // A failed query returns false before any row is added, so data is left as the
                    // caller passed it.
                    return false;
                }

                // 構造体へ格納
                foreach (object[] obj in arrayList)
                {
                    // バッファクリア
                    CostDataOfPerson wrk = new CostDataOfPerson();

                    // Reader2Struct logs and rethrows its exceptions, so a row that fails to parse
                    // ends this method with false.
                    Reader2Struct(obj, ref wrk);

                    data.Add(wrk);
                }
                // Returns true with nothing added when the query matched no rows; the
                // single-record overload reports that case as false instead.
                return true;
            }
            catch (Exception e)
            {
                // The log entry includes the SQL text built so far, so the condition string that
                // was used appears next to the error message.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Select文作成 構造体格納
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref CostDataOfPerson data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList arrayList = new ArrayList();

            try
            {
                // SQL文作成
                sb.Append(CreateSelectSQL());
                sb.Append(AddSQLString);

                // SQL文発行
                if (!ExecuteReader(sb.ToString(), ref arrayList, bConnect))
                {
                    return false;
                }

                // レコード無しならFALSEを返す
                if (arrayList.Count == 0)
                {
                    // Unlike the list overload, an empty result is reported as false. Here false
                    // means either a failed query or no matching record, and data is untouched in
                    // both cases.
                    return false;
                }

                // 構造体へ格納
                foreach (object[] obj in arrayList)
                {
                    // 構造体へ格納
                    Reader2Struct(obj, ref data);

                    // ループ抜け出し
                    break;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        /// <param name="work">登録データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool InsertAction(CostDataOfPerson work, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            // INSERT文作成
            try
            {
                // 項目部
                bool bFlag = true;
                // The column list is generated from the TableColumn names in declaration order, so
                // the VALUES part below must list the properties in that same order for each value
                // to land in its column.
                sb.Append("INSERT INTO ");
                sb.Append("CostDataOfPerson");
                sb.Append(" (");
                // bFlag is true only for the first column, so a comma goes before every name but
                // the first. The list therefore begins "(PersonCode, ActionDate, DataType".
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFlag)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(column);
                    bFlag = false;
                }
                sb.Append(") VALUES (");
                // Numeric properties are written unquoted in their default string form; string
                // properties are wrapped in single quotes after Escape.
                sb.AppendFormat("  {0}", work.PersonCode);
                // The '%Y/%m/%d' pattern needs the short date text to be year, month and day
                // separated by slashes, the same shape the SELECT returns.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ActionDate.ToShortDateString());
                sb.AppendFormat(", {0}", work.DataType);
                sb.AppendFormat(", {0}", work.DataAddCount);
                sb.AppendFormat(",'{0}'", Escape(work.TargetMonth));
                sb.AppendFormat(", {0}", work.ConstructionCode);
                sb.AppendFormat(", {0}", work.SuppliersCode);
                sb.AppendFormat(",'{0}'", Escape(work.SuppliersName));
                sb.AppendFormat(",'{0}'", Escape(work.PaymentContent));
                sb.AppendFormat(", {0}", work.PaymentType);
                sb.AppendFormat(", {0}", work.EntryPrice);
                sb.AppendFormat(", {0}", work.EntryPriceInTax);
                sb.AppendFormat(",'{0}'", Escape(work.SlipNumber));
                sb.AppendFormat(", {0}", work.ComplateFlg);
                sb.AppendFormat(", {0}", work.ApprovalFlg);
                // EntryDate and UpdateDate are formatted with their default ToString, which must
                // produce year/month/day hour:minute:second with slashes to match this pattern.
                // Inserted rows keep the caller's timestamps rather than the server time.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sb.Append(")");

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ登録
        /// </summary>
        /// <param name="data">登録データ 複数</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool InsertAction(List<CostDataOfPerson> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            // INSERT文作成
            try
            {
                // 項目部
                bool bFlag = true;
                // Uses the same column list as the single-row insert. All rows go into one INSERT
                // statement with comma-separated value tuples, so one ExecuteNonQuery call sends
                // the whole list.
                sb.Append("INSERT INTO ");
                sb.Append("CostDataOfPerson");
                sb.Append(" (");
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFlag)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(column);
                    bFlag = false;
                }
                sb.Append(") VALUES");
                // bFlag is reset so the first tuple gets " (" and each later one gets ", (". Two
                // rows give "VALUES (...), (...)", and an empty list leaves nothing after VALUES.
                bFlag = true;
                foreach (CostDataOfPerson work in data)
                {
                    if (bFlag)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", work.PersonCode);
                    // Each tuple repeats the single-row value order and date patterns, so a change
                    // to one insert method has to be copied to the other.
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ActionDate.ToShortDateString());
                    sb.AppendFormat(", {0}", work.DataType);
                    sb.AppendFormat(", {0}", work.DataAddCount);
                    sb.AppendFormat(",'{0}'", Escape(work.TargetMonth));
                    sb.AppendFormat(", {0}", work.ConstructionCode);
                    sb.AppendFormat(", {0}", work.SuppliersCode);
                    sb.AppendFormat(",'{0}'", Escape(work.SuppliersName));
                    sb.AppendFormat(",'{0}'", Escape(work.PaymentContent));
                    sb.AppendFormat(", {0}", work.PaymentType);
                    sb.AppendFormat(", {0}", work.EntryPrice);
                    sb.AppendFormat(", {0}", work.EntryPriceInTax);
                    sb.AppendFormat(",'{0}'", Escape(work.SlipNumber));
                    sb.AppendFormat(", {0}", work.ComplateFlg);
                    sb.AppendFormat(", {0}", work.ApprovalFlg);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sb.Append(")");
                    bFlag = false;
                }

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool UpdateAction(string AddSQLString, CostDataOfPerson data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();

            // UPDATE文作成
            try
            {
                // Every data column except EntryDate is overwritten from data, including
                // PersonCode, ActionDate, DataType and DataAddCount, which CreatePrimarykeyString
                // treats as the key. This call can therefore move a record to a new key.
                sb.Append("UPDATE CostDataOfPerson");
                sb.Append(" SET");
                sb.AppendFormat(" PersonCode = {0}", data.PersonCode);
                sb.AppendFormat(",ActionDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ActionDate.ToShortDateString());
                sb.AppendFormat(",DataType = {0}", data.DataType);
                sb.AppendFormat(",DataAddCount = {0}", data.DataAddCount);
                sb.AppendFormat(",TargetMonth = '{0}'", Escape(data.TargetMonth));
                sb.AppendFormat(",ConstructionCode = {0}", data.ConstructionCode);
                sb.AppendFormat(",SuppliersCode = {0}", data.SuppliersCode);
                sb.AppendFormat(",SuppliersName = '{0}'", Escape(data.SuppliersName));
                sb.AppendFormat(",PaymentContent = '{0}'", Escape(data.PaymentContent));
                sb.AppendFormat(",PaymentType = {0}", data.PaymentType);
                sb.AppendFormat(",EntryPrice = {0}", data.EntryPrice);
                sb.AppendFormat(",EntryPriceInTax = {0}", data.EntryPriceInTax);
                sb.AppendFormat(",SlipNumber = '{0}'", Escape(data.SlipNumber));
                sb.AppendFormat(",ComplateFlg = {0}", data.ComplateFlg);
                sb.AppendFormat(",ApprovalFlg = {0}", data.ApprovalFlg);
                // UpdateDate is set by the server's NOW(), so the value in data.UpdateDate is not
                // used.
                sb.Append(", UpdateDate = NOW()");
                // AddSQLString is the WHERE clause that chooses the rows to change. With an empty
                // string the SET applies to every row of the table.
                sb.Append(AddSQLString);

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ削除
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>TRUE:正常終了 FALSE:異常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // The condition is appended directly after the table name, so an empty
                // AddSQLString deletes every row.
                sb.AppendFormat("{0}{1}", "DELETE FROM CostDataOfPerson", AddSQLString);

                // SQL文発行
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ構造体へコンバート
        /// </summary>
        /// <param name="objwrk">MySqlで取得したデータ</param>
        /// <param name="wrk">格納バッファ</param>
        public void Reader2Struct(object[] objwrk, ref CostDataOfPerson wrk)
        {
            try
            {
                // int.Parse throws on an empty or NULL column value. The catch below logs the
                // error and rethrows it to the caller.
                wrk.PersonCode = int.Parse(objwrk[(int)TableColumn.PersonCode].ToString());
                // ActionDate comes back from the SELECT as year/month/day text, and DateTime.Parse
                // reads it using the current culture.
                wrk.ActionDate = DateTime.Parse(objwrk[(int)TableColumn.ActionDate].ToString());
                wrk.DataType = int.Parse(objwrk[(int)TableColumn.DataType].ToString());
                wrk.DataAddCount = int.Parse(objwrk[(int)TableColumn.DataAddCount].ToString());
                // String columns are taken with ToString, so a value held as DBNull becomes an
                // empty string rather than null.
                wrk.TargetMonth = objwrk[(int)TableColumn.TargetMonth].ToString();
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.SuppliersCode = int.Parse(objwrk[(int)TableColumn.SuppliersCode].ToString());
                wrk.SuppliersName = objwrk[(int)TableColumn.SuppliersName].ToString();
                wrk.PaymentContent = objwrk[(int)TableColumn.PaymentContent].ToString();
                wrk.PaymentType = int.Parse(objwrk[(int)TableColumn.PaymentType].ToString());
                // The prices go through CommonMotions.cnvDouble, which receives the raw column
                // object rather than its string form.
                wrk.EntryPrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.EntryPrice]);
                wrk.EntryPriceInTax = CommonMotions.cnvDouble(objwrk[(int)TableColumn.EntryPriceInTax]);
                wrk.SlipNumber = objwrk[(int)TableColumn.SlipNumber].ToString();
                wrk.ComplateFlg = int.Parse(objwrk[(int)TableColumn.ComplateFlg].ToString());
                wrk.ApprovalFlg = int.Parse(objwrk[(int)TableColumn.ApprovalFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException e)
            {
                // C# requires the MySqlException handler to come before the general Exception
                // handler. Both handlers log and then rethrow with a bare throw, which keeps the
                // original stack trace.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                throw;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), e.Message);
                throw;
            }
        }

        /// <summary>
        /// Where句(主キー)文字列作成関数
        /// </summary>
        /// <param name="PersonCode">個人別コード</param>
        /// <param name="ActionDate">処理日</param>
        /// <param name="DataType">データ種別</param>
        /// <param name="DataAddCount">データ追加回数</param>
        /// <returns>Where句文字列</returns>
        public string CreatePrimarykeyString(int PersonCode, DateTime ActionDate, int DataType = 0, int DataAddCount = 0)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // 主キー
                sb.AppendFormat(" WHERE PersonCode = {0}", PersonCode);
                // 処理日
                if (ActionDate != DateTime.MinValue)
                {
                    sb.AppendFormat(" AND ActionDate = STR_TO_DATE('{0}','%Y/%m/%d')", ActionDate.ToShortDateString());
                }
                // データ種別
                if (DataType != 0)
                {
                    // Because 0 means "not filtered", a real DataType or DataAddCount of 0 cannot
                    // be selected through this method.
                    sb.AppendFormat(" AND DataType = {0}", DataType);
                }
                // データ追加回数
                if (DataAddCount != 0)
                {
                    sb.AppendFormat(" AND DataAddCount = {0}", DataAddCount);
                }
                // For example, PersonCode 12 with ActionDate MinValue, DataType 3 and DataAddCount
                // 0 gives " WHERE PersonCode = 12 AND DataType = 3". The leading space lets it
                // follow the table name directly.
                return sb.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
                // An empty string passed on as AddSQLString removes the condition entirely.
                return string.Empty;
            }
        }

        /// <summary>
        /// ID最大値取得(データ種別、如何に関わらず一番大きい、追加回数を取得)
        /// </summary>
        /// <param name="AddSQLString">追加Select分</param>
        /// <param name="bConnect">接続状態 TRUE:Open FALSE:Close</param>
        /// <returns>ID最大値(データ種別、如何に関わらず一番大きい、追加回数)</returns>
        public int SelectMaxAddDataCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();
            ArrayList array = new ArrayList();

            int nCount = 0;

            try
            {
                // SQL文作成
                sb.AppendFormat("SELECT IFNULL(MAX(DataAddCount), 0) FROM CostDataOfPerson{0}", AddSQLString);

                // SQL文発行
                if (!ExecuteReader(sb.ToString(), ref array, bConnect))
                {
                    // A failed query also returns 0, so callers cannot tell a failure from having
                    // no matching rows.
                    return nCount;
                }

                // 構造体へ格納 最大値取得
                foreach (object[] obj in array)
                {

                    if (obj[0].ToString().Equals("null"))
                    {
                        nCount = 0;
                    }
                    else
                    {
                        // For rows with DataAddCount 1, 2 and 5 the result is 5, whatever their
                        // DataType.
                        nCount = int.Parse(obj[0].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // After an exception the method returns nCount as it stands, which is 0 unless a
                // row was already parsed.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), e.Message, sb.ToString());
            }
            return nCount;
        }
    }
}
