using PELDEBEX.Client.Language;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	/// <summary>
	/// Hiển thị Waybill.
	/// </summary>
	public class ShowWaybill : ShowEntity<Panel.FrmWaybill, WaybillViewModel>
	{
	}
}
