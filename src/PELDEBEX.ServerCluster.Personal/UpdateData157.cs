/*
 * Empties the FILES and QRCODES folders under Server.Pages.Media, resolved from the current
 * directory, skipping any folder that is absent; access is not used.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData157 : IUpdateData
	{
		public void Run(Access access)
		{
			if (Directory.Exists(@"Server.Pages.Media\FILES"))
			{
				Disk.DeleteAllFiles(@"Server.Pages.Media\FILES", true);
			}

			if (Directory.Exists(@"Server.Pages.Media\QRCODES"))
			{
				Disk.DeleteAllFiles(@"Server.Pages.Media\QRCODES", true);
			}
		}
	}
}
