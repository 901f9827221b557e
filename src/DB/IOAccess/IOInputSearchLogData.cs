/*
 * Reads and writes rows of the InputSearchLogData table by building SQL text and running it
 * through the inherited ExecuteReader and ExecuteNonQuery of MySqlProcess. Callers pass a
 * condition string, often from CreatePrimarykeyString, which is appended verbatim after the fixed
 * SELECT, UPDATE or DELETE text, so it must begin with its own space. Rows come back as object
 * arrays in the column order of CreateSelectSQL, and Reader2Struct reads them by the NameColumn
 * ordinals. The enum, the SELECT list and the INSERT column list must therefore stay in the same
 * order. Every public method logs a failure and returns false, or 0 for SelectMaxCount, instead of
 * throwing.
 */
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;
using ProcessManagement.DataModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 入力ログテーブル 入出力用クラス
    /// </summary>
    public class IOInputSearchLogData : MySqlProcess
    {
        /// <summary>
        /// ログ出力
        /// </summary>
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブルカラム
        /// </summary>
        public enum NameColumn
        {
            /// <summary>工事コード</summary>
            ConstructionCode,
            /// <summary>使用工程番号</summary>
            UsedProcessNo,
            /// <summary>表示順</summary>
            DisplayOrder,
            /// <summary>データタイプ</summary>
            DataType,
            /// <summary>入力コード</summary>
            InputCode
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOInputSearchLogData() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// SELECT文の生成
        /// </summary>
        /// <returns>SELECT文</returns>
        private string CreateSelectSQL()
        {
            // The column order here must match the NameColumn enum, because Reader2Struct reads
            // each row by the enum's integer value: ConstructionCode is cell 0 and InputCode is
            // cell 4.
            StringBuilder sbSQLString = new StringBuilder();
            sbSQLString.Append("SELECT");
            sbSQLString.Append(" ConstructionCode,");
            sbSQLString.Append(" UsedProcessNo,");
            sbSQLString.Append(" DisplayOrder,");
            sbSQLString.Append(" DataType,");
            sbSQLString.Append(" InputCode");
            // No WHERE and no trailing space is added here; the caller's condition supplies both,
            // e.g. " Where ConstructionCode = 12".
            sbSQLString.Append(" FROM InputSearchLogData");

            return (sbSQLString.ToString());
        }

        /// <summary>
        /// SELECT文の実行
        /// </summary>
        /// <param name="AddSQLString">SQLの抽出条件</param>
        /// <param name="data">構造体</param>
        /// <param name="bConnect">False(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool SelectAction(string AddSQLString, ref InputSearchLogData data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList arr = new ArrayList();

            try
            {
                // The condition is concatenated directly onto the SELECT, so an empty string
                // selects every row, of which only the first is then kept.
                sbSQLString.Append(CreateSelectSQL());
                sbSQLString.Append(AddSQLString);

                // bConnect is passed straight to ExecuteReader; per the parameter doc, true means
                // no connection is open yet and false means the caller already holds one.
                if (this.ExecuteReader(sbSQLString.ToString(), ref arr, bConnect) == false)
                {
                    return (false);
                }
                // Zero rows returns false, the same value as a failed query, and data is left
                // exactly as the caller passed it.
                if (arr.Count == 0)
                {
                    return (false);
                }
                // Only the first row is converted and the break ends the loop, so with several
                // matches the one stored depends on the row order the query returns unless the
                // condition includes ORDER BY.
                foreach (object[] row in arr)
                {
                    Reader2Struct(row, ref data);
                    break;
                }
                return (true);
            }
            catch (Exception ex)
            {
                // GetMethodName(2) makes the log name a method further up the call stack, and the
                // SQL text built so far is logged with the message so the failing statement can be
                // seen.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString.ToString());

                return (false);
            }
        }

        /// <summary>
        /// SELECT文の実行
        /// </summary>
        /// <param name="AddSQLString">SQLの抽出条件</param>
        /// <param name="data">構造体</param>
        /// <param name="bConnect">False(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool SelectAction(string AddSQLString, ref List<InputSearchLogData> data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList arr = new ArrayList();

            try
            {
                sbSQLString.Append(CreateSelectSQL());
                sbSQLString.Append(AddSQLString);

                // Unlike the single-row overload, zero rows counts as success here: the method
                // returns true and data gains no items.
                if (this.ExecuteReader(sbSQLString.ToString(), ref arr, bConnect) == false)
                {
                    return (false);
                }
                // Each row becomes a new object appended to the caller's list; the list is not
                // cleared first, so existing entries stay and repeated calls accumulate.
                foreach (object[] row in arr)
                {
                    InputSearchLogData work = new InputSearchLogData();
                    Reader2Struct(row, ref work);
                    data.Add(work);
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString.ToString());
                return (false);
            }
        }

        /// <summary>
        /// Insert文の実行
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">False(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool InsertAction(List<InputSearchLogData> data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                Boolean bFlgFirst = true;

                // Builds one multi-row INSERT: the column names come from NameColumn and each
                // element of data adds one parenthesized tuple in that same order.
                sbSQLString.Append("INSERT INTO InputSearchLogData");
                sbSQLString.Append(" (");
                // Enum.GetValues yields the members in ascending value order, giving
                // "ConstructionCode, UsedProcessNo, DisplayOrder, DataType, InputCode"; bFlgFirst
                // suppresses the comma before the first name.
                foreach (NameColumn cnt in Enum.GetValues(typeof(NameColumn)))
                {
                    if (bFlgFirst == false) { sbSQLString.Append(", "); }
                    sbSQLString.Append(cnt.ToString());
                    bFlgFirst = false;
                }
                sbSQLString.Append(") VALUES");

                Boolean bFirstFlg = true;
                // The first tuple is opened with " (" and each later one with ", (", so two items
                // give "VALUES (...), (...)".
                foreach (var i in data)
                {
                    if (bFirstFlg)
                    {
                        sbSQLString.Append(" (");
                    }
                    else
                    {
                        sbSQLString.Append(", (");
                    }
                    // Values are written unquoted in their default string form, so MySQL reads
                    // every field as a numeric literal, which matches Reader2Struct parsing every
                    // column as Int32.
                    sbSQLString.AppendFormat("  {0}", i.ConstructionCode);
                    sbSQLString.AppendFormat(", {0}", i.UsedProcessNo);
                    sbSQLString.AppendFormat(", {0}", i.DisplayOrder);
                    sbSQLString.AppendFormat(", {0}", i.DataType);
                    sbSQLString.AppendFormat(", {0}", i.InputCode);
                    sbSQLString.Append(")");

                    bFirstFlg = false;
                }

                // All tuples are sent in a single ExecuteNonQuery call as one statement.
                if (this.ExecuteNonQuery(sbSQLString.ToString(), bConnect) == false)
                {
                    return (false);
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString.ToString());

                return (false);
            }
        }


        /// <summary>
        /// Insert文の実行
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">False(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool InsertAction(InputSearchLogData data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                Boolean bFlgFirst = true;

                sbSQLString.Append("INSERT INTO InputSearchLogData");
                sbSQLString.Append(" (");
                foreach (NameColumn cnt in Enum.GetValues(typeof(NameColumn)))
                {
                    if (bFlgFirst == false) { sbSQLString.Append(", "); }
                    sbSQLString.Append(cnt.ToString());
                    bFlgFirst = false;
                }
                // Uses the same column list as the list overload, followed by exactly one tuple.
                sbSQLString.Append(") VALUES (");
                sbSQLString.AppendFormat("  {0}", data.ConstructionCode);
                sbSQLString.AppendFormat(", {0}", data.UsedProcessNo);
                sbSQLString.AppendFormat(", {0}", data.DisplayOrder);
                sbSQLString.AppendFormat(", {0}", data.DataType);
                sbSQLString.AppendFormat(", {0}", data.InputCode);
                sbSQLString.Append(")");

                if (this.ExecuteNonQuery(sbSQLString.ToString(), bConnect) == false)
                {
                    return (false);
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString.ToString());

                return (false);
            }
        }

        /// <summary>
        /// Update文の実行
        /// </summary>
        /// <param name="AddSQLString">抽出条件</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">False(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool UpdateAction(string AddSQLString, InputSearchLogData data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                // Every column, including the key columns ConstructionCode, UsedProcessNo and
                // DisplayOrder, is overwritten with the values in data; which rows change is
                // decided only by AddSQLString.
                sbSQLString.Append("UPDATE InputSearchLogData");
                sbSQLString.Append(" SET");
                sbSQLString.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode.ToString());
                sbSQLString.AppendFormat(", UsedProcessNo = {0}", data.UsedProcessNo);
                sbSQLString.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder.ToString());
                sbSQLString.AppendFormat(", DataType = {0}", data.DataType.ToString());
                sbSQLString.AppendFormat(", InputCode = {0}", data.InputCode.ToString());
                // With an empty condition no WHERE is added and every row in the table receives
                // these values.
                sbSQLString.Append(AddSQLString);

                if (this.ExecuteNonQuery(sbSQLString.ToString(), bConnect) == false)
                {
                    return (false);
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString.ToString());
                return (false);
            }
        }

        /// <summary>
        /// Delete文の実行
        /// </summary>
        /// <param name="AddSQLString">削除条件</param>
        /// <param name="bConnect">False(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool DeleteAction(string AddSQLString, Boolean bConnect = true)
        {
            string sbSQLString = "";

            try
            {
                // The condition is joined directly after the table name; e.g.
                // CreatePrimarykeyString(12) gives "DELETE FROM InputSearchLogData Where
                // ConstructionCode = 12", and an empty string deletes every row.
                sbSQLString = string.Format("{0}{1}", "DELETE FROM InputSearchLogData", AddSQLString);

                if (this.ExecuteNonQuery(sbSQLString, bConnect) == false)
                {
                    return (false);
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString);

                return (false);
            }
        }

        /// <summary>
        /// 取得したデータをStructに変換
        /// </summary>
        /// <param name="objwrk">取得したデータ</param>
        /// <param name="wrk">変換後の構造体</param>
        public void Reader2Struct(object[] objwrk, ref InputSearchLogData wrk)
        {
            try
            {
                // Each cell is turned into text and parsed as Int32, so a NULL cell or a
                // non-integer value throws. The catches below log the exception and do not rethrow
                // it, so wrk can be left partly filled: the fields before the failing one are set
                // and the rest keep their earlier values.
                wrk.ConstructionCode = Int32.Parse(objwrk[(int)NameColumn.ConstructionCode].ToString());
                wrk.UsedProcessNo = Int32.Parse(objwrk[(int)NameColumn.UsedProcessNo].ToString());
                wrk.DisplayOrder = Int32.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.DataType = Int32.Parse(objwrk[(int)NameColumn.DataType].ToString());
                wrk.InputCode = Int32.Parse(objwrk[(int)NameColumn.InputCode].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// PrimarykeyのWHEREを生成
        /// </summary>
        public string CreatePrimarykeyString(int ConstructionCode, int UsedProcessNo = 0, int DisplayOrder = 0)
        {
            StringBuilder sbWhere = new StringBuilder();
            try
            {
                // ConstructionCode is always matched, while the other two keys are added only when
                // nonzero, so 0 means "any". Example: (12, 3, 0) gives " Where ConstructionCode =
                // 12 And UsedProcessNo = 3".
                sbWhere.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode.ToString());
                if (UsedProcessNo != 0)
                {
                    sbWhere.AppendFormat(" And UsedProcessNo = {0}", UsedProcessNo.ToString());
                }
                if (DisplayOrder != 0)
                {
                    sbWhere.AppendFormat(" And DisplayOrder = {0}", DisplayOrder.ToString());
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbWhere.ToString());
            }
            // The result starts with a space so it can be appended straight onto the SELECT,
            // UPDATE and DELETE text above.
            return (sbWhere.ToString());
        }

        /// <summary>
        /// 最大の表示順を取得
        /// </summary>
        /// <param name="AddSQLString">SQLの抽出条件</param>
        /// <param name="bConnect">False(DB接続済み)/true(DB未接続)</param>
        /// <returns>最大の表示順</returns>
        public int SelectMaxCount(string AddSQLString, Boolean bConnect = true)
        {
            string sbSQLString = "";
            ArrayList arr = new ArrayList();
            int nMaxCount = 0;
            try
            {
                // MAX returns NULL when no rows match, and IFNULL turns that into 0, so an empty
                // match gives 0. For example, display orders 1, 2 and 5 give 5.
                sbSQLString = "SELECT IFNULL(MAX(DisplayOrder), 0) FROM InputSearchLogData" + AddSQLString;

                if (this.ExecuteReader(sbSQLString, ref arr, bConnect) == false)
                {
                    return (nMaxCount);
                }
                // The aggregate returns a single row, whose first cell becomes the result. If
                // anything fails, nMaxCount stays 0, the same value as an empty match.
                foreach (object[] row in arr)
                {//行の取得
                    if (row[0].ToString().Equals("null") == true)
                    {
                        nMaxCount = 0;
                    }
                    else
                    {
                        nMaxCount = Int32.Parse(row[0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQLString);
            }
            return (nMaxCount);
        }
    }
}
