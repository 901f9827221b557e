/*
 * Converts one PeriodAvoidance result row into its model object. It also builds the WHERE text by
 * which callers select, update or delete rows by construction code, optionally narrowed by status
 * flag and field number. Reader2Struct expects the five-column order of the SELECT in
 * SelectAction.
 */
using System;
using System.Text;
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工事状態のデータ操作を行うクラス
    /// 共通処理関連
    /// </summary>
    public partial class IOPeriodAvoidance
    {
        #region データーリーダー設定

        /// <summary>
        /// 読込データを構造体に設定する
        /// </summary>
        /// <param name="objwrk">読込データ</param>
        /// <param name="wrk">構造体</param>
        public void Reader2Struct(object[] objwrk, ref PeriodAvoidance wrk)
        {
            // A parse failure is logged and not rethrown; fields set before it keep their values,
            // and SelectAction still adds the object to its list.
            try
            {
                wrk.ConstructionCode = int.Parse(objwrk[0].ToString());
                wrk.ConstructionStatusFlg = int.Parse(objwrk[1].ToString());
                wrk.FieldNo = int.Parse(objwrk[2].ToString());
                wrk.EntryDate = DateTime.Parse(objwrk[3].ToString());
                wrk.UpdateDate = DateTime.Parse(objwrk[4].ToString());
            }
            catch (global::MySql.Data.MySqlClient.MySqlException myex)
            {
                logger.ErrorFormat("ＭｙＳＱＬエラー：{0}：{1}", CommonMotions.GetMethodName(1), myex.Message);
            }
            catch (Exception exc)
            {
                logger.ErrorFormat("システムエラー：{0}：{1}", CommonMotions.GetMethodName(1), exc.Message);
            }
        }

        #endregion

        #region WHERE内条件文作成

        /// <summary>
        /// 主キー項目のWHERE文を作成
        /// </summary>
        /// <param name="ConstructionCode">工事コード</param>
        /// <param name="ConstructionStatusFlg">状態フラグ（0以下は条件なし）</param>
        /// <param name="FieldNo">フィールドNO（0は条件なし）</param>
        public string CreatePrimarykeyString(int ConstructionCode, int ConstructionStatusFlg = 0, int FieldNo = 0)
        {
            StringBuilder sbSQL = new StringBuilder();

            try
            {
                //工事コード
                sbSQL.AppendFormat(" Where ConstructionCode = {0}", ConstructionCode);
                // Only a positive flag adds a condition, so 0 and any negative value mean all
                // statuses: (100, 2) gives " Where ConstructionCode = 100 And
                // ConstructionStatusFlg = 2".
                if (ConstructionStatusFlg > 0)
                {
                    //状態フラグ
                    sbSQL.AppendFormat(" And ConstructionStatusFlg = {0}", ConstructionStatusFlg);
                }
                // Any nonzero field number, negative included, adds a condition: (100, 0, 3) gives
                // " Where ConstructionCode = 100 And FieldNo = 3".
                if (FieldNo != 0)
                {
                    //フィールドNO
                    sbSQL.AppendFormat(" And FieldNo = {0}", FieldNo.ToString());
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
