/*
 * Reads and writes rows of the ConstructionMaterialInfo table, where each row is keyed by
 * construction code, material item code and processing date and holds rental, return and junk
 * counts plus a completion flag. Each public action builds its SQL text in a StringBuilder, passes
 * it with the caller's bConnect flag to the inherited ExecuteReader or ExecuteNonQuery, and
 * returns a bool. On any exception it logs the SQL built so far and returns false. Select results
 * arrive as object arrays whose positions follow NameColumn, and Reader2Struct maps each array
 * into a ConstructionMaterialInfo. CreatePrimarykeyString produces the WHERE text that callers
 * pass as AddSQLString to select, update or delete a single row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using MySql.Data.MySqlClient;

using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 活動中の資材IO管理
    /// </summary>
    public class IOConstructionMaterialInfo : MySqlProcess
    {
        /// <summary>
        /// 各テーブルのログ取得用
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOConstructionMaterialInfo() : base(DBCommon.Instance.DBConnectString)
        {
        }

        /// <summary>
        /// 内部プロパティ定義
        /// </summary>
        public enum NameColumn
        {
            /// <summary>
            /// These values double as array indexes into each result row, so their order must match
            /// the column order of the SELECT list in SelectAction; for example ProcessDate is
            /// index 2 and UpdateDate is index 8. Reordering one side without the other makes
            /// Reader2Struct read the wrong fields.
            /// </summary>
            ConstructionCode,
            MaterialItemCode,
            ProcessDate,
            RentCount,
            RepayCount,
            JunkCount,
            CompleteFlg,
            EntryDate,
            UpdateDate
        }

        /// <summary>
        /// データベース選択
        /// </summary>
        /// <param name="AddSQLString">SQL文字列</param>
        /// <param name="data">データ情報</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionMaterialInfo> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arlObj = new ArrayList();

            try
            {
                // The column order here is the contract with NameColumn. The two timestamps are
                // returned as text in year/month/day hour:minute:second form so that Reader2Struct
                // can turn them back into DateTime with DateTime.Parse.
                sbSQL.Append("SELECT");
                sbSQL.Append(" ConstructionCode");
                sbSQL.Append(", MaterialItemCode");
                sbSQL.Append(", ProcessDate");
                sbSQL.Append(", RentCount");
                sbSQL.Append(", RepayCount");
                sbSQL.Append(", JunkCount");
                sbSQL.Append(", CompleteFlg");
                sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
                sbSQL.Append(" FROM ConstructionMaterialInfo");
                // AddSQLString is appended verbatim right after the table name, so it must begin
                // with a space, as the text from CreatePrimarykeyString does. An empty string
                // selects every row in the table.
                sbSQL.Append(AddSQLString);

                if (!ExecuteReader(sbSQL.ToString(), ref arlObj, bConnect))
                {
                    return false;
                }

                // ExecuteReader leaves one object[] per row in arlObj. New records are added to
                // the caller's list rather than replacing it, so any entries already in data are
                // kept.
                foreach (object[] objwrk in arlObj)
                {
                    ConstructionMaterialInfo wrkdata = new ConstructionMaterialInfo();

                    Reader2Struct(objwrk, ref wrkdata);
                    data.Add(wrkdata);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The log line includes the SQL text as far as it was built, which shows which
                // statement failed.
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベース追加
        /// </summary>
        /// <param name="data">データ情報</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool InsertAction(List<ConstructionMaterialInfo> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Each record is inserted with its own statement and execution. If one execution
                // fails, the loop stops and returns false. Rows inserted earlier in the loop are
                // not undone here.
                foreach (ConstructionMaterialInfo wrk in data)
                {
                    sbSQL.Clear();
                    sbSQL.Append("INSERT INTO ConstructionMaterialInfo");
                    // No column list is given, so the values must follow the table's own column
                    // order, which these nine values share with NameColumn.
                    sbSQL.Append(" VALUES (");
                    sbSQL.AppendFormat("  {0}", wrk.ConstructionCode.ToString());                    // 工事コード
                    sbSQL.AppendFormat(", {0}", wrk.MaterialItemCode.ToString());                     // 資材アイテムコード
                    // The date is written as the current culture's short date string and parsed
                    // with '%Y/%m/%d', so that string must use year/month/day order. Any time part
                    // of ProcessDate is dropped.
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", wrk.ProcessDate.ToShortDateString()); // 処理日
                    sbSQL.AppendFormat(", {0}", wrk.RentCount.ToString());                            // レンタル数
                    sbSQL.AppendFormat(", {0}", wrk.RepayCount.ToString());                           // 返却数
                    sbSQL.AppendFormat(", {0}", wrk.JunkCount.ToString());                            // 破棄数
                    sbSQL.AppendFormat(", {0}", wrk.CompleteFlg.ToString());                          // 完了フラグ
                    // EntryDate and UpdateDate both take the server clock at insert time, and the
                    // EntryDate and UpdateDate values in wrk are not used.
                    sbSQL.Append(", NOW()");                                                          // 登録日付
                    sbSQL.Append(", NOW()");                                                          // 更新日
                    sbSQL.Append(")");

                    if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベース更新
        /// </summary>
        /// <param name="AddSQLString">SQL文字列</param>
        /// <param name="data">データ情報</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, ConstructionMaterialInfo data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Only the three counts and the completion flag are rewritten. The key columns and
                // EntryDate keep their stored values, and UpdateDate is restamped with the server
                // time.
                sbSQL.Append("UPDATE ConstructionMaterialInfo");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" RentCount = {0}", data.RentCount.ToString());                   // レンタル数
                sbSQL.AppendFormat(",RepayCount = {0}", data.RepayCount.ToString());                  // 返却数
                sbSQL.AppendFormat(",JunkCount = {0}", data.JunkCount.ToString());                   // 破棄数
                sbSQL.AppendFormat(",CompleteFlg = {0}", data.CompleteFlg.ToString());               // 完了フラグ
                sbSQL.Append(", UpdateDate = NOW()");                                                // 更新日
                // AddSQLString supplies the WHERE clause, usually the text from
                // CreatePrimarykeyString. An empty string would apply these values to every row.
                sbSQL.Append(AddSQLString);
                
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// データベース削除
        /// </summary>
        /// <param name="AddSQLString">SQL文字列</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            // The statement is just the table delete followed by AddSQLString, so the condition
            // alone decides which rows go, and an empty string deletes all of them.
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // DELETE SQL
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ConstructionMaterialInfo", AddSQLString);

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// Readerデータをセットする
        /// </summary>
        /// <param name="objwrk">データ配列</param>
        /// <param name="wrk">セットデータ</param>
        public void Reader2Struct(object[] objwrk, ref ConstructionMaterialInfo wrk)
        {
            // Each field is parsed from the string form of its column. If a parse throws, the
            // exception is logged and not rethrown, and the fields after it keep whatever wrk
            // already held. SelectAction therefore still adds a partly filled record and reports
            // success.
            try
            {
                // A NULL column reads as an empty string, and int.Parse on it throws
                // FormatException, which the general catch below logs.
                wrk.ConstructionCode = int.Parse(objwrk[(int)NameColumn.ConstructionCode].ToString());
                wrk.MaterialItemCode = int.Parse(objwrk[(int)NameColumn.MaterialItemCode].ToString());
                wrk.ProcessDate = DateTime.Parse(objwrk[(int)NameColumn.ProcessDate].ToString());
                wrk.RentCount = int.Parse(objwrk[(int)NameColumn.RentCount].ToString());
                wrk.RepayCount = int.Parse(objwrk[(int)NameColumn.RepayCount].ToString());
                wrk.JunkCount = int.Parse(objwrk[(int)NameColumn.JunkCount].ToString());
                wrk.CompleteFlg = int.Parse(objwrk[(int)NameColumn.CompleteFlg].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }

            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 該当プライマリキーの条件SQLを作成
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="MaterialItemCode">資材アイテムコード</param>
        /// <param name="ProcessDate">処理日</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(int ConstructionCode,
                                             int MaterialItemCode,
                                             DateTime ProcessDate)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // With codes 12 and 7 the result is " Where ConstructionCode = 12 And
                // MaterialItemCode = 7 And ProcessDate = STR_TO_DATE(...)". The leading space is
                // needed because callers append this text directly after the table name or the SET
                // list.
                sbSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                sbSQL.AppendFormat(" And MaterialItemCode = {0}", MaterialItemCode);
                sbSQL.AppendFormat(" And ProcessDate = STR_TO_DATE('{0}','%Y/%m/%d')", ProcessDate.ToShortDateString());

                return sbSQL.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 使用中資材の件数を返す
        /// </summary>
        /// <param name="MaterialItemCode">資材アイテムコード</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public int SelectMaterialItemCount(int MaterialItemCode, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arlObj = new ArrayList();
            // intCnt stays 0 when the query fails or throws, so a failure cannot be told apart
            // from an item that has no open rows.
            int intCnt = 0;

            try
            {
                // SQL
                sbSQL.AppendFormat("SELECT COUNT(*) FROM ConstructionMaterialInfo where CompleteFlg = 0 and MaterialItemCode = {0}", MaterialItemCode);

                if (!ExecuteReader(sbSQL.ToString(), ref arlObj, bConnect))
                {
                    return intCnt;
                }

                // COUNT(*) always yields exactly one row with one column, so element [0][0] is the
                // number of rows for this item whose CompleteFlg is 0.
                intCnt = int.Parse(((object[])arlObj[0])[0].ToString());
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
            }

            return intCnt;
        }

        /// <summary>
        /// 指定行をロック
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="MaterialItemCode">資材アイテムコード</param>
        /// <param name="bConnect">コネクション接続判定</param>
        /// <returns></returns>
        public bool RowLock(int ConstructionCode, int MaterialItemCode, bool bConnect = true)
        {
            // SELECT ... FOR UPDATE makes the server lock every row that matches both codes,
            // across all processing dates, until the enclosing transaction ends. The call is
            // therefore only meaningful inside an open transaction. The fetched rows are
            // discarded, and only success or failure is reported.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arlObj = new ArrayList();

            try
            {
                // SQL
                sbSQL.AppendFormat("select * from ConstructionMaterialInfo "
                                   + " where ConstructionCode = {0}"
                                   + " and MaterialItemCode = {1}"
                                   + " for update;",
                                   ConstructionCode,
                                   MaterialItemCode);

                // SQL実行
                if (!ExecuteReader(sbSQL.ToString(), ref arlObj, bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }
    }
}
