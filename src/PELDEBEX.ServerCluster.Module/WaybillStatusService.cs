/*
 * Manages waybill statuses through the generic property-object base, and counts a status as in use
 * when any waybill refers to it.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillStatusService
        : PropertyObjectService<WaybillStatus>, IWaybillStatusService
    {   
        private readonly IWaybillDao m_waybillDao;

        public WaybillStatusService(IWaybillStatusDao waybillStatusDao, IWaybillDao waybillDao)
            : base(waybillStatusDao)
        {
            m_waybillDao = waybillDao;
        }

        public override bool IsUsed(Guid id)
        {
            // Guid.Empty is reported as unused without querying waybills.
            if (id == Guid.Empty)
                return false;

            return m_waybillDao.GetQuery().Any(e => e.Status.Id == id);
        }
    }
}
