/*
 * Fixes the generic editor form to the roster view model and roster entity.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class FrmRosterBase : FrmEditor<RosterViewModel, Roster>
	{
	}
}
