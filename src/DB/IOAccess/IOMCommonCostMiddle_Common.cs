/*
 * Converts one CommonCostMiddle result row into its model object, finds the highest middle code
 * under a caller's condition, and builds the two-key WHERE text. That WHERE text is used by the
 * select, update, delete and logical delete methods. Reader2Struct relies on the column order of
 * CreateSelectSQL, and the WHERE text starts with a space so it can follow a table name directly.
 */
using System;
using System.Collections;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 【中分類】共通費マスター中分類のデータ操作を行うクラス
    /// 共通処理関連
    /// </summary>
    public partial class IOMCommonCostMiddle
    {
        #region データーリーダー設定

        /// <summary>
        /// 読込データを構造体に設定する
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref CommonCostMiddle wrk)
        {
            // Parse failures are logged and not rethrown, leaving the object partly filled, and
            // the method returns nothing, so the calling SelectAction goes on to add the object.
            try
            {
                wrk.LargeCode = int.Parse(objwrk[0].ToString());
                wrk.MiddleCode = int.Parse(objwrk[1].ToString());
                wrk.DisplayOrder = int.Parse(objwrk[2].ToString());
                wrk.MiddleName = objwrk[3].ToString();
                wrk.CommentText = objwrk[4].ToString();
                // DeleteFlg is read as an integer; LogicalDeleteAction sets it to 1 to mark a row
                // deleted.
                wrk.DeleteFlg = int.Parse(objwrk[5].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[6].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[7].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException myex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(2), myex.Message);
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exc.Message);
            }
        }

        #endregion

        #region 取得文

        /// <summary>
        /// 共通費マスター中分類の最大中コードを取得する
        /// </summary>
        /// <param name="AddSQLString">取得条件</param>
        /// <param name="bConnect">true:Connectを使用する false:Connectを使用しない</param>
        /// <returns>中分類コード最大値</returns>
        public int SelectMaxCommonCostMiddleCount(string AddSQLString, bool bConnect = true)
        {
            StringBuilder sbSQL = new StringBuilder();
            ArrayList arrList = new ArrayList();
            // 0 is returned when the query fails, when an exception occurs and when no row
            // matches, so these cases all look alike to the caller.
            int iMiddleCode = 0;

            try
            {
                //SQLを作成する
                sbSQL.AppendFormat("SELECT IFNULL(MAX(MiddleCode), 0) FROM CommonCostMiddle{0}", AddSQLString);

                //SQLを実行する
                if (!base.ExecuteReader(sbSQL.ToString(), ref arrList, bConnect))
                {
                    return iMiddleCode;
                }

                //取得値を１行ずつ配列に設定する
                foreach (object[] objwrk in arrList)
                {
                    // An empty text value is treated as 0 rather than handed to int.Parse, which
                    // would throw on it.
                    if (objwrk[0].ToString().Equals(""))
                    {
                        iMiddleCode = 0;
                    }
                    else
                    {
                        iMiddleCode = int.Parse(objwrk[0].ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
            }
            return iMiddleCode;
        }
        #endregion

        #region WHERE内条件文作成

        /// <summary>
        /// 主キー項目のWHERE文を作成
        /// </summary>
        /// <param name="LargeCode">大分類コード</param>
        /// <param name="MiddleCode">中分類コード</param>
        public string CreatePrimarykeyString(int LargeCode, int MiddleCode)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //主キー部分のWHERE文を作成

                sbSQL.AppendFormat(" Where LargeCode = {0}", LargeCode);
                // Both keys are always included here, unlike the search-word version where a
                // middle code of 0 drops its condition: (2, 4) gives " Where LargeCode = 2 And
                // MiddleCode = 4".
                sbSQL.AppendFormat(" And MiddleCode = {0}", MiddleCode);
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}：{2}", CommonMotions.GetMethodName(), exc.Message, sbSQL.ToString());
            }
            return sbSQL.ToString();
        }

        #endregion
    }

}
