/*
 * Holds the shared core of the CommonCostMiddle table accessor. It has the NameColumn list of the
 * table's eight columns and a constructor that hands DBCommon's connection string to the
 * MySqlProcess base. It also has the logger used by the other partial parts, and CreateSelectSQL,
 * which the select methods put in front of a caller-supplied condition. The SELECT has no WHERE,
 * ORDER BY or LIMIT of its own, so every filter and ordering comes from the text appended after
 * it.
 */
using System.Text;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System.Reflection;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 【中分類】共通費マスター中分類のデータ操作を行うクラス
    /// </summary>
    public partial class IOMCommonCostMiddle : MySql.MySqlProcess
    {
        #region 定数
        /// <summary>
        /// カラム名
        /// </summary>
        public enum NameColumn
        {
            /// <summary>大分類コード</summary>
            LargeCode,
            /// <summary>中分類コード</summary>
            MiddleCode,
            /// <summary>表示順</summary>
            DisplayOrder,
            /// <summary>中分類名</summary>
            MiddleName,
            /// <summary>コメント</summary>
            CommentText,
            /// <summary>削除フラグ</summary>
            DeleteFlg,
            /// <summary>登録日付</summary>
            EntryDate,
            /// <summary>更新日付</summary>
            UpdateDate
        }
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOMCommonCostMiddle()
            :base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion

        #region SQL文を作成
        /// <summary>
        /// クエリ用SQL文を作成
        /// </summary>
        /// <returns>作成したSQL文</returns>
        private string CreateSelectSQL()
        {
            StringBuilder sbSQL = new StringBuilder();

            sbSQL.Append("SELECT");
            // The column order here fixes the array indices Reader2Struct reads, 0 for LargeCode
            // through 7 for UpdateDate, so adding or moving a column means changing both places.
            sbSQL.Append("  LargeCode");
            sbSQL.Append(", MiddleCode");
            sbSQL.Append(", DisplayOrder");
            sbSQL.Append(", MiddleName");
            sbSQL.Append(", CommentText");
            sbSQL.Append(", DeleteFlg");
            // Both dates come back as text in year/month/day hour:minute:second form, which
            // Reader2Struct turns back into DateTime with DateTime.Parse.
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(" FROM CommonCostMiddle");

            return sbSQL.ToString();
        }
        #endregion

        #region 定数
        /// <summary>ログ出力用</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
