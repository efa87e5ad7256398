/*
 * A WCF service contract for Waybill entities that inherits the generic entity and object
 * operations, with WaybillListView as the list type.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	[ServiceContract]
	public interface IWaybillService : IEntityService<Waybill, WaybillListView>, IEntityService<Waybill>, IObjectService<Waybill>, IObjectService<Waybill, Guid>, IObjectService, IService, IEntityService
	{
		/// <summary>
		/// This operation adds a lookup of the related Object.Entity items for one waybill id.
		/// </summary>
		[OperationContract]
		IList<Object.Entity> LoadAllEntitiesByWaybillId(Guid waybillId);
	}
}
