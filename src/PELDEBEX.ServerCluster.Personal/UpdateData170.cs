/*
 * Empties the cached user invoice form folder if it exists; the Access argument is not used.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData170 : IUpdateData
	{
		public void Run( Access access )
		{
			//Delete cached report files

			if ( Directory.Exists( Constant.BaseUserFormInvoice ) )
			{
				Disk.DeleteAllFiles( Constant.BaseUserFormInvoice, true );
			}
		}
	}
}
