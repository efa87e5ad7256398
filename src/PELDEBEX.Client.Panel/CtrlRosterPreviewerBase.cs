/*
 * Binds the generic previewer base to roster list views and Roster items, adding nothing further.
 */
using PELDEBEX.Client.Framework.Servers;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel;

public class CtrlRosterPreviewerBase : CtrlBasePreviewer<RosterListView, Roster>
{
	public CtrlRosterPreviewerBase()
	{
	}
}
