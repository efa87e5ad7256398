/*
 * Declares the save, load, get, update, delete and paged-listing operations for WaybillTemplate
 * objects, keyed by Guid.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface IWaybillTemplateService : IObjectService, IService
	{
		WaybillTemplate Save(WaybillTemplate waybillTemplate);

		WaybillTemplate Load(Guid id);

		WaybillTemplate Get(Guid id);

		WaybillTemplate Update(WaybillTemplate waybillTemplate);

		WaybillTemplate Delete(WaybillTemplate waybillTemplate);

		/// <summary>
		/// Both Delete overloads hand back a WaybillTemplate, so callers receive an object rather
		/// than void.
		/// </summary>
		WaybillTemplate Delete(Guid id);

		ListResponse<WaybillTemplate> LoadAll(PageSortFilter pageSortFilter);
	}
}
