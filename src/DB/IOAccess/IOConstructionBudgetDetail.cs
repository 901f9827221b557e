/*
 * Builds and runs MySQL statements for the ConstructionBudgetDetail table and turns result rows
 * into ConstructionBudgetDetail objects, with connection handling and execution inherited from
 * MySqlProcess. Every read starts from one fixed SELECT column list whose order matches the
 * TableColumn enum, so Reader2Struct can index each row array by enum value. Inserts take their
 * column names from the enum names. Reads, updates and deletes append a caller-supplied condition
 * string, typically built by CreatePrimarykeyString. Every public operation logs a failure and
 * returns false, or returns text, instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using log4net.Repository.Hierarchy;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

/// <summary>
/// 工種内訳（Access)アクセスＩＯクラス（MySql版）
/// </summary>
namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// The bConnect flag on each public method is handed unchanged to the base class's
    /// ExecuteReader or ExecuteNonQuery, so its meaning is decided there, not in this class.
    /// </summary>
    public class IOConstructionBudgetDetail : MySqlProcess
    {
        #region 宣言
        //ログ出力用
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 列挙：カラム
        /// </summary>
        public enum TableColumn
        {
            /// <summary>
            /// Two rules rest on this enum. Each member's ordinal is the index of its column in the
            /// SELECT built by CreateSelectSQL, and each member's name is written verbatim as a
            /// column name in both INSERT statements. Reordering members, or adding one without
            /// adding it at the same position in the SELECT and in every VALUES list, shifts every
            /// later index and value.
            /// </summary>
            ConstructionCode = 0,       // 工事コード
            GroupCount,                 // 工事組数
            LineCount,                  // 行番号
            ComponentCode,              // 工種区分
            ItemCode,                   // 工種コード
            FirstString,                // 項目1
            SecondString,               // 項目2
            CompanyType,                // 企業区分
            CompanyCode,                // 企業コード
            CompanyName,                // 業者名
            EstimatePrice,              // 見積単価
            NegotiationPrice,           // 協議単価
            OrderDesiredAmount,         // 発注希望額
            ExecutionAmount,            // 実行金額
            AmountConfigRate,           // 金額構成比率
            NegotiateFlg,               // 施主協議データフラグ
            /// <summary>
            /// The two timestamps come back as formatted text from DATE_FORMAT rather than as
            /// native date values, and Reader2Struct parses that text back into DateTime.
            /// </summary>
            EntryDate,                  // 登録日
            UpdateDate,                 // 更新日
        }
        #endregion


        #region コンストラクタ
        public IOConstructionBudgetDetail() : base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region private メソッド
        #region 共通SELECT
        /// <summary>
        /// SELECT文作成 
        /// </summary>
        /// <returns></returns>
        private string CreateSelectSQL()
        {
            // The column order here must match TableColumn exactly: position 0 is ConstructionCode
            // and position 17 is UpdateDate, which is how Reader2Struct reads them.
            var sbSelect = new StringBuilder();

            sbSelect.Append("SELECT");
            sbSelect.Append("  ConstructionCode");
            sbSelect.Append(", GroupCount");
            sbSelect.Append(", LineCount");
            sbSelect.Append(", ComponentCode");
            sbSelect.Append(", ItemCode");
            sbSelect.Append(", FirstString");
            sbSelect.Append(", SecondString");
            sbSelect.Append(", CompanyType");
            sbSelect.Append(", CompanyCode");
            sbSelect.Append(", CompanyName");
            sbSelect.Append(", EstimatePrice");
            sbSelect.Append(", NegotiationPrice");
            sbSelect.Append(", OrderDesiredAmount");
            sbSelect.Append(", ExecutionAmount");
            sbSelect.Append(", AmountConfigRate");
            sbSelect.Append(", NegotiateFlg");
            // The dates are formatted as year/month/day hour:minute:second text so that
            // DateTime.Parse in Reader2Struct can read them back.
            sbSelect.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSelect.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");

            // The statement ends at the table name with no trailing space, so any AddSQLString
            // appended after it must start with a space, as in " Where ConstructionCode = 5" from
            // CreatePrimarykeyString.
            sbSelect.Append(" FROM ConstructionBudgetDetail");

            return sbSelect.ToString();
        }
        #endregion

        /// <summary>
        /// 文字列値をSQL用にエスケープ
        /// </summary>
        /// <param name="value">文字列値</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // A null string becomes empty, so the quotes the caller places around the result
            // produce '' rather than the word null. Non-null text goes through
            // MySqlHelper.EscapeString, so quotes and backslashes inside the value are escaped and
            // stay within the surrounding quotes.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        #endregion

        #region public メソッド
        /// <summary>
        /// 工種内訳検索（リスト取得）
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">検索結果コレクション</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool SelectAction(
            string AddSQLString,
            ref List<ConstructionBudgetDetail> data,
            bool bConnect = true)
        {
            // Results are appended to the list the caller passes, which is never cleared here, so
            // it must already exist. A query that matches no rows still returns true and leaves
            // the list as it was.
            var sbSelect = new StringBuilder();
            var wrkArray = new ArrayList();

            try
            {
                // The query is the fixed column list followed by AddSQLString exactly as given, so
                // AddSQLString supplies any WHERE or ORDER BY together with its own leading space.
                sbSelect.Append(CreateSelectSQL());
                sbSelect.Append(AddSQLString);

                // ExecuteReader fills wrkArray with one object array per row; when it returns
                // false nothing is added to the list.
                if (!ExecuteReader(sbSelect.ToString(), ref wrkArray, bConnect))
                {
                    return false;
                }


                foreach (object[] objwrk in wrkArray)
                {
                    ConstructionBudgetDetail wrkData = new ConstructionBudgetDetail();
                    // Each row array is converted by position according to TableColumn. A parse
                    // error inside Reader2Struct is logged there and not passed back, so the
                    // object is still added, holding the fields that were set before the error.
                    Reader2Struct(objwrk, ref wrkData);
                    data.Add(wrkData);
                }

                return true;
            }
            catch (Exception e)
            {
                // The log line includes the SQL text built so far. The list may already hold rows
                // that were added before the exception.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSelect.ToString());
                return false;
            }
        }
        /// <summary>
        /// 工種内訳検索（単一）
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">検索結果単行</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool SelectAction(
            string AddSQLString,
            ref ConstructionBudgetDetail data,
            bool bConnect = true)
        {
            var sbSelect = new StringBuilder();
            var wrkArray = new ArrayList();

            try
            {
                sbSelect.Append(CreateSelectSQL());
                sbSelect.Append(AddSQLString);

                if (!ExecuteReader(sbSelect.ToString(), ref wrkArray, bConnect))
                {
                    return false;
                }


                // Zero rows also returns false and leaves data untouched, so the return value
                // alone does not tell a missing row from a failed query.
                if (wrkArray.Count == 0)
                {
                    return false;
                }
                // Only the first row is mapped and the loop breaks at once. If AddSQLString
                // matches several rows, the rest are ignored, so the condition should name a full
                // key or sort the wanted row first.
                foreach (object[] objwrk in wrkArray)
                {
                    Reader2Struct(objwrk, ref data);
                    break;
                }

                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSelect.ToString());
                return false;
            }
        }
        /// <summary>
        /// 工種内訳の挿入
        /// </summary>
        /// <param name="work">挿入データ</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool InsertAction(ConstructionBudgetDetail work, bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                bool bFirst = true;

                // The column list is generated from the TableColumn names in declaration order, so
                // the eighteen values below must follow the same order, ConstructionCode first and
                // UpdateDate last.
                sbSql.Append("INSERT INTO ConstructionBudgetDetail");
                sbSql.Append(" (");
                foreach (var val in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }
                    sbSql.Append(val.ToString());
                    bFirst = false;
                }
                sbSql.Append(") VALUES (");
                // Integer and double fields are written unquoted in their default string form.
                // Only the three text fields are wrapped in single quotes after escaping.
                sbSql.AppendFormat("  {0}", work.ConstructionCode);	    //工事コード[Int]
                sbSql.AppendFormat(", {0}", work.GroupCount);	            //工事組数[Int]
                sbSql.AppendFormat(", {0}", work.LineCount);	            //行番号[Int]
                sbSql.AppendFormat(", {0}", work.ComponentCode);	        //工種区分[Int]
                sbSql.AppendFormat(", {0}", work.ItemCode);	                //工種コード[Int]
                sbSql.AppendFormat(",'{0}'", EscapeSql(work.FirstString));	            //項目1[String]
                sbSql.AppendFormat(",'{0}'", EscapeSql(work.SecondString));	        //項目2[String]
                sbSql.AppendFormat(", {0}", work.CompanyType);	            //企業区分[Int]
                sbSql.AppendFormat(", {0}", work.CompanyCode);	            //企業コード[Int]
                sbSql.AppendFormat(",'{0}'", EscapeSql(work.CompanyName));	            //業者名[String]
                sbSql.AppendFormat(", {0}", work.EstimatePrice);	        //見積単価[double]
                sbSql.AppendFormat(", {0}", work.NegotiationPrice);	        //協議単価[double]
                sbSql.AppendFormat(", {0}", work.OrderDesiredAmount);	    //発注希望額[double]
                sbSql.AppendFormat(", {0}", work.ExecutionAmount);	        //実行金額[double]
                sbSql.AppendFormat(", {0}", work.AmountConfigRate);	        //金額構成比率[double]
                sbSql.AppendFormat(", {0}", work.NegotiateFlg);	            //施主協議データフラグ[Int]
                // Dates are sent as text and converted by STR_TO_DATE with a year/month/day
                // hour:minute:second pattern, so the DateTime's string form must read in that
                // order. This stores the caller's EntryDate and UpdateDate as given, unlike
                // UpdateAction, which stamps UpdateDate with the server clock.
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);	//登録日[DateTime]
                sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);	//更新日[DateTime]
                sbSql.Append(")");
                //挿入処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    // A false from ExecuteNonQuery returns false without logging here. Only the
                    // exception path below writes to this class's log.
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }
        }
        /// <summary>
        /// 工種内訳の挿入
        /// </summary>
        /// <param name="data">挿入データのリスト</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool InsertAction(List<ConstructionBudgetDetail> data, bool bConnect = true)
        {
            // All rows go into one multi-row INSERT statement, so the whole list is sent in a
            // single ExecuteNonQuery call rather than one call per item.
            var sbSql = new StringBuilder();
            try
            {
                bool bFirst = true;
                sbSql.Append("INSERT INTO ConstructionBudgetDetail");
                sbSql.Append(" (");
                foreach (var val in Enum.GetValues(typeof(TableColumn)))
                {
                    if (!bFirst)
                    {
                        sbSql.Append(", ");
                    }
                    sbSql.Append(val.ToString());
                    bFirst = false;
                }
                // Row groups follow VALUES and are separated by commas. For example, three items
                // produce " (…), (…), (…)".
                sbSql.Append(") VALUES");
                bool bLineFirst = true;
                foreach (ConstructionBudgetDetail work in data)
                {
                    // bLineFirst stays true only until the first row is written, so only later
                    // rows get a leading comma.
                    if (bLineFirst)
                    {
                        sbSql.Append(" (");
                    }
                    else
                    {
                        sbSql.Append(", (");
                    }
                    // Each row repeats the single-row value order, which must match the
                    // enum-generated column list above.
                    sbSql.AppendFormat("  {0}", work.ConstructionCode);	    //工事コード[Int]
                    sbSql.AppendFormat(", {0}", work.GroupCount);	            //工事組数[Int]
                    sbSql.AppendFormat(", {0}", work.LineCount);	            //行番号[Int]
                    sbSql.AppendFormat(", {0}", work.ComponentCode);	        //工種区分[Int]
                    sbSql.AppendFormat(", {0}", work.ItemCode);	                //工種コード[Int]
                    sbSql.AppendFormat(",'{0}'", EscapeSql(work.FirstString));	            //項目1[String]
                    sbSql.AppendFormat(",'{0}'", EscapeSql(work.SecondString));	            //項目2[String]
                    sbSql.AppendFormat(", {0}", work.CompanyType);	            //企業区分[Int]
                    sbSql.AppendFormat(", {0}", work.CompanyCode);	            //企業コード[Int]
                    sbSql.AppendFormat(",'{0}'", EscapeSql(work.CompanyName));	            //業者名[String]
                    sbSql.AppendFormat(", {0}", work.EstimatePrice);	        //見積単価[double]
                    sbSql.AppendFormat(", {0}", work.NegotiationPrice);	        //協議単価[double]
                    sbSql.AppendFormat(", {0}", work.OrderDesiredAmount);	    //発注希望額[double]
                    sbSql.AppendFormat(", {0}", work.ExecutionAmount);	        //実行金額[double]
                    sbSql.AppendFormat(", {0}", work.AmountConfigRate);	        //金額構成比率[double]
                    sbSql.AppendFormat(", {0}", work.NegotiateFlg);	            //施主協議データフラグ[Int]
                    // The same STR_TO_DATE pattern as the single insert applies, so each item's
                    // dates must format as year/month/day hour:minute:second.
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);	//登録日[DateTime]
                    sbSql.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);	//更新日[DateTime]
                    sbSql.Append(")");
                    bLineFirst = false;
                }
                //挿入処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }
        }
        /// <summary>
        /// 工種内訳の更新
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, ConstructionBudgetDetail data, bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                // Every column except EntryDate is overwritten from data, including the key
                // columns ConstructionCode, GroupCount and LineCount. The object must therefore
                // carry the intended key values even when they do not change.
                sbSql.Append("UPDATE ConstructionBudgetDetail");
                sbSql.Append(" SET");
                sbSql.AppendFormat(" ConstructionCode = {0}", data.ConstructionCode);	//工事コード[Int]
                sbSql.AppendFormat(", GroupCount = {0}", data.GroupCount);	//工事組数[Int]
                sbSql.AppendFormat(", LineCount = {0}", data.LineCount);	//行番号[Int]
                sbSql.AppendFormat(", ComponentCode = {0}", data.ComponentCode);	//工種区分[Int]
                sbSql.AppendFormat(", ItemCode = {0}", data.ItemCode);	//工種コード[Int]
                sbSql.AppendFormat(", FirstString = '{0}'", EscapeSql(data.FirstString));	//項目1[String]
                sbSql.AppendFormat(", SecondString = '{0}'", EscapeSql(data.SecondString));	//項目2[String]
                sbSql.AppendFormat(", CompanyType = {0}", data.CompanyType);	//企業区分[Int]
                sbSql.AppendFormat(", CompanyCode = {0}", data.CompanyCode);	//企業コード[Int]
                sbSql.AppendFormat(", CompanyName = '{0}'", EscapeSql(data.CompanyName));	//業者名[String]
                sbSql.AppendFormat(", EstimatePrice = {0}", data.EstimatePrice);	//見積単価[double]
                sbSql.AppendFormat(", NegotiationPrice = {0}", data.NegotiationPrice);	//協議単価[double]
                sbSql.AppendFormat(", OrderDesiredAmount = {0}", data.OrderDesiredAmount);	//発注希望額[double]
                sbSql.AppendFormat(", ExecutionAmount = {0}", data.ExecutionAmount);	//実行金額[double]
                sbSql.AppendFormat(", AmountConfigRate = {0}", data.AmountConfigRate);	//金額構成比率[double]
                sbSql.AppendFormat(", NegotiateFlg = {0}", data.NegotiateFlg);	//施主協議データフラグ[Int]
                // UpdateDate is taken from the server clock through NOW(), and data.UpdateDate is
                // ignored. EntryDate is never written, so the original registration time is kept.
                sbSql.Append(", UpdateDate = NOW()");	                        //更新日[DateTime]
                // AddSQLString is the only condition. An empty string makes the SET apply to every
                // row in the table; a typical value is CreatePrimarykeyString(code, group, line),
                // which starts with a space.
                sbSql.Append(AddSQLString);

                //更新処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }

        }
        /// <summary>
        /// 工種内訳の削除
        /// </summary>
        /// <param name="AddSQLString">追加SQL文字列</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            var sbSql = new StringBuilder();
            try
            {
                // The condition is joined directly to the table name with no separator, so
                // AddSQLString needs its own leading space. An empty AddSQLString removes every
                // row in the table.
                sbSql.AppendFormat("{0}{1}", "DELETE FROM ConstructionBudgetDetail", AddSQLString);

                //削除処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }

        }
        /// <summary>
        /// 指定フィールドを更新
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="FeildNo">更新フィールドNO</param>
        /// <param name="value">更新フィールドデータ</param>
        /// <param name="bConnect">true：呼び出し側でコネクトする</param>
        /// <returns></returns>
        public bool UpdateFeild(
            Int32 ConstructionCode,
            Int32 FeildNo,
            Object value,
            bool bConnect = true)
        {
            // Sets one column chosen by FeildNo, which is a TableColumn ordinal, and also stamps
            // UpdateDate with the server time.
            var sbSql = new StringBuilder();
            try
            {
                sbSql.Append("UPDATE ConstructionBudgetDetail");
                sbSql.Append(" SET");
                // The boxed value must hold exactly the type its case unboxes: Int32 for code,
                // count and flag columns and double for price, amount and rate columns. For
                // example, a boxed int passed for EstimatePrice throws InvalidCastException, which
                // is caught below and returns false. The text cases call value.ToString(), so any
                // non-null object works there.
                switch (FeildNo)
                {
                    case (int)TableColumn.ConstructionCode:     //工事コード[Int]
                        sbSql.AppendFormat(" ConstructionCode = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.GroupCount:           //工事組数[Int]
                        sbSql.AppendFormat(" GroupCount = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.LineCount:            //行番号[Int]
                        sbSql.AppendFormat(" LineCount = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.ComponentCode:        //工種区分[Int]
                        sbSql.AppendFormat(" ComponentCode = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.ItemCode:             //工種コード[Int]
                        sbSql.AppendFormat(" ItemCode = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.FirstString:          //項目1[String]
                        sbSql.AppendFormat(" FirstString = '{0}'", EscapeSql(value.ToString()));
                        break;
                    case (int)TableColumn.SecondString:         //項目2[String]
                        sbSql.AppendFormat(" SecondString = '{0}'", EscapeSql(value.ToString()));
                        break;
                    case (int)TableColumn.CompanyType:          //企業区分[Int]
                        sbSql.AppendFormat(" CompanyType = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.CompanyCode:          //企業コード[Int]
                        sbSql.AppendFormat(" CompanyCode = {0}", ((Int32)value).ToString());
                        break;
                    case (int)TableColumn.CompanyName:          //業者名[String]
                        sbSql.AppendFormat(" CompanyName = '{0}'", EscapeSql(value.ToString()));
                        break;
                    case (int)TableColumn.EstimatePrice:        //見積単価[double]
                        sbSql.AppendFormat(" EstimatePrice = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.NegotiationPrice:     //協議単価[double]
                        sbSql.AppendFormat(" NegotiationPrice = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.OrderDesiredAmount:   //発注希望額[double]
                        sbSql.AppendFormat(" OrderDesiredAmount = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.ExecutionAmount:      //実行金額[double]
                        sbSql.AppendFormat(" ExecutionAmount = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.AmountConfigRate:     //金額構成比率[double]
                        sbSql.AppendFormat(" AmountConfigRate = {0}", ((double)value).ToString());
                        break;
                    case (int)TableColumn.NegotiateFlg:         //施主協議データフラグ[Int]
                        sbSql.AppendFormat(" NegotiateFlg = {0}", ((Int32)value).ToString());
                        break;
                }
                // UpdateDate is appended after whichever single assignment the switch produced and
                // is always written alongside it.
                sbSql.Append(", UpdateDate = NOW()");               //更新日[DateTime]
                // Only ConstructionCode is passed, so GroupCount and LineCount default to 0 and
                // are left out of the condition. Code 5 gives " Where ConstructionCode = 5", which
                // changes every detail row of that construction to the same value.
                sbSql.Append(CreatePrimarykeyString(ConstructionCode));
                //更新処理
                if (!ExecuteNonQuery(sbSql.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
                return false;
            }

        }
        /// <summary>
        /// 戻り値を構造体に
        /// </summary>
        /// <param name="objwrk">読出しデータ</param>
        /// <param name="wrk">セットデータ</param>
        public void Reader2Struct(object[] objwrk, ref ConstructionBudgetDetail wrk)
        {
            // The row is read by TableColumn ordinal, so this relies on CreateSelectSQL's column
            // order. Integer columns go through int.Parse on the cell's text, so a cell whose text
            // is not an integer throws. Price and rate columns use CommonMotions.cnvDouble
            // instead, and the dates are parsed from the DATE_FORMAT text.
            try
            {
                //工事コード[Int]
                wrk.ConstructionCode = int.Parse(objwrk[(int)TableColumn.ConstructionCode].ToString());
                //工事組数[Int]
                wrk.GroupCount = int.Parse(objwrk[(int)TableColumn.GroupCount].ToString());
                //行番号[Int]
                wrk.LineCount = int.Parse(objwrk[(int)TableColumn.LineCount].ToString());
                //工種区分[Int]
                wrk.ComponentCode = int.Parse(objwrk[(int)TableColumn.ComponentCode].ToString());
                //工種コード[Int]
                wrk.ItemCode = int.Parse(objwrk[(int)TableColumn.ItemCode].ToString());
                //項目1[String]
                wrk.FirstString = (objwrk[(int)TableColumn.FirstString].ToString());
                //項目2[String]
                wrk.SecondString = (objwrk[(int)TableColumn.SecondString].ToString());
                //企業区分[Int]
                wrk.CompanyType = int.Parse(objwrk[(int)TableColumn.CompanyType].ToString());
                //企業コード[Int]
                wrk.CompanyCode = int.Parse(objwrk[(int)TableColumn.CompanyCode].ToString());
                //業者名[String]
                wrk.CompanyName = (objwrk[(int)TableColumn.CompanyName].ToString());
                //見積単価[double]
                wrk.EstimatePrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.EstimatePrice]);
                //協議単価[double]
                wrk.NegotiationPrice = CommonMotions.cnvDouble(objwrk[(int)TableColumn.NegotiationPrice]);
                //発注希望額[double]
                wrk.OrderDesiredAmount = CommonMotions.cnvDouble(objwrk[(int)TableColumn.OrderDesiredAmount]);
                //実行金額[double]
                wrk.ExecutionAmount = CommonMotions.cnvDouble(objwrk[(int)TableColumn.ExecutionAmount]);
                //金額構成比率[double]
                wrk.AmountConfigRate = CommonMotions.cnvDouble(objwrk[(int)TableColumn.AmountConfigRate]);
                //施主協議データフラグ[Int]
                wrk.NegotiateFlg = int.Parse(objwrk[(int)TableColumn.NegotiateFlg].ToString());
                //登録日[DateTime]
                wrk.EntryDate = DateTime.Parse(objwrk[(int)TableColumn.EntryDate].ToString());
                //更新日[DateTime]
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)TableColumn.UpdateDate].ToString());
            }
            catch (MySqlException ex)
            {
                // Errors are logged and not rethrown. Assignment stops at the failing field, so
                // wrk keeps its previous values for that field and all later ones, and the caller
                // receives no signal.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), ex.Message);
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(2), e.Message);
            }
            return;
        }

        /// <summary>
        /// プライマリーキー項目を連結
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="GroupCount">工事組数</param>
        /// <param name="LineCount">行番号</param>
        /// <param name="Alias">テーブルエリアス</param>
        /// <returns></returns>
        public string CreatePrimarykeyString(
            Int32 ConstructionCode,
            Int32 GroupCount = 0,
            Int32 LineCount = 0,
            string Alias = "")
        {
            // The result starts with a space so it can be appended directly after a table name or
            // SET list, as SelectAction, UpdateAction, DeleteAction and UpdateFeild expect.
            var sbSql = new StringBuilder();

            try
            {
                string sAlias = string.Empty;
                // The alias is added with a trailing dot only when it is non-empty. For example,
                // Alias "a" turns the column into "a.ConstructionCode", for use in joined queries.
                if (Alias.Length != 0)
                {
                    sAlias = string.Format("{0}.", Alias);
                }

                sbSql.AppendFormat(" Where {0}ConstructionCode = {1}", sAlias, ConstructionCode);
                // A value of zero means "leave this column out of the condition". For example, (5,
                // 2, 0, "a") gives " Where a.ConstructionCode = 5 And a.GroupCount = 2". A row
                // whose GroupCount or LineCount really is 0 cannot be narrowed to through this
                // method.
                if (GroupCount != 0)
                {
                    sbSql.AppendFormat(" And {0}GroupCount = {1}", sAlias, GroupCount);
                }
                if (LineCount != 0)
                {
                    sbSql.AppendFormat(" And {0}LineCount = {1}", sAlias, LineCount);
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), e.Message, sbSql.ToString());
            }
            // On an exception, whatever text was built before the failure is returned; that text
            // is empty if the failure came before the first append.
            return sbSql.ToString();
        }
        #endregion
    }
}
