/*
 * Non-generic base that fixes CtrlBindable to RosterViewModel and Roster for CtrlRosterDetails.
 */
namespace PELDEBEX.Client.Panel
{
	#region ------------------------------ USING ------------------------------

	using PELDEBEX.Server.Item;
	using PELDEBEX.ServerCluster.Module;

	#endregion

	public class CtrlRosterDetailsBase : CtrlBindable<RosterViewModel, Roster>
	{
	}
}
