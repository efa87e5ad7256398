/*
 * Empties the local Print content share if it exists, then runs UpdateConversationNotesWithOffset
 * with the server's current UTC offset in hours.
 */
using System;
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData107 : IUpdateData
    {
        #region IUpdateData Members

        public void Run(PELDEBEX.ServerCluster.Database.Access access)
        {
            // clear all files from the Print directory.
            if (Directory.Exists(@"\\localhost\Content\Print\"))
            {
                Disk.DeleteAllFiles(@"\\localhost\Content\Print\", true);
            }

            var parms = new PELDEBEX.ServerCluster.Database.Parameters();
            // TotalHours is a double, so an offset of +5:30 passes as 5.5; it is the offset at run
            // time, including any daylight saving then in effect.
            parms.Add("@TimezoneOffset", DateTimeOffset.Now.Offset.TotalHours, null);

            access.ExecuteCommand("UpdateConversationNotesWithOffset", parms, 30);
        }
        #endregion
    }
}
