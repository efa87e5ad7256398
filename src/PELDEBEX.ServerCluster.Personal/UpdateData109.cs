using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// Upgrade step that empties both the email attachment and print shares again.
    /// </summary>
    public class UpdateData109 : IUpdateData
    {
        #region IUpdateData Members

        public void Run(PELDEBEX.ServerCluster.Database.Access access)
        {
            // clear all files from the EmailAttachment directory.
            if (Directory.Exists(@"\\localhost\Content\EmailAttachment\"))
            {
                Disk.DeleteAllFiles(@"\\localhost\Content\EmailAttachment\", true);
            }

            // clear all files from the Print directory.
            if (Directory.Exists(@"\\localhost\Content\Print\"))
            {
                Disk.DeleteAllFiles(@"\\localhost\Content\Print\", true);
            }
        }
        #endregion
    }
}
