/*
 * Reads and writes rows of the ConstructionLedgerDetail MySQL table by building SQL text and
 * running it through the inherited ExecuteReader and ExecuteNonQuery. The TableColumn enum ties
 * the class together. Its declaration order fixes the SELECT column list and the INSERT column
 * list. It also fixes the array index Reader2Struct reads each field from and the FeildNo numbers
 * UpdateFeildSQL switches on. Select results arrive as one object array per row and are copied
 * into ConstructionLedgerDetail instances, while write methods format the model's fields straight
 * into the SQL, escaping the three text columns. Callers pass WHERE or ORDER clauses as raw
 * strings, often from CreatePrimarykeyString, and failures are logged and reported as false or 0
 * rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using MySql.Data.MySqlClient;
using System.Text;

using System.Reflection;
using log4net;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工事台帳明細管理 データアクセスクラス
    /// </summary>   
    public class IOConstructionLedgerDetail : MySql.MySqlProcess
    {
        #region メンバ変数

        //ログ出力クラス
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region 出力項目定義

        /// <summary>
        /// テーブル表の列
        /// </summary>     
        public enum TableColumn
        {
            /// <summary>
            /// Members take the default values 0 through 27 in declaration order, and those numbers
            /// serve as row-array indexes in Reader2Struct and as FeildNo in UpdateFeildSQL.
            /// Inserting, removing or reordering a member therefore shifts every later index, and
            /// it must be matched by the hand-written value lists in both InsertAction overloads.
            /// Each name is also used verbatim as the column name in SQL.
            /// </summary>
            ConstructionCode,       // 工事コード
            GroupCount,             // グループ番号
            LineCount,              // 行番号
            ComponentCode,          // 工種コード
            ItemCode,               // 工事項目コード
            FirstString,            // 第１欄
            SecondString,           // 第２欄
            CompanyType,            // 会社属性
            CompanyCode,            // 会社コード
            CompanyName,            // 会社名
            EstimatePrice,          // 見積り金額
            ExecutionAmount,        // 実行予定金額
            AmountConfigRate,       // 割合
            PaymentBurden,          // 支払い負担
            FixDataFlg,             // 端数処理フラグ
            IndependentFlg,         // 集計単独フラグ
            FluctuationFlg,         // 増減フラグ
            SalaryFlg,              // 給与フラグ
            SalaryDays,             // 給与支払日数
            OperatingFlg,           // 運営費フラグ
            SourceCode,             // 原価コード
            JoinTitleFlg,           // 工事名記入フラグ
            SalaryOnRegist,         // 給与入力時金額
            PurchaseOrderFlg,       // 支払い指図書フラグ
            DetailCount,            // 明細レコード数
            InvalidLine,            // 削除フラグ
            /// <summary>
            /// CreateSelectSQL finds the two date columns by comparing these member names as
            /// strings, so renaming them changes how they are selected.
            /// </summary>
            EntryDate,              // 登録日時
            UpdateDate,             // 更新日時
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOConstructionLedgerDetail()
            : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region Private メソッド

        /// <summary>
        /// Select SQL文の作成
        /// </summary>
        /// <returns>SQL文</returns>
        private string CreateSelectSQL()
        {
            // Produces "SELECT ConstructionCode, GroupCount, ..., DATE_FORMAT(EntryDate, ...),
            // DATE_FORMAT(UpdateDate, ...) FROM ConstructionLedgerDetail", with columns in enum
            // order. Every select in the class depends on that order, because rows are later read
            // by position rather than by name.
            StringBuilder SQL = new StringBuilder();

            SQL.Append("SELECT");

            // isFirst suppresses the comma before the first column, so 28 columns get 27
            // separators.
            bool isFirst = true;
            string strEnum = string.Empty;

            // データベースの順番でSelectするために、Enumで変換する
            foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
            {
                // Enum.GetValues returns the members sorted by value, which here is declaration
                // order 0 to 27.
                strEnum = column.ToString();

                // コンマ追加
                if (isFirst == false)
                {
                    SQL.Append(",");
                }

                // The two date columns come back as text in the same pattern InsertAction passes
                // to STR_TO_DATE, which DateTime.Parse in Reader2Struct then reads; the generated
                // expression name does not matter because columns are read by position.
                if (strEnum.Equals("EntryDate") || strEnum.Equals("UpdateDate"))  // 日付項目は変換して表示する
                {
                    SQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", strEnum);
                }
                else
                {
                    SQL.AppendFormat(" {0}", strEnum);
                }

                // 初回フラグ
                isFirst = false;
            }

            // No trailing space or condition is added, so any text appended after this must start
            // with its own leading space.
            SQL.Append(" FROM ConstructionLedgerDetail");

            return SQL.ToString();
        }

        /// <summary>
        /// SQL文字列リテラル用にエスケープする
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeSQL(string value)
        {
            // MySqlHelper.EscapeString backslash-escapes quote and backslash characters so the
            // value can sit inside single quotes, e.g. it's becomes it\'s. A null becomes an empty
            // string, so null and empty text are stored the same way.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }
        #endregion

        /** @name 共通メソッド */
        //@{
        #region SELECT

        /// <summary>
        /// 工事台帳明細管理の情報をList形式で取得する
        /// </summary>
        /// <param name="AddSQLString">拡張条件文</param>
        /// <param name="data">取得データ</param>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<ConstructionLedgerDetail> data, bool bConnect = true)
        {
            // Runs the base SELECT plus AddSQLString and appends one new model per returned row to
            // data. data is never cleared, so the results add to whatever the caller's list
            // already held.
            StringBuilder strcmd = new StringBuilder();
            ArrayList arrydata = new ArrayList();

            try
            {
                strcmd.Append(CreateSelectSQL());

                // The condition is appended verbatim after the table name, e.g.
                // CreatePrimarykeyString(1001) yields "... FROM ConstructionLedgerDetail Where
                // ConstructionCode = 1001"; an ORDER BY can follow in the same string.
                strcmd.Append(AddSQLString);  // 拡張条件文の追加

                // On a failed query this returns before data is touched, so the list keeps its
                // earlier contents.
                if (this.ExecuteReader(strcmd.ToString(), ref arrydata, bConnect) == false)
                {
                    return false;
                }

                foreach (object[] objwrk in arrydata)
                {
                    // A fresh instance per row keeps the list entries from sharing one object.
                    ConstructionLedgerDetail work = new ConstructionLedgerDetail();

                    //読み込んだデータを配列に変換
                    this.Reader2Struct(objwrk, ref work);

                    //取得したデータをリストにセットする
                    data.Add(work);
                }

                // Reader2Struct logs its own conversion errors and does not throw, so a row that
                // failed part-way is still added and true is returned.
                return true;
            }
            catch (Exception e)
            {
                // The log line carries the exception message and the SQL built so far, which is
                // the full statement if the failure came after building.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
                return false;
            }
        }


        /// <summary>
        /// 工事台帳明細管理の情報を構造体形式で取得する
        /// </summary>
        /// <param name="AddSQLString">拡張条件文</param>
        /// <param name="data">取得データ</param>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool SelectAction(string AddSQLString, ref ConstructionLedgerDetail data, bool bConnect = true)
        {
            // Fills the caller's object from the first returned row only. The condition should
            // single out one row, or include an ORDER BY that puts the wanted row first.
            StringBuilder strcmd = new StringBuilder();
            ArrayList arrydata = new ArrayList();
            try
            {
                strcmd.Append(CreateSelectSQL());

                strcmd.Append(AddSQLString);  // 拡張条件文の追加

                if (this.ExecuteReader(strcmd.ToString(), ref arrydata, bConnect) == false)
                {
                    return false;
                }

                // No matching row returns false just like an SQL failure, and data is left as
                // passed in, so a caller cannot tell not-found from error by the return value
                // alone.
                if (arrydata.Count == 0)
                {
                    return false;
                }

                // The loop exists only to take arrydata[0]; break stops after the first row.
                foreach (object[] objwrk in arrydata)
                {
                    //読み込んだデータを配列に変換
                    this.Reader2Struct(objwrk, ref data);
                    //1件取ったら終わる
                    break;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
                return false;
            }
        }
        #endregion
        #region INSERT

        /// <summary>
        /// 工事台帳明細管理にデータ格納する
        /// 設定データの内容がすべて反映されます
        /// </summary>
        /// <param name="work">工事台帳明細管理格納データ</param>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool InsertAction(ConstructionLedgerDetail work, bool bConnect = true)
        {
            // The column list comes from the enum, but the values below are written out by hand in
            // the same order; the two must agree position by position or values land in the wrong
            // columns.
            StringBuilder strcmd = new StringBuilder();

            try
            {
                // fisrt plays the same role as isFirst in CreateSelectSQL, keeping the comma off
                // the first column name.
                bool fisrt = true;

                strcmd.Append("INSERT INTO ConstructionLedgerDetail");
                strcmd.Append(" (");
                // データベースの順番でInsertするために、Enumで変換する
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (fisrt == false)
                    {
                        strcmd.Append(", ");
                    }

                    strcmd.Append(column.ToString());

                    fisrt = false;
                }
                strcmd.Append(") VALUES (");
                // Numeric fields are formatted bare without quotes, and only the three text fields
                // are quoted after EscapeSQL.
                strcmd.AppendFormat("  {0}", work.ConstructionCode);
                strcmd.AppendFormat(", {0}", work.GroupCount);
                strcmd.AppendFormat(", {0}", work.LineCount);
                strcmd.AppendFormat(", {0}", work.ComponentCode);
                strcmd.AppendFormat(", {0}", work.ItemCode);
                strcmd.AppendFormat(",'{0}'", EscapeSQL(work.FirstString));
                strcmd.AppendFormat(",'{0}'", EscapeSQL(work.SecondString));
                strcmd.AppendFormat(", {0}", work.CompanyType);
                strcmd.AppendFormat(", {0}", work.CompanyCode);
                strcmd.AppendFormat(",'{0}'", EscapeSQL(work.CompanyName));
                strcmd.AppendFormat(", {0}", work.EstimatePrice);
                strcmd.AppendFormat(", {0}", work.ExecutionAmount);
                strcmd.AppendFormat(", {0}", work.AmountConfigRate);
                strcmd.AppendFormat(", {0}", work.PaymentBurden);
                strcmd.AppendFormat(", {0}", work.FixDataFlg);
                strcmd.AppendFormat(", {0}", work.IndependentFlg);
                strcmd.AppendFormat(", {0}", work.FluctuationFlg);
                strcmd.AppendFormat(", {0}", work.SalaryFlg);
                strcmd.AppendFormat(", {0}", work.SalaryDays);
                strcmd.AppendFormat(", {0}", work.OperatingFlg);
                strcmd.AppendFormat(", {0}", work.SourceCode);
                strcmd.AppendFormat(", {0}", work.JoinTitleFlg);
                strcmd.AppendFormat(", {0}", work.SalaryOnRegist);
                strcmd.AppendFormat(", {0}", work.PurchaseOrderFlg);
                strcmd.AppendFormat(", {0}", work.DetailCount);
                strcmd.AppendFormat(", {0}", work.InvalidLine);
                // Both dates are taken from the model here, unlike UpdateAction, which takes
                // UpdateDate from NOW(). The DateTime's default string form is parsed by
                // STR_TO_DATE with the same pattern the SELECT uses for output.
                strcmd.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                strcmd.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                strcmd.Append(")");

                // One row per call; any failure from ExecuteNonQuery is passed back as false.
                if (this.ExecuteNonQuery(strcmd.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
                return false;
            }
        }


        /// <summary>
        /// 工事台帳明細管理にデータリスト格納する
        /// 設定データの内容がすべて反映されます
        /// </summary>
        /// <param name="data">工事台帳明細管理格納データ</param>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool InsertAction(List<ConstructionLedgerDetail> data, bool bConnect = true)
        {
            // Builds one multi-row INSERT: a single column list followed by one parenthesised
            // value tuple per element. For example, two elements give "INSERT INTO
            // ConstructionLedgerDetail (ConstructionCode, ...) VALUES ( 1001, ...), ( 1001, ...)",
            // and the whole batch runs as one statement.
            StringBuilder strcmd = new StringBuilder();

            try
            {
                bool fisrt = true;

                strcmd.Append("INSERT INTO ConstructionLedgerDetail");
                strcmd.Append(" (");

                // データベースの順番でInsertするために、Enumで変換する
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (fisrt == false)
                    {
                        strcmd.Append(", ");
                    }

                    strcmd.Append(column.ToString());

                    fisrt = false;
                }
                strcmd.Append(") VALUES");

                // isFirst chooses " (" for the first tuple and ", (" for each later one.
                bool isFirst = true;
                foreach (ConstructionLedgerDetail work in data)
                {
                    if (isFirst == true)
                    {
                        strcmd.Append(" (");
                    }
                    else
                    {
                        strcmd.Append(", (");
                    }
                    // Same value order as the single-row overload; a change to the columns must be
                    // made in both places.
                    strcmd.AppendFormat("  {0}", work.ConstructionCode);
                    strcmd.AppendFormat(", {0}", work.GroupCount);
                    strcmd.AppendFormat(", {0}", work.LineCount);
                    strcmd.AppendFormat(", {0}", work.ComponentCode);
                    strcmd.AppendFormat(", {0}", work.ItemCode);
                    strcmd.AppendFormat(",'{0}'", EscapeSQL(work.FirstString));
                    strcmd.AppendFormat(",'{0}'", EscapeSQL(work.SecondString));
                    strcmd.AppendFormat(", {0}", work.CompanyType);
                    strcmd.AppendFormat(", {0}", work.CompanyCode);
                    strcmd.AppendFormat(",'{0}'", EscapeSQL(work.CompanyName));
                    strcmd.AppendFormat(", {0}", work.EstimatePrice);
                    strcmd.AppendFormat(", {0}", work.ExecutionAmount);
                    strcmd.AppendFormat(", {0}", work.AmountConfigRate);
                    strcmd.AppendFormat(", {0}", work.PaymentBurden);
                    strcmd.AppendFormat(", {0}", work.FixDataFlg);
                    strcmd.AppendFormat(", {0}", work.IndependentFlg);
                    strcmd.AppendFormat(", {0}", work.FluctuationFlg);
                    strcmd.AppendFormat(", {0}", work.SalaryFlg);
                    strcmd.AppendFormat(", {0}", work.SalaryDays);
                    strcmd.AppendFormat(", {0}", work.OperatingFlg);
                    strcmd.AppendFormat(", {0}", work.SourceCode);
                    strcmd.AppendFormat(", {0}", work.JoinTitleFlg);
                    strcmd.AppendFormat(", {0}", work.SalaryOnRegist);
                    strcmd.AppendFormat(", {0}", work.PurchaseOrderFlg);
                    strcmd.AppendFormat(", {0}", work.DetailCount);
                    strcmd.AppendFormat(", {0}", work.InvalidLine);
                    strcmd.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    strcmd.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    strcmd.Append(")");

                    isFirst = false;
                }

                // The whole batch goes through a single ExecuteNonQuery, so the result covers all
                // elements together.
                if (this.ExecuteNonQuery(strcmd.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
                return false;
            }
        }
        #endregion
        #region UPDATE


        /// <summary>
        /// 工事台帳明細管理にデータ格納する
        /// 設定データの内容がすべて反映されます
        /// </summary>
        /// <param name="data">工事台帳明細管理格納データ</param>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool UpdateAction(string AddSQLString, ConstructionLedgerDetail data, bool bConnect = true)
        {
            // Writes every column except EntryDate. With an empty AddSQLString the statement has
            // no WHERE clause and applies to every row. The key columns are written too, so a row
            // is re-keyed if data's key values differ from the ones in the condition.
            StringBuilder strcmd = new StringBuilder();

            try
            {
                strcmd.Append("UPDATE ConstructionLedgerDetail");
                strcmd.Append(" SET");
                strcmd.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);
                strcmd.AppendFormat(", GroupCount = {0}", data.GroupCount);
                strcmd.AppendFormat(", LineCount = {0}", data.LineCount);
                strcmd.AppendFormat(", ComponentCode = {0}", data.ComponentCode);
                strcmd.AppendFormat(", ItemCode = {0}", data.ItemCode);
                strcmd.AppendFormat(", FirstString = '{0}'", EscapeSQL(data.FirstString));
                strcmd.AppendFormat(", SecondString = '{0}'", EscapeSQL(data.SecondString));
                strcmd.AppendFormat(", CompanyType = {0}", data.CompanyType);
                strcmd.AppendFormat(", CompanyCode = {0}", data.CompanyCode);
                strcmd.AppendFormat(", CompanyName = '{0}'", EscapeSQL(data.CompanyName));
                strcmd.AppendFormat(", EstimatePrice = {0}", data.EstimatePrice);
                strcmd.AppendFormat(", ExecutionAmount = {0}", data.ExecutionAmount);
                strcmd.AppendFormat(", AmountConfigRate = {0}", data.AmountConfigRate);
                strcmd.AppendFormat(", PaymentBurden = {0}", data.PaymentBurden);
                strcmd.AppendFormat(", FixDataFlg = {0}", data.FixDataFlg);
                strcmd.AppendFormat(", IndependentFlg = {0}", data.IndependentFlg);
                strcmd.AppendFormat(", FluctuationFlg = {0}", data.FluctuationFlg);
                strcmd.AppendFormat(", SalaryFlg = {0}", data.SalaryFlg);
                strcmd.AppendFormat(", SalaryDays = {0}", data.SalaryDays);
                strcmd.AppendFormat(", OperatingFlg = {0}", data.OperatingFlg);
                strcmd.AppendFormat(", SourceCode = {0}", data.SourceCode);
                strcmd.AppendFormat(", JoinTitleFlg = {0}", data.JoinTitleFlg);
                strcmd.AppendFormat(", SalaryOnRegist = {0}", data.SalaryOnRegist);
                strcmd.AppendFormat(", PurchaseOrderFlg = {0}", data.PurchaseOrderFlg);
                strcmd.AppendFormat(", DetailCount = {0}", data.DetailCount);
                strcmd.AppendFormat(", InvalidLine = {0}", data.InvalidLine);
                // UpdateDate comes from the database server's NOW(), and data.UpdateDate is not
                // used.
                strcmd.Append(", UpdateDate = NOW()");
                strcmd.Append(AddSQLString); // 拡張条件文の追加

                if (this.ExecuteNonQuery(strcmd.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
                return false;
            }
        }
        #endregion
        #region DELETE

        /// <summary>
        /// 工事台帳明細管理のデータ削除する
        /// </summary>
        /// <param name="AddSQLString">拡張条件文</param>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strcmd = new StringBuilder();
            try
            {
                // The condition is appended directly to the table name; an empty AddSQLString
                // leaves no WHERE clause and deletes every row.
                strcmd.AppendFormat("{0}{1}", "DELETE FROM ConstructionLedgerDetail", AddSQLString);
                if (this.ExecuteNonQuery(strcmd.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
                return false;
            }
        }
        #endregion 

        #region 固有メソッド

        /// <summary>
        /// 配列を構造体に変換する
        /// </summary>
        /// <param name="objwrk">変換する配列</param>
        /// <param name="wrk">変換先構造体</param>
        public void Reader2Struct(Object[] objwrk, ref ConstructionLedgerDetail wrk)
        {
            // Each field is read at its TableColumn ordinal, which matches because CreateSelectSQL
            // listed the columns in that order. Integers go through int.Parse of the text, amounts
            // and rates through CommonMotions.cnvDouble, and dates through DateTime.Parse. Fields
            // are assigned top to bottom, so if one conversion throws, earlier fields hold this
            // row's values and later ones keep what wrk already had. The exception is logged, not
            // rethrown.
            try
            {
                wrk.ConstructionCode = int.Parse(objwrk[(int)(TableColumn.ConstructionCode)].ToString());  //工事コード
                wrk.GroupCount = int.Parse(objwrk[(int)(TableColumn.GroupCount)].ToString());              //グループ番号
                wrk.LineCount = int.Parse(objwrk[(int)(TableColumn.LineCount)].ToString());                //行番号
                wrk.ComponentCode = int.Parse(objwrk[(int)(TableColumn.ComponentCode)].ToString());        //工種コード
                wrk.ItemCode = int.Parse(objwrk[(int)(TableColumn.ItemCode)].ToString());                  //工事項目コード
                // The text columns are taken with ToString as they are, with no parsing.
                wrk.FirstString = objwrk[(int)(TableColumn.FirstString)].ToString();                        //第１欄
                wrk.SecondString = objwrk[(int)(TableColumn.SecondString)].ToString();                      //第２欄
                wrk.CompanyType = int.Parse(objwrk[(int)(TableColumn.CompanyType)].ToString());            //会社属性
                wrk.CompanyCode = int.Parse(objwrk[(int)(TableColumn.CompanyCode)].ToString());            //会社コード
                wrk.CompanyName = objwrk[(int)(TableColumn.CompanyName)].ToString();                        //会社名
                wrk.EstimatePrice = CommonMotions.cnvDouble(objwrk[(int)(TableColumn.EstimatePrice)]);      //見積り金額
                wrk.ExecutionAmount = CommonMotions.cnvDouble(objwrk[(int)(TableColumn.ExecutionAmount)]);  //実行予定金額
                wrk.AmountConfigRate = CommonMotions.cnvDouble(objwrk[(int)(TableColumn.AmountConfigRate)]);  //割合
                wrk.PaymentBurden = CommonMotions.cnvDouble(objwrk[(int)(TableColumn.PaymentBurden)]);      //支払い負担
                wrk.FixDataFlg = int.Parse(objwrk[(int)(TableColumn.FixDataFlg)].ToString());              //端数処理フラグ
                wrk.IndependentFlg = int.Parse(objwrk[(int)(TableColumn.IndependentFlg)].ToString());      //集計単独フラグ
                wrk.FluctuationFlg = int.Parse(objwrk[(int)(TableColumn.FluctuationFlg)].ToString());      //増減フラグ
                wrk.SalaryFlg = int.Parse(objwrk[(int)(TableColumn.SalaryFlg)].ToString());                //給与フラグ
                wrk.SalaryDays = int.Parse(objwrk[(int)(TableColumn.SalaryDays)].ToString());              //給与支払日数
                wrk.OperatingFlg = int.Parse(objwrk[(int)(TableColumn.OperatingFlg)].ToString());          //運営費フラグ
                wrk.SourceCode = int.Parse(objwrk[(int)(TableColumn.SourceCode)].ToString());              //原価コード
                wrk.JoinTitleFlg = int.Parse(objwrk[(int)(TableColumn.JoinTitleFlg)].ToString());          //工事名記入フラグ
                wrk.SalaryOnRegist = CommonMotions.cnvDouble(objwrk[(int)(TableColumn.SalaryOnRegist)]);   //給与入力時金額
                wrk.PurchaseOrderFlg = int.Parse(objwrk[(int)(TableColumn.PurchaseOrderFlg)].ToString());  //支払い指図書フラグ
                wrk.DetailCount = int.Parse(objwrk[(int)(TableColumn.DetailCount)].ToString());            //明細レコード数
                wrk.InvalidLine = int.Parse(objwrk[(int)(TableColumn.InvalidLine)].ToString());            //削除フラグ
                // DateTime.Parse reads the text produced by DATE_FORMAT in CreateSelectSQL, not a
                // raw database date.
                wrk.EntryDate = DateTime.Parse(objwrk[(int)(TableColumn.EntryDate)].ToString());           //登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)(TableColumn.UpdateDate)].ToString());         //更新日時
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
        }

        /// <summary>
        /// 指定したフィールドの値を変更する
        /// </summary>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool UpdateFeild(int ConstructionCode, int GroupCount, int LineCount, int FeildNo, object value, bool bConnect = true)
        {
            // Builds "UPDATE ... SET <one column> = <value>, UpdateDate = NOW()" plus a key
            // condition. For example, (1001, 2, 5, (int)TableColumn.SalaryDays, 20) gives "UPDATE
            // ConstructionLedgerDetail SET SalaryDays = 20, UpdateDate = NOW() Where
            // ConstructionCode = 1001 And GroupCount = 2 And LineCount = 5". A GroupCount or
            // LineCount of 0 drops that condition and widens the update.
            StringBuilder strcmd = new StringBuilder();
            try
            {
                strcmd.Append("UPDATE ConstructionLedgerDetail");
                strcmd.Append(" SET");
                UpdateFeildSQL(FeildNo, value, ref strcmd);//フィールドの値のセットSQL作成
                strcmd.Append(", UpdateDate = NOW()");
                //キー条件
                strcmd.Append(CreatePrimarykeyString(ConstructionCode, GroupCount, LineCount));

                if (this.ExecuteNonQuery(strcmd.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (MySqlException ex)
            {
                // Only MySqlException is caught here, so other exceptions, such as an
                // InvalidCastException from the unboxing in UpdateFeildSQL, reach the caller.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 指定したフィールドの値を変更する
        /// </summary>
        /// <returns>false：SQL実行エラー　true:正常終了</returns>
        public bool UpdateFeild(string strWhere, int FeildNo, object value, bool bConnect = true)
        {
            // Same as the key overload, but the caller supplies the whole condition, which needs a
            // leading space; an empty strWhere updates every row.
            StringBuilder strcmd = new StringBuilder();
            try
            {
                strcmd.Append("UPDATE ConstructionLedgerDetail");
                strcmd.Append(" SET");
                UpdateFeildSQL(FeildNo, value, ref strcmd);//フィールドの値のセットSQL作成
                strcmd.Append(", UpdateDate = NOW()");
                //条件
                strcmd.Append(strWhere);

                if (this.ExecuteNonQuery(strcmd.ToString(), bConnect) == false)
                {
                    return false;
                }
                return true;
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 指定したフィールドの値を変更するためのSQLを作成する
        /// </summary>
        public void UpdateFeildSQL(int FeildNo, object value, ref StringBuilder strcmd)
        {
            try
            {
                // Appends " Column = value" with a leading space and no comma, ready to follow "
                // SET". The value must be boxed as the exact type each case unboxes, e.g. a boxed
                // int 5 passed for AmountConfigRate throws InvalidCastException. A FeildNo with no
                // case, such as EntryDate, UpdateDate or an out-of-range number, appends nothing.
                switch (FeildNo)
                {
                    case (int)(TableColumn.ConstructionCode)://        工事コード
                        strcmd.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.GroupCount)://           グループ番号
                        strcmd.AppendFormat(" GroupCount = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.LineCount)://             行番号
                        strcmd.AppendFormat(" LineCount = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.ComponentCode)://        工種コード
                        strcmd.AppendFormat(" ComponentCode = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.ItemCode)://              工事項目コード
                        strcmd.AppendFormat(" ItemCode = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.FirstString)://           第１欄
                        // Text values go through ToString, then EscapeSQL, then single quotes; a
                        // null value throws on ToString before escaping.
                        strcmd.AppendFormat(" FirstString = '{0}'", EscapeSQL(value.ToString()));
                        break;
                    case (int)(TableColumn.SecondString)://          第２欄
                        strcmd.AppendFormat(" SecondString = '{0}'", EscapeSQL(value.ToString()));
                        break;
                    case (int)(TableColumn.CompanyType)://           会社属性
                        strcmd.AppendFormat(" CompanyType = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.CompanyCode)://           会社コード
                        strcmd.AppendFormat(" CompanyCode = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.CompanyName)://           会社名
                        strcmd.AppendFormat(" CompanyName = '{0}'", EscapeSQL(value.ToString()));
                        break;
                    case (int)(TableColumn.EstimatePrice)://        見積り金額
                        // The amount is converted to double, so the caller may pass an int or the
                        // double it read back.
                        strcmd.AppendFormat(" EstimatePrice = {0}", Convert.ToDouble(value).ToString());
                        break;
                    case (int)(TableColumn.ExecutionAmount)://      実行予定金額
                        strcmd.AppendFormat(" ExecutionAmount = {0}", Convert.ToDouble(value).ToString());
                        break;
                    case (int)(TableColumn.AmountConfigRate)://     割合
                        // Unlike EstimatePrice and ExecutionAmount above, this case accepts only a
                        // boxed double, with no conversion from int.
                        strcmd.AppendFormat(" AmountConfigRate = {0}", ((double)value).ToString());
                        break;
                    case (int)(TableColumn.PaymentBurden)://        支払い負担
                        // Here the value must be a boxed int.
                        strcmd.AppendFormat(" PaymentBurden = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.FixDataFlg)://            端数処理フラグ
                        strcmd.AppendFormat(" FixDataFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.IndependentFlg)://        集計単独フラグ
                        strcmd.AppendFormat(" IndependentFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.FluctuationFlg)://        増減フラグ
                        strcmd.AppendFormat(" FluctuationFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.SalaryFlg)://             給与フラグ
                        strcmd.AppendFormat(" SalaryFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.SalaryDays)://            給与支払日数
                        strcmd.AppendFormat(" SalaryDays = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.OperatingFlg)://          運営費フラグ
                        strcmd.AppendFormat(" OperatingFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.SourceCode)://            原価コード
                        strcmd.AppendFormat(" SourceCode = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.JoinTitleFlg)://          工事名記入フラグ
                        strcmd.AppendFormat(" JoinTitleFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.SalaryOnRegist)://        給与入力時金額
                        // SalaryOnRegist also requires a boxed double.
                        strcmd.AppendFormat(" SalaryOnRegist = {0}", ((double)value).ToString());
                        break;
                    case (int)(TableColumn.PurchaseOrderFlg)://      支払い指図書フラグ
                        strcmd.AppendFormat(" PurchaseOrderFlg = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.DetailCount)://           明細レコード数
                        strcmd.AppendFormat(" DetailCount = {0}", ((int)value).ToString());
                        break;
                    case (int)(TableColumn.InvalidLine)://           削除フラグ
                        strcmd.AppendFormat(" InvalidLine = {0}", ((int)value).ToString());
                        break;
                }
            }
            catch (MySqlException ex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
        }

        /// <summary>
        /// 条件文字列を作成する
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="GroupCount">グループ番号(初期値はセットしない)</param>
        /// <param name="LineCount">行番号(初期値はセットしない)</param>
        /// <param name="strArias">条件にエイリアスが付いている場合(初期値はセットしない)</param>
        public string CreatePrimarykeyString(int ConstructionCode, int GroupCount = 0, int LineCount = 0, String strArias = "")
        {
            // Builds a WHERE clause with a leading space, ready to append after a table name. A
            // GroupCount or LineCount of 0 counts as not given and its condition is dropped, so a
            // stored key of 0 cannot be targeted this way. strArias is put in front of each column
            // name and must include its own dot. For example, (1001, 2, 0, "d.") gives " Where
            // d.ConstructionCode = 1001 And d.GroupCount = 2".
            StringBuilder strcmd = new StringBuilder();
            try
            {
                strcmd.AppendFormat(" Where {0}ConstructionCode = {1}", strArias, ConstructionCode);
                // Each part is checked on its own, so a nonzero LineCount with GroupCount 0 gives
                // a condition on ConstructionCode and LineCount alone.
                if (GroupCount != 0)
                {
                    strcmd.AppendFormat(" And {0}GroupCount = {1}", strArias, GroupCount);
                }
                if (LineCount != 0)
                {
                    strcmd.AppendFormat(" And {0}LineCount = {1}", strArias, LineCount);
                }

                return strcmd.ToString();
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 最大行番号を取得する
        /// </summary>
        /// <param name="AddSQLString">拡張条件文</param>
        /// <returns>- :最大行番号</returns>
        public int SelectMaxLineCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder strcmd = new StringBuilder();
            ArrayList arrydata = new ArrayList();
            int MaxLineCount = 0;

            try
            {
                strcmd.Append("SELECT IFNULL(MAX(LineCount), 0)");
                strcmd.Append(" FROM ConstructionLedgerDetail");
                strcmd.Append(AddSQLString);  // 拡張条件文の追加

                if (this.ExecuteReader(strcmd.ToString(), ref arrydata, bConnect) == false)
                {
                    return MaxLineCount;
                }

                //DataReaderのサイズ分ループを回す
                foreach (object[] objwrk in arrydata)
                {
                    // The aggregate yields a single row and the loop keeps the last value it sees.
                    // Text equal to "null" maps to 0; anything else is parsed as an int.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        MaxLineCount = 0;
                    }
                    else
                    {
                        MaxLineCount = int.Parse(objwrk[0].ToString());  //最大行番号
                    }
                }
            }
            catch (Exception e)
            {
                // After logging, the method still returns MaxLineCount, which is 0 unless a value
                // was parsed before the exception.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
            }

            return MaxLineCount;
        }


        /// <summary>
        /// 最大明細レコード数を取得する
        /// </summary>
        /// <param name="AddSQLString">拡張条件文</param>
        /// <returns>- :最大明細レコード数</returns>
        public int SelectMaxDetailCount(string AddSQLString, bool bConnect = true)
        {
            // Same pattern as SelectMaxLineCount applied to DetailCount: the largest value among
            // matched rows, with 0 for no rows and 0 on any failure.
            StringBuilder strcmd = new StringBuilder();
            ArrayList arrydata = new ArrayList();
            int MaxDetailCount = 0;

            try
            {
                strcmd.Append("SELECT IFNULL(MAX(DetailCount), 0)");
                strcmd.Append(" FROM ConstructionLedgerDetail");
                strcmd.Append(AddSQLString);  // 拡張条件文の追加

                if (this.ExecuteReader(strcmd.ToString(), ref arrydata, bConnect) == false)
                {
                    return MaxDetailCount;
                }

                //DataReaderのサイズ分ループを回す
                foreach (object[] objwrk in arrydata)
                {
                    // As in SelectMaxLineCount, text "null" maps to 0 and any other value is
                    // parsed as an int, with the last row winning.
                    if (objwrk[0].ToString().Equals("null"))
                    {
                        MaxDetailCount = 0;
                    }
                    else
                    {
                        MaxDetailCount = int.Parse(objwrk[0].ToString());  //最大明細レコード数
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, strcmd.ToString());
            }

            return MaxDetailCount;
        }
        #endregion


        //@}
    }
}
