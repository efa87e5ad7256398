/*
 * Discount kinds; None is 0, the default for unset values.
 */
namespace PELDEBEX.ServerCluster.Module
{
	public enum WaybillDiscountType
	{
		None,
		Percentage,
		Value,
		Price,
		Quantity
	}
}
