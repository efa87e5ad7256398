/*
 * Gives the waybill details control a concrete base class over CtrlBindable, typed to
 * WaybillViewModel and Waybill entities.
 */
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class CtrlWaybillDetailsBase
		: CtrlBindable<WaybillViewModel, Waybill>
	{
	}
}
