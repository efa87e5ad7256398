/*
 * Removes files under a fixed set of local setting, cache and viewing directories, then normalises
 * destination numbers on events of class type 15. Events are read in one pass into a list. Each
 * number that changes after a handful of characters are stripped is written back with a
 * parameterised UPDATE, while unchanged, empty or NULL numbers are left alone.
 */
using System;
using IO = System.IO;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData115 : IUpdateData
    {        
        public void Run(Access access)
        {
            //Clean out any files for empty webcast images
            if (IO.Directory.Exists(@"LocalPath\Setting\WebcastImage"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\WebcastImage", true);

            // Text is a subfolder of WebcastImage, which was cleaned just before. The Exists check
            // skips this call if that folder is no longer there.
            if (IO.Directory.Exists(@"LocalPath\Setting\WebcastImage\Text"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\WebcastImage\Text", true);

            //Clean recording support files
            if (IO.Directory.Exists(@"LocalPath\Setting\Recording\Support"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\Recording\Support", true);

            if (IO.Directory.Exists(@"LocalPath\Setting\Recording\ExtControl"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\Recording\ExtControl", true);

            if (IO.Directory.Exists(@"LocalPath\Setting\Recording\RestrictedAccess"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\Recording\RestrictedAccess", true);

            if (IO.Directory.Exists(@"LocalPath\Setting\Recording\AutoFile"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\Recording\AutoFile", true);

            if (IO.Directory.Exists(@"LocalPath\Setting\Recording\Whitelist"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\Recording\Whitelist", true);

            if (IO.Directory.Exists(@"LocalPath\Setting\Recording\Blacklist"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\Recording\Blacklist", true);

            //Clean Cache
            if (IO.Directory.Exists(@"LocalPath\\Cache"))
                Disk.DeleteAllFiles(@"LocalPath\\Cache", true);

            if (IO.Directory.Exists(@"LocalPath\Setting\DeleteFile"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\DeleteFile", true);

            //Clean viewing directory
            if (IO.Directory.Exists(@"LocalPath\\Viewing"))
                Disk.DeleteAllFiles(@"LocalPath\\Viewing", true);


            UpdateDestinationNumber(access);
        }


        private class RecordingBase
        {
            public Guid Id { get; set; }
            public string DestinationNumber { get; set; }
        }


        internal void UpdateDestinationNumber(Access access)
        {
            string query = @"
SELECT	a.Id,
		a.destinationNumber
FROM	dbo.Event a WITH (NOLOCK)	
WHERE	a.clsType = 15
";
            // The read uses NOLOCK, so it can return rows from uncommitted transactions. The
            // updates are sent only after the reader is disposed, working from the collected list.
            access.Query(query);

            List<RecordingBase> recordings = new List<RecordingBase>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    // DBNull is mapped to null explicitly because a direct cast to string would
                    // throw. Null and whitespace-only numbers are then skipped by the
                    // IsNullOrWhiteSpace check.
                    RecordingBase ev = new RecordingBase
                    {
                        Id = (Guid)reader["id"],
                        DestinationNumber = reader["destinationNumber"] == DBNull.Value ? null : (string)reader["destinationNumber"]
                    };
                    recordings.Add(ev);
                }
            }
            foreach (var r in recordings)
            {
                if (!String.IsNullOrWhiteSpace(r.DestinationNumber))
                {
                    // Removes every hyphen and every other character listed in these calls, so
                    // 555-0100 becomes 5550100.
                    string newDestinationNumber = r.DestinationNumber
                        .Replace("-", "")
                        .Replace("£", "")
                        .Replace("?", "")
                        .Replace("?", "")
                        .Replace("?", "");
                    // Comparing against the original avoids a write when nothing was removed, so
                    // an already clean 5550100 produces no UPDATE.
                    if (newDestinationNumber != r.DestinationNumber)
                    {
                        Parameters parameters = new Parameters();

                        query = "UPDATE dbo.Event SET destinationNumber=@0 WHERE id=@1";
                        parameters.Add("0", newDestinationNumber);
                        parameters.Add("1", r.Id);
                        access.ExecuteCommand(query,parameters);
                    }
                }
            }
        }

    }
}
