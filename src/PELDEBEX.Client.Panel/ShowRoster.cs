/*
 * Fixes the generic entity display to the roster form and roster view model.
 */
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class ShowRoster : ShowEntity<FrmRoster, RosterViewModel>
	{
	}
}
