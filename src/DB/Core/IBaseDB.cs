/*
 * Declares the connect, transaction and close operations that a database access object provides.
 */
namespace ProcessManagement.DB.Core
{
    using ProcessManagement.DB.IOAccess;

    public interface IBaseDB
    {
        bool beginTran();
        bool close();
        bool commit();
        void connect();
        bool rollback();
    }
}
