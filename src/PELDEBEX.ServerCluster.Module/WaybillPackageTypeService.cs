/*
 * Reports a waybill package type as used when any waybill refers to it, layering that check over
 * the generic property-object service.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Linq;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillPackageTypeService : PropertyObjectService<WaybillPackageType>, IWaybillPackageTypeService
    {
        private readonly IWaybillDao waybillDao;

        public WaybillPackageTypeService(IWaybillPackageTypeDao waybillPackageTypeDao, IWaybillDao waybillDao) : base(waybillPackageTypeDao)
        {
            this.waybillDao = waybillDao;
        }

        public override bool IsUsed(Guid id)
        {
            // An empty id is answered false at once, without querying waybills.
            if (id == Guid.Empty)
            {
                return false;
            }
            return waybillDao.GetQuery().Any(o => o.PackageType.Id == id);
        }
    }
}
