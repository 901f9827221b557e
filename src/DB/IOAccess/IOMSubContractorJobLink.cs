/*
 * Reads and writes rows of the SubContractorJobLink table, where each row pairs a CompanyCode with
 * a JobCategoryCode and a DisplayOrder. It builds MySQL text and passes it to ExecuteReader or
 * ExecuteNonQuery from MySqlProcess. CreateSelectSQL gives the fixed column list, and callers
 * append their conditions to it. Reader2Struct maps each returned object array to a
 * SubContractorJobLink through the NameColumn ordinals. InsertAction writes a whole list in one
 * multi-row statement, taking its column names from NameColumn in declaration order.
 * CreatePrimarykeyString builds the WHERE text for one company or for one company and category
 * pair, and the bool-returning operations log their errors and return false.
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
    ///  <概　　要> 	外注先工事種別出入力処理クラス</summary>
    ///  <sa></sa>
    ///  <remarks>　<para>Name    ：IOMSubContractorJobLink.cs</para><br />
    ///             <para>Version：1.00.0000 </para><br /></remarks>
    //----------------------------------------------------------------------------
    public class IOMSubContractorJobLink : MySqlProcess
    {
        // ログ
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //カラム定義
        public enum NameColumn
        {
            /// <summary>
            /// The ordinals are column positions: Reader2Struct reads objwrk[0] as CompanyCode
            /// through objwrk[4] as UpdateDate. InsertAction lists the names in the same order, so
            /// any change here must be mirrored in CreateSelectSQL, the VALUES tuple and
            /// Reader2Struct.
            /// </summary>
            CompanyCode,              //外注先コード
            JobCategoryCode,          //工事種別コード
            DisplayOrder,             //表示順
            EntryDate,                //登録日時
            UpdateDate                //更新日時
        } ;

        //============================================================================
        ///  <メソッド名>
        ///       IOMSubContractorJobLink</summary>
        ///  <概　　要>
        ///       コンストラクタクラス</summary>
        ///  <引　　数>
        ///  <sa></sa>
        //============================================================================
        public IOMSubContractorJobLink()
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

            // The column order must match NameColumn, because rows are read by position. The two
            // timestamps come back as slash-separated date-time text that DateTime.Parse reads.
            sb.Append("SELECT");
            sb.Append("  CompanyCode");               //外注先コード
            sb.Append(", JobCategoryCode");
            sb.Append(", DisplayOrder");
            sb.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sb.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            // There is no WHERE and no trailing space, so AddSQLString must start with its own
            // separator.
            sb.Append(" FROM SubContractorJobLink");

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
        public bool SelectAction(string AddSQLString, ref List<SubContractorJobLink> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();     // SQL発行文字列編集領域
            ArrayList result = new ArrayList();     // 検索結果

            try
            {
                // ＳＱＬＳＥＬＥＣＴ文編集

                sb.Append(CreateSelectSQL());           // 基本文の作成
                // AddSQLString is appended verbatim. An empty string returns every link, while
                // CreatePrimarykeyString(7) limits the result to company 7.
                sb.Append(AddSQLString);                // 条件の付与

                // 実行

                if (!ExecuteReader(sb.ToString(), ref result, bConnect))
                {
                    return false;
                }

                // 取得結果をクラス変数にセット

                foreach (object[] objwrk in result)
                {
                    SubContractorJobLink wrkrec = new SubContractorJobLink();

                    Reader2Struct(objwrk, ref wrkrec);

                    // Records are appended to data without clearing it. data must be non-null when
                    // rows are returned; otherwise the exception is caught below and the method
                    // returns false.
                    data.Add(wrkrec);
                }

                return (true);
            }
            catch (Exception ex)
            {
                // The log entry includes the SQL text. Rows added before the failure stay in data.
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
        public bool SelectAction(string AddSQLString, ref SubContractorJobLink data, bool bConnect = true)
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

                // An empty result returns false, which callers can read as "not found".
                if (result.Count == 0)
                {
                    return false;
                }

                // 取得結果をクラス変数にセット

                foreach (object[] objwrk in result)
                {
                    // The fields of the caller's data are overwritten from the first row only.
                    Reader2Struct(objwrk, ref data);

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
        ///       data: 登録データ
        ///  <戻 り 値> true: 正常終了
        ///             false: 異常終了
        ///  <sa></sa>
        //============================================================================
        public bool InsertAction(List<SubContractorJobLink> data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();   // SQL発行文字列編集領域
            try
            {
                bool start = true;
                sb.Append("INSERT INTO SubContractorJobLink");

                sb.Append(" (");
                // Enum.GetValues yields the members in declaration order, so the list reads
                // "CompanyCode, JobCategoryCode, DisplayOrder, EntryDate, UpdateDate".
                foreach (NameColumn column in Enum.GetValues(typeof(NameColumn)))
                {
                    if (start == false)
                        sb.Append(", ");

                    sb.Append(column.ToString());

                    start = false;
                }
                sb.Append(") VALUES");

                bool first = true;
                foreach (SubContractorJobLink work in data)
                {
                    // first separates the tuples. For example, two links give "VALUES ( 7, 3, 1,
                    // ...), ( 7, 4, 2, ...)".
                    if (first == true)
                    {
                        sb.Append(" (");
                    }
                    else
                    {
                        sb.Append(", (");
                    }
                    sb.AppendFormat("  {0}", work.CompanyCode.ToString());          //外注先コード
                    sb.AppendFormat(", {0}", work.JobCategoryCode.ToString());          //工事種別コード
                    sb.AppendFormat(", {0}", work.DisplayOrder.ToString());          //表示順
                    // Both timestamps come from the record through the default DateTime ToString
                    // and are parsed with the date-and-time pattern.
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sb.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);   
                    sb.Append(")");
                    first = false;
                }

                // The whole list is sent as one statement, so a failing tuple fails all of them.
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
        public bool UpdateAction(string AddSQLString, SubContractorJobLink data, bool bConnect = true)
        {
            StringBuilder sb = new StringBuilder();  // SQL発行文字列編集領域
            try
            {
                sb.Append("UPDATE SubContractorJobLink");            //外注先工事種別テーブル更新
                sb.Append(" SET");
                // CompanyCode and JobCategoryCode are rewritten too, so the key of the selected
                // link can change. EntryDate is left untouched, and UpdateDate comes from NOW().
                sb.AppendFormat(" CompanyCode = {0}", data.CompanyCode.ToString());             //外注先コード
                sb.AppendFormat(",JobCategoryCode = {0}", data.JobCategoryCode.ToString());             //工事種別コード
                sb.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());             //表示順
                sb.Append(", UpdateDate = NOW()");                                        //更新日時
                // AddSQLString is the WHERE clause. CreatePrimarykeyString(7, 3) targets one link,
                // CreatePrimarykeyString(7) targets every link of company 7, and an empty string
                // targets every row.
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
                // With CreatePrimarykeyString(7) this removes every link of company 7, and with
                // (7, 3) only that one pair.
                sb.AppendFormat("{0}{1}", "DELETE FROM SubContractorJobLink", AddSQLString);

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
        ///       Reader2Struct</summary>
        ///  <概　　要>
        ///       Listデータのリコードを構造体として取り出します</summary>
        ///  <引　　数>
        ///       objwrk: 対象データ
        ///       wrk:    取得された構造体
        ///  <sa></sa>
        //============================================================================
        public void Reader2Struct(object[] objwrk, ref SubContractorJobLink wrk)
        {
            try
            {
                // int.Parse needs numeric text, and DateTime.Parse reads the text formatted by
                // CreateSelectSQL.
                wrk.CompanyCode = int.Parse(objwrk[(int)NameColumn.CompanyCode].ToString());                    //外注先コード
                wrk.JobCategoryCode = int.Parse(objwrk[(int)NameColumn.JobCategoryCode].ToString());                    //工事種別コード
                wrk.DisplayOrder = int.Parse(objwrk[(int)NameColumn.DisplayOrder].ToString());                    //表示順
                wrk.EntryDate = DateTime.Parse(objwrk[((int)NameColumn.EntryDate)].ToString());  //登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[((int)NameColumn.UpdateDate)].ToString());  //更新日時
            }

            catch (global::MySql.Data.MySqlClient.MySqlException ex)
            {
                // Unlike the ledger class, both handlers here swallow the exception. A failing row
                // leaves wrk partly filled, and SelectAction still adds it and returns true.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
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
        public string CreatePrimarykeyString(int CompanyCode, int JobCategoryCode = 0)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendFormat(" Where CompanyCode = {0}", CompanyCode);       //外注先コード
                // A JobCategoryCode of 0, the default, is treated as not given. (7) gives " Where
                // CompanyCode = 7", and (7, 3) adds " And JobCategoryCode = 3".
                if (JobCategoryCode != 0)
                {
                    sb.AppendFormat(" And JobCategoryCode = {0}", JobCategoryCode);       //外注先工事種別コード
                }
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), ex.Message, sb.ToString());
            }
            return (sb.ToString());
        }
    }
}
