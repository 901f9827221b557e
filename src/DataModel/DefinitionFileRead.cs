/*
 * Carries the settings read from the definition file: a database connection block and an FTP
 * connection block. Each block is a nested class of string and number properties, which the XML
 * serializer fills by element name under the DefinitionFile root.
 */
using System.Xml.Serialization;

namespace ProcessManagement.DataModel
{
    /// <summary>
    /// 定義ファイル（CommonDefine.s_DefinitionFileName）の読込モデル
    /// </summary>
    [XmlRoot("DefinitionFile")]
    public class DefinitionFileRead
    {
        /// <summary>
        /// DB接続定義
        /// </summary>
        public class DataBaseConnectData
        {
            public string Server { get; set; } = string.Empty;
            /// <summary>
            /// If the file has no Port element, the value stays 3306; the other fields fall back to
            /// empty strings.
            /// </summary>
            public int Port { get; set; } = 3306;
            public string DataBase { get; set; } = string.Empty;
            public string User { get; set; } = string.Empty;
            public string Password { get; set; } = string.Empty;
        }

        /// <summary>
        /// FTP接続定義
        /// </summary>
        public class FTPConnectData
        {
            public string FTPServer { get; set; } = string.Empty;
            public string FTPUser { get; set; } = string.Empty;
            public string FTPPassword { get; set; } = string.Empty;
        }

        /// <summary>DB接続定義</summary>
        public DataBaseConnectData DataBaseConnect { get; set; } = new DataBaseConnectData();

        /// <summary>FTP接続定義</summary>
        public FTPConnectData FTPConnect { get; set; } = new FTPConnectData();
    }
}
