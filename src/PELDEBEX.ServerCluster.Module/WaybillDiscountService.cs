/*
 * Manages waybill discounts as property objects through the generic base service, which is built
 * on the injected discount DAO.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillDiscountService : PELDEBEX.ServerCluster.Object.PropertyObjectService<PELDEBEX.ServerCluster.Module.WaybillDiscount>, PELDEBEX.ServerCluster.Module.IWaybillDiscountService
    {
        public WaybillDiscountService(PELDEBEX.ServerCluster.Module.IWaybillDiscountDao waybillDiscountDao) : base(waybillDiscountDao)
        {
        }
        /// <summary>
        /// Returns false for any id, so no discount is ever reported as in use.
        /// </summary>
        public override bool IsUsed(System.Guid id)
        {
            return false;
        }
    }
}
