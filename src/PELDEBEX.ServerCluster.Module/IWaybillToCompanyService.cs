/*
 * Declares the persistence operations for WaybillToCompany link objects, plus a lookup by company
 * id.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface IWaybillToCompanyService : IObjectService, IService
	{
		WaybillToCompany Save(WaybillToCompany waybillToCompany);

		WaybillToCompany Load(Guid id);

		WaybillToCompany Get(Guid id);

		WaybillToCompany Update(WaybillToCompany waybillToCompany);

		/// <summary>
		/// The Delete overloads return void.
		/// </summary>
		void Delete(WaybillToCompany waybillToCompany);

		void Delete(Guid id);

		ListResponse<WaybillToCompany> LoadAll(PageSortFilter pageSortFilter);

		/// <summary>
		/// Returns a plain IList filtered by company id, not a paged ListResponse like LoadAll, so
		/// no PageSortFilter applies.
		/// </summary>
		IList<WaybillToCompany> LoadAllWithCompanyId(Guid companyId);
	}
}
