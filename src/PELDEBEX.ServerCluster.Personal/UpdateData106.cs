/*
 * Deletes the files under the local EmailAttachment content share, but only when that directory
 * exists; the database access passed in is never used.
 */
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData106 : IUpdateData
    {
        #region IUpdateData Members

        public void Run(PELDEBEX.ServerCluster.Database.Access access)
        {
            // clear all files from the EmailAttachment directory.
            if (Directory.Exists(@"\\localhost\Content\EmailAttachment\"))
            {
                Disk.DeleteAllFiles(@"\\localhost\Content\EmailAttachment\", true);
            }
        }
        #endregion
    }
}
