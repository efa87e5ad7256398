/*
 * Closes FrmEditor over WaybillViewModel and Waybill for the waybill form.
 */
using DevExpress.XtraEditors;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Panel;

namespace PELDEBEX.Client.Panel
{
	public class FrmWaybillBase
		: FrmEditor<WaybillViewModel, Waybill>
	{
	}
}
