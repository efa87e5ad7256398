/*
 * Closes CtrlBindable over WaybillViewModel and Waybill for the tracking control.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlWaybillTrackingBase
		: CtrlBindable<WaybillViewModel, Waybill>
	{
	}
}
