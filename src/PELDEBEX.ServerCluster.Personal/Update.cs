/*
 * Brings the database from its stored schema version up to the factory's target, one version at a
 * time. For each version it runs that version's embedded scripts batch by batch, then the
 * version's code step, then records the version, all on one Access. A separate method runs the
 * index rebuild script the same way.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class Update
    {
        private readonly IDBAccess _dbAccess;
        private readonly IUpdateDataFactory _updateDataFactory;

        public Update(IDBAccess dbAccess, IUpdateDataFactory updateDataFactory)
        {
            _dbAccess = dbAccess;
            _updateDataFactory = updateDataFactory;
        }

        public void Run()
        {
            var sqlVersion = _dbAccess.GetDatabaseVersion();
            var endVersion = _updateDataFactory.TargetDatabaseVersion;
            // Example: a stored 205 and a target of 208 run 206, 207 and 208 in that order. A
            // stored version at or above the target runs nothing.
            for (var i = sqlVersion + 1; i <= endVersion; i++)
            {
                var sqlList = _updateDataFactory.GetSql(i);
                //one sql per file, allow multiple executes in a same file
                using (var access = Access.NewAccess("SCHEMAVERSION"))
                {
                    // Each script is split at GO lines before running, with a 900-second timeout
                    // per batch.
                    foreach (var sql in sqlList)
                    {
                        IList<string> commandList = new SqlParser().GetSql(sql);
                        _dbAccess.Run(access, commandList, 900);
                    }

                    _updateDataFactory.GetUpdateData(i).Run(access);

                    // The version is written after the scripts and the code step. If the DBAccess
                    // was built without throwing, failed batches do not prevent this write.
                    UpdateDatabaseVersion(access, i);
                }
            }
        }

        private static void UpdateDatabaseVersion(Database.Access access, int sqlVersion)
        {
            var sql = "SELECT VERSION FROM SCHEMAVERSION";
            access.Query(sql);
            var oldVersion = DataBroker.LoadListOne<string>(access);

            // Sets the new number and appends "__" plus that number to DETAIL, so version 206 adds
            // "__206".
            sql = "UPDATE SCHEMAVERSION SET " +
                  "VERSION = @Version, DETAIL=DETAIL + '__'+ @VersionText";
            var parameters = new Database.Parameters();
            parameters.Add("@Version", sqlVersion);
            parameters.Add("@VersionText", sqlVersion.ToString());
            access.ExecuteCommand(sql, parameters);
        }

        public void OptimizeDatabase()
        {
            using (var access = Access.NewAccess("SCHEMAVERSION"))
            {
                var commandList = new SqlParser().GetSql(_updateDataFactory.RebuildIndex);
                _dbAccess.Run(access, commandList, 900);
            }
        }
    }
}
