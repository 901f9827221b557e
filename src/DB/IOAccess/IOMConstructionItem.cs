/*
 * Reads and writes rows of the ConstructionItemMaster MySQL table through the query helpers
 * inherited from MySqlProcess, building each statement as text. Reads join CreateSelectSQL to a
 * tail from the caller, such as the WHERE clause from CreatePrimarykeyString. Reader2Struct then
 * copies each returned row, an object array, into a ConstructionItemMaster by NameColumn ordinal.
 * Inserts take their column list from the same enum, so the hand-written SELECT list, the enum and
 * the hand-written value lists must keep one order. Every public method logs and swallows
 * exceptions and reports failure as false or 0, and bConnect is passed unchanged to the base
 * calls.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace ProcessManagement.DB.IOAccess
{
    public class IOMConstructionItem : MySqlProcess
    {
        // ロガー
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each member's ordinal is the index Reader2Struct reads from a selected row, from
        /// ItemCode at 0 to UpdateDate at 7. Its name is also written as-is into the INSERT column
        /// list. Members must therefore stay in the same order as the SELECT list below and match
        /// the table's column names.
        /// </summary>
        public enum NameColumn
        {
            ItemCode,           // 工事項目コード
            DisplayOrder,       // 表示順序
            ItemName,           // 工事項目名
            SubitemsFlg,        // 細目フラグ
            MyExpensesFlg,      // 自社経費使用フラグ
            DeleteFlg,          // 論理削除フラグ
            EntryDate,          // 登録日時
            UpdateDate,         // 更新日時
        }



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMConstructionItem() : base(ProcessManagement.DB.Core.DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// SELECT文作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL() {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT");
            sbSQL.Append("  ItemCode");          // 工事項目コード
            sbSQL.Append(", DisplayOrder");      // 表示順序
            sbSQL.Append(", ItemName");          // 工事項目名
            sbSQL.Append(", SubitemsFlg");       // 細目フラグ
            sbSQL.Append(", MyExpensesFlg");     // 自社経費使用フラグ
            sbSQL.Append(", DeleteFlg");         // 論理削除フラグ
            // Dates come back as text in year/month/day hour:minute:second form, which
            // Reader2Struct turns back into DateTime with DateTime.Parse.
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");  // 登録日時
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')"); // 更新日時

            // No WHERE or ORDER BY is added here; callers append them, and the tail must start
            // with a space because it is joined directly after the table name.
            sbSQL.Append(" FROM ConstructionItemMaster");

            return sbSQL.ToString();
        }

        /// <summary>
        /// TABLE情報取得
        /// </summary>
        /// <param name="data">TABLE情報</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionItemMaster> data, bool bConnect = true) {
            // Matching rows are appended to the caller's list, which is not cleared first, so
            // earlier entries stay; zero matching rows still returns true and leaves the list
            // unchanged.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList data_list = new ArrayList();
            try {
                // SQL文作成
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // 情報取得
                if (!this.ExecuteReader(sbSQL.ToString(), ref data_list, bConnect)) {
                    // A false from ExecuteReader is passed straight through, and nothing has been
                    // added to data at this point.
                    return false;
                }

                // 構造体へ格納
                foreach (object[] objwrk in data_list) {
                    ConstructionItemMaster work = new ConstructionItemMaster();
                    // Reader2Struct logs and swallows its own conversion errors, so an item whose
                    // row failed to convert is still added, holding only the fields set before the
                    // failure.
                    Reader2Struct(objwrk, ref work);
                    data.Add(work);
                }
                return true;



            }
            catch (Exception ex) {
                // The full SQL text is logged with the message so the failing statement can be
                // reproduced.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }



        /// <summary>
        /// TABLE情報取得
        /// </summary>
        /// <param name="AddSQLString">SQL文</param>
        /// <param name="data">TABLE情報</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionItemMaster data, bool bConnect = true) {
            // Fills the caller's existing object rather than creating one; false means either a
            // query failure or no matching row, and the result alone does not tell them apart.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList data_list = new ArrayList();

            try {
                // SQL文作成
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // 情報取得
                if (!this.ExecuteReader(sbSQL.ToString(), ref data_list, bConnect)) {
                    return false;
                }

                // ０件チェック
                if (data_list.Count == 0) {
                    // With no row, data is left exactly as the caller passed it.
                    return false;
                }

                // 構造体へ格納
                foreach (object[] objwrk in data_list) {
                    // Only the first row is copied and break ends the loop, so for a non-unique
                    // condition the remaining rows are ignored and the winner depends on the order
                    // the query returns.
                    Reader2Struct(objwrk, ref data);
                    break;
                }
                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }



        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="work">追加内容</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool InsertAction(ConstructionItemMaster work, bool bConnect = true) {
            StringBuilder sbSQL = new StringBuilder();
            try {
                // bComma is true only before the first column is written, so a separator goes in
                // front of every later column, giving ItemCode, DisplayOrder, and so on through
                // UpdateDate.
                bool bComma = true; // カンマ付け制御用

                // SQL文作成
                sbSQL.Append("INSERT INTO ConstructionItemMaster");
                sbSQL.Append(" (");

                // 項目名取得
                foreach (NameColumn field_name in Enum.GetValues(typeof(NameColumn))) {
                    if (!bComma) sbSQL.Append(", ");
                    sbSQL.Append(field_name.ToString());
                    bComma = false;
                }

                // The values below are written by hand in NameColumn order while the column list
                // above comes from the enum, so both must change together or the column and value
                // counts differ.
                sbSQL.Append(") VALUES (");

                // 項目値取得
                sbSQL.AppendFormat("  {0}", work.ItemCode.ToString());
                sbSQL.AppendFormat(", {0}", work.DisplayOrder.ToString());
                // ItemName is the only quoted value; it is escaped with MySqlHelper.EscapeString,
                // and a null name is stored as an empty string. The numeric fields go in unquoted.
                sbSQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.ItemName ?? string.Empty));
                sbSQL.AppendFormat(", {0}", work.SubitemsFlg.ToString());
                sbSQL.AppendFormat(", {0}", work.MyExpensesFlg.ToString());
                sbSQL.AppendFormat(", {0}", work.DeleteFlg.ToString());
                // The caller's EntryDate and UpdateDate are stored as given and read by
                // STR_TO_DATE with the same pattern CreateSelectSQL uses for output; unlike
                // UpdateAction, NOW() is not used here.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                sbSQL.Append(")");

                // クエリ発行
                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }

        }


        /// <summary>
        /// INSERT処理
        /// </summary>
        /// <param name="data">追加内容</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool InsertAction(List<ConstructionItemMaster> data, bool bConnect = true) {
            // Builds one multi-row INSERT with the column list once and one parenthesised value
            // group per item, so all rows are sent in a single statement.
            StringBuilder sbSQL = new StringBuilder();
            try {
                bool bComma = true; // カンマ付け制御用

                // SQL文作成
                sbSQL.Append("INSERT INTO ConstructionItemMaster");
                sbSQL.Append(" (");

                // 項目名取得
                foreach (NameColumn field_name in Enum.GetValues(typeof(NameColumn))) {
                    if (!bComma) sbSQL.Append(", ");
                    sbSQL.Append(field_name.ToString());
                    bComma = false;
                }

                sbSQL.Append(") VALUES");

                // 値取得
                bool bFirst = true;
                // bFirst puts a space before the first group and a comma before each later one, so
                // two items give VALUES (…), (…).
                foreach (ConstructionItemMaster work in data) {

                    if (bFirst) {
                        sbSQL.Append(" (");
                    } else {
                        sbSQL.Append(", (");
                    }

                    // 項目値取得
                    sbSQL.AppendFormat("  {0}", work.ItemCode.ToString());
                    sbSQL.AppendFormat(", {0}", work.DisplayOrder.ToString());
                    sbSQL.AppendFormat(", '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.ItemName ?? string.Empty));
                    sbSQL.AppendFormat(", {0}", work.SubitemsFlg.ToString());
                    sbSQL.AppendFormat(", {0}", work.MyExpensesFlg.ToString());
                    sbSQL.AppendFormat(", {0}", work.DeleteFlg.ToString());
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                    sbSQL.Append(")");

                    bFirst = false;
                }

                // クエリ発行
                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect)) {
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }

        }

        /// <summary>
        /// UPDATE処理
        /// </summary>
        /// <param name="AddSQLString">検索条件</param>
        /// <param name="data">新規設定内容</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool UpdateAction(string AddSQLString, ConstructionItemMaster data, bool bConnect = true) {
            // Overwrites every column except EntryDate with the values in data, including ItemCode
            // itself, so a row's key changes when data.ItemCode differs from the row matched by
            // AddSQLString; UpdateDate is always the server's NOW(), never data.UpdateDate.
            StringBuilder sbSQL = new StringBuilder();
            try {
                // SQL文作成
                sbSQL.Append("UPDATE ConstructionItemMaster");
                // The condition appended after the SET list comes only from AddSQLString,
                // typically the result of CreatePrimarykeyString; with an empty string the
                // statement has no WHERE and updates every row.
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" ItemCode = {0}", data.ItemCode.ToString());
                sbSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                sbSQL.AppendFormat(",ItemName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.ItemName ?? string.Empty));
                sbSQL.AppendFormat(",SubitemsFlg = {0}", data.SubitemsFlg.ToString());
                sbSQL.AppendFormat(",MyExpensesFlg = {0}", data.MyExpensesFlg.ToString());
                sbSQL.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                //更新日時書式：NOW()
                sbSQL.Append(", UpdateDate = NOW()");
                // 検索条件
                sbSQL.Append(AddSQLString);

                // クエリ発行
                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect)) {
                    return false;
                }
                return true;

            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE処理
        /// </summary>
        /// <param name="AddSQLString">検索条件</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true) {

            // Physically removes the rows matching AddSQLString, whereas LogicalDeleteAction keeps
            // the row; an empty condition matches every row.
            StringBuilder sbSQL = new StringBuilder();
            try {

                // SQL文作成
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ConstructionItemMaster", AddSQLString);

                // クエリ発行
                if (!this.ExecuteNonQuery(sbSQL.ToString(), bConnect)) {
                    return false;
                }
                return true;

            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 論理削除(削除フラグ更新)処理
        /// </summary>
        /// <param name="ItemCode">工事項目コード</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool LogicalDeleteAction(int ItemCode, bool bConnect = true) {

            // SQL文
            string sWhere = CreatePrimarykeyString(ItemCode);

            // Reads the row by key, sets DeleteFlg to 1 and writes the whole row back through
            // UpdateAction. Every other column is rewritten with the value just read, and
            // UpdateDate becomes NOW().
            try {
                List<ConstructionItemMaster> data = new List<ConstructionItemMaster>();
                // 検索条件
                if (SelectAction(sWhere, ref data, bConnect)) {
                    // ０件チェック
                    if (data.Count == 0) {
                        // No row exists for this code, so there is nothing to flag and the call
                        // counts as a success.
                        return true;
                    }

                    // 削除フラグ更新
                    data[0].DeleteFlg = 1;
                    if (!UpdateAction(sWhere, data[0], bConnect)) {
                        //ロールバック処理
                        base.rollback();
                        return false;
                    }
                } else {
                    // A failed select returns false without attempting the update.
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                // Only the WHERE text is logged here, because SelectAction and UpdateAction build
                // and log their own statements.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sWhere);
                return false;
            }
        }

        /// <summary>
        /// 読込データを構造体へ格納
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">TABLE情報</param>
        public void Reader2Struct(object[] objwrk, ref ConstructionItemMaster wrk) {
            // Each cell is turned into text with ToString and then converted. A failure at any
            // field is logged and stops the remaining fields, leaving wrk partly filled with no
            // signal to the caller.
            try {
                wrk.ItemCode = CommonMotions.cnvInt(objwrk[(int)NameColumn.ItemCode].ToString());
                wrk.DisplayOrder = CommonMotions.cnvInt(objwrk[(int)NameColumn.DisplayOrder].ToString());
                wrk.ItemName = objwrk[(int)NameColumn.ItemName].ToString();
                wrk.SubitemsFlg = CommonMotions.cnvInt(objwrk[(int)NameColumn.SubitemsFlg].ToString());
                wrk.MyExpensesFlg = CommonMotions.cnvInt(objwrk[(int)NameColumn.MyExpensesFlg].ToString());
                wrk.DeleteFlg = CommonMotions.cnvInt(objwrk[(int)NameColumn.DeleteFlg].ToString());
                // DateTime.Parse reads the year/month/day text that DATE_FORMAT in CreateSelectSQL
                // produced.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());

            }
            catch (global::MySql.Data.MySqlClient.MySqlException my_ex) {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), my_ex.Message);
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事項目マスタからMax処理
        /// </summary>
        /// <param name="AddSQLString">検索条件</param>
        /// <returns>結果(0：失敗)</returns>
        public int SelectMaxItemCodeCount(string AddSQLString, bool bConnect = true) {
            // Returns the largest ItemCode among the rows matching AddSQLString, so for codes 3
            // and 7 the result is 7. IFNULL turns the NULL that MAX gives over no rows into 0, so
            // an empty table, a failed query and an exception all return 0.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList data_list = new ArrayList();

            int nRetCount = 0;

            try {
                // SQL文作成
                sbSQL.AppendFormat("SELECT IFNULL(MAX(ItemCode), 0) FROM ConstructionItemMaster{0}", AddSQLString);

                // クエリ発行
                if (!ExecuteReader(sbSQL.ToString(), ref data_list, bConnect)) {
                    return nRetCount;
                }

                // 返却値取得
                foreach (object[] objwrk in data_list) {
                    // An empty cell is also read as 0; the aggregate yields one row, so the loop
                    // sets the result once.
                    if (objwrk[0].ToString().Equals("")) {
                        nRetCount = 0;
                    }
                    else {
                        nRetCount = CommonMotions.cnvInt(objwrk[0].ToString());
                    }
                }

            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
            }
            return nRetCount;
        }

        /// <summary>
        /// 主キー検索用文字列生成
        /// </summary>
        /// <param name="ItemCode">工事項目コード</param>
        /// <returns>検索条件文字列</returns>
        public string CreatePrimarykeyString(int ItemCode = 0) {
            // Builds the key condition with a leading space so it can be appended straight after a
            // table name or SET list; ItemCode 42 gives " Where ItemCode = 42", and the default of
            // 0 gives a condition on code 0.
            StringBuilder sbSQL = new StringBuilder();
            try {
                // 条件分作成
                sbSQL.AppendFormat(" Where ItemCode = {0}", ItemCode);
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
            }
            return sbSQL.ToString();
        }




    }
}
