/*
 * Contract to run lists of SQL statements and read the database version.
 */
namespace PELDEBEX.ServerCluster.Personal
{
    using System.Collections.Generic;

    public interface IDBAccess
    {
        void Run(Database.Access access, IList<string> sqlList, int commandTimeout = 300);
        int GetDatabaseVersion();
    }
}
