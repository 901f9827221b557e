/*
 * Provides a MySqlProcess subclass bound to the shared connection string from DBCommon.Instance,
 * so callers can run SQL through the inherited execution methods. It declares no queries of its
 * own, and its NameColumn enum lists the same six columns in the same order as the billing
 * accessor.
 */
using System.Reflection;
using log4net;
using MySql.Data.MySqlClient;
using ProcessManagement.Common;
using ProcessManagement.DataModel;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
	/// <summary>
	/// 入金・請求進捗用ダイレクトSQLアクセスクラス
	/// </summary>
	public class IODirectAccess : MySqlProcess
	{
		/// <summary>ログ出力用</summary>
		private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// カラム列挙型（表示順で定義）
		/// </summary>
		public enum NameColumn
		{
			CompanyCode,			//!< 得意先
			TargetDate,				//!< 作業月度
			SeqNo,					//!< SeqNo
			BillPrice,		        //!< 請求金額
            EntryDate,				//!< 登録日
			UpdateDate,				//!< 更新日
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IODirectAccess()
            : base(DBCommon.Instance.DBConnectString)
        {
		}

	}
}
