/*
 * Converts one CommonCostMiddleSearchWord result row into its model object and builds the WHERE
 * clause by which callers pick rows by large and middle code. Reader2Struct expects the column
 * order produced by CreateSelectSQL, and the WHERE text is meant to be appended directly after the
 * table name in the select, update and delete methods.
 */
using System;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 【中分類】共通費マスター中分類検索単語のデータ操作を行うクラス
    /// 共通処理関連
    /// </summary>
    public partial class IOMCommonCostMiddleSearchWord
    {
        #region データーリーダー設定

        /// <summary>
        /// 読込データを構造体に設定する
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref CommonCostMiddleSearchWord wrk)
        {
            // A value that fails to parse is logged and not rethrown: fields set before it keep
            // their new values, later ones stay as they were, and SelectAction still adds the
            // object.
            try
            {
                wrk.LargeCode = int.Parse(objwrk[0].ToString());
                wrk.MiddleCode = int.Parse(objwrk[1].ToString());
                wrk.SeqNo = int.Parse(objwrk[2].ToString());
                wrk.SearchWord = objwrk[3].ToString();
                wrk.EntryDate = DateTime.Parse(objwrk[4].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[5].ToString());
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

        #region WHERE内条件文作成

        /// <summary>
        /// 条件項目のWHERE文を作成
        /// </summary>
        /// <param name="LargeCode">大分類コード</param>
        /// <param name="MiddleCode">中分類コード（0は条件なし）</param>
        public string CreatePrimarykeyString(int LargeCode, int MiddleCode = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //主キー部分のWHERE文を作成
                sbSQL.AppendFormat(" Where LargeCode = {0}", LargeCode);
                // A middle code of 0 drops that condition: (5) gives " Where LargeCode = 5", while
                // (5, 2) gives " Where LargeCode = 5 And MiddleCode = 2"; the leading space lets
                // the text follow a table name.
                if (MiddleCode != 0)
                {
                    sbSQL.AppendFormat(" And MiddleCode = {0}", MiddleCode);
                }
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
