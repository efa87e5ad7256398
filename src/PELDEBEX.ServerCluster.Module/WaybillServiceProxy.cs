/*
 * Exposes the waybill service, paired with its message service, through the shared entity proxy
 * base, and adds one waybill-specific lookup.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillServiceProxy
        : EntityServiceProxy<Waybill, WaybillListView, IWaybillService, IWaybillMessageService>, IWaybillService
    {
        public WaybillServiceProxy(IWaybillService waybillService,
            IWaybillMessageService waybillMessageService)
            : base(waybillService, waybillMessageService)
        { 
        }
        #region member IWaybillService

        public IList<Object.Entity> LoadAllEntitiesByWaybillId(Guid waybillId)
        {
            // Hands the call straight to m_entityService, inherited from the base, so the result
            // is whatever that service returns for the id.
            return m_entityService.LoadAllEntitiesByWaybillId(waybillId);
        }
        #endregion
    }
}
