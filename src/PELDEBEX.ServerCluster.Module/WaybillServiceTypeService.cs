/*
 * Manages waybill service types through the generic property-object base, and counts a type as in
 * use when any waybill refers to it.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillServiceTypeService
        : PropertyObjectService<WaybillServiceType>, IWaybillServiceTypeService
    {   
        private readonly IWaybillDao m_waybillDao;

        public WaybillServiceTypeService(IWaybillServiceTypeDao waybillServiceTypeDao, IWaybillDao waybillDao)
            : base(waybillServiceTypeDao)
        {
            m_waybillDao = waybillDao;
        }

        public override bool IsUsed(Guid id)
        {
            // Guid.Empty is reported as unused without querying waybills.
            if (id == Guid.Empty)
                return false;

            // Becomes true as soon as any waybill's ServiceType has this id.
            return m_waybillDao.GetQuery().Any(e => e.ServiceType.Id == id);
        }
    }
}
