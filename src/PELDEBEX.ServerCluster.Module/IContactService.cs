/*
 * Declares the WCF contract for remote contact operations: single contacts are read, saved,
 * updated or deleted by id or by object, and collections come back either paged through a
 * PageSortFilter or as plain lists.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using System.Collections;

namespace PELDEBEX.ServerCluster.Module
{
	[ServiceContract]
	public interface IContactService : IEntityService, IObjectService, IService
	{
		[OperationContract]
		ListResponse<ContactListView> LoadAllListView(PageSortFilter pageSortFilter);

		[OperationContract]
		Contact Get(Guid id);

		[OperationContract]
		Contact Save(Contact contact);

		[OperationContract]
		Contact Update(Contact contact);

		[OperationContract]
		void Delete(Guid id);

		[OperationContract]
		void Delete(Contact contact);

		[OperationContract]
		ListResponse<Contact> LoadAll(PageSortFilter pageSortFilter);

		[OperationContract]
		IList<Contact> LoadAllByIds(IList<Guid> ids);

		[OperationContract]
		IList<PortfolioContact> LoadAllPortfolioContacts(Guid categoryId);
		/// <summary>
		/// Returns lighter ContactListView rows rather than full Contact objects for the given user
		/// id, and the flag decides whether shared contacts are included.
		/// </summary>
		[OperationContract]
		IList<ContactListView> LoadAllContactsByBirthday(Guid userId, bool isIncludeShared);
    }
}
