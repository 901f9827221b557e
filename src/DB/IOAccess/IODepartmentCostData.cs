/*
 * Reads and writes DepartmentCostData rows using MySQL statements built as text and run through
 * the base class's ExecuteReader and ExecuteNonQuery. Numbers and dates are placed inline. The
 * three text columns are escaped with MySqlHelper.EscapeString and quoted. CreateSelectSQL writes
 * its column list by hand in the same order as the TableColumn enum, and Reader2Struct finds each
 * cell by casting a TableColumn member to int. A column change therefore touches the enum, the
 * SELECT list, both INSERT value lists, UpdateAction and Reader2Struct. Failures are logged with
 * the SQL and returned as false or 0. Reader2Struct instead rethrows, so its errors reach the
 * Select methods' catch blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 部課費用計上データのデータベースアクセスクラスです。
    /// </summary>
    public class IODepartmentCostData : MySqlProcess
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region 定数定義

        #region column

        /// <summary>
        /// テーブルの項目名を定義です。
        /// </summary>
        public enum TableColumn
        {
            /// <summary>部課コード</summary>
            DepartmentCode = 0
            /// <summary>工期</summary>
            ,ConstructionPeriod
            /// <summary>データ個数</summary>
            ,DataCount
            /// <summary>入力者番号</summary>
            ,EntryPersonCode
            /// <summary>取引先テーブルにあるコード</summary>
            ,SuppliersCode
            /// <summary>取引先名称</summary>
            ,SuppliersName
            /// <summary>支払い内容（目的）</summary>
            ,PaymentContent
            /// <summary>請求日</summary>
            ,DateOfBilling
            /// <summary>支払日</summary>
            ,DateOfPayment
            /// <summary>計上額（税抜き）</summary>
            ,EntryPrice
            /// <summary>計上額（税込み）</summary>
            ,EntryPriceInTax
            /// <summary>伝票管理番号</summary>
            ,SlipNumber
            /// <summary>完了フラグ</summary>
            ,ComplateFlg
            /// <summary>承認フラグ(承認時のみ1)</summary>
            ,ApprovalFlg
            /// <summary>作成日時</summary>
            ,EntryDate
            /// <summary>更新日時</summary>
            ,UpdateDate
        }

        #endregion

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IODepartmentCostData()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        #endregion

        #region private メソッド

        /// <summary>
        /// SELECT SQLを作成します。
        /// </summary>
        /// <returns>SQL文字列</returns>
        private string CreateSelectSQL()
        {
            // The list is written by hand and must stay in TableColumn order 0 to 15, because
            // Reader2Struct reads cell (int)TableColumn.X; DateOfBilling, for example, must be
            // cell 7.
            StringBuilder sbSql = new StringBuilder();

            //作成日や更新日はYYYY／MM／DD hh：mm：ssの形式に変換する
            sbSql.Append("SELECT");
            // Each column after the first starts with ", ", so inserting a line here needs the
            // same prefix.
            sbSql.Append("  DepartmentCode");
            sbSql.Append(", ConstructionPeriod");
            sbSql.Append(", DataCount");
            sbSql.Append(", EntryPersonCode");
            sbSql.Append(", SuppliersCode");
            sbSql.Append(", SuppliersName");
            sbSql.Append(", PaymentContent");
            // The billing and payment dates come back as year/month/day text with no time part,
            // which DateTime.Parse turns into a DateTime at midnight.
            sbSql.Append(", DATE_FORMAT(DateOfBilling, '%Y/%m/%d')");
            sbSql.Append(", DATE_FORMAT(DateOfPayment, '%Y/%m/%d')");
            sbSql.Append(", EntryPrice");
            sbSql.Append(", EntryPriceInTax");
            sbSql.Append(", SlipNumber");
            sbSql.Append(", ComplateFlg");
            sbSql.Append(", ApprovalFlg");
            // The creation and update timestamps keep their time part as hour:minute:second text.
            sbSql.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSql.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // No space follows the table name, so an appended clause must begin with a space.
            sbSql.Append(" FROM DepartmentCostData");

            return sbSql.ToString();
        }
        #endregion

        #region public メソッド

        /// <summary>
        /// DepartmentCostDataテーブルから指定条件のデータを取得します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="data">取得データ保存先List</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<DepartmentCostData> data, bool bConnect = true)
        {
            // Rows are appended without clearing data first, so earlier contents remain.
            StringBuilder sbSql = new StringBuilder();
            ArrayList readerData = new ArrayList();

            try
            {
                sbSql.Append(CreateSelectSQL());
                // An empty clause selects every row of the table.
                sbSql.Append(AddSQLString);

                // When the query fails, the method returns before data is touched.
                if (!ExecuteReader(sbSql.ToString(), ref readerData, bConnect))
                {
                    return false;
                }

                foreach (object[] objwrk in readerData)
                {
                    DepartmentCostData wrk = new DepartmentCostData();
                    // Reader2Struct rethrows, so a row that fails to convert ends the loop and the
                    // method returns false. Rows already added before it stay in data.
                    Reader2Struct(objwrk, ref wrk);
                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                // This logs a conversion error a second time, now with the SQL text, after
                // Reader2Struct has logged it.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// DepartmentCostDataテーブルから指定条件のデータを取得します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="data">取得データ保存先Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref DepartmentCostData data, bool bConnect = true)
        {
            // Overwrites the caller's struct in place through ref.
            StringBuilder sbSql = new StringBuilder();
            ArrayList readerData = new ArrayList();

            try
            {
                sbSql.Append(CreateSelectSQL());
                sbSql.Append(AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref readerData, bConnect))
                {
                    return false;
                }

                // No matching row returns false, the same value as a failed query, and data is
                // left unchanged.
                if (readerData.Count == 0)
                {
                    return false;
                }

                // Only the first row is used, so the clause should pick out one row, such as the
                // full key from CreatePrimarykeyString.
                foreach (object[] objwrk in readerData)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// DepartmentCostDataテーブルにデータを追加します。
        /// </summary>
        /// <param name="work">INSERT値保持Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool InsertAction(DepartmentCostData work, bool bConnect = true)
        {
            // Inserts one row with every column, taking both timestamps from the struct.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bFirst = true;

                sbSql.Append("INSERT INTO DepartmentCostData");
                sbSql.Append(" (");

                // The column list comes from the enum; the VALUES list below must follow the same
                // 16-column order.
                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }

                    sbSql.Append(item.ToString());

                    bFirst = false;
                }

                sbSql.Append(") VALUES (");
                // Numeric fields are written unquoted.
                sbSql.AppendFormat("  {0}", work.DepartmentCode);
                sbSql.AppendFormat(", {0}", work.ConstructionPeriod);
                sbSql.AppendFormat(", {0}", work.DataCount);
                sbSql.AppendFormat(", {0}", work.EntryPersonCode);
                sbSql.AppendFormat(", {0}", work.SuppliersCode);
                // A null string becomes an empty string before it is escaped and quoted, so these
                // text columns always receive a string and never NULL.
                sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.SuppliersName ?? string.Empty));
                sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.PaymentContent ?? string.Empty));
                // ToShortDateString follows the current culture while STR_TO_DATE expects
                // slash-separated year/month/day, so the two agree only under a culture whose
                // short date has that form.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DateOfBilling.ToShortDateString());
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DateOfPayment.ToShortDateString());
                sbSql.AppendFormat(", {0}", work.EntryPrice);
                sbSql.AppendFormat(", {0}", work.EntryPriceInTax);
                sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.SlipNumber ?? string.Empty));
                sbSql.AppendFormat(", {0}", work.ComplateFlg);
                sbSql.AppendFormat(", {0}", work.ApprovalFlg);

                #region 作成日・更新日
                // Timestamps use the DateTime's default ToString for the current culture and are
                // parsed with a pattern that includes the time.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                #endregion

                sbSql.Append(")");

                // A false result from ExecuteNonQuery is returned as is.
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// DepartmentCostDataテーブルに複数データを追加します。
        /// </summary>
        /// <param name="data">INSERT値保持Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool InsertAction(List<DepartmentCostData> data, bool bConnect = true)
        {
            // Builds a single INSERT statement with one tuple per element of data and executes it
            // once.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                bool bFirst = true;

                sbSql.Append("INSERT INTO DepartmentCostData");
                sbSql.Append(" (");

                foreach (TableColumn item in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }

                    sbSql.Append(item.ToString());

                    bFirst = false;
                }

                // The column list is written once; the tuples that follow all share it.
                sbSql.Append(") VALUES");

                // bFirst is reset so that every tuple except the first is preceded by ", ".
                bFirst = true;
                // An empty list leaves the statement ending at VALUES, which the database rejects,
                // so the method returns false.
                foreach (DepartmentCostData work in data)
                {
                    if (bFirst)
                    {
                        sbSql.Append(" (");
                    }
                    else
                    {
                        sbSql.Append(", (");
                    }

                    // Values follow the same order, escaping and date handling as the single-row
                    // InsertAction.
                    sbSql.AppendFormat("  {0}", work.DepartmentCode);
                    sbSql.AppendFormat(", {0}", work.ConstructionPeriod);
                    sbSql.AppendFormat(", {0}", work.DataCount);
                    sbSql.AppendFormat(", {0}", work.EntryPersonCode);
                    sbSql.AppendFormat(", {0}", work.SuppliersCode);
                    sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.SuppliersName ?? string.Empty));
                    sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.PaymentContent ?? string.Empty));
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DateOfBilling.ToShortDateString());
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.DateOfPayment.ToShortDateString());
                    sbSql.AppendFormat(", {0}", work.EntryPrice);
                    sbSql.AppendFormat(", {0}", work.EntryPriceInTax);
                    sbSql.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.SlipNumber ?? string.Empty));
                    sbSql.AppendFormat(", {0}", work.ComplateFlg);
                    sbSql.AppendFormat(", {0}", work.ApprovalFlg);

                    #region 作成日・更新日
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    #endregion

                    sbSql.Append(")");
                    bFirst = false;
                }

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// DepartmentCostDataテーブルの指定条件のデータを更新します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="data">UPDATE値保持Struct</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool UpdateAction(string AddSQLString, DepartmentCostData data, bool bConnect = true)
        {
            // Sets every column except EntryDate on the rows the caller's clause selects.
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.Append("UPDATE DepartmentCostData");
                sbSql.Append(" SET");
                // The key columns DepartmentCode, ConstructionPeriod and DataCount are overwritten
                // too, so a clause that matches the old key moves the row to the key values in
                // data.
                sbSql.AppendFormat(" DepartmentCode = {0}", data.DepartmentCode);
                sbSql.AppendFormat(", ConstructionPeriod = {0}", data.ConstructionPeriod);
                sbSql.AppendFormat(", DataCount = {0}", data.DataCount);
                sbSql.AppendFormat(", EntryPersonCode = {0}", data.EntryPersonCode);
                sbSql.AppendFormat(", SuppliersCode = {0}", data.SuppliersCode);
                // Null text becomes an empty string, is escaped and is quoted, as in the INSERT
                // methods.
                sbSql.AppendFormat(", SuppliersName = '{0}'", MySqlHelper.EscapeString(data.SuppliersName ?? string.Empty));
                sbSql.AppendFormat(", PaymentContent = '{0}'", MySqlHelper.EscapeString(data.PaymentContent ?? string.Empty));
                sbSql.AppendFormat(", DateOfBilling = STR_TO_DATE('{0}','%Y/%m/%d')", data.DateOfBilling.ToShortDateString());
                sbSql.AppendFormat(", DateOfPayment = STR_TO_DATE('{0}','%Y/%m/%d')", data.DateOfPayment.ToShortDateString());
                sbSql.AppendFormat(", EntryPrice = {0}", data.EntryPrice);
                sbSql.AppendFormat(", EntryPriceInTax = {0}", data.EntryPriceInTax);
                sbSql.AppendFormat(", SlipNumber = '{0}'", MySqlHelper.EscapeString(data.SlipNumber ?? string.Empty));
                sbSql.AppendFormat(", ComplateFlg = {0}", data.ComplateFlg);
                sbSql.AppendFormat(", ApprovalFlg = {0}", data.ApprovalFlg);

                #region 更新日
                // UpdateDate comes from the server's NOW(), and data.UpdateDate is ignored.
                sbSql.Append(", UpdateDate = NOW()");
                #endregion

                // The clause follows the SET list directly; an empty clause updates every row.
                sbSql.Append(AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// DepartmentCostDataテーブルから指定条件のデータを削除します。
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSql = new StringBuilder();

            try
            {
                // The caller's clause follows the table name directly; an empty clause deletes
                // every row.
                sbSql.AppendFormat("{0}{1}", "DELETE FROM DepartmentCostData", AddSQLString);

                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return false;
            }
            finally
            {
            }
        }


        /// <summary>
        /// IOManageメソッドの戻り値からStructへ変換します
        /// </summary>
        /// <param name="objwrk">数値</param>
        /// <param name="wrk">値保持Struct</param>
        public void Reader2Struct(object[] objwrk, ref DepartmentCostData wrk)
        {
            // Each cell index is the numeric value of the matching TableColumn member. If the enum
            // and the hand-written SELECT list drift apart, fields are read from the wrong cells.
            try
            {
                wrk.DepartmentCode = int.Parse(objwrk[(int)TableColumn.DepartmentCode].ToString());
                wrk.ConstructionPeriod = int.Parse(objwrk[(int)TableColumn.ConstructionPeriod].ToString());
                wrk.DataCount = int.Parse(objwrk[(int)TableColumn.DataCount].ToString());
                wrk.EntryPersonCode = int.Parse(objwrk[(int)TableColumn.EntryPersonCode].ToString());
                wrk.SuppliersCode = int.Parse(objwrk[(int)TableColumn.SuppliersCode].ToString());
                // The text columns take the cell's ToString as is.
                wrk.SuppliersName = objwrk[(int)TableColumn.SuppliersName].ToString();
                wrk.PaymentContent = objwrk[(int)TableColumn.PaymentContent].ToString();
                wrk.DateOfBilling = DateTime.Parse(objwrk[(int)TableColumn.DateOfBilling].ToString());
                wrk.DateOfPayment = DateTime.Parse(objwrk[(int)TableColumn.DateOfPayment].ToString());
                // The two amounts are parsed as Int64; all other numeric fields are parsed as int.
                wrk.EntryPrice = Int64.Parse(objwrk[(int)TableColumn.EntryPrice].ToString());
                wrk.EntryPriceInTax = Int64.Parse(objwrk[(int)TableColumn.EntryPriceInTax].ToString());
                wrk.SlipNumber = objwrk[(int)TableColumn.SlipNumber].ToString();
                wrk.ComplateFlg = int.Parse(objwrk[(int)TableColumn.ComplateFlg].ToString());
                wrk.ApprovalFlg = int.Parse(objwrk[(int)TableColumn.ApprovalFlg].ToString());
                #region 作成日・更新日
                // Reads the slash-separated text that DATE_FORMAT produces in CreateSelectSQL.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate ].ToString());
                #endregion
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // throw; rethrows the same exception with its stack trace, so the calling
                // SelectAction logs it again with the SQL and returns false.
                throw;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 引数の値を元に、データベースから取得する際に使用するプライマリーキーの文字列を作成します
        /// </summary>
        /// <param name="DepartmentCode">部課コード</param>
        /// <param name="ConstructionPeriod">工期</param>
        /// <param name="DataCount">データ個数</param>
        /// <returns>作成した文字列</returns>
        public string CreatePrimarykeyString(int DepartmentCode, int ConstructionPeriod, int DataCount)
        {
            // Returns a clause that starts with a space, ready to append to the statement text.
            // Only values greater than 0 add a filter: (10, 3, 0) gives " WHERE DepartmentCode =
            // 10 AND ConstructionPeriod = 3". Zero and negative values are both treated as "not
            // filtered".
            StringBuilder sbSql = new StringBuilder();

            try
            {
                sbSql.AppendFormat(" WHERE DepartmentCode = {0}", DepartmentCode);

                if (ConstructionPeriod > 0)
                {
                    sbSql.AppendFormat(" AND ConstructionPeriod = {0}", ConstructionPeriod);
                }
                if (DataCount > 0)
                {
                    sbSql.AppendFormat(" AND DataCount = {0}", DataCount);
                }

                return sbSql.ToString();
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
                return string.Empty;
            }
            finally
            {
            }
        }
        /// <summary>
        /// DepartmentCostDataテーブルからDataCountの最大値を取得します
        /// </summary>
        /// <param name="AddSQLString">条件句</param>
        /// <param name="bConnect">データベースに接続の有無</param>
        /// <returns>DataCountの最大値</returns>
        public int SelectMaxAddDataCount(string AddSQLString, bool bConnect = true)
        {
            // Returns the largest DataCount among the rows the clause selects.
            StringBuilder sbSql = new StringBuilder();
            ArrayList readerData = new ArrayList();

            // Stays 0 when the query fails, throws, or matches nothing, and callers see the same
            // value in each case.
            int maxDataCount = 0;   // 最大値

            try
            {

                // No space separates the table name from the clause, so the clause must begin with
                // one, as CreatePrimarykeyString's output does. IFNULL turns an empty match into
                // 0; DataCount values 1, 2 and 4 give 4.
                sbSql.AppendFormat("SELECT IFNULL(MAX({0}), 0) FROM DepartmentCostData{1}", TableColumn.DataCount.ToString(), AddSQLString);

                if (!ExecuteReader(sbSql.ToString(), ref readerData, bConnect))
                {
                    return maxDataCount;
                }

                // One aggregate row is expected; if more came back, the last would win.
                foreach (object[] objwrk in readerData)
                {
                    // A cell whose text is "null" counts as 0.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        maxDataCount = 0;
                    }
                    else
                    {
                        // A value that does not fit in an int throws; the catch logs it, and the 0
                        // set earlier is returned.
                        maxDataCount = int.Parse(objwrk[0].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSql.ToString());
            }
            finally
            {

            }

            return maxDataCount;

        }

        #endregion
    }
}
