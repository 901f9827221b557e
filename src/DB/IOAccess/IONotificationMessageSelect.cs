/*
 * Maps rows of the NotificationMessageSelect table to NotificationMessageSelect objects and back,
 * running SQL through the inherited ExecuteReader and ExecuteNonQuery against the
 * DBCommon.Instance connection string. ColumnCnt fixes one column order, which CreateSelectSQL
 * emits, Reader2Struct indexes by and the inserts list, with hand-typed values in the same order.
 * MessageDate moves as date-only 'yyyy/MM/dd' text and the timestamps as 'yyyy/MM/dd HH:mm:ss':
 * DATE_FORMAT produces them on reads and STR_TO_DATE parses them on writes. Select, update and
 * delete append a caller-supplied condition verbatim, typically from CreatePrimarykeyString, log
 * any exception with the SQL and return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using MySql.Data.MySqlClient;
using log4net;

using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// ﾒｯｾｰｼﾞ宛先ﾏｽﾀ(NotificationMessageSelect) マスタ検索/更新
    /// </summary>
    public class IONotificationMessageSelect : MySqlProcess
    {
        /// <summary>
        /// log4net logger for this class, shared by all catch blocks.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// NotificationMessageSelectテーブル 列挙
        /// </summary>
        public enum ColumnCnt
        {
            /// <summary>
            /// Member order matters: MessageDate is index 0, SeqNo 1, CompanyCode 2, EntryDate 3
            /// and UpdateDate 4 in the SELECT, the INSERT column lists and Reader2Struct. The
            /// hand-typed VALUES must follow this order.
            /// </summary>
            MessageDate,                // メッセージ日付
            SeqNo,                      // Seq
            CompanyCode,                // 会社コード

            EntryDate,                  // 登録日時
            UpdateDate,                 // 修正日時
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IONotificationMessageSelect() : base(DBCommon.Instance.DBConnectString) { }

        #region SELECT文作成
        /// <summary>
        /// SELECT文作成
        /// </summary>
        /// <returns>SELECT文</returns>
        private string CreateSelectSQL()
        {
            // Builds a SELECT over all ColumnCnt members in enum order, without a WHERE, with
            // commas only between columns.
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            
            bool bFirst = true;
            string sColName = string.Empty;

            foreach (ColumnCnt item in Enum.GetValues(typeof(ColumnCnt)))
            {
                sColName = item.ToString();

                if (!bFirst)
                {
                    sbSQL.Append(",");
                }

                // Timestamps are formatted with a time part and MessageDate without one, both
                // matched by member name; SeqNo and CompanyCode pass through unformatted.
                if (sColName.Equals("EntryDate") || 
                    sColName.Equals("UpdateDate"))
                {
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d %H:%i:%s')", sColName);
                }
                else if (sColName.Equals("MessageDate"))
                {
                    sbSQL.AppendFormat(" DATE_FORMAT({0}, '%Y/%m/%d')", sColName);
                }
                else
                {
                    sbSQL.AppendFormat(" {0}", sColName);
                }

                bFirst = false;
            }

            // No trailing space follows the table name, so an appended condition must begin with a
            // space.
            sbSQL.Append(" FROM NotificationMessageSelect");

            return sbSQL.ToString();
        }
        #endregion

        #region List型データの取得
        /// <summary>
        /// 条件 List型データの取得 SELECT処理 AddSQL有
        /// </summary>
        /// <param name="AddSQLString">条件SQL文</param>
        /// <param name="data">リストデータ</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool SelectAction(string AddSQLString, ref List<NotificationMessageSelect> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylstMain = new ArrayList();

            // AddSQLString is concatenated right after the table name; an empty string returns the
            // whole table.
            try
            {
                //SELECT文-条件SQL文
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // SQL実行
                if (!ExecuteReader(sbSQL.ToString(), ref arylstMain, bConnect))
                {
                    return false;
                }

                // Rows are added to the caller's list, which is not cleared. Zero rows still
                // return true.
                foreach (object[] objwrk in arylstMain)
                {
                    NotificationMessageSelect wrk = new NotificationMessageSelect();

                    // Conversion errors are handled inside Reader2Struct, so a row that fails
                    // part-way is still added to the list.
                    Reader2Struct(objwrk, ref wrk);

                    data.Add(wrk);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }       
        }
        #endregion

        #region 1レコード取得
        /// <summary>
        /// 条件 1レコード取得 SELECT処理 AddSQL有
        /// </summary>
        /// <param name="AddSQLString">条件SQL文</param>
        /// <param name="data">1レコード取得構造体</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool SelectAction(string AddSQLString, ref NotificationMessageSelect data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arylstMain = new ArrayList();

            try
            {
                //SELECT文-条件SQL文
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                // SQL実行
                if (!ExecuteReader(sbSQL.ToString(), ref arylstMain, bConnect))
                {
                    return false;
                }

                // 存在チェック
                if (arylstMain.Count == 0)
                {
                    // An empty result returns false, the same as a query failure, and data is not
                    // modified.
                    return false;
                }

                // Only the first row is converted, and any further matches are dropped by the
                // break.
                foreach (object[] objwrk in arylstMain)
                {
                    Reader2Struct(objwrk, ref data);

                    break;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }    
        #endregion

        #region データ登録
        /// <summary>
        /// データ登録(1レコード)
        /// </summary>
        /// <param name="data">登録データ構造体</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool InsertAction(NotificationMessageSelect data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool bFirst = true;

                // The column list comes from ColumnCnt while the values below are written by hand;
                // the two must stay in the same order.
                sbSQL.Append("INSERT INTO NotificationMessageSelect");
                sbSQL.Append(" (");

                foreach (ColumnCnt item in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!bFirst)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    bFirst = false;
                }

                sbSQL.Append(") VALUES (");

                // ToShortDateString uses the current culture's short pattern, which has to read as
                // year/month/day for STR_TO_DATE's '%Y/%m/%d'.
                sbSQL.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", data.MessageDate.ToShortDateString());
                sbSQL.AppendFormat(", {0} ", data.SeqNo);
                sbSQL.AppendFormat(", {0} ", data.CompanyCode);

                // The timestamps are taken from data through DateTime's default ToString, and the
                // culture's general pattern has to fit '%Y/%m/%d %H:%i:%s'.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", data.UpdateDate);

                sbSQL.Append(")");

                // EXEC
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// データ登録(複数レコード)
        /// </summary>
        /// <param name="data">登録データ構造体</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool InsertAction(List<NotificationMessageSelect> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                bool bFirst = true;

                // Builds a single INSERT with one tuple per list item, so the batch is sent in one
                // statement. An empty list leaves nothing after VALUES, which is not valid SQL.
                sbSQL.Append("INSERT INTO NotificationMessageSelect");
                sbSQL.Append(" (");

                foreach (ColumnCnt item in Enum.GetValues(typeof(ColumnCnt)))
                {
                    if (!bFirst)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(item.ToString());
                    bFirst = false;
                }

                sbSQL.Append(") VALUES");

                // bFirstValue writes " (" for the first tuple and ", (" for every later one.
                bool bFirstValue = true;
                foreach (NotificationMessageSelect work in data)
                {
                    if (bFirstValue)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }

                    sbSQL.AppendFormat(" STR_TO_DATE('{0}','%Y/%m/%d')", work.MessageDate.ToShortDateString());
                    sbSQL.AppendFormat(", {0} ", work.SeqNo);
                    sbSQL.AppendFormat(", {0} ", work.CompanyCode);

                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);

                    sbSQL.Append(")");

                    bFirstValue = false;
                }

                // EXEC
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion

        #region データ更新
        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="AddSQLString">条件文字列</param>
        /// <param name="data">更新データ構造体</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns></returns>
        public bool UpdateAction(string AddSQLString, NotificationMessageSelect data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Rewrites MessageDate, SeqNo and CompanyCode, the same columns
                // CreatePrimarykeyString filters on, and stamps UpdateDate with NOW(). EntryDate
                // is left as stored.
                sbSQL.Append("UPDATE NotificationMessageSelect");

                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" MessageDate = STR_TO_DATE('{0}','%Y/%m/%d')", data.MessageDate.ToShortDateString());
                sbSQL.AppendFormat(", SeqNo = {0} ", data.SeqNo);
                sbSQL.AppendFormat(", CompanyCode = {0} ", data.CompanyCode);

                sbSQL.Append(", UpdateDate = NOW()");

                // The condition is appended with no separator; without one the UPDATE reaches
                // every row.
                sbSQL.Append(AddSQLString);

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion

        #region データ削除
        /// <summary>
        /// データ削除
        /// </summary>
        /// <param name="AddSQLString">条件文字列</param>
        /// <param name="bConnect">切断フラグ</param>
        /// <returns>正常:true 異常:false</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // No separator is added before the condition, so it needs a leading space. An
                // empty string removes every row.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM NotificationMessageSelect", AddSQLString);

                // SQL実行
                if (!ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
                return false;
            }
        }
        #endregion

        #region 構造体変換
        /// <summary>
        /// レコードアイテムを構造体に変換 (構造体に列挙型インデックスでアクセス)
        /// </summary>
        /// <param name="objwrk">データテーブル(Object配列)</param>
        /// <param name="wrk">変換後の構造体(ref パラメータ)</param>
        public void Reader2Struct(object[] objwrk, ref NotificationMessageSelect wrk)
        {
            try
            {
                // Reads by ColumnCnt index, matching CreateSelectSQL's order. MessageDate parses
                // from date-only text to a DateTime at midnight.
                wrk.MessageDate = DateTime.Parse(objwrk[(int)ColumnCnt.MessageDate].ToString());       // メッセージ日付
                // int.Parse throws on non-integer text; the catch logs it, and the remaining
                // fields keep their previous values.
                wrk.SeqNo = int.Parse(objwrk[(int)ColumnCnt.SeqNo].ToString());                         // Seq
                wrk.CompanyCode = int.Parse(objwrk[(int)ColumnCnt.CompanyCode].ToString());             // 会社コード


                wrk.EntryDate = DateTime.Parse(objwrk[(int)ColumnCnt.EntryDate].ToString());            // 登録日時
                wrk.UpdateDate = DateTime.Parse(objwrk[(int)ColumnCnt.UpdateDate].ToString());          // 修正日時

           }
            catch (MySqlException ex)
            {
                // Errors are logged and swallowed, so the caller continues with a partly filled
                // struct.
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), ex.Message);
            }
        }
        #endregion

        #region 主キー作成
        /// <summary>
        /// 主キー作成
        /// </summary>
        /// <param name="MessageDate">メッセージ日付</param>
        /// <param name="SeqNo">Seq</param>
        /// <param name="CompanyCode">会社コード</param>
        /// <returns>主キー文字列</returns>
        public string CreatePrimarykeyString(DateTime MessageDate, int SeqNo = 0, int CompanyCode = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                // Compares calendar days via DATE() on both sides, so stored times of day do not
                // matter. The leading space lets the text follow the table name directly.
                sbSQL.AppendFormat(" Where DATE(MessageDate) = DATE('{0}')", MessageDate.ToShortDateString());
                // Each of SeqNo and CompanyCode adds a filter only when above zero. SeqNo 0 with
                // CompanyCode 7 gives " Where DATE(MessageDate) = DATE('<short date>') And
                // CompanyCode = 7", which matches every sequence for that company on that day.
                if (SeqNo > 0)
                {
                    sbSQL.AppendFormat(" And SeqNo = {0}", SeqNo);
                }
                if (CompanyCode > 0)
                {
                    sbSQL.AppendFormat(" And CompanyCode = {0}", CompanyCode);
                }
            }
            catch (Exception ex)
            {
                // On error the partial condition is returned instead of an exception.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(2), ex.Message, sbSQL.ToString());
            }

            return sbSQL.ToString();
        }    
        #endregion
    }
}
