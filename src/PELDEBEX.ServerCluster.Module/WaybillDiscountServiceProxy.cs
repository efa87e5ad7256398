/*
 * Wraps the waybill discount service and an object message service in the generic property object
 * proxy. The proxy implements the same discount service interface, so callers can use it in place
 * of the service itself, and it only passes both dependencies to its base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillDiscountServiceProxy : PELDEBEX.ServerCluster.Object.PropertyObjectServiceProxy<PELDEBEX.ServerCluster.Module.WaybillDiscount, PELDEBEX.ServerCluster.Module.IWaybillDiscountService, PELDEBEX.ServerCluster.Object.IObjectMessageService>, PELDEBEX.ServerCluster.Module.IWaybillDiscountService
    {
        public WaybillDiscountServiceProxy(PELDEBEX.ServerCluster.Module.IWaybillDiscountService waybillDiscountService, PELDEBEX.ServerCluster.Object.IObjectMessageService objectMessageService) : base(waybillDiscountService, objectMessageService)
        {
        }
    }
}
