/*
 * Declares the save, load, get, update, delete and paged-listing operations for WaybillLayout
 * objects, with each call keyed by Guid or object.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface IWaybillLayoutService : IObjectService, IService
	{
		WaybillLayout Save(WaybillLayout waybillLayout);

		WaybillLayout Load(Guid id);

		WaybillLayout Get(Guid id);

		WaybillLayout Update(WaybillLayout waybillLayout);

		WaybillLayout Delete(WaybillLayout waybillLayout);

		/// <summary>
		/// As with the delete by object, this returns a WaybillLayout.
		/// </summary>
		WaybillLayout Delete(Guid id);

		ListResponse<WaybillLayout> LoadAll(PageSortFilter pageSortFilter);
	}
}
