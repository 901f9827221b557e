/*
 * Reads and writes rows of the SuppliersMaster table. SQL text is built in StringBuilders and run
 * through the inherited ExecuteReader and ExecuteNonQuery. Selects share the column list from
 * CreateSelectSQL, whose order matches the SuppliersColumn enum, so Reader2Struct can index each
 * returned row array by enum value. Inserts take their column list from the same enum and their
 * values from a SuppliersMaster, with string fields passed through EscapeValue. Updates, deletes,
 * max lookups and renumbering append a caller-supplied clause such as the one
 * CreatePrimarykeyString builds. Each method that runs SQL catches exceptions, logs them with the
 * SQL text built so far, and reports the failure through its return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using log4net;
using MySql.Data.MySqlClient;

using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;


namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 取引先マスタ(SuppliersMaster)テーブルアクセスクラス
    /// </summary>
    public class IOMSuppliers : MySqlProcess
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブルカラム
        /// </summary>
        public enum SuppliersColumn
        {
            /// <summary>
            /// The order of these members is a contract. Their integer values index the row arrays
            /// in Reader2Struct, so the order must match the SELECT list in CreateSelectSQL. Their
            /// names, in declaration order, also form the INSERT column list, so the order must
            /// match the value order in both InsertAction overloads. Adding or moving a column
            /// means changing the enum, CreateSelectSQL, the INSERT and UPDATE value lines and
            /// Reader2Struct together.
            /// </summary>
            SuppliersCode,      // 取引先コード
            DisplayOrder,       // 表示順
            SuppliersName1,     // 取引先名１
            SuppliersName2,     // 取引先名２
            ZipCode,            // 〒
            Address1,           // 住所１
            Address2,           // 住所２
            Address3,           // 住所３
            PhoneNumber,        // 電話番号
            FaxNumber,          // FAX番号
            Note,               // 備考
            DeleteFlg,          // 削除フラグ
            EntryDate,          // 登録日
            UpdateDate,         // 修正日
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMSuppliers() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SQL文字列値のエスケープ
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeValue(object value)
        {
            // The caller supplies the surrounding single quotes; this only escapes the content. A
            // null field becomes an empty string through Convert.ToString, so it is stored as ''
            // rather than NULL.
            return MySqlHelper.EscapeString(Convert.ToString(value));
        }

        /// <summary>
        /// 検索SQL文の作成
        /// </summary>
        private string CreateSelectSQL()
        {
            // Returns the SELECT without a WHERE clause, so callers always append their own
            // condition and ordering text.
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            sbSQL.Append("  SuppliersCode");
            sbSQL.Append(", DisplayOrder");
            sbSQL.Append(", SuppliersName1");
            sbSQL.Append(", SuppliersName2");
            sbSQL.Append(", ZipCode");
            sbSQL.Append(", Address1");
            sbSQL.Append(", Address2");
            sbSQL.Append(", Address3");
            sbSQL.Append(", PhoneNumber");
            sbSQL.Append(", FaxNumber");
            sbSQL.Append(", Note");
            sbSQL.Append(", DeleteFlg");
            // Both dates come back as text in the year/month/day hour:minute:second pattern.
            // Reader2Struct turns that text back into DateTime values with DateTime.Parse.
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No space follows the table name, so any AddSQLString must begin with its own leading
            // space, as the " WHERE ..." text from CreatePrimarykeyString does.
            sbSQL.Append(" FROM SuppliersMaster");

            return sbSQL.ToString();
        }

        /// <summary>
        /// MySQL 検索処理
        /// </summary>
        /// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
        /// <param name="data">SuppliersMaster　NULL:読み込めなかっただけ EMPTY:１件も読み込めなかった</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>処理結果　true:成功　false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<SuppliersMaster> data, bool bConnect = true)
        {
            // Appends one SuppliersMaster per returned row to the caller's list and never clears
            // it, so earlier contents stay in front. A query that matches no rows still returns
            // true with the list unchanged. A null list throws on Add inside the try, which is
            // logged and ends as false.
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList objwrkall = new ArrayList();

            try
            {
                // SQL文の作成／設定
                sbSQLString.Append(this.CreateSelectSQL());
                sbSQLString.Append(AddSQLString);

                // 取得処理
                if (!this.ExecuteReader(sbSQLString.ToString(), ref objwrkall, bConnect))
                {
                    // 読み込み失敗
                    return false;
                }

                // データ取り出し
                foreach (object[] objwrk in objwrkall)
                {
                    // ワークへのセット
                    SuppliersMaster wrk = new SuppliersMaster();
                    // Reader2Struct in this class logs its parse errors and does not rethrow. A
                    // row that fails part-way is still added, holding only the fields assigned
                    // before the failing one.
                    this.Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// MySQL 検索処理
        /// </summary>
        /// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
        /// <param name="data">SuppliersMaster　NULL:読み込めなかっただけ EMPTY:１件も読み込めなかった</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>処理結果　true:成功　false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref SuppliersMaster data, bool bConnect = true)
        {
            // Fills the caller's existing SuppliersMaster from the first returned row, so any
            // ordering in AddSQLString decides which row wins. False covers both a failed query
            // and a query with no match, and data is left untouched in either case.
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList objwrkall = new ArrayList();

            try
            {
                // SQL文の作成／設定
                sbSQLString.Append(this.CreateSelectSQL());
                sbSQLString.Append(AddSQLString);

                // 取得処理
                if (!this.ExecuteReader(sbSQLString.ToString(), ref objwrkall, bConnect))
                {
                    // 読み込み失敗
                    return false;
                }

                // Without this check the loop would not run, and the method would report true for
                // a missing record.
                if (objwrkall.Count == 0)
                {
                    // 該当データなし
                    return false;
                }

                // データ取り出し
                foreach (object[] objwrk in objwrkall)
                {
                    // ワークへのセット
                    this.Reader2Struct(objwrk, ref data);
                    // 最初の１件のみ取得
                    break;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// MySQL 挿入処理
        /// </summary>
        /// <param name="work">取引先マスタデータ</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public bool InsertAction(SuppliersMaster work, bool bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                // bFirst keeps the comma off the first column name, so the list reads
                // "(SuppliersCode, DisplayOrder, ..., UpdateDate)" in enum declaration order.
                bool bFirst = true;
                sbSQLString.Append("INSERT INTO SuppliersMaster");
                sbSQLString.Append(" (");
                foreach (int columnNum in Enum.GetValues(typeof(SuppliersColumn)))
                {
                    if (!bFirst) sbSQLString.Append(", ");
                    sbSQLString.Append(((SuppliersColumn)columnNum).ToString());
                    bFirst = false;
                }
                sbSQLString.Append(") VALUES (");
                // Values must follow that same enum order. Numeric fields go in unquoted through
                // their default ToString. String fields are escaped and single-quoted.
                sbSQLString.AppendFormat("  {0}", work.SuppliersCode);
                sbSQLString.AppendFormat(", {0}", work.DisplayOrder);
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.SuppliersName1));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.SuppliersName2));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.ZipCode));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.Address1));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.Address2));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.Address3));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.PhoneNumber));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.FaxNumber));
                sbSQLString.AppendFormat(",'{0}'", EscapeValue(work.Note));
                sbSQLString.AppendFormat(", {0}", work.DeleteFlg);
                // The DateTime is turned into text by AppendFormat under the current culture, and
                // STR_TO_DATE then reads it with the year/month/day hour:minute:second pattern.
                // The value is only read back as intended when the culture's default date text
                // matches that pattern.
                sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQLString.Append(")");
                if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// MySQL 挿入処理　（複数とＴｒａｎｓａｃｔｉｏｎ）
        /// </summary>
        /// <param name="data">SuppliersMasterクラスのコレクション</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public bool InsertAction(List<SuppliersMaster> data, bool bConnect = true)
        {
            // Builds a single multi-row INSERT and sends it in one ExecuteNonQuery call, so all
            // rows go to the server as one statement. For two suppliers the text ends "VALUES (
            // ...), ( ...)".
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                bool bFirst = true;
                sbSQLString.Append("INSERT INTO SuppliersMaster");
                sbSQLString.Append(" (");
                foreach (int columnNum in Enum.GetValues(typeof(SuppliersColumn)))
                {
                    if (!bFirst) sbSQLString.Append(", ");
                    sbSQLString.Append(((SuppliersColumn)columnNum).ToString());
                    bFirst = false;
                }
                sbSQLString.Append(") VALUES");

                // bFirstData puts " (" before the first row and ", (" before each later row. With
                // an empty list the text ends at "VALUES" with no row tuple, and that text is
                // still passed to ExecuteNonQuery.
                bool bFirstData = true;
                foreach (SuppliersMaster strData in data)
                {
                    if (bFirstData) sbSQLString.Append(" (");
                    else sbSQLString.Append(", (");
                    sbSQLString.AppendFormat("  {0}", strData.SuppliersCode);
                    sbSQLString.AppendFormat(", {0}", strData.DisplayOrder);
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.SuppliersName1));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.SuppliersName2));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.ZipCode));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.Address1));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.Address2));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.Address3));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.PhoneNumber));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.FaxNumber));
                    sbSQLString.AppendFormat(",'{0}'", EscapeValue(strData.Note));
                    sbSQLString.AppendFormat(", {0}", strData.DeleteFlg);
                    sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", strData.EntryDate);
                    sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", strData.UpdateDate);
                    sbSQLString.Append(")");
                    bFirstData = false;
                }
                if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// MySQL 更新処理
        /// </summary>
        /// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
        /// <param name="data">取引先マスタデータ</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public bool UpdateAction(string AddSQLString, SuppliersMaster data, bool bConnect = true)
        {
            // Overwrites every column except EntryDate, including SuppliersCode itself. UpdateDate
            // comes from the server's NOW() rather than from data.UpdateDate. AddSQLString follows
            // the SET list directly, so it should be a space-led WHERE clause. An empty string
            // leaves the statement without a WHERE and applies it to every row.
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                sbSQLString.Append("UPDATE SuppliersMaster");
                sbSQLString.Append(" SET");
                sbSQLString.AppendFormat(" SuppliersCode = {0}", data.SuppliersCode);
                sbSQLString.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder);
                sbSQLString.AppendFormat(", SuppliersName1 = '{0}'", EscapeValue(data.SuppliersName1));
                sbSQLString.AppendFormat(", SuppliersName2 = '{0}'", EscapeValue(data.SuppliersName2));
                sbSQLString.AppendFormat(", ZipCode = '{0}'", EscapeValue(data.ZipCode));
                sbSQLString.AppendFormat(", Address1 = '{0}'", EscapeValue(data.Address1));
                sbSQLString.AppendFormat(", Address2 = '{0}'", EscapeValue(data.Address2));
                sbSQLString.AppendFormat(", Address3 = '{0}'", EscapeValue(data.Address3));
                sbSQLString.AppendFormat(", PhoneNumber = '{0}'", EscapeValue(data.PhoneNumber));
                sbSQLString.AppendFormat(", FaxNumber = '{0}'", EscapeValue(data.FaxNumber));
                sbSQLString.AppendFormat(", Note = '{0}'", EscapeValue(data.Note));
                sbSQLString.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
                sbSQLString.Append(", UpdateDate = NOW()");
                sbSQLString.Append(AddSQLString);
                if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// MySQL デリート処理
        /// </summary>
        /// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                // The table name and AddSQLString are joined with nothing between them. An empty
                // AddSQLString produces an unconditional DELETE over the whole table.
                sbSQLString.AppendFormat("{0}{1}", "DELETE FROM SuppliersMaster", AddSQLString);
                if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // エラーならば
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
                return false;
            }
        }

        /// <summary>
        /// オブジェクトから構造体への変換
        /// </summary>
        /// <param name="objwrk">オブジェクト</param>
        /// <param name="wrk">取引先マスタデータ</param>
        public void Reader2Struct(object[] objwrk, ref SuppliersMaster wrk)
        {
            try
            {
                // Integer columns are parsed from their text form with int.Parse, so an empty or
                // non-numeric value throws. The catch blocks below log the error and return,
                // leaving wrk holding the fields assigned before the failure.
                wrk.SuppliersCode = int.Parse(objwrk[(int)SuppliersColumn.SuppliersCode].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[(int)SuppliersColumn.DisplayOrder].ToString());
                wrk.SuppliersName1 = objwrk[(int)SuppliersColumn.SuppliersName1].ToString();
                wrk.SuppliersName2 = objwrk[(int)SuppliersColumn.SuppliersName2].ToString();
                wrk.ZipCode = objwrk[(int)SuppliersColumn.ZipCode].ToString();
                wrk.Address1 = objwrk[(int)SuppliersColumn.Address1].ToString();
                wrk.Address2 = objwrk[(int)SuppliersColumn.Address2].ToString();
                wrk.Address3 = objwrk[(int)SuppliersColumn.Address3].ToString();
                wrk.PhoneNumber = objwrk[(int)SuppliersColumn.PhoneNumber].ToString();
                wrk.FaxNumber = objwrk[(int)SuppliersColumn.FaxNumber].ToString();
                wrk.Note = objwrk[(int)SuppliersColumn.Note].ToString();
                wrk.DeleteFlg = int.Parse(objwrk[(int)SuppliersColumn.DeleteFlg].ToString());
                // This relies on the DATE_FORMAT text produced in CreateSelectSQL. DateTime.Parse
                // reads it under the current culture.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)SuppliersColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)SuppliersColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }


        /// <summary>
        /// 取引先コードの最大値取得
        /// </summary>
        /// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>取引先コードの最大値　処理失敗は0</returns>
        public int SelectMaxSuppliersCodeCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList objwrkall = new ArrayList();
            int count = 0;

            try
            {
                // IFNULL turns the NULL maximum of an empty match into 0, so a successful query
                // yields exactly one row. For suppliers with codes 1, 2 and 5 the result is 5. A
                // return of 0 looks the same whether no rows matched or the query failed.
                sbSQLString.AppendFormat("SELECT IFNULL(MAX(SuppliersCode), 0) FROM SuppliersMaster{0}", AddSQLString);

                // 取得処理
                if (!this.ExecuteReader(sbSQLString.ToString(), ref objwrkall, bConnect))
                {
                    // 読み込み失敗
                    return count;
                }

                // データ取り出し
                foreach (object[] objwrk in objwrkall)
                {
                    // Only the exact text "null" maps to 0. Any other non-numeric text makes
                    // int.Parse throw, and the catch logs it and returns the value count held at
                    // that point.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        count = 0;
                    }
                    else
                    {
                        count = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
            }
            return count;
        }

        /// <summary>
        /// 主キー文字列の作成
        /// </summary>
        /// <param name="SuppliersCode">取引先コード</param>
        /// <returns>主キー文字列</returns>
        public string CreatePrimarykeyString(int SuppliersCode)
        {
            StringBuilder strwhere = new StringBuilder();

            try
            {
                // Always returns text starting with a space, ready to append to the SELECT,
                // UPDATE, DELETE and max statements. For example, 12 gives " WHERE SUPPLIERSCODE =
                // 12". MySQL column names are case-insensitive, so the upper-case name still
                // matches SuppliersCode.
                strwhere.AppendFormat(" WHERE SUPPLIERSCODE = {0}", SuppliersCode);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    strwhere.ToString());
            }
            return strwhere.ToString();
        }

        /// <summary>
        /// 表示順の最大値取得
        /// </summary>
        /// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>表示順　処理失敗は0</returns>
        public int GetMaxDisplayOrder(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList objwrkall = new ArrayList();
            int ret = 0;

            try
            {
                // Same pattern as SelectMaxSuppliersCodeCount, but over DisplayOrder. With no
                // matching rows the IFNULL makes the result 0, and a failed query also returns 0.
                sbSQLString.AppendFormat("SELECT IFNULL(MAX(DISPLAYORDER), 0) FROM SUPPLIERSMASTER{0}", AddSQLString);
                // 取得処理
                if (!this.ExecuteReader(sbSQLString.ToString(), ref objwrkall, bConnect))
                {
                    // 読み込み失敗
                    return ret;
                }
                // データ取り出し
                foreach (object[] objwrk in objwrkall)
                {
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        ret = 0;
                    }
                    else
                    {
                        ret = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
            }
            return ret;
        }

        /// <summary>
        /// 表示順書き込み
        /// </summary>
        /// <param name="AddSQLString">WHERE句及びＯＲＤＥＲ句の文字列</param>
        /// <param name="bConnect">DB接続中ならfalse</param>
        /// <returns>処理結果 true:成功 false:失敗</returns>
        public bool SetDisplayOrder(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList objwrkall = new ArrayList();

            try
            {
                // The matching rows are read in the order given by AddSQLString and numbered from 1
                // one row at a time.
                sbSQLString.AppendFormat("SELECT SUPPLIERSCODE FROM SUPPLIERSMASTER{0}", AddSQLString);
                if (!this.ExecuteReader(sbSQLString.ToString(), ref objwrkall, bConnect))
                {
                    return false;
                }
                // For example, rows returned with codes 7, 3 and 9, in that order, get
                // DisplayOrder 1, 2 and 3. Each UPDATE is its own statement. If one fails, the
                // method returns false with the earlier rows already renumbered and the later ones
                // unchanged.
                int order = 0;
                foreach (object[] objwrk in objwrkall)
                {
                    order++;
                    // The builder is cleared and reused, so the catch block logs the statement
                    // that was running when the error occurred rather than the SELECT.
                    sbSQLString.Length = 0;
                    // AddSQLString only chooses and orders the rows in the SELECT. Each UPDATE
                    // targets one row through the WHERE text from CreatePrimarykeyString, built
                    // from that row's code.
                    sbSQLString.AppendFormat("UPDATE SUPPLIERSMASTER SET DISPLAYORDER = {0}{1}", order, this.CreatePrimarykeyString(int.Parse(objwrk[0].ToString())));
                    if (!this.ExecuteNonQuery(sbSQLString.ToString(), bConnect))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2),
                    ex.Message,
                    sbSQLString.ToString());
                return false;
            }
        }
    }
}
