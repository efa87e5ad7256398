/*
 * Declares the persistence operations for WaybillToContact link objects, plus a lookup by contact
 * id.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public interface IWaybillToContactService : IObjectService, IService
	{
		WaybillToContact Save(WaybillToContact waybillToContact);

		WaybillToContact Load(Guid id);

		WaybillToContact Get(Guid id);

		WaybillToContact Update(WaybillToContact waybillToContact);

		/// <summary>
		/// The Delete overloads return void.
		/// </summary>
		void Delete(WaybillToContact waybillToContact);

		void Delete(Guid id);

		ListResponse<WaybillToContact> LoadAll(PageSortFilter pageSortFilter);

		/// <summary>
		/// Returns a plain IList filtered by contact id, not a paged ListResponse like LoadAll, so
		/// no PageSortFilter applies.
		/// </summary>
		IList<WaybillToContact> LoadAllWithContactId(Guid contactId);
	}
}
