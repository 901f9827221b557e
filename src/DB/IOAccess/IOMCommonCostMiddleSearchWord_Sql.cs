/*
 * Runs the SQL for the CommonCostMiddleSearchWord table: reading rows into a list or a single
 * object, inserting one row or many in one statement, updating and deleting. Every method builds
 * its statement as text, passes it with bConnect to the MySqlProcess base's ExecuteReader or
 * ExecuteNonQuery, and reports success as a bool. Any exception is logged with the SQL built so
 * far and turned into false. Conditions arrive as ready-made text, usually from
 * CreatePrimarykeyString, and are appended without change, so they must begin with a space, and an
 * empty one applies the statement to the whole table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using MySql.Data.MySqlClient;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 【中分類】共通費マスター中分類検索単語のデータ操作を行うクラス
    ///  ＳＱＬ処理関連
    /// </summary>
    public partial class IOMCommonCostMiddleSearchWord
    {
        #region Select文

        /// <summary>
        /// 共通費マスター中分類検索単語データ取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data">中分類検索単語</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<CommonCostMiddleSearchWord> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrList = new ArrayList();

            try
            {
                // AddSQLString is appended right after the table name, so " Where LargeCode = 5"
                // yields a filtered read and an empty string reads every row.
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                //SQLを実行する
                if (!base.ExecuteReader(sbSQL.ToString(), ref arrList, bConnect))
                {
                    // On a failed read the list is left as it was before the call.
                    return false;
                }

                //取得値を１行ずつ配列に設定する
                foreach (object[] objwrk in arrList)
                {
                    // A new object per row keeps one row's values from carrying into the next
                    // entry of the list.
                    CommonCostMiddleSearchWord wrk = new CommonCostMiddleSearchWord();

                    //構造体にメンバを設定する
                    Reader2Struct(objwrk, ref wrk);
                    // Rows are appended to whatever the list already holds; it is not cleared
                    // first.
                    data.Add(wrk);
                }
                // A query that matches no rows still counts as success, leaving the list
                // unchanged.
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 共通費マスター中分類検索単語データ取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data">中分類検索単語</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref CommonCostMiddleSearchWord data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrList = new ArrayList();

            try
            {
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                //SQLを実行する
                if (!base.ExecuteReader(sbSQL.ToString(), ref arrList, bConnect))
                {
                    return false;
                }
                else if (arrList.Count == 0)
                {
                    // Unlike the list overload, no matching row returns false, the same as a
                    // failed query, and data keeps its incoming values.
                    return false;
                }

                //取得値を１行ずつ配列に設定する
                foreach (object[] objwrk in arrList)
                {
                    //構造体にメンバを設定する
                    Reader2Struct(objwrk, ref data);
                    // Only the first row is taken even if the condition matches several; with no
                    // ORDER BY in the base SELECT, which of several matching rows comes first is
                    // up to MySQL unless the condition orders them.
                    break;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion

        #region Insert文

        /// <summary>
        /// 共通費マスター中分類検索単語データ登録
        /// </summary>
        /// <param name="work">登録データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool InsertAction(CommonCostMiddleSearchWord work, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //登録SQL
                Boolean bFlg = true;

                sbSQL.Append("INSERT INTO CommonCostMiddleSearchWord");
                sbSQL.Append(" (");
                // The column list follows NameColumn's declaration order, which must match the
                // order of the values appended below; reordering the enum alone would put values
                // into the wrong columns.
                foreach (object value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(value.ToString());
                    bFlg = false;
                }
                sbSQL.Append(") VALUES (");
                sbSQL.AppendFormat("  {0}", work.LargeCode.ToString());
                sbSQL.AppendFormat(", {0}", work.MiddleCode.ToString());
                sbSQL.AppendFormat(", {0}", work.SeqNo.ToString());
                // MySqlHelper.EscapeString escapes quotes and backslashes inside the quoted
                // literal, and a null word is stored as an empty string.
                sbSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.SearchWord ?? string.Empty));
                // The DateTime is written with its default ToString for the current culture;
                // STR_TO_DATE only reads it when that text follows the year/month/day
                // hour:minute:second pattern given here.
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                sbSQL.Append(")");

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 共通費マスター中分類検索単語データ登録
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool InsertAction(List<CommonCostMiddleSearchWord> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //登録SQL
                Boolean bFlg = true;

                sbSQL.Append("INSERT INTO CommonCostMiddleSearchWord");
                sbSQL.Append(" (");
                foreach (object value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(value.ToString());
                    bFlg = false;
                }
                // All rows are sent as one multi-row INSERT; an empty list leaves nothing after
                // VALUES, which MySQL rejects as a syntax error.
                sbSQL.Append(") VALUES");

                // bFlg is reused here to mark the first row tuple, which gets no leading comma.
                bFlg = true;

                // Two items produce "VALUES ( 1, 2, 1, 'a', ...), ( 1, 2, 2, 'b', ...)", with each
                // tuple in NameColumn order.
                foreach (CommonCostMiddleSearchWord work in data)
                {
                    if (bFlg)
                    {
                        sbSQL.Append(" (");
                    }
                    else
                    {
                        sbSQL.Append(", (");
                    }
                    sbSQL.AppendFormat("  {0}", work.LargeCode.ToString());
                    sbSQL.AppendFormat(", {0}", work.MiddleCode.ToString());
                    sbSQL.AppendFormat(", {0}", work.SeqNo.ToString());
                    sbSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.SearchWord ?? string.Empty));
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.EntryDate);
                    sbSQL.AppendFormat(", STR_TO_DATE('{0}','%Y/%m/%d %H:%i:%s')", work.UpdateDate);
                    sbSQL.Append(")");
                    bFlg = false;
                }

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion

        #region Update文

        /// <summary>
        /// 共通費マスター中分類検索単語データ更新
        /// </summary>
        /// <param name="AddSQLString">更新条件</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool UpdateAction(string AddSQLString, CommonCostMiddleSearchWord data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.Append("UPDATE CommonCostMiddleSearchWord");
                sbSQL.Append(" SET");
                // All four data columns, keys included, are overwritten, so changing a word's
                // codes or sequence number goes through this same statement.
                sbSQL.AppendFormat(" LargeCode = {0}", data.LargeCode.ToString());
                sbSQL.AppendFormat(",MiddleCode = {0}", data.MiddleCode.ToString());
                sbSQL.AppendFormat(",SeqNo = {0}", data.SeqNo.ToString());
                sbSQL.AppendFormat(",SearchWord = '{0}'", MySqlHelper.EscapeString(data.SearchWord ?? string.Empty));
                // UpdateDate takes the database server's current time and EntryDate is left
                // untouched, so the data object's own dates are ignored.
                sbSQL.Append(", UpdateDate = NOW()");
                // The condition follows the SET list directly; an empty one sets every row in the
                // table to these values.
                sbSQL.Append(AddSQLString);

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion

        #region Delete文

        /// <summary>
        /// 共通費マスター中分類検索単語データ削除
        /// </summary>
        /// <param name="AddSQLString">削除条件</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                // With an empty condition this deletes every row; CreatePrimarykeyString(5)
                // removes all rows of large code 5 across its middle codes.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM CommonCostMiddleSearchWord", AddSQLString);

                //SQLを実行
                if (!base.ExecuteNonQuery(sbSQL.ToString(), bConnect))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        #endregion
    }
}
