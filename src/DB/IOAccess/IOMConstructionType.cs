/*
 * Reads and writes rows of the ConstructionTypeMaster MySQL table through the query helpers
 * inherited from MySqlProcess, building each statement as text. The NameColumn enum generates both
 * the SELECT list and the INSERT column list, and Reader2Struct reads each result row by the same
 * ordinals. Enum order is therefore the contract between query building and row conversion.
 * Callers pass WHERE and other tails as text, usually from CreatePrimarykeyString, and UpdateFeild
 * and LogicalDeleteAction build on that key condition. Errors are logged and reported as false or
 * 0 rather than thrown, and bConnect is passed unchanged to each base call.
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
    public class IOMConstructionType : MySqlProcess
    {
        // ロガー
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Ordinals are the column indexes of a selected row, from TypeCode at 0 to UpdateDate at
        /// 10, and they are also the numbers UpdateFeild accepts. The names are written into SQL
        /// through ToString, so reordering or renaming a member changes the SELECT, the INSERT and
        /// row conversion at once.
        /// </summary>
        public enum NameColumn
        {
            TypeCode,           // 工事種別コード
            DisplayOrder,       // 表示順序
            NameString,         // 工事種別名
            PublicFlg,          // 官民区分
            RepairFlg,          // 新設・修繕区分
            SecRank,            // セキュリティランク
            ExpensesLink,       // 経費連動使用フラグ
            CompanyProp,        // 自社の工種フラグ
            DeleteFlg,          // 論理削除フラグ
            EntryDate,          // 登録日時
            UpdateDate,         // 更新日時
        } 



        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMConstructionType() : base(ProcessManagement.DB.Core.DBCommon.Instance.DBConnectString) { }

        /// <summary>
        /// SELECT文作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL() {
            // Generated from the enum, so the SELECT list always has the columns in the order
            // Reader2Struct indexes them.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT");

            // 項目名取得
            bool bComma = true; // カンマ付け制御用
            // bComma is true until the first column is written, so each later column gets a comma
            // first, giving SELECT TypeCode, DisplayOrder and so on.
            foreach (NameColumn field_name in Enum.GetValues(typeof(NameColumn))) {
                if (!bComma) sbSQL.Append(", ");
                //DATE型項目変換用
                if (field_name.ToString().Equals("EntryDate") || field_name.ToString().Equals("UpdateDate")) {
                    // The two date columns are selected as year/month/day hour:minute:second text
                    // for DateTime.Parse in Reader2Struct. The choice is made by member name, so a
                    // new date member must have its name added to this test.
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", field_name.ToString());
                }
                else {
                    sbSQL.AppendFormat(" {0}", field_name.ToString());
                }
                bComma = false;
            }

            // Any WHERE or ORDER BY comes from the caller's string, which is joined directly and
            // so needs its own leading space.
            sbSQL.Append(" FROM ConstructionTypeMaster");

            return sbSQL.ToString();
        }
        
        /// <summary>
        /// TABLE情報取得
        /// </summary>
        /// <param name="data">TABLE情報</param>
        /// <param name="AddSQLString">SQL文</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionTypeMaster> data, bool bConnect = true) {
            // Appends to the caller's list without clearing it, and zero matching rows gives true
            // with the list unchanged.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList data_list = new ArrayList();
            try {
                // SQL文作成
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // 情報取得
                if (!this.ExecuteReader(sbSQL.ToString(), ref data_list, bConnect)) {
                    // A failed read returns before anything is added to data.
                    return false;
                }

                // 構造体へ格納
                foreach (object[] objwrk in data_list) {
                    ConstructionTypeMaster work = new ConstructionTypeMaster();
                    // Reader2Struct swallows conversion errors, so a row that fails int.Parse
                    // still adds an item holding only the fields set before the failure.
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
        public bool SelectAction(string AddSQLString, ref ConstructionTypeMaster data, bool bConnect = true) {
            // False means either a failed query or no match; data is only written when a row
            // exists, and only from the first row.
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
                    return false;
                }

                // 構造体へ格納
                foreach (object[] objwrk in data_list) {
                    Reader2Struct(objwrk, ref data);
                    // Stops after the first row, so a non-unique condition uses whichever row the
                    // query returned first.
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
        public bool InsertAction(ConstructionTypeMaster work, bool bConnect = true) {
            // Column names come from the enum while the values below are written by hand in the
            // same order; both must change together or the column and value counts no longer
            // match.
            StringBuilder sbSQL = new StringBuilder();
            try {
                // SQL文作成
                sbSQL.Append("INSERT INTO ConstructionTypeMaster");
                sbSQL.Append("(");

                // 項目名取得
                bool bComma = true; // カンマ付け制御用

                // The column list here is the same enum-driven list as the SELECT, but without
                // DATE_FORMAT wrapping.
                foreach (NameColumn field_name in Enum.GetValues(typeof(NameColumn))) {
                    if (!bComma) sbSQL.Append(", ");
                    sbSQL.Append(field_name.ToString());
                    bComma = false;
                }

                sbSQL.Append(") VALUES (");

                // 項目値取得
                sbSQL.AppendFormat("  {0}", work.TypeCode);
                sbSQL.AppendFormat(", {0}", work.DisplayOrder);
                // NameString is the only quoted value; it is escaped with
                // MySqlHelper.EscapeString, and a null name is stored as an empty string. The flag
                // and rank values go in as unquoted numbers.
                sbSQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.NameString ?? string.Empty));
                sbSQL.AppendFormat(", {0}", work.PublicFlg);
                sbSQL.AppendFormat(", {0}", work.RepairFlg);
                sbSQL.AppendFormat(", {0}", work.SecRank);
                sbSQL.AppendFormat(", {0}", work.ExpensesLink);
                sbSQL.AppendFormat(", {0}", work.CompanyProp);
                sbSQL.AppendFormat(", {0}", work.DeleteFlg);
                // The caller's EntryDate and UpdateDate are stored as given, read by STR_TO_DATE
                // with the same pattern CreateSelectSQL uses for output; NOW() is not used on
                // insert.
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
        public bool InsertAction(List<ConstructionTypeMaster> data, bool bConnect = true) {
            // One statement inserts every item, with the column list written once and then one
            // value group per item.
            StringBuilder sbSQL = new StringBuilder();
            try {
                bool bComma = true; // カンマ付け制御用

                // SQL文作成
                sbSQL.Append("INSERT INTO ConstructionTypeMaster");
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
                // three items give VALUES (…), (…), (…).
                foreach (ConstructionTypeMaster work in data) {

                    if (bFirst) {
                        sbSQL.Append(" (");
                    } else {
                        sbSQL.Append(", (");
                    }

                    // 項目値取得
                    sbSQL.AppendFormat("  {0}", work.TypeCode);
                    sbSQL.AppendFormat(", {0}", work.DisplayOrder);
                    sbSQL.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.NameString ?? string.Empty));
                    sbSQL.AppendFormat(", {0}", work.PublicFlg);
                    sbSQL.AppendFormat(", {0}", work.RepairFlg);
                    sbSQL.AppendFormat(", {0}", work.SecRank);
                    sbSQL.AppendFormat(", {0}", work.ExpensesLink);
                    sbSQL.AppendFormat(", {0}", work.CompanyProp);
                    sbSQL.AppendFormat(", {0}", work.DeleteFlg);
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
        public bool UpdateAction(string AddSQLString, ConstructionTypeMaster data, bool bConnect = true) {
            // Rewrites every column except EntryDate from data, including TypeCode, so a row's key
            // changes when data.TypeCode differs from the row matched by AddSQLString; UpdateDate
            // is always the server's NOW(), never data.UpdateDate.
            StringBuilder sbSQL = new StringBuilder();
            try {
                // SQL文作成
                sbSQL.Append("UPDATE ConstructionTypeMaster");
                // The condition comes only from AddSQLString, appended after the SET list; an
                // empty string leaves no WHERE and every row is updated.
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" TypeCode = {0}", data.TypeCode);
                sbSQL.AppendFormat(", DisplayOrder = {0}", data.DisplayOrder);
                sbSQL.AppendFormat(", NameString = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.NameString ?? string.Empty));
                sbSQL.AppendFormat(", PublicFlg = {0}", data.PublicFlg);
                sbSQL.AppendFormat(", RepairFlg = {0}", data.RepairFlg);
                sbSQL.AppendFormat(", SecRank = {0}", data.SecRank);
                sbSQL.AppendFormat(", ExpensesLink = {0}", data.ExpensesLink);
                sbSQL.AppendFormat(", CompanyProp = {0}", data.CompanyProp);
                sbSQL.AppendFormat(", DeleteFlg = {0}", data.DeleteFlg);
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
        /// UPDATE処理(1項目のみ)
        /// </summary>
        /// <param name="TypeCode">工事種別コード</param>
        /// <param name="FeildNo">項目番号</param>
        /// <param name="value">設定内容</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool UpdateFeild(int TypeCode, int FeildNo, Object value, bool bConnect = true) {
            // Sets one column, chosen by its NameColumn ordinal, on the row with the given
            // TypeCode and also stamps UpdateDate. For TypeCode 12, FeildNo 1 and value 5, the
            // statement is UPDATE ConstructionTypeMaster SET DisplayOrder = 5, UpdateDate = NOW()
            // Where TypeCode = 12.
            StringBuilder sbSQL = new StringBuilder();
            try {
                // SQL文作成
                sbSQL.Append("UPDATE ConstructionTypeMaster");
                sbSQL.Append(" SET");
                switch (FeildNo) {
                    // Numeric cases unbox value with (int), so value must be a boxed int; any
                    // other type throws InvalidCastException, which the catch logs before
                    // returning false.
                    case (int)NameColumn.TypeCode:
                        // Setting TypeCode moves the row to the new code, while the WHERE still
                        // matches the old code passed in as TypeCode.
                        sbSQL.AppendFormat(" TypeCode = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.DisplayOrder:
                        sbSQL.AppendFormat(" DisplayOrder = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.NameString:
                        // Any object is accepted here; its ToString result is escaped and placed
                        // in the quoted literal.
                        sbSQL.AppendFormat(" NameString = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString()));
                        break;
                    case (int)NameColumn.PublicFlg:
                        sbSQL.AppendFormat(" PublicFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.RepairFlg:
                        sbSQL.AppendFormat(" RepairFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.SecRank:
                        sbSQL.AppendFormat(" SecRank = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.ExpensesLink:
                        sbSQL.AppendFormat(" ExpensesLink = {0}", ((int)value).ToString());
                        break;
                    case (int)NameColumn.DeleteFlg:
                        sbSQL.AppendFormat(" DeleteFlg = {0}", ((int)value).ToString());
                        break;

                }
                //更新日時書式：NOW()
                sbSQL.Append(", UpdateDate = NOW()");
                // 検索条件
                sbSQL.Append(CreatePrimarykeyString(TypeCode));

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
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM ConstructionTypeMaster", AddSQLString);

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
        /// <param name="TypeCode">工事種別コード</param>
        /// <returns>結果(true：成功、false：失敗)</returns>
        public bool LogicalDeleteAction(int TypeCode, bool bConnect = true) {

            // SQL文
            string sWhere = CreatePrimarykeyString(TypeCode);

            // Reads the row by key, sets DeleteFlg to 1 and writes the whole row back through
            // UpdateAction, so the other columns keep the values just read and UpdateDate becomes
            // NOW().
            try {
                List<ConstructionTypeMaster> data = new List<ConstructionTypeMaster>();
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
                }
                else {
                    // A failed select returns false without attempting any update.
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                // Only the WHERE text is logged, because SelectAction and UpdateAction log their
                // own statements.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sWhere);
                return false;
            }
        }

        /// <summary>
        /// 読込データを構造体へ格納
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">TABLE情報</param>
        public void Reader2Struct(object[] objwrk, ref ConstructionTypeMaster wrk) {
            // int.Parse throws on empty or non-numeric text. The catch then logs and returns,
            // leaving every field after the failing one at its previous value and giving the
            // caller no signal.
            try {
                wrk.TypeCode = int.Parse(objwrk[(int)NameColumn.TypeCode].ToString());      // 工事種別コード
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());  // 表示順序
                wrk.NameString = objwrk[(int)NameColumn.NameString].ToString();     // 工事種別名
                wrk.PublicFlg = int.Parse(objwrk[(int)NameColumn.PublicFlg].ToString());     // 官民区分
                wrk.RepairFlg = int.Parse(objwrk[(int)NameColumn.RepairFlg].ToString());      // 新設・修繕区分
                wrk.SecRank = int.Parse(objwrk[(int)NameColumn.SecRank].ToString());        // セキュリティランク
                wrk.ExpensesLink = int.Parse(objwrk[(int)NameColumn.ExpensesLink].ToString());     // 経費連動使用フラグ
                wrk.CompanyProp = int.Parse(objwrk[(int)NameColumn.CompanyProp].ToString());    // 自社の工種フラグ
                wrk.DeleteFlg = int.Parse(objwrk[(int)NameColumn.DeleteFlg].ToString());       // 論理削除フラグ
                // Parses the text that DATE_FORMAT in CreateSelectSQL produced.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)NameColumn.EntryDate].ToString());   // 登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)NameColumn.UpdateDate].ToString());   // 更新日時
                
            }
            catch (global::MySql.Data.MySqlClient.MySqlException my_ex) {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), my_ex.Message);
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }

        /// <summary>
        /// 工事種別マスタからMax処理
        /// </summary>
        /// <param name="AddSQLString">検索条件</param>
        /// <returns>結果(0：失敗)</returns>
        public int SelectMaxTypeCodeCount(string AddSQLString, bool bConnect = true) {
            // Returns the largest TypeCode among the rows matching AddSQLString, so for codes 2, 5
            // and 9 the result is 9. IFNULL maps the NULL that MAX gives over no rows to 0, so an
            // empty table, a failed query and an exception all give 0.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList data_list = new ArrayList();

            int nRetCount = 0;

            try {
                // SQL文作成
                sbSQL.AppendFormat("SELECT IFNULL(MAX(TypeCode), 0) FROM ConstructionTypeMaster{0}", AddSQLString);

                // クエリ発行
                if (!ExecuteReader(sbSQL.ToString(), ref data_list, bConnect)) {
                    return nRetCount;
                }

                // 返却値取得
                foreach (object[] objwrk in data_list) {
                    // The aggregate yields one row, so the loop sets the result once. An empty
                    // cell reads as 0, and an int.Parse failure goes to the catch, leaving the
                    // initial 0.
                    if (objwrk[0].ToString().Equals("")) {
                        nRetCount = 0;
                    }
                    else {
                        nRetCount = int.Parse(objwrk[0].ToString());
                    }
                }

            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
            }
            return nRetCount;
        }

        /// <summary>
        /// 工事種別マスタからMax処理
        /// </summary>
        /// <param name="AddSQLString">検索条件</param>
        /// <returns>結果(0：失敗)</returns>
        public int SelectMaxCategoryHistoryCount(string AddSQLString, bool bConnect = true) {
            // Returns the largest DisplayOrder, not a code. The enum member formats as its name,
            // so the SQL reads MAX(DisplayOrder), and IFNULL makes the result 0 when no rows
            // match.
            StringBuilder sbSQL = new StringBuilder();
            ArrayList data_list = new ArrayList();

            int nRetCount = 0;

            try {
                // SQL文作成
                sbSQL.AppendFormat("SELECT IFNULL(MAX({0}), 0) FROM ConstructionTypeMaster{1}", NameColumn.DisplayOrder, AddSQLString);

                // クエリ発行
                if (!ExecuteReader(sbSQL.ToString(), ref data_list, bConnect)) {
                    return nRetCount;
                }

                object[] objwrk;
                // An aggregate without grouping returns exactly one row, so the first row is read
                // directly. It is converted with CommonMotions.cnvInt on the raw object rather
                // than with int.Parse.
                objwrk = (object[])data_list[0];
                // 返却値取得
                nRetCount = CommonMotions.cnvInt(objwrk[0]);

            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
            }
            return nRetCount;
        }

        /// <summary>
        /// 主キー検索用文字列生成
        /// </summary>
        /// <param name="TypeCode">工事種別コード</param>
        /// <returns>検索条件文字列</returns>
        public string CreatePrimarykeyString(int TypeCode) {
            // Returns the key condition with a leading space, ready to append after a table name
            // or SET list; TypeCode 12 gives " Where TypeCode = 12".
            StringBuilder sbSQL = new StringBuilder();
            try {
                // 条件分作成
                sbSQL.AppendFormat(" Where TypeCode = {0}", TypeCode);
            }
            catch (Exception ex) {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sbSQL.ToString());
            }
            return sbSQL.ToString();
        }


    }
}
