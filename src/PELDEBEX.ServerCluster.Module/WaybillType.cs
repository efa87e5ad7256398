/*
 * Waybill kinds; None is 0, the default for unset values.
 */
namespace PELDEBEX.ServerCluster.Module
{
	public enum WaybillType
	{
		None,
		Waybill,
		Estimate
	}
}
