/*
 * Provides a MySqlProcess with no table-specific SQL of its own, connected through
 * DBCommon.Instance.DBConnectString, so callers run statements they assemble themselves through
 * the inherited members.
 */
using System.Reflection;
using MySql.Data.MySqlClient;
using log4net;

using ProcessManagement.Common;
using ProcessManagement.DB.Core;
using ProcessManagement.DB.MySql;

namespace ProcessManagement.DB.IOAccess
{
    /// <summary>
    /// フリーSQL
    /// </summary>
    public class IOAllFreeSQL : MySqlProcess
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IOAllFreeSQL() : base(DBCommon.Instance.DBConnectString) { }
    }
}
