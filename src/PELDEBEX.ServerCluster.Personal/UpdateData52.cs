/*
 * Deletes the contents of "Uploaded Files", a path relative to the current working directory, only
 * if that directory exists.
 */
using System.IO;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal;

public class UpdateData52 : IUpdateData
{
    public void Run(Access access)
    {
        if (Directory.Exists(@"Uploaded Files"))
        {
            Disk.DeleteAllFiles(@"Uploaded Files", true);
        }
    }
}
