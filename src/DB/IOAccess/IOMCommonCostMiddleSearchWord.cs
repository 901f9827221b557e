/*
 * Holds the shared core of the CommonCostMiddleSearchWord table accessor. It has the NameColumn
 * list of its six columns, whose declaration order the insert methods use as the column list, and
 * a constructor passing DBCommon's connection string to the MySqlProcess base. It also has the
 * logger used by the other partial parts, and CreateSelectSQL, the unfiltered SELECT that
 * SelectAction extends with a caller's condition.
 */
using System.Text;
using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System.Reflection;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 【中分類】共通費マスター中分類検索単語データ登録List
    /// </summary>
    public partial class IOMCommonCostMiddleSearchWord : MySql.MySqlProcess
    {
        /// <summary>ログ出力用</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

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
            /// <summary>連番</summary>
            SeqNo,
            /// <summary>検索単語</summary>
            SearchWord,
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
        public IOMCommonCostMiddleSearchWord()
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
            // These six columns map in order to indices 0 to 5 in Reader2Struct, so the two must
            // change together.
            sbSQL.Append("  LargeCode");
            sbSQL.Append(", MiddleCode");
            sbSQL.Append(", SeqNo");
            sbSQL.Append(", SearchWord");
            // Dates are returned as formatted text, not DATETIME values, because Reader2Struct
            // parses every field from its string form.
            sbSQL.Append(", DATE_FORMAT(EntryDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(", DATE_FORMAT(UpdateDate, '%Y/%m/%d %H:%i:%s')");
            sbSQL.Append(" FROM CommonCostMiddleSearchWord");

            return sbSQL.ToString();
        }
        #endregion
    }
}
