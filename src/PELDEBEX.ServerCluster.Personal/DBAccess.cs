/*
 * Runs lists of SQL statements through a caller-supplied Access and reads the stored schema
 * version. Each statement is logged and executed on its own. Whether a failure stops the list
 * depends on the flag set at construction. A failed version read is logged and reported as 0.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Reflection;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class DBAccess : IDBAccess
    {
        private static readonly ILogger _logger;
        /// <summary>
        /// False unless the one-argument constructor sets it. When false, a failed statement is
        /// logged and the loop moves on to the next one.
        /// </summary>
        private readonly bool _throw;

        static DBAccess()
        {
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        public DBAccess()
        {
        }

        public DBAccess(bool throwExceptionWhenUpdate)
        {
            _throw = throwExceptionWhenUpdate;
        }

        public void Run(Database.Access access, System.Collections.Generic.IList<string> sqlList, int commandTimeout = 300)
        {
            foreach (var sql in sqlList)
            {
                try
                {
                    _logger.LogInformation("Run sql:{sql}", sql);
                    // Each statement gets a fresh, empty parameter set, so the text must be
                    // complete SQL on its own.
                    access.ExecuteCommand(sql, new Database.Parameters(), commandTimeout);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Failed to run sql:{sql}", sql);
                    if (_throw)
                        throw;
                }
            }
        }

        public int GetDatabaseVersion()
        {
            const string sql = "SELECT VERSION FROM SCHEMAVERSION";
            try
            {
                using (Access access = Access.NewAccess("SCHEMAVERSION"))
                {
                    access.Query(sql);
                    return DataBroker.LoadListOne<int>(access);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to read database version");
                // Any failure, such as a missing table, yields 0. The updater then treats every
                // version from 1 upward as pending.
                return 0;
            }
        }
    }
}
