/*
 * Supplies per-version SQL and update steps, the target database version, and a rebuild-index
 * string.
 */
namespace PELDEBEX.ServerCluster.Personal
{
    using System.Collections.Generic;

    public interface IUpdateDataFactory
    {
        IUpdateData GetUpdateData(int sqlVersion);
        IList<string> GetSql(int sqlVersion);
        int TargetDatabaseVersion { get; }
        string RebuildIndex { get; }
    }
}
