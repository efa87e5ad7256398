/*
 * Converts every EMM_RoleTimings start and end value to a local date without a time part. All rows
 * are first read into a list, and then each row is written back with its own UPDATE, one statement
 * per row and without a transaction.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData131 : IUpdateData
    {
        private class RoleTiming
        {
            public Guid Id { get; set; }
            public DateTime StartTime { get; set; }
            public DateTime EndTime { get; set; }
        }

        public void Run(Access access)
        {
            // The full read finishes, and its reader is disposed, before any UPDATE is issued.
            IList<RoleTiming> roleTimings = GetRoleTimings(access);
            SetLocalToRoleTimings(access, roleTimings);
        }

        private IList<RoleTiming> GetRoleTimings(Access access)
        {
            access.Query("SELECT Id, StartTime, EndTime FROM EMM_RoleTimings", null, 30);
            IList<RoleTiming> roleTimings = new List<RoleTiming>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    Guid id = (Guid)reader["Id"];
                    // The direct casts throw if StartTime or EndTime is NULL.
                    DateTime startTime = (DateTime)reader[nameof(RoleTiming.StartTime)];
                    DateTime endTime = (DateTime)reader[nameof(RoleTiming.EndTime)];
                    RoleTiming roleTiming = new RoleTiming()
                    {
                        Id = id,
                        StartTime = startTime,
                        EndTime = endTime
                    };
                    roleTimings.Add(roleTiming);
                }
            }

            return roleTimings;
        }

        private void SetLocalToRoleTimings(Access access, IList<RoleTiming> roleTimings)
        {
            foreach (var item in roleTimings)
            {
                // ToLocalTime treats a value whose Kind is Unspecified as UTC. So a stored 23:30
                // on a server at UTC+2 becomes 01:30 on the next day, and .Date then keeps
                // midnight of that next day. Running this update twice shifts the values again.
                DateTime startDate = item.StartTime.ToLocalTime().Date;
                DateTime endDate = item.EndTime.ToLocalTime().Date;
                Parameters parameters = new Parameters();
                parameters.Add("StartTime", startDate);
                parameters.Add("EndTime", endDate);
                parameters.Add("Id", item.Id);
                // Each row is matched by its Id, so rows that share the same times still get
                // separate updates.
                access.ExecuteCommand("UPDATE EMM_RoleTimings SET StartTime = @StartTime, EndTime = @EndTime WHERE Id = @Id", parameters, 30);
            }
        }
    }
}
