using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// The index flag (IndexUpdate) of the items that the full-text index reads through the raw database access.
    /// </summary>
    public static class IndexUpdateOps
    {
        /// <summary>
        /// The ids of the table's items whose flag is the given method.
        /// </summary>
        public static IList<Guid> Ids(Access access, string table, DBIndexUpdateMethod method)
        {
            var parameters = new Parameters();
            parameters.Add("@IndexUpdate", (int)method);
            return Ids(access, "SELECT Id FROM " + table + " WHERE IndexUpdate = @IndexUpdate", parameters);
        }

        /// <summary>
        /// Marks the item as indexed.
        /// </summary>
        public static void Ready(Access access, string table, Guid id)
        {
            var parameters = new Parameters();
            parameters.Add("@IndexUpdate", (int)DBIndexUpdateMethod.Ready);
            parameters.Add("@Id", id);
            access.Update("UPDATE " + table + " SET IndexUpdate = @IndexUpdate WHERE Id = @Id", parameters);
        }

        /// <summary>
        /// The first column of each row that the query reads, as ids.
        /// </summary>
        public static IList<Guid> Ids(Access access, string sql, Parameters parameters)
        {
            var ids = new List<Guid>();
            access.Query(sql, parameters);
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                    ids.Add(reader.GetGuid(0));
            }
            return ids;
        }
    }
}
