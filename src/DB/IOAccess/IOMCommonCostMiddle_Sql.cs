/*
 * Runs the SQL for the CommonCostMiddle table: reads into a list or one object, inserts many rows
 * in one statement, updates, deletes, and marks a row deleted by setting DeleteFlg to 1. Each
 * method builds its statement as text, runs it through the MySqlProcess base's ExecuteReader or
 * ExecuteNonQuery with bConnect, and returns a bool, logging any exception with the SQL built so
 * far. LogicalDeleteAction chains the others: it builds a key condition with
 * CreatePrimarykeyString, reads the row with the list SelectAction, and writes it back through
 * UpdateAction.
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
    /// 【中分類】共通費マスター中分類のデータ操作を行うクラス
    ///  ＳＱＬ処理関連
    /// </summary>
    public partial class IOMCommonCostMiddle
    {
        #region Select文

        /// <summary>
        /// 共通費マスター中分類データ取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data">中分類</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref List<CommonCostMiddle> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrList = new ArrayList();

            try
            {
                // The caller's condition follows the table name unchanged; an empty string reads
                // every row, including those whose DeleteFlg is already 1, since the base SELECT
                // does not filter on it.
                sbSQL.AppendFormat("{0}{1}", CreateSelectSQL(), AddSQLString);

                //SQLを実行する
                if (!base.ExecuteReader(sbSQL.ToString(), ref arrList, bConnect))
                {
                    return false;
                }

                //取得値を１行ずつ配列に設定する
                foreach (object[] objwrk in arrList)
                {
                    // A fresh object per row keeps values from one row out of the next.
                    CommonCostMiddle wrk = new CommonCostMiddle();

                    //構造体にメンバを設定する
                    Reader2Struct(objwrk, ref wrk);
                    // Results are appended to the caller's list, which is not cleared first.
                    data.Add(wrk);
                }
                // No matching rows still returns true, with the list unchanged.
                return true;
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
                return false;
            }
        }

        /// <summary>
        /// 共通費マスター中分類データ取得
        /// </summary>
        /// <param name="AddSQLString"></param>
        /// <param name="data">中分類</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool SelectAction(string AddSQLString, ref CommonCostMiddle data, bool bConnect = true)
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
                    // No matching row is reported as false, like a failed query, with data left as
                    // passed in.
                    return false;
                }

                //取得値を１行ずつ配列に設定する
                foreach (object[] objwrk in arrList)
                {
                    //構造体にメンバを設定する
                    Reader2Struct(objwrk, ref data);
                    // Only the first returned row is copied; the base SELECT has no ORDER BY, so
                    // which row that is among several matches depends on MySQL unless the
                    // condition orders them.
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
        /// 共通費マスター中分類データ登録
        /// </summary>
        /// <param name="data">登録データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool InsertAction(List<CommonCostMiddle> data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //登録SQL
                Boolean bFlg = true;

                sbSQL.Append("INSERT INTO CommonCostMiddle");
                sbSQL.Append(" (");
                // The column list comes from NameColumn's declaration order, and the eight values
                // below must follow that same order.
                foreach (object value in Enum.GetValues(typeof(NameColumn)))
                {
                    if (!bFlg)
                    {
                        sbSQL.Append(", ");
                    }
                    sbSQL.Append(value.ToString());
                    bFlg = false;
                }
                // All rows go into one INSERT; an empty list leaves nothing after VALUES, which
                // MySQL rejects as a syntax error.
                sbSQL.Append(") VALUES");

                // bFlg now marks the first tuple, so only later tuples get a leading comma.
                bFlg = true;

                foreach (CommonCostMiddle work in data)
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
                    sbSQL.AppendFormat(", {0}", work.DisplayOrder.ToString());
                    sbSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.MiddleName ?? string.Empty));
                    // Both text columns are escaped with MySqlHelper.EscapeString inside single
                    // quotes, with null stored as an empty string.
                    sbSQL.AppendFormat(", '{0}'", MySqlHelper.EscapeString(work.CommentText ?? string.Empty));
                    sbSQL.AppendFormat(", {0}", work.DeleteFlg.ToString());
                    // Dates are written with DateTime's default ToString for the current culture,
                    // which STR_TO_DATE reads only if it matches the year/month/day
                    // hour:minute:second pattern.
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
        /// 共通費マスター中分類データ更新
        /// </summary>
        /// <param name="AddSQLString">更新条件</param>
        /// <param name="data">更新データ</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool UpdateAction(string AddSQLString, CommonCostMiddle data, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                sbSQL.Append("UPDATE CommonCostMiddle");
                sbSQL.Append(" SET");
                sbSQL.AppendFormat(" LargeCode = {0}", data.LargeCode.ToString());
                // The key columns are rewritten too, so this statement can move a row to another
                // large or middle code.
                sbSQL.AppendFormat(",MiddleCode = {0}", data.MiddleCode.ToString());
                sbSQL.AppendFormat(",DisplayOrder = {0}", data.DisplayOrder.ToString());
                sbSQL.AppendFormat(",MiddleName = '{0}'", MySqlHelper.EscapeString(data.MiddleName ?? string.Empty));
                sbSQL.AppendFormat(",CommentText = '{0}'", MySqlHelper.EscapeString(data.CommentText ?? string.Empty));
                sbSQL.AppendFormat(",DeleteFlg = {0}", data.DeleteFlg.ToString());
                // UpdateDate is set from the server clock and EntryDate is not touched, so the
                // data object's own dates are ignored.
                sbSQL.Append(", UpdateDate = NOW()");
                // An empty condition applies these values to every row in the table.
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
        /// 共通費マスター中分類データ削除
        /// </summary>
        /// <param name="AddSQLString">削除条件</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool DeleteAction(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            try
            {
                // This removes rows physically, while LogicalDeleteAction keeps them and only sets
                // DeleteFlg; an empty condition deletes every row.
                sbSQL.AppendFormat("{0}{1}", "DELETE FROM CommonCostMiddle", AddSQLString);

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
        /// 共通費マスター中分類データ論理削除
        /// </summary>
        /// <param name="LargeCode">大分類コード</param>
        /// <param name="MiddleCode">中分類コード</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>true:成功,false:失敗</returns>
        public bool LogicalDeleteAction(int LargeCode, int MiddleCode, bool bConnect = true)
        {
            // The key condition is built before the try so the catch block can log it.
            string strWhere = CreatePrimarykeyString(LargeCode, MiddleCode);

            try
            {
                //該当の中分類確認。
                List<CommonCostMiddle> CommonCostLargeInfo = new List<CommonCostMiddle>();
                // If the select fails, the method returns false, so a read error is reported to
                // the caller.
                if (SelectAction(strWhere, ref CommonCostLargeInfo, bConnect))
                {
                    // A key with no row is treated as already done, returning true without any
                    // update.
                    if (CommonCostLargeInfo.Count == 0)
                    {
                        return true;
                    }

                    // Only the flag changes on the fetched object; the other columns are written
                    // back with the values just read, so apart from DeleteFlg and UpdateDate the
                    // row keeps its values.
                    CommonCostLargeInfo[0].DeleteFlg = 1;

                    //削除対象の中分類マスターは削除フラグを「１」に更新
                    if (!UpdateAction(strWhere, CommonCostLargeInfo[0], bConnect))
                    {
                        // When the update fails, the base class rollback() is called before false
                        // is returned.
                        rollback();
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                // Only the WHERE text is logged, since the SQL itself is built inside SelectAction
                // and UpdateAction.
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, strWhere);
                return false;
            }
        }
        #endregion
    }
}
