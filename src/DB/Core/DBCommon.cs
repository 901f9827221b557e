/*
 * Holds the one process-wide database connection string, built from the definition-file connection
 * settings; Initialize must run before DBConnectString is read, since it is empty until then.
 */
using ProcessManagement.Common;
using ProcessManagement.DataModel;

namespace ProcessManagement.DB.Core
{
    /// <summary>
    /// DB共通情報（接続文字列）
    /// </summary>
    public sealed class DBCommon
    {
        /// <summary>
        /// Created eagerly when the class is first used; the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static readonly DBCommon m_Instance = new DBCommon();

        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        public static DBCommon Instance
        {
            get { return m_Instance; }
        }

        private string m_DBConnectString = string.Empty;
        /// <summary>
        /// DB接続文字列
        /// </summary>
        public string DBConnectString
        {
            get { return m_DBConnectString; }
        }

        private DBCommon() { }

        /// <summary>
        /// 定義ファイルの内容からDB接続文字列を作成する
        /// </summary>
        public void Initialize()
        {
            // The settings are read when Initialize is called, so calling it again picks up
            // changed values.
            DefinitionFileRead.DataBaseConnectData db = CommonMotions.DFRModel.DataBaseConnect;
            m_DBConnectString = string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4};CharSet=utf8mb4;SslMode=None;",
                                              db.Server, db.Port, db.DataBase, db.User, db.Password);
        }
    }
}
