/*
 * Reads and writes rows of the CommonCostLarge table, mapping each result row onto a
 * CommonCostLarge object by column position. Statements are built as text with a caller-supplied
 * tail appended, normally the WHERE clause from CreatePrimarykeyString, which starts with a space.
 * LogicalDeleteAction combines the list SelectAction with UpdateAction to mark a row deleted by
 * setting DeleteFlg to 1 instead of removing it. SelectMaxCommonCostLargeCount reads the highest
 * LargeCode. Errors are caught and logged with the statement text, then returned as false, or as 0
 * for the maximum.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Reflection;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using ProcessManagement.DB.MySql;
using ProcessManagement.DB.Core;

namespace ProcessManagement.DB.IOAccess
{
    public class IOMCommonCostLarge:MySqlProcess
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        

        /// <summary>
        /// Lists the columns in table order. Without explicit values they number 0 to 6, and
        /// InsertAction writes them through Enum.GetValues in that order, which must match the
        /// order of the values in each tuple.
        /// </summary>
        public enum NameColumn
        {
            LargeCode       ,
            DisplayOrder    ,
            LargeName       ,
            CommentText     ,
            DeleteFlg       ,
            EntryDate       ,
            UpdateDate      ,
        }
        
        /// <summary>
        /// インスタンス生成処理
        /// </summary>
        public IOMCommonCostLarge()
            : base(ProcessManagement.DB.Core.DBCommon.Instance.DBConnectString)
        {
        }
       
        /// <summary>
        /// SELECT文生成
        /// </summary>
        /// <returns>SELECT文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder SQL = new StringBuilder();

            // 構造体に格納されたデータをSQL構文に連結していく。
            SQL.Append("SELECT");
            SQL.Append("  LargeCode");
            SQL.Append(", DisplayOrder");
            SQL.Append(", LargeName");
            SQL.Append(", CommentText");
            SQL.Append(", DeleteFlg");
            // Only the two timestamps are formatted; the position of each column here is the index
            // Reader2Struct reads.
            SQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            SQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            SQL.Append(" FROM CommonCostLarge");

            return SQL.ToString();
        }

        /// <summary>
        /// SELECT文実行処理
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">取得データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref List<CommonCostLarge> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList ReadAL = new ArrayList();
            try
            {
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);
                if (!this.ExecuteReader(SQL.ToString(), ref ReadAL, bConnect)) { return false; }
                // Rows are appended to data without clearing it; no rows leaves data unchanged and
                // still returns true.
                foreach (var item in ReadAL)
                {
                    CommonCostLarge wrk = new CommonCostLarge();
                    // A row that fails to parse is still added, because Reader2Struct logs the
                    // error and swallows it.
                    this.Reader2Struct((object[])item, ref wrk);
                    data.Add(wrk);
                }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// SELECT文実行処理
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <param name="data">取得データ</param>
        /// <param name="bConnect">接続状態（true:自動接続/切断,false:手動接続/切断</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool SelectAction(string AddSQLString, ref CommonCostLarge data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList ReadAL = new ArrayList();
            try
            {
                SQL.Append(CreateSelectSQL());
                SQL.Append(AddSQLString);
                if (!this.ExecuteReader(SQL.ToString(), ref ReadAL, bConnect)) { return false; }
                // Finding no row gives false, the same result a failed query gives.
                if (ReadAL.Count == 0) { return false; }
                // The loop breaks after the first row, so only that row fills data.
                foreach (var item in ReadAL)
                {
                    this.Reader2Struct((object[])item, ref data);
                    break;
                }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// INSERT文実行処理
        /// </summary>
        /// <param name="data">挿入データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool InsertAction(List<CommonCostLarge> data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                bool bFirst = true;
                SQL.Append("INSERT INTO CommonCostLarge");
                SQL.Append(" (");
                //カラムリスト挿入
                bFirst = true;
                // Builds "LargeCode, DisplayOrder, LargeName, CommentText, DeleteFlg, EntryDate,
                // UpdateDate" from the enum names.
                foreach (int value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFirst) { SQL.Append(", "); }
                    SQL.Append(((NameColumn)value).ToString());
                    bFirst = false;
                }
                SQL.Append(") VALUES");
                bFirst = true;
                // Every item becomes one tuple of a single multi-row INSERT; an empty list leaves
                // nothing after VALUES.
                foreach (var work in data)
                {
                    if (bFirst) SQL.Append(" (");
                    else        SQL.Append(", (");
                    SQL.AppendFormat("  {0}", work.LargeCode.ToString());
                    SQL.AppendFormat(", {0}", work.DisplayOrder.ToString());
                    // Text columns are escaped and quoted, and null is stored as an empty string.
                    SQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.LargeName ?? string.Empty));
                    SQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.CommentText ?? string.Empty));
                    // DeleteFlg is written as given, so inserted rows can already carry the
                    // deleted mark.
                    SQL.AppendFormat(", {0}", work.DeleteFlg.ToString());
                    // Timestamps use the default DateTime string, which STR_TO_DATE matches only
                    // when the current culture prints year/month/day with slashes, followed by
                    // hours, minutes and seconds.
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    SQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    SQL.Append(")");
                    bFirst = false;
                }
                // 挿入文を実行し大分類情報を挿入する。
                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }


        /// <summary>
        /// UPDATE文実行処理
        /// </summary>
        /// <param name="AddSQLString">更新条件</param>
        /// <param name="data">更新データ</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public bool UpdateAction(String AddSQLString, CommonCostLarge data, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                SQL.Append("UPDATE CommonCostLarge");
                SQL.Append(" SET");
                // Every column except EntryDate is overwritten from data, and UpdateDate takes the
                // server time.
                SQL.AppendFormat(" LargeCode = {0}", data.LargeCode.ToString());
                SQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                SQL.AppendFormat(",LargeName = '{0}'", MySqlHelper.EscapeString(data.LargeName ?? string.Empty));
                SQL.AppendFormat(",CommentText = '{0}'", MySqlHelper.EscapeString(data.CommentText ?? string.Empty));
                SQL.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                SQL.Append(", UpdateDate = NOW()");
                // An empty tail updates every row; LogicalDeleteAction passes the key clause, so
                // only one row changes.
                SQL.Append(AddSQLString);
                // 更新文を実行して大分類情報を更新する。
                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// DELETE文実行処理
        /// </summary>
        /// <param name="AddSQLString">削除条件</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public Boolean DeleteAction(String AddSQLString, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                // 構造体に格納されたデータをSQL構文に連結していく。
                SQL.AppendFormat("{0}{1}", "DELETE FROM CommonCostLarge", AddSQLString);
                if (!this.ExecuteNonQuery(SQL.ToString(), bConnect)) { return false; }
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 論理削除実行処理
        /// </summary>
        /// <param name="ItemCode">項目コード</param>
        /// <returns>true:正常終了,false:異常終了</returns>
        public Boolean LogicalDeleteAction(int ItemCode, bool bConnect = true)
        {
            // The same key clause drives both the read and the update; for example, ItemCode 4
            // gives " Where LargeCode = 4".
            string AddSQLString = CreatePrimarykeyString(ItemCode);
            try
            {
                // データを取得する
                List<CommonCostLarge> data = new List<CommonCostLarge>();
                if (this.SelectAction(AddSQLString, ref data, bConnect))
                {
                    // A missing row counts as success, so logically deleting an absent code
                    // returns true.
                    if (data.Count == 0) return true;
                    // Only DeleteFlg changes in the object; UpdateAction rewrites the other
                    // columns with the values just read and stamps UpdateDate.
                    data[0].DeleteFlg = 1;
                    if (!this.UpdateAction(AddSQLString, data[0], bConnect))
                    {
                        // rollback is called only when the update fails; a failed select returns
                        // false without it.
                        this.rollback();
                        return false;
                    }
                }
                else return false;
                return true;
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, AddSQLString);
                return false;
            }
        }

        /// <summary>
        /// 汎用出庫文字列から構造体へ変換
        /// </summary>
        /// <param name="objwrk">汎用出庫文字列</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref CommonCostLarge wrk)
        {
            try
            {
                // Columns are read by position in the order of CreateSelectSQL. The first value
                // that fails to parse stops assignment; the error is logged and not rethrown, and
                // wrk keeps the fields set before it.
                wrk.LargeCode               = int.Parse(objwrk[0].ToString());
                wrk.DisplayOrder            = int.Parse(objwrk[1].ToString());
                wrk.LargeName               = objwrk[2].ToString();
                wrk.CommentText             = objwrk[3].ToString();
                wrk.DeleteFlg               = int.Parse(objwrk[4].ToString());
                wrk.EntryDate               = DateTime.Parse(objwrk[5].ToString());
                wrk.UpdateDate              = DateTime.Parse(objwrk[6].ToString());
            }
            catch (MySqlException exp)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), exp.Message);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exp.Message);
            }
        }

        /// <summary>
        /// 大分類項目で保有する大分類コードの最大値を取得します。
        /// </summary>
        /// <param name="AddSQLString">追加SQL文</param>
        /// <returns>大分類コード最大値</returns>
        public int SelectMaxCommonCostLargeCount(String AddSQLString, bool bConnect = true)
        {
            StringBuilder SQL = new StringBuilder();
            ArrayList aryData = new ArrayList();
            int Max = 0; // 最大値
            try
            {
                // IFNULL turns the NULL that MAX returns for an empty or fully filtered table into
                // 0. Rows with codes 1, 3 and 7 give 7 whatever their DeleteFlg, unless the
                // appended tail, which must start with a space, excludes them.
                SQL.AppendFormat("SELECT IFNULL(MAX(LargeCode), 0) FROM CommonCostLarge{0}", AddSQLString);
                // A failed read returns the initial 0, the same value an empty table gives.
                if (!this.ExecuteReader(SQL.ToString(), ref aryData, bConnect)) { return Max; }
                // The query yields one row, so the loop runs once; an empty value is read as 0 and
                // anything else goes through int.Parse.
                foreach (object[] datawrk in aryData)
                {
                    if (datawrk[0].ToString().Equals("")) Max = 0;
                    else Max = int.Parse(datawrk[0].ToString());
                }
            }
            catch (Exception exp)
            {
                // A parse failure leaves Max at 0, and that is what is returned after logging.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, SQL.ToString());
            }
            return Max;
        }

        /// <summary>
        /// プライマリキー条件の文字列を生成
        /// </summary>
        /// <param name="CommonCostLargeCode">大分類コード</param>
        public String CreatePrimarykeyString(int CommonCostLargeCode)
        {
            StringBuilder work = new StringBuilder();
            try
            {
                // The leading space lets the condition follow a table name or a SET list directly,
                // as UpdateAction and DeleteAction expect.
                work.AppendFormat(" Where LargeCode = {0}", CommonCostLargeCode);
            }
            catch (Exception exp)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), exp.Message, work.ToString());
            }
            return work.ToString();
        }
    }
}
