/*
 * Roster sharing control built on CtrlSharing over RosterViewModel and Roster, adding only
 * designer setup.
 */
namespace PELDEBEX.Client.Panel
{
	#region ------------------------------ USING ------------------------------

	using PELDEBEX.ServerCluster.Module;

	#endregion

	public partial class CtrlRosterSharing : CtrlSharing<RosterViewModel, Roster>
	{
		public CtrlRosterSharing() {
			InitializeComponent();
		}
	}
}
