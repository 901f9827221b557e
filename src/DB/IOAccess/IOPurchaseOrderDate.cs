/*
 * Reads and writes rows of the PurchaseOrderDate table, keyed by ConstructionCode and SeqNo, by
 * building SQL text and running it through MySqlProcess's ExecuteReader and ExecuteNonQuery. Dates
 * leave MySQL as year/month/day text produced by DATE_FORMAT, come back through STR_TO_DATE with
 * the matching pattern, and are parsed by Reader2Struct with DateTime.Parse. The TableColumn enum
 * fixes the column order shared by the SELECT list, the INSERT column list, Reader2Struct's
 * indexes and UpdateFeild's field numbers. Conditions from CreatePrimarykeyString or the caller
 * are appended verbatim after each statement's fixed text.
 */
using log4net;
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
using System.Windows.Forms;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 発注予定日テーブル 入出力用クラス
    /// </summary>
    public class IOPurchaseOrderDate : MySqlProcess
    {
        /// <summary>
        /// ログ出力
        /// </summary>
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// テーブルカラム
        /// </summary>
        public enum TableColumn
        {
            /// <summary>工事コード</summary>
            ConstructionCode,
            /// <summary>発注回数</summary>
            SeqNo,
            /// <summary>会社コード</summary>
            CompanyCode,
            /// <summary>注文報告日</summary>
            SendDate,
            /// <summary>受注報告日</summary>
            ReturnDate,
            /// <summary>搬入予定日</summary>
            ReturnCheckDate,
            /// <summary>登録日時</summary>
            EntryDate,
            /// <summary>更新日時</summary>
            UpdateDate
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOPurchaseOrderDate() : base(DBCommon.Instance.DBConnectString)
        {
            
        }

        /// <summary>
        /// SELECT文の生成
        /// </summary>
        /// <returns>SELECT文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQLString = new StringBuilder();


            // Columns are listed in TableColumn order so that Reader2Struct can read cell n as
            // enum value n.
            sbSQLString.Append("SELECT");
            sbSQLString.Append(" ConstructionCode");
            sbSQLString.Append(", SeqNo");
            sbSQLString.Append(", CompanyCode");
            // The three date columns come back as "%Y/%m/%d" text, and the two timestamps below
            // also carry hours, minutes and seconds.
            sbSQLString.Append(", DATE_FORMAT(SendDate, '%Y/%m/%d')");
            sbSQLString.Append(", DATE_FORMAT(ReturnDate, '%Y/%m/%d')");
            sbSQLString.Append(", DATE_FORMAT(ReturnCheckDate, '%Y/%m/%d')");
            sbSQLString.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQLString.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");

            // No WHERE is added here; the caller's condition supplies it, starting with its own
            // space.
            sbSQLString.Append(" FROM PurchaseOrderDate");

            return (sbSQLString.ToString());
        }

        /// <summary>
        /// SELECT文の実行
        /// </summary>
        /// <param name="AddSQLString">抽出条件</param>
        /// <param name="data">構造体</param>
        /// <param name="bConnect">DB接続：false(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool SelectAction(string AddSQLString, ref List<PurchaseOrderDate> data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList arr = new ArrayList();

            try
            {
                sbSQLString.Append(CreateSelectSQL());
                sbSQLString.Append(AddSQLString);

                // bConnect is passed through to ExecuteReader: true when no connection is open
                // yet, false when the caller already holds one.
                if (ExecuteReader(sbSQLString.ToString(), ref arr, bConnect) == false)
                {
                    return (false);
                }
                // Rows are appended to the caller's list without clearing it, and zero rows still
                // returns true with nothing added. A parse error that Reader2Struct rethrows
                // reaches the catch below and returns false, but items added before it stay in the
                // list.
                foreach (object[] row in arr)
                {
                    PurchaseOrderDate work = new PurchaseOrderDate();
                    Reader2Struct(row, ref work);
                    data.Add(work);
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2/*一つ前呼び出しもと*/), ex.Message, sbSQLString.ToString());

                return (false);
            }
        }

        /// <summary>
        /// SELECT文の実行
        /// </summary>
        /// <param name="AddSQLString">抽出条件</param>
        /// <param name="data">構造体</param>
        /// <param name="bConnect">DB接続：false(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool SelectAction(string AddSQLString, ref PurchaseOrderDate data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();
            ArrayList arr = new ArrayList();

            try
            {
                sbSQLString.Append(CreateSelectSQL());
                sbSQLString.Append(AddSQLString);

                if (this.ExecuteReader(sbSQLString.ToString(), ref arr, bConnect) == false)
                {
                    return (false);
                }
                // Zero rows gives false, the same value as a failed query, and data is left as the
                // caller passed it.
                if (arr.Count == 0)
                {//対象件数が0件
                    return (false);
                }
                // Only the first row is read; with several matches, the row stored depends on the
                // order the query returns.
                foreach (object[] row in arr)
                {
                    Reader2Struct(row, ref data);
                    break;
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2/*一つ前呼び出しもと*/), ex.Message, sbSQLString.ToString());

                return (false);
            }
        }

        /// <summary>
        /// Insert文の実行
        /// </summary>
        /// <param name="work">登録データ</param>
        /// <param name="bConnect">DB接続：false(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool InsertAction(PurchaseOrderDate work, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                Boolean bFlgFirst = true;

                sbSQLString.Append("INSERT INTO PurchaseOrderDate");
                sbSQLString.Append(" (");
                // Column names come from TableColumn in declaration order, so the VALUES below
                // must list the fields in that same order.
                foreach (TableColumn cnt in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFlgFirst == false) { sbSQLString.Append(", "); }
                    sbSQLString.Append(cnt.ToString());
                    bFlgFirst = false;

                }
                sbSQLString.Append(") VALUES (");
                // The key and company code values are written unquoted as numeric literals.
                sbSQLString.AppendFormat(" {0}", work.ConstructionCode);
                sbSQLString.AppendFormat(",{0}", work.SeqNo);
                sbSQLString.AppendFormat(",{0}", work.CompanyCode);
                // ToShortDateString follows the current culture, while STR_TO_DATE here expects
                // "%Y/%m/%d"; the date is stored as given only when the culture's short date
                // pattern is year/month/day separated by slashes.
                sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.SendDate.ToShortDateString());
                sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ReturnDate.ToShortDateString());
                sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ReturnCheckDate.ToShortDateString());
                // EntryDate and UpdateDate are inserted using the DateTime's default ToString, so
                // that text must likewise read as "%Y/%m/%d %H:%i:%s" for STR_TO_DATE.
                sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQLString.Append(")");

                if (this.ExecuteNonQuery(sbSQLString.ToString(), bConnect) == false)
                {
                    return (false);
                }
                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2/*一つ前呼び出しもと*/), ex.Message, sbSQLString.ToString());

                return (false);
            }
        }

        /// <summary>
        /// Insert文の実行
        /// </summary>
        /// <param name="data">登録データリスト</param>
        /// <param name="bConnect">DB接続：false(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool InsertAction(List<PurchaseOrderDate> data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                Boolean bFlgFirst = true;

                sbSQLString.Append("INSERT INTO PurchaseOrderDate");
                sbSQLString.Append(" (");
                foreach (TableColumn cnt in Enum.GetValues(typeof(TableColumn)))
                {
                    if (bFlgFirst == false) { sbSQLString.Append(", "); }
                    sbSQLString.Append(cnt.ToString());
                    bFlgFirst = false;

                }
                sbSQLString.Append(") VALUES");

                // The first tuple is opened with " (" and each later one with ", (", so the whole
                // list becomes one multi-row INSERT sent in a single ExecuteNonQuery call.
                bool bFirstWrite = true;
                foreach (var work in data)
                {
                    if (bFirstWrite == true)
                    {
                        sbSQLString.Append(" (");
                    }
                    else
                    {
                        sbSQLString.Append(", (");
                    }
                    // Each tuple repeats the single-row field order: three integers, then three
                    // dates, then two timestamps.
                    sbSQLString.AppendFormat(" {0}", work.ConstructionCode);
                    sbSQLString.AppendFormat(",{0}", work.SeqNo);
                    sbSQLString.AppendFormat(",{0}", work.CompanyCode);
                    sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.SendDate.ToShortDateString());
                    sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ReturnDate.ToShortDateString());
                    sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ReturnCheckDate.ToShortDateString());
                    sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQLString.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQLString.Append(")");

                    bFirstWrite = false;
                }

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
        /// <param name="data">構造体</param>
        /// <param name="bConnect">DB接続：false(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool UpdateAction(string AddSQLString, PurchaseOrderDate data, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                sbSQLString.Append("UPDATE PurchaseOrderDate");
                sbSQLString.Append(" SET");
                // The key, company code and three date columns are overwritten from data,
                // EntryDate is left unchanged, and UpdateDate takes the server's NOW(). Which rows
                // change depends only on AddSQLString, so an empty condition updates the whole
                // table.
                sbSQLString.AppendFormat("  ConstructionCode = {0}", data.ConstructionCode);
                sbSQLString.AppendFormat(", SeqNo = {0}", data.SeqNo);
                sbSQLString.AppendFormat(", CompanyCode = {0}", data.CompanyCode);
                sbSQLString.AppendFormat(", SendDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.SendDate.ToShortDateString());
                sbSQLString.AppendFormat(", ReturnDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ReturnDate.ToShortDateString());
                sbSQLString.AppendFormat(", ReturnCheckDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.ReturnCheckDate.ToShortDateString());
                sbSQLString.Append(", UpdateDate = NOW()");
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
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                // For example, CreatePrimarykeyString(12, 3) gives "DELETE FROM PurchaseOrderDate
                // Where ConstructionCode = 12 And SeqNo = 3", while an empty condition deletes
                // every row.
                sbSQLString.AppendFormat("{0}{1}", "DELETE FROM PurchaseOrderDate", AddSQLString);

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
        /// Update文の実行(フィールド単位)
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="SeqNo">発注回数</param>
        /// <param name="FeildNo">フィールド</param>
        /// <param name="value">値</param>
        /// <param name="bConnect">DB接続：false(DB接続済み)/true(DB未接続)</param>
        /// <returns>処理結果：true(成功)/false(失敗)</returns>
        public bool UpdateFeild(int ConstructionCode, int SeqNo, int FeildNo, Object value, Boolean bConnect = true)
        {
            StringBuilder sbSQLString = new StringBuilder();

            try
            {
                sbSQLString.Append("UPDATE PurchaseOrderDate");
                sbSQLString.Append(" SET");
                // FeildNo is compared with TableColumn values: 0 to 2 expect an int in value and 3
                // to 5 a DateTime. A value of another type makes the cast throw, which the catch
                // logs before returning false.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        sbSQLString.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SeqNo:
                        sbSQLString.AppendFormat(" SeqNo = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.CompanyCode:
                        sbSQLString.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
                        break;
                    case (int)TableColumn.SendDate:
                        // The date is written with ToShortDateString, so the same year/month/day
                        // culture requirement as in InsertAction applies.
                        sbSQLString.AppendFormat(" SendDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ReturnDate:
                        sbSQLString.AppendFormat(" ReturnDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                    case (int)TableColumn.ReturnCheckDate:
                        sbSQLString.AppendFormat(" ReturnCheckDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());
                        break;
                }

                // Every field update also stamps UpdateDate with the server's current time.
                sbSQLString.Append(", UpdateDate = NOW()");
                // The WHERE uses the ConstructionCode and SeqNo passed in. A SeqNo of 0 drops the
                // SeqNo condition, so every row with that construction code is updated.
                sbSQLString.Append(CreatePrimarykeyString(ConstructionCode, SeqNo));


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
        /// 取得したデータをStructに変換
        /// </summary>
        /// <param name="objwrk"></param>
        /// <param name="wrk"></param>
        public void Reader2Struct(object[] objwrk, ref PurchaseOrderDate wrk)
        {
            try
            {
                // Cells are read by TableColumn ordinal, which matches the column order of
                // CreateSelectSQL.
                wrk.ConstructionCode = Int32.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                wrk.SeqNo = Int32.Parse(objwrk[(int)TableColumn.SeqNo].ToString());
                wrk.CompanyCode = Int32.Parse(objwrk[(int)TableColumn.CompanyCode].ToString());
                // Dates arrive as DATE_FORMAT text and are parsed with DateTime.Parse under the
                // current culture; a NULL date column turns into an empty string, which fails to
                // parse.
                wrk.SendDate = DateTime.Parse(objwrk[(int)TableColumn.SendDate].ToString());
                wrk.ReturnDate = DateTime.Parse(objwrk[(int)TableColumn.ReturnDate].ToString());
                wrk.ReturnCheckDate = DateTime.Parse(objwrk[(int)TableColumn.ReturnCheckDate].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                // Non-MySQL exceptions such as parse failures are logged and rethrown, so the
                // SelectAction callers' catch turns them into a false result; wrk keeps the fields
                // that were set before the failure.
                throw;
            }
        }

        /// <summary>
        /// PrimarykeyのWHEREを生成
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="SeqNo">発注回数</param>
        /// <returns>Primarykeyの抽出条件</returns>
        public string CreatePrimarykeyString(Int32 ConstructionCode, Int32 SeqNo = 0)
        {
            StringBuilder sbWhere = new StringBuilder();
            try
            {
                // ConstructionCode is always matched, and SeqNo only when nonzero, so (12, 0)
                // gives " Where ConstructionCode = 12" and (12, 3) adds " And SeqNo = 3". The
                // leading space lets the result be appended straight onto a statement.
                sbWhere.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                if (SeqNo != 0)
                {
                    sbWhere.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbWhere.ToString());
            }
            return (sbWhere.ToString());
        }
    }
}
