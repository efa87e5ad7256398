/*
 * Sets every customer preference to the server's local time zone id, then truncates the start of
 * each event whose class type is not 7 to its date. Events are read into a dictionary first and
 * then updated one at a time by id.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;


namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData120 : IUpdateData
    {        
        public void Run(Access access)
        {
            UpdateTimezoneId(access);
            UpdateEvents(access);
        }

        private void UpdateTimezoneId(Access access)
        {
            string timezoneId = TimeZoneInfo.Local.Id;

            Parameters parameters = new Parameters();
            parameters.Add("0", timezoneId);
            // The UPDATE has no WHERE clause, so every CustomerPreference row receives the Id of
            // the time zone the process runs under.
            access.ExecuteCommand("UPDATE dbo.CustomerPreference SET timezoneId=@0;", parameters);
        }

        private void UpdateEvents(Access access)
        {
            string query = $@"
SELECT	a.Id,
		a.start
FROM	dbo.Event a
WHERE	a.clsType != 7;
";
            access.Query(query);

            // A NULL start throws at the DateTime cast, and Add throws on a duplicate id.
            Dictionary<Guid, DateTime> data = new Dictionary<Guid, DateTime>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    Guid id = (Guid)reader["id"];
                    DateTime start = (DateTime)reader["start"];
                    data.Add(id, start);
                }
            }
            
            foreach (var pair in data)
            {
                // The key comes from the same dictionary, so the lookup always succeeds and yields
                // pair.Value.
                data.TryGetValue(pair.Key, out DateTime newStart);
                Parameters parameters = new Parameters();
                // Date keeps the day and zeroes the time, so a start at 14:35 becomes midnight of
                // that same day.
                parameters.Add("0", newStart.Date);
                parameters.Add("1", pair.Key);
                access.ExecuteCommand("UPDATE dbo.Event SET start=@0 WHERE id=@1;", parameters);
            }
        }
    }
}
