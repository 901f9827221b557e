/*
 * Reads and writes rows of the ConstructionLedgerExcute table by building SQL text and passing it
 * to the ExecuteReader and ExecuteNonQuery methods inherited from MySqlProcess. Each row is
 * located by a construction code plus group, line and column numbers, and carries a payment
 * amount, a target month and two timestamps. Reads join CreateSelectSQL with a caller-supplied
 * condition, and Reader2Struct then turns each returned object[] into a ConstructionLedgerExcute.
 * Writes put the values straight into the statement text, and dates cross in both directions as
 * strings through STR_TO_DATE and DATE_FORMAT. The SELECT column order, the INSERT column list
 * taken from TableColumn, Reader2Struct's indices and UpdateFeild's field numbers all follow one
 * order, and all public methods catch and log exceptions instead of throwing.
 */
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>施工出来高帳簿：実行情報テーブルのI/Oアクセス</summary>
    public class IOConstructionLedgerExcute : MySqlProcess
    {
        /// <summary>
        /// One log4net logger per class, named after the declaring type found by reflection and
        /// shared by every instance.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOConstructionLedgerExcute()
            : base(DBCommon.Instance.DBConnectString)
        {
        }


        /// <summary>テーブルのカラム</summary>
        public enum TableColumn
        {
            /// <summary>工事コード</summary>
            ConstructionCode,
            /// <summary>工事ブロック番号</summary>
            GroupCount,
            /// <summary>工事ライン番号</summary>
            LineCount,
            /// <summary>工事列番号</summary>
            ColumnCount,
            /// <summary>出来高金額</summary>
            PaymentAmount,
            /// <summary>対象年月</summary>
            TargetMonth,
            /// <summary>
            /// Declaration order matters: InsertAction writes its column list in this order, and
            /// UpdateFeild casts its int field number to this enum, so ConstructionCode is 0
            /// through TargetMonth 5, EntryDate 6 and UpdateDate 7.
            /// </summary>
            EntryDate,
            /// <summary>更新日時</summary>
            UpdateDate
        };

        /// <summary>
        /// Select文のWhere文以外を作成
        /// </summary>
        /// <returns>
        /// "Select ～ From"文
        /// </returns>
        private string CreateSelectSQL()
        {
            // The column order here fixes the indices Reader2Struct reads (0 to 7), and the three
            // dates come back as formatted strings so that Reader2Struct can parse them with
            // DateTime.Parse; the text ends right after the table name, so any condition appended
            // to it must begin with a space.
            StringBuilder stb = new StringBuilder();
            stb.Append("SELECT");
            stb.Append("  ConstructionCode");
            stb.Append(", GroupCount");
            stb.Append(", LineCount");
            stb.Append(", ColumnCount");
            stb.Append(", PaymentAmount");
            stb.Append(", DATE_FORMAT(TargetMonth, '%Y/%m/%d')");
            stb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            stb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            stb.Append(" FROM ConstructionLedgerExcute");
            return stb.ToString();
        }

        /// <summary>
        ///Select文の実行(複数件)
        /// </summary>
        /// <param name="AddSQLString">WHERE文字列</param>
        /// <param name="data">実行情報 リスト</param>
        /// <param name="bConnect">true:DB接続　false:DB未接続</param>
        /// <returns>true:実行成功 false:実行失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionLedgerExcute> data, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();
            // ExecuteReader fills this list, and the loop below treats each element as one row
            // given as an object[] of the eight selected columns.
            ArrayList arrResult = new ArrayList();

            try
            {
                // データベース処理
                stb.Append(CreateSelectSQL());
                // Appended without a separator, so an empty string yields the whole table, and a
                // condition such as the one from CreatePrimarykeyString must start with a space.
                stb.Append(AddSQLString);

                // A failed read returns false before data is touched; a read with no rows returns
                // true and leaves data as it was.
                if (!ExecuteReader(stb.ToString(), ref arrResult, bConnect))
                {
                    return false;
                }

                // 読込データを構造体に編集
                foreach (object[] objwrk in arrResult)
                {
                    ConstructionLedgerExcute wrk = new ConstructionLedgerExcute();
                    // Reader2Struct logs its own parse errors and does not rethrow, so an entry is
                    // still added even when some of its fields could not be read.
                    Reader2Struct(objwrk, ref wrk);
                    // Rows are appended to the caller's list, which must already exist and is not
                    // cleared first, so results from repeated calls accumulate.
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The partly or fully built SQL is logged next to the message so the failing
                // statement can be seen.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        ///Select文の実行(1件)
        /// </summary>
        /// <param name="AddSQLString">WHERE文字列</param>
        /// <param name="data">実行情報</param>
        /// <param name="bConnect">true:DB接続　false:DB未接続</param>
        /// <returns>true:実行成功 false:実行失敗</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionLedgerExcute data, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();
            ArrayList arrResult = new ArrayList();
            try
            {
                // データベース処理
                stb.Append(CreateSelectSQL());
                stb.Append(AddSQLString);

                if (!ExecuteReader(stb.ToString(), ref arrResult, bConnect))
                {
                    return false;
                }

                // The single-row overload reports "no data" as false, the same result as a failed
                // query, so callers cannot tell the two apart from the return value.
                if (arrResult.Count == 0)
                {
                    // データ無し
                    return false;
                }

                // 読込データを構造体に編集
                foreach (object[] objwrk in arrResult)
                {
                    // Only the first row is copied into data; the break makes any further rows
                    // from a broad condition be ignored.
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Insert文の実行(1件)
        /// </summary>
        /// <param name="work">実行情報</param>
        /// <param name="bConnect">true:DB接続　false:DB未接続</param>
        /// <returns>true:実行成功 false:実行失敗</returns>
        public bool InsertAction(ConstructionLedgerExcute work, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();

            try
            {
                // Tracks whether a comma is needed before the next column name.
                bool bFirst = true;

                // データベース処理
                stb.Append("INSERT INTO ConstructionLedgerExcute");
                stb.Append(" (");
                // Enum.GetValues returns the values in ascending numeric order, so the column list
                // follows the enum's declaration order, the same order the VALUES below are
                // written in.
                foreach (TableColumn pos in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        stb.Append(", ");
                    }
                    stb.Append(pos.ToString());
                    bFirst = false;
                }

                stb.Append(") VALUES (");
                // Numbers are formatted with their default ToString, so the text depends on the
                // current culture as well as the value.
                stb.AppendFormat("  {0}", work.ConstructionCode);
                stb.AppendFormat(", {0}", work.GroupCount);
                stb.AppendFormat(", {0}", work.LineCount);
                stb.AppendFormat(", {0}", work.ColumnCount);
                stb.AppendFormat(", {0}", work.PaymentAmount);
                // STR_TO_DATE reads this with '%Y/%m/%d', so the current culture's short date
                // pattern has to produce year, month and day separated by slashes for the month to
                // be stored.
                stb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.TargetMonth.ToShortDateString());
                // EntryDate and UpdateDate are written using the DateTime's default string form,
                // which must match '%Y/%m/%d %H:%i:%s' to be parsed.
                stb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                stb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                stb.Append(")");

                // The result of ExecuteNonQuery is passed straight through; no row count is
                // checked.
                if (!ExecuteNonQuery(stb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Insert文の実行(複数件)
        /// </summary>
        /// <param name="data">実行情報 リスト</param>
        /// <param name="bConnect">true:DB接続　false:DB未接続</param>
        /// <returns>true:実行成功 false:実行失敗</returns>
        public bool InsertAction(List<ConstructionLedgerExcute> data, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();

            try
            {
                bool bFirst = true;

                // データベース処理
                stb.Append("INSERT INTO ConstructionLedgerExcute");
                stb.Append(" (");
                foreach (TableColumn pos in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        stb.Append(", ");
                    }
                    stb.Append(pos.ToString());
                    bFirst = false;
                }

                stb.Append(") VALUES");
                // True only before the first row, so the first row group starts with " (" and each
                // later one with ", (": two items give "VALUES (...), (...)" and one statement
                // inserts them all.
                bool bSecond = true;
                foreach (ConstructionLedgerExcute work in data)
                {
                    if (bSecond)
                    {
                        stb.Append(" (");
                    }
                    else
                    {
                        stb.Append(", (");
                    }
                    stb.AppendFormat("  {0}", work.ConstructionCode);
                    stb.AppendFormat(", {0}", work.GroupCount);
                    stb.AppendFormat(", {0}", work.LineCount);
                    stb.AppendFormat(", {0}", work.ColumnCount);
                    stb.AppendFormat(", {0}", work.PaymentAmount);
                    // Same culture rule as the single-row insert: the short date string must be
                    // year/month/day with slashes.
                    stb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.TargetMonth.ToShortDateString());
                    stb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    stb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                    stb.Append(")");

                    bSecond = false;
                }

                // All rows go in a single statement, so they share one success or failure result.
                if (!ExecuteNonQuery(stb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Update文の実行(1件)
        /// </summary>
        /// <param name="AddSQLString">WHERE文字列</param>
        /// <param name="data">実行情報</param>
        /// <param name="bConnect">true:DB接続　false:DB未接続</param>
        /// <returns>true:実行成功 false:実行失敗</returns>
        public bool UpdateAction(string AddSQLString, ConstructionLedgerExcute data, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();

            try
            {
                // データベース処理
                stb.Append("UPDATE ConstructionLedgerExcute");
                stb.Append(" SET");
                // All four key columns are rewritten from data, so a row's key can change here;
                // rows are chosen only by AddSQLString.
                stb.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                stb.AppendFormat(", GroupCount = {0}", data.GroupCount);
                stb.AppendFormat(", LineCount = {0}", data.LineCount);
                stb.AppendFormat(", ColumnCount = {0}", data.ColumnCount);
                stb.AppendFormat(", PaymentAmount = {0}", data.PaymentAmount);
                stb.AppendFormat(", TargetMonth = STR_TO_DATE('{0}','%Y/%m/%d')", data.TargetMonth.ToShortDateString());
                // UpdateDate takes the database server's current time, and EntryDate is left
                // unchanged.
                stb.Append(", UpdateDate = NOW()");
                // An empty condition leaves no WHERE clause, so every row of the table gets these
                // values.
                stb.Append(AddSQLString);
                if (!ExecuteNonQuery(stb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        /// Delete文の実行
        /// </summary>
        /// <param name="AddSQLString">WHERE文字列</param>
        /// <param name="bConnect">true:DB接続　false:DB未接続</param>
        /// <returns>true:実行成功 false:実行失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();

            try
            {
                // データベース処理
                stb.AppendFormat("{0}{1}",
                    "DELETE FROM ConstructionLedgerExcute",
                    AddSQLString);

                if (!ExecuteNonQuery(stb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        /// 指定したフィールドの更新
        /// </summary>
        /// <param name="strWhere">WHERE文字列</param>
        /// <param name="FeildNo">[0]:工事コード
        /// <param name="FeildNo">[1]:工事ブロック番号
        /// <param name="FeildNo">[2]:工事ライン番号
        /// <param name="FeildNo">[3]:工事列番号
        /// <param name="FeildNo">[4]:出来高金額
        /// <param name="FeildNo">[5]:対象年月 </param>
        /// <param name="value">更新値（intに変換済みのこと）</param>
        /// <returns>true:正常 false:異常</returns>
        public bool UpdateFeild(string strWhere, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();
            try
            {
                stb.Append("UPDATE ConstructionLedgerExcute");
                stb.Append(" SET");
                // Only field numbers 0 to 5 match a case and add an assignment; other numbers
                // match no case.
                switch ((TableColumn)FeildNo)
                {
                    case TableColumn.ConstructionCode:
                        // Unboxing with (int) requires a boxed int exactly; a boxed long or short
                        // throws InvalidCastException, which is caught and gives false.
                        stb.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case TableColumn.GroupCount:
                        stb.AppendFormat(" GroupCount = {0}", ((int)value).ToString());
                        break;
                    case TableColumn.LineCount:
                        stb.AppendFormat(" LineCount = {0}", ((int)value).ToString());
                        break;
                    case TableColumn.ColumnCount:
                        stb.AppendFormat(" ColumnCount = {0}", ((int)value).ToString());
                        break;
                    case TableColumn.PaymentAmount:
                        // PaymentAmount is converted to double here, matching the key-based
                        // overload; a boxed long or double is accepted.
                        stb.AppendFormat(" PaymentAmount = {0}", Convert.ToDouble(value).ToString());
                        break;
                    case TableColumn.TargetMonth:
                        // The value must be a boxed DateTime, and its short date string has to be
                        // year/month/day with slashes, as STR_TO_DATE expects.
                        stb.AppendFormat(" TargetMonth = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                }
                // Every single-field update also sets UpdateDate to the server's current time.
                stb.Append(", UpdateDate = NOW()");
                // strWhere is appended as is, so it needs a leading space, as in the output of
                // CreatePrimarykeyString.
                stb.Append(strWhere);

                if (!ExecuteNonQuery(stb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        /// リーダー情報をインスタンスに設定
        /// </summary>
        /// <param name="objwrk">objwrk</param>
        /// <param name="wrk">ConstructionLedgerExcute </param>
        public void Reader2Struct(object[] objwrk, ref ConstructionLedgerExcute wrk)
        {
            try
            {
                // Indices follow the SELECT column order; int.Parse throws on a null or
                // non-numeric column, and the fields already set before the failing one keep their
                // new values.
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.GroupCount = int.Parse(objwrk[1].ToString());
                wrk.LineCount = int.Parse(objwrk[2].ToString());
                wrk.ColumnCount = int.Parse(objwrk[3].ToString());
                wrk.PaymentAmount = CommonMotions.cnvDouble(objwrk[4]);
                // The three date columns arrive as DATE_FORMAT strings, such as year/month/day for
                // TargetMonth, and DateTime.Parse reads them under the current culture.
                wrk.TargetMonth = DateTime.Parse(objwrk[5].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[6].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[7].ToString());
            }
            catch (MySqlException mex)
            {
                // Errors are logged and swallowed here, so callers such as SelectAction still
                // report success for a row that failed to parse.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), mex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}",
                    CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// 指定したフィールドの更新
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="GroupCount">工事ブロック番号</param>
        /// <param name="LineCount">工事ライン番号</param>
        /// <param name="ColumnCount">工事列番号</param>
        /// <param name="FeildNo">[0]:工事コード
        /// <param name="FeildNo">[1]:工事ブロック番号
        /// <param name="FeildNo">[2]:工事ライン番号
        /// <param name="FeildNo">[3]:工事列番号
        /// <param name="FeildNo">[4]:出来高金額
        /// <param name="FeildNo">[5]:対象年月 </param>
        /// <param name="value">更新値（intに変換済みのこと）</param>
        /// <returns>true:正常 false:異常</returns>
        public bool UpdateFeild(int ConstructionCode, 
                                int GroupCount,
                                int LineCount,
                                int ColumnCount, 
                                int FeildNo,
                                object value, bool bConnect = true)
        {
            StringBuilder stb = new StringBuilder();

            try
            {
                stb.Append("UPDATE ConstructionLedgerExcute");
                stb.Append(" SET");
                switch ((TableColumn)FeildNo)
                {
                    case TableColumn.ConstructionCode:
                        stb.AppendFormat(" ConstructionCode = {0}", (int)value);
                        break;
                    case TableColumn.GroupCount:
                        stb.AppendFormat(" GroupCount = {0}", (int)value);
                        break;
                    case TableColumn.LineCount:
                        stb.AppendFormat(" LineCount = {0}", (int)value);
                        break;
                    case TableColumn.ColumnCount:
                        stb.AppendFormat(" ColumnCount = {0}", (int)value);
                        break;
                    case TableColumn.PaymentAmount:
                        // Unlike the where-string overload, this cast needs a boxed double
                        // exactly; a boxed int or long throws InvalidCastException, which is
                        // caught and gives false.
                        stb.AppendFormat(" PaymentAmount = {0}", (double)value);
                        break;
                    case TableColumn.TargetMonth:
                        // The value must be a boxed DateTime whose short date string is
                        // year/month/day with slashes.
                        stb.AppendFormat(" TargetMonth = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                }

                stb.Append(", UpdateDate = NOW()");
                // Key parts passed as 0 are dropped from the WHERE clause, so a call with only
                // ConstructionCode set updates every row for that code.
                stb.Append(CreatePrimarykeyString(ConstructionCode, GroupCount, LineCount, ColumnCount));

                if (!ExecuteNonQuery(stb.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                return false;
            }
        }

        /// <summary>
        /// PrimarykeyからWhere文を作成
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="GroupCount">工事ブロック番号</param>
        /// <param name="LineCount">工事ライン番号</param>
        /// <param name="ColumnCount">工事列番号</param>
        /// <returns>Where文</returns>
        public string CreatePrimarykeyString(int ConstructionCode, 
                                            int GroupCount = 0, 
                                            int LineCount = 0, 
                                            int ColumnCount = 0)
        {
            // Builds a condition that starts with a space so it can be appended directly after a
            // table name or a SET list.
            StringBuilder stb = new StringBuilder();

            try
            {
                // ConstructionCode is always part of the condition, even when it is 0.
                stb.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                // A zero value is treated as "not given" and left out, so a row cannot be matched
                // on a key part equal to 0: (1001, 2) gives " Where ConstructionCode = 1001 And
                // GroupCount = 2", and (1001, 2, 0, 4) skips LineCount.
                if (GroupCount != 0)
                {
                    stb.AppendFormat(" And GroupCount = {0}", GroupCount);
                }

                if (LineCount != 0)
                {
                    stb.AppendFormat(" And LineCount = {0}", LineCount);
                }

                if (ColumnCount != 0)
                {
                    stb.AppendFormat(" And ColumnCount = {0}", ColumnCount);
                }
                return stb.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}",
                    CommonMotions.GetMethodName(2), ex.Message, stb.ToString());
                // On an exception the caller gets an empty string, so whatever it is appended to
                // carries no WHERE clause.
                return string.Empty;
            }
        }
    }
}
