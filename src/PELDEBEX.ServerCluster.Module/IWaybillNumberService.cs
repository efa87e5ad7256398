/*
 * Declares the save, load, get, update, delete and paged-listing operations for WaybillNumber
 * objects, with identifiers as Guid values.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface IWaybillNumberService : IObjectService, IService
	{
		WaybillNumber Save(WaybillNumber waybillNumber);

		WaybillNumber Load(Guid id);

		WaybillNumber Get(Guid id);

		WaybillNumber Update(WaybillNumber waybillNumber);

		WaybillNumber Delete(WaybillNumber waybillNumber);

		/// <summary>
		/// Deleting by id returns a WaybillNumber, the same as deleting by object.
		/// </summary>
		WaybillNumber Delete(Guid id);

		ListResponse<WaybillNumber> LoadAll(PageSortFilter pageSortFilter);
	}
}
