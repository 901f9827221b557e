/*
 * Reads and writes rows of the ConstructionLedger table. It builds MySQL statements as text and
 * runs them through ExecuteReader and ExecuteNonQuery, inherited from MySqlProcess, whose
 * connection string the constructor takes from DBCommon.Instance. Reads use one fixed column list
 * from CreateSelectSQL followed by condition text from the caller, and Reader2Struct maps each
 * returned object array to a ConstructionLedger by the ordinals of TableColumn. Inserts take their
 * column names from the same enum, so the enum order, the SELECT order and the VALUES order must
 * stay aligned. CreatePrimarykeyString builds the WHERE text that the update, delete and select
 * calls append, and most operations log their failures and return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{

    //----------------------------------------------------------------------------
    ///  <概　　要> 工事台帳入出力処理クラス</summary>
    ///  <sa></sa>
    ///  <remarks>　<para>Name    ：IOConstructionLedger.cs</para><br />
    ///             <para>Version：1.00.0000 </para><br /></remarks>
    //----------------------------------------------------------------------------
    public class IOConstructionLedger : MySqlProcess
    {
        // ログ
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //テーブル定義
        public enum TableColumn
        {
            /// <summary>
            /// The ordinals double as positions. Reader2Struct reads objwrk[(int)column], both
            /// InsertAction overloads write the names in this order, and UpdateFeild switches on
            /// them. For example, ConstructionCode is 0, CreatorName is 3 and UpdateDate is 19.
            /// Inserting or reordering a member shifts every later index, so CreateSelectSQL, the
            /// two VALUES lists, Reader2Struct and the UpdateFeild cases must change with it.
            /// </summary>
            ConstructionCode,       //工事コード
            ConstructionPeriod,     //施工期
            CreatorCode,            //工事担当者コード
            CreatorName,            //作成者名
            CreateDate,             //作成日付
            ConstructionTimes,      //工事回次
            ConstructionStart,      //施工開始
            ConstructionEnd,        //施工終了
            OrdersDecisionPrice,    //受注決定金額
            CompanyExpenses,        //会社経費
            DepartmentExpenses,     //部門経費
            SalesExpenses,          //販管費
            TotalPayment,           //総合計額
            GrossProfit,            //粗利益
            Allowance,              //出入金
            NetProfit,              //純利益
            ComplateFlg,            //完了
            IntegrationFlg,         //統合
            EntryDate,              //登録日時
            UpdateDate,             //更新日時
        }

        //============================================================================
        ///  <メソッド名>
        ///       IOConstructionLedger</summary>
        ///  <概　　要>
        ///       コンストラクタクラス</summary>
        ///  <引　　数>
        ///  <sa></sa>
        //============================================================================
        public IOConstructionLedger()
            : base(DBCommon.Instance.DBConnectString)
        {
        }

        //============================================================================
        ///  <メソッド名>
        ///       CreateSelectSQL</summary>
        ///  <概　　要>
        ///       SELECT文の作成</summary>
        ///  <引　　数>
        ///  <sa></sa>
        //============================================================================
        private string CreateSelectSQL()
        {
            StringBuilder sb = new StringBuilder();     // SQL発行文字列編集領域

            // The column order here must match the TableColumn ordinals, because Reader2Struct
            // reads each row by position and not by name. The statement has no WHERE of its own;
            // callers supply one through AddSQLString.
            sb.Append("SELECT");
            sb.Append(" ConstructionCode");         //工事コード
            sb.Append(", ConstructionPeriod");      //施工期
            sb.Append(", CreatorCode");             //工事担当者コード
            sb.Append(", CreatorName");             //作成者名
            // DATE_FORMAT returns the date as text with year, month and day separated by slashes,
            // and Reader2Struct turns it back into a DateTime with DateTime.Parse. For the three
            // date-only columns any time part is dropped here.
            sb.Append(", DATE_FORMAT(CreateDate, '%Y/%m/%d')");       //作成日付
            sb.Append(", ConstructionTimes");       //工事回次
            sb.Append(", DATE_FORMAT(ConstructionStart, '%Y/%m/%d')");       //施工開始
            sb.Append(", DATE_FORMAT(ConstructionEnd, '%Y/%m/%d')");         //施工終了
            sb.Append(", OrdersDecisionPrice");     //受注決定金額
            sb.Append(", CompanyExpenses");         //会社経費
            sb.Append(", DepartmentExpenses");      //部門経費
            sb.Append(", SalesExpenses");           //販管費
            sb.Append(", TotalPayment");            //総合計額
            sb.Append(", GrossProfit");             //粗利益
            sb.Append(", Allowance");               //出入金
            sb.Append(", NetProfit");               //純利益
            sb.Append(", ComplateFlg");             //完了
            sb.Append(", IntegrationFlg");          //統合
            // The two timestamps keep hours, minutes and seconds, so Reader2Struct restores the
            // full register and update times.
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");    //登録日時
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");    //更新日時
            // There is no trailing space, so AddSQLString must begin with its own separator, as
            // the " Where ..." text from CreatePrimarykeyString does.
            sb.Append(" FROM ConstructionLedger");

            return (sb.ToString());
        }

        //============================================================================
        ///  <メソッド名>
        ///       SelectAction</summary>
        ///  <概　　要>
        ///       SELECTアクション処理</summary>
        ///  <引　　数>
        ///       ref data: 取得データ
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool SelectAction(string AddSQLString, ref List<ConstructionLedger> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();     // SQL発行文字列編集領域
            // ExecuteReader fills this with one object[] per returned row, in CreateSelectSQL
            // column order.
            ArrayList result = new ArrayList();     // 検索結果

            try
            {
                // ＳＱＬＳＥＬＥＣＴ文編集

                sb.Append(CreateSelectSQL());           // 基本文の作成
                // AddSQLString is appended verbatim and carries the whole WHERE or ORDER BY tail.
                // An empty string returns every row of the table.
                sb.Append(AddSQLString);                // 条件の付与

                // 実行

                if (!ExecuteReader(sb.ToString(), ref result, bConnect))
                {
                    // When the reader reports failure, data is returned untouched.
                    return false;
                }

                // 取得結果をクラス変数にセット

                foreach (object[] objwrk in result)
                {
                    // A new instance is made for each row, so every list entry is a separate
                    // record.
                    ConstructionLedger wrkrec = new ConstructionLedger();

                    Reader2Struct(objwrk, ref wrkrec);

                    // Rows are appended after whatever data already holds, because the list is
                    // never cleared. If any row is returned, data must be non-null; otherwise the
                    // NullReferenceException is caught below and the method returns false.
                    data.Add(wrkrec);
                }

                return (true);
            }
            catch (Exception ex)
            {
                // Failures are logged here together with the full SQL text and turned into false.
                // These include exceptions rethrown by Reader2Struct. Records added to data before
                // the failure stay in the list.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return (false);
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       SelectAction</summary>
        ///  <概　　要>
        ///       SELECTアクション処理</summary>
        ///  <引　　数>
        ///       ref data: 取得データ
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool SelectAction(string AddSQLString, ref ConstructionLedger data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();     // SQL発行文字列編集領域
            ArrayList result = new ArrayList();     // 検索結果

            try
            {
                // ＳＱＬＳＥＬＥＣＴ文編集

                sb.Append(CreateSelectSQL());           // 基本文の作成
                sb.Append(AddSQLString);                // 条件の付与

                // 実行

                if (!ExecuteReader(sb.ToString(), ref result, bConnect))
                {
                    return false;
                }

                // For this single-record form, an empty result counts as failure, so callers can
                // read false as "not found". data keeps its previous contents in that case.
                if (result.Count == 0)
                {
                    return false;
                }

                // 取得結果をクラス変数にセット

                foreach (object[] objwrk in result)
                {
                    // Reader2Struct overwrites the fields of the caller's data in place.
                    Reader2Struct(objwrk, ref data);

                    // When several rows match, all but the first are ignored, so AddSQLString
                    // should narrow the result to one record, as CreatePrimarykeyString does.
                    break;      // キー指定なので、最初の１件のみ
                }

                return (true);
            }
            catch (Exception ex)
            {
               logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
               return (false);
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       InsertAction</summary>
        ///  <概　　要>
        ///       INSERTアクション処理</summary>
        ///  <引　　数>
        ///       work: 登録データ
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool InsertAction(ConstructionLedger work, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();   // SQL発行文字列編集領域
            try
            {
                // start suppresses the comma before the first name, so the list reads
                // "ConstructionCode, ConstructionPeriod, ...".
                bool start = true;
                sb.Append("INSERT INTO ConstructionLedger");

                sb.Append(" (");
                // Enum.GetValues returns the members in ordinal order, which here is declaration
                // order. The 20 column names therefore come out in the same order as the 20 values
                // appended below.
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (start == false)
                        sb.Append(", ");

                    sb.Append(column.ToString());

                    start = false;
                }
                sb.Append(") VALUES (");

                // Numeric values are written unquoted in their default string form; only
                // CreatorName is quoted.
                sb.AppendFormat("  {0}", work.ConstructionCode);               //工事コード
                sb.AppendFormat(", {0}", work.ConstructionPeriod);             //施工期
                sb.AppendFormat(", {0}", work.CreatorCode);                    //工事担当者コード
                // EscapeString escapes quote and backslash characters, so the name stays inside
                // its quotes. A null name is written as an empty string instead of failing.
                sb.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.CreatorName ?? string.Empty));                   //作成者名
                // STR_TO_DATE parses the text with the slash-separated year/month/day pattern.
                // ToShortDateString must produce that layout under the running culture for the
                // stored date to match.
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());        //作成日付
                sb.AppendFormat(", {0}", work.ConstructionTimes);              //工事回次
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionStart.ToShortDateString());  //施工開始
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionEnd.ToShortDateString());    //施工終了
                sb.AppendFormat(",{0}", work.OrdersDecisionPrice);             //受注決定金額
                sb.AppendFormat(",{0}", work.CompanyExpenses);                 //会社経費
                sb.AppendFormat(",{0}", work.DepartmentExpenses);              //部門経費
                sb.AppendFormat(",{0}", work.SalesExpenses);                   //販管費
                sb.AppendFormat(",{0}", work.TotalPayment);                    //総合計額
                sb.AppendFormat(",{0}", work.GrossProfit);                     //粗利益
                sb.AppendFormat(",{0}", work.Allowance);                       //出入金
                sb.AppendFormat(",{0}", work.NetProfit);                       //純利益
                sb.AppendFormat(",{0}", work.ComplateFlg);                     //完了
                sb.AppendFormat(",{0}", work.IntegrationFlg);                  //統合
                // Both timestamps are formatted through the default DateTime ToString and parsed
                // with the date-and-time pattern. Unlike UpdateAction, they come from the record
                // and not from NOW().
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);    //登録日時
                sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);   //更新日時
                sb.Append(")");
                // The result of ExecuteNonQuery decides the return value. A false from it is
                // passed on without logging here.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    //失敗した場合の処理
                    return (false);
                }

                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return (false);
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       InsertAction</summary>
        ///  <概　　要>
        ///       INSERTアクション処理</summary>
        ///  <引　　数>
        ///       data: 登録データ
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool InsertAction(List<ConstructionLedger> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();   // SQL発行文字列編集領域
            try
            {
                bool start = true;
                sb.Append("INSERT INTO ConstructionLedger");

                sb.Append(" (");
                foreach (TableColumn column in Enum.GetValues(typeof(TableColumn)))
                {
                    if (start == false)
                        sb.Append(", ");

                    sb.Append(column.ToString());

                    start = false;
                }
                // From here the single-record insert is repeated once per element, so the whole
                // list becomes one multi-row INSERT statement run by a single ExecuteNonQuery
                // call.
                sb.Append(") VALUES");

                // first puts " (" before the first tuple and ", (" before each later one, so for
                // two records the text ends "VALUES ( ...), ( ...)".
                bool first = true;
                foreach (ConstructionLedger work in data)
                {
                    if (first == true)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", work.ConstructionCode);               //工事コード
                    sb.AppendFormat(", {0}", work.ConstructionPeriod);             //施工期
                    sb.AppendFormat(", {0}", work.CreatorCode);                    //工事担当者コード
                    sb.AppendFormat(",'{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(work.CreatorName ?? string.Empty));                   //作成者名
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.CreateDate.ToShortDateString());        //作成日付
                    sb.AppendFormat(", {0}", work.ConstructionTimes);              //工事回次
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionStart.ToShortDateString());  //施工開始
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d')", work.ConstructionEnd.ToShortDateString());    //施工終了
                    sb.AppendFormat(",{0}", work.OrdersDecisionPrice);             //受注決定金額
                    sb.AppendFormat(",{0}", work.CompanyExpenses);                 //会社経費
                    sb.AppendFormat(",{0}", work.DepartmentExpenses);              //部門経費
                    sb.AppendFormat(",{0}", work.SalesExpenses);                   //販管費
                    sb.AppendFormat(",{0}", work.TotalPayment);                    //総合計額
                    sb.AppendFormat(",{0}", work.GrossProfit);                     //粗利益
                    sb.AppendFormat(",{0}", work.Allowance);                       //出入金
                    sb.AppendFormat(",{0}", work.NetProfit);                       //純利益
                    sb.AppendFormat(",{0}", work.ComplateFlg);                     //完了
                    sb.AppendFormat(",{0}", work.IntegrationFlg);                  //統合
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);    //登録日時
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);   //更新日時
                    sb.Append(")");

                    first = false;
                }

                // All tuples go in one statement, so a failure on any row returns false for the
                // whole list.
                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    //失敗した場合の処理
                    return (false);
                }

                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
               return (false);
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       UpdateAction</summary>
        ///  <概　　要>
        ///       UPDATEアクション処理</summary>
        ///  <引　　数>
        ///       data: 更新データ
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool UpdateAction(string AddSQLString, ConstructionLedger data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();  // SQL発行文字列編集領域
            try
            {
                // Every column is overwritten except EntryDate, which keeps its stored value, and
                // UpdateDate, which the server sets.
                sb.Append("UPDATE ConstructionLedger");            //工事台帳テーブル更新
                sb.Append(" SET");
                // ConstructionCode is also written, so a record changes its code when data holds a
                // code different from the one AddSQLString selects.
                sb.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);             //工事コード
                sb.AppendFormat(", ConstructionPeriod = {0}", data.ConstructionPeriod);        //施工期
                sb.AppendFormat(", CreatorCode = {0}", data.CreatorCode);                      //工事担当者コード
                sb.AppendFormat(", CreatorName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(data.CreatorName ?? string.Empty));                    //作成者名
                sb.AppendFormat(", CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.CreateDate.ToShortDateString());  //作成日付
                sb.AppendFormat(", ConstructionTimes = {0}", data.ConstructionTimes);          //工事回次
                sb.AppendFormat(", ConstructionStart = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionStart.ToShortDateString());  //施工開始
                sb.AppendFormat(", ConstructionEnd = STR_TO_DATE('{0}','%Y/%m/%d')", data.ConstructionEnd.ToShortDateString());    //施工終了
                sb.AppendFormat(", OrdersDecisionPrice = {0}", data.OrdersDecisionPrice);      //受注決定金額
                sb.AppendFormat(", CompanyExpenses = {0}", data.CompanyExpenses);              //会社経費
                sb.AppendFormat(", DepartmentExpenses = {0}", data.DepartmentExpenses);        //部門経費
                sb.AppendFormat(", SalesExpenses = {0}", data.SalesExpenses);                  //販管費
                sb.AppendFormat(", TotalPayment = {0}", data.TotalPayment);                    //総合計額
                sb.AppendFormat(", GrossProfit = {0}", data.GrossProfit);                      //粗利益
                sb.AppendFormat(", Allowance = {0}", data.Allowance);                          //出入金
                sb.AppendFormat(", NetProfit = {0}", data.NetProfit);                          //純利益
                sb.AppendFormat(", ComplateFlg = {0}", data.ComplateFlg);                      //完了
                sb.AppendFormat(", IntegrationFlg = {0}", data.IntegrationFlg);                //統合
                // NOW() takes the update time from the database clock and ignores data.UpdateDate.
                sb.Append(", UpdateDate = NOW()");                                             //更新日時
                // AddSQLString supplies the WHERE clause, normally CreatePrimarykeyString(code).
                // With an empty string the SET applies to every row of the table.
                sb.Append(AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    //失敗した場合の処理
                    return (false);
                }

                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return (false);
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       DeleteAction</summary>
        ///  <概　　要>
        ///       DELETEアクション処理</summary>
        ///  <引　　数>
        ///       ウェア基準文字列
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();                            // SQL発行文字列編集領域

            try
            {
                // The condition is appended directly. For example, CreatePrimarykeyString(12)
                // gives "DELETE FROM ConstructionLedger Where ConstructionCode = 12", while an
                // empty string deletes every row.
                sb.AppendFormat("{0}{1}", "DELETE FROM ConstructionLedger", AddSQLString);

                if (!ExecuteNonQuery(sb.ToString(), bConnect))
                {
                    //失敗した場合の処理
                    return (false);
                }

                return (true);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
                return (false);
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       UpdateFeild</summary>
        ///  <概　　要>
        ///       指定フィールドをUPDATEアクション処理</summary>
        ///  <引　　数>
        ///       ConstructionCode: 工事コード
        ///       FeildNo: 更新フィールド番号
        ///       value: 更新値
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool UpdateFeild(int ConstructionCode, int FeildNo, object value, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();  // SQL発行文字列編集領域
            try
            {
                sb.Append("UPDATE ConstructionLedger");
                sb.Append(" SET");

                // FeildNo is compared with TableColumn ordinals, so 3 selects CreatorName and 8
                // selects OrdersDecisionPrice.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:
                        // value is unboxed with (int), so it must be a boxed int. A boxed long or
                        // double throws InvalidCastException.
                        sb.AppendFormat(" ConstructionCode = {0}", ((int)value).ToString());            //工事コード
                        break;
                    case (int)TableColumn.ConstructionPeriod:
                        sb.AppendFormat(" ConstructionPeriod = {0}", ((int)value).ToString());          //施工期
                        break;
                    case (int)TableColumn.CreatorCode:
                        sb.AppendFormat(" CreatorCode = {0}", ((int)value).ToString());                 //工事担当者コード
                        break;
                    case (int)TableColumn.CreatorName:
                        // The name is taken from value.ToString() and escaped before quoting, so
                        // any object type is accepted for this column.
                        sb.AppendFormat(" CreatorName = '{0}'", global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value.ToString()));                      //作成者名
                        break;
                    case (int)TableColumn.CreateDate:
                        // The date columns require a boxed DateTime and use the same date-only
                        // pattern as InsertAction.
                        sb.AppendFormat(" CreateDate = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());    //作成日付
                        break;
                    case (int)TableColumn.ConstructionTimes:
                        sb.AppendFormat(" ConstructionTimes = {0}", ((int)value).ToString());           //工事回次
                        break;
                    case (int)TableColumn.ConstructionStart:
                        sb.AppendFormat(" ConstructionStart = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());  //施工開始
                        break;
                    case (int)TableColumn.ConstructionEnd:
                        sb.AppendFormat(" ConstructionEnd = STR_TO_DATE('{0}','%Y/%m/%d')", ((DateTime)value).ToShortDateString());    //施工終了
                        break;
                    case (int)TableColumn.OrdersDecisionPrice:
                        sb.AppendFormat(" OrdersDecisionPrice = {0}", ((int)value).ToString());         //受注決定金額
                        break;
                    case (int)TableColumn.CompanyExpenses:
                        sb.AppendFormat(" CompanyExpenses = {0}", ((int)value).ToString());             //会社経費
                        break;
                    case (int)TableColumn.DepartmentExpenses:
                        sb.AppendFormat(" DepartmentExpenses = {0}", ((int)value).ToString());          //部門経費
                        break;
                    case (int)TableColumn.SalesExpenses:
                        sb.AppendFormat(" SalesExpenses = {0}", ((int)value).ToString());               //販管費
                        break;
                    case (int)TableColumn.TotalPayment:
                        sb.AppendFormat(" TotalPayment = {0}", ((int)value).ToString());                //総合計額
                        break;
                    case (int)TableColumn.GrossProfit:
                        sb.AppendFormat(" GrossProfit = {0}", ((int)value).ToString());                 //粗利益
                        break;
                    case (int)TableColumn.Allowance:
                        sb.AppendFormat(" Allowance = {0}", ((int)value).ToString());                   //出入金
                        break;
                    case (int)TableColumn.NetProfit:
                        sb.AppendFormat(" NetProfit = {0}", ((int)value).ToString());                   //純利益
                        break;
                    case (int)TableColumn.ComplateFlg:
                        sb.AppendFormat(" ComplateFlg = {0}", ((int)value).ToString());                 //完了
                        break;
                    case (int)TableColumn.IntegrationFlg:
                        sb.AppendFormat(" IntegrationFlg = {0}", ((int)value).ToString());              //統合
                        break;
                }

               // Every single-field update also refreshes UpdateDate from the server clock.
               sb.Append(", UpdateDate = NOW()");                                                      //更新日付
               // The update is restricted to the given record; for example, 12 appends " Where
               // ConstructionCode = 12".
               sb.Append(CreatePrimarykeyString(ConstructionCode));

               if (!ExecuteNonQuery(sb.ToString(), bConnect))
               {
                   //失敗した場合の処理
                   return (false);
               }

               return (true);
            }
            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Only MySqlException is caught here. Other exceptions, such as an
                // InvalidCastException from the unboxing above or a NullReferenceException from a
                // null value, reach the caller instead of becoming false.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
               return (false);
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       Reader2Struct</summary>
        ///  <概　　要>
        ///       Listデータのリコードを構造体として取り出します</summary>
        ///  <引　　数>
        ///       objwrk: 対象データ
        ///       wrk:    取得された構造体
        ///  <sa></sa>
        //============================================================================
        public void Reader2Struct(object[] objwrk, ref ConstructionLedger wrk)
        {
            try
            {
                // Each index comes from TableColumn, so objwrk must hold its columns in
                // CreateSelectSQL order. int.Parse throws on empty or non-numeric text.
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());                 //工事コード
                wrk.ConstructionPeriod = int.Parse(objwrk[(int)TableColumn.ConstructionPeriod].ToString());             //施工期
                wrk.CreatorCode = int.Parse(objwrk[(int)TableColumn.CreatorCode].ToString());                           //工事担当者コード
                wrk.CreatorName = objwrk[(int)TableColumn.CreatorName].ToString();                                       //作成者名
                // DateTime.Parse reads the slash-separated text that DATE_FORMAT produced in
                // CreateSelectSQL.
                wrk.CreateDate = DateTime.Parse(objwrk[((int)TableColumn.CreateDate)].ToString());                      //作成日付
                // The amount columns and ConstructionTimes go through CommonMotions.cnvDouble,
                // while the codes and flags go through int.Parse.
                wrk.ConstructionTimes = CommonMotions.cnvDouble(objwrk[(int)TableColumn.ConstructionTimes]);            //工事回次
                wrk.ConstructionStart = DateTime.Parse(objwrk[(int)TableColumn.ConstructionStart].ToString());          //施工開始
                wrk.ConstructionEnd = DateTime.Parse(objwrk[(int)TableColumn.ConstructionEnd].ToString());              //施工終了
                wrk.OrdersDecisionPrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.OrdersDecisionPrice]);        //受注決定金額
                wrk.CompanyExpenses = CommonMotions.cnvDouble(objwrk[(int)TableColumn.CompanyExpenses]);                //会社経費
                wrk.DepartmentExpenses = CommonMotions.cnvDouble(objwrk[(int)TableColumn.DepartmentExpenses]);          //部門経費
                wrk.SalesExpenses = CommonMotions.cnvDouble(objwrk[(int)TableColumn.SalesExpenses]);                    //販管費
                wrk.TotalPayment = CommonMotions.cnvDouble(objwrk[(int)TableColumn.TotalPayment]);                      //総合計額
                wrk.GrossProfit = CommonMotions.cnvDouble(objwrk[(int)TableColumn.GrossProfit]);                        //粗利益
                wrk.Allowance = CommonMotions.cnvDouble(objwrk[(int)TableColumn.Allowance]);                            //出入金
                wrk.NetProfit = CommonMotions.cnvDouble(objwrk[(int)TableColumn.NetProfit]);                            //純利益
                wrk.ComplateFlg = int.Parse(objwrk[(int)TableColumn.ComplateFlg].ToString());                           //完了
                wrk.IntegrationFlg = int.Parse(objwrk[(int)TableColumn.IntegrationFlg].ToString());                     //統合
                wrk.EntryDate = DateTime.Parse(objwrk[((int)TableColumn.EntryDate)].ToString());                        //登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[((int)TableColumn.UpdateDate)].ToString());                      //更新日時
            }

            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // A MySqlException is logged and swallowed, so the caller continues with wrk
                // filled only up to the failing field.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(), ex.Message);
                // throw keeps the original stack trace. The calling SelectAction catches it, logs
                // it again with the SQL text and returns false.
                throw;
            }
        }

        //============================================================================
        ///  <メソッド名>
        ///       CreatePrimarykeyString</summary>
        ///  <概　　要>
        ///       プライマリーキー文字列の作成</summary>
        ///  <引　　数>
        ///  <sa></sa>
        ////===========================================================================
        public string CreatePrimarykeyString(int ConstructionCode)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // The leading space lets the result be appended straight after a statement. For
                // example, 12 gives " Where ConstructionCode = 12".
                sb.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);       //工事コード
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
            }
            return (sb.ToString());
        }
    }
}
