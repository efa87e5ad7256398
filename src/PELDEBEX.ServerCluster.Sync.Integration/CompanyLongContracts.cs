/*
 * Finds a company's id by exact name among one owner's companies that are not removed, through a
 * parameterized query on the given Access.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Database
{
    public static class CompanyOps
    {
        /// <summary>
        /// The id of the user's first live company of that name, or Guid.Empty.
        /// </summary>
        public static Guid LoadCompanyByName(Access access, Guid userId, string companyName)
        {
            var parameters = new Parameters();
            parameters.Add("@name", companyName);
            parameters.Add("@userId", userId);
            // Names are not unique here: when several live companies share the name, ORDER BY
            // CreatedOn with LIMIT 1 picks the oldest.
            access.Query("SELECT Id FROM Company WHERE Name = @name AND OwnerId = @userId AND NOT IsRemoved ORDER BY CreatedOn LIMIT 1", parameters);
            using (var reader = access.Connection.ADOReader)
            {
                return reader != null && reader.Read() ? reader.GetGuid(0) : Guid.Empty;
            }
        }
    }
}
