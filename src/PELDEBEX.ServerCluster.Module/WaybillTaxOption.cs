/*
 * Tax either per waybill (0, the default) or per product.
 */
namespace PELDEBEX.ServerCluster.Module
{
	public enum WaybillTaxOption
	{
		TaxPerWaybill,
		TaxPerProduct
	}
}
