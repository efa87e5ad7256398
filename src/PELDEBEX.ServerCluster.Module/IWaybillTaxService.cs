/*
 * Declares the persistence and paged-listing operations for WaybillTax objects, keyed by Guid.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface IWaybillTaxService : IObjectService, IService
	{
		WaybillTax Save(WaybillTax waybillTax);

		WaybillTax Load(Guid id);

		WaybillTax Get(Guid id);

		WaybillTax Update(WaybillTax waybillTax);

		/// <summary>
		/// Unlike the other services here, both Delete overloads return nothing.
		/// </summary>
		void Delete(WaybillTax waybillTax);

		void Delete(Guid id);

		ListResponse<WaybillTax> LoadAll(PageSortFilter pageSortFilter);
	}
}
