using ProcessManagement.DB.Core;
using ProcessManagement.DataModel;
using ProcessManagement.Common;
using System.Reflection;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// 工事状態のデータ操作を行うクラス
    ///  ＳＱＬ処理関連
    /// </summary>
    public partial class IOPeriodAvoidance : MySql.MySqlProcess
    {
        #region 定数
        /// <summary>ログ出力用</summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// カラム名
        /// </summary>
        public enum NameColumn
        {
            /// <summary>工事コード</summary>
            ConstructionCode,
            /// <summary>状態フラグ</summary>
            ConstructionStatusFlg,
            /// <summary>フィールドNO</summary>
            FieldNo,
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
        public IOPeriodAvoidance()
            :base(DBCommon.Instance.DBConnectString)
        {
        }
        #endregion
    }
}
