/*
 * Declares the WCF service contract for email records: a paged, sorted and filtered list view,
 * plus get, save, update and delete by id or by entity.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	[ServiceContract]
	public interface IEmailService : IEntityService, IObjectService, IService
	{
		/// <summary>
		/// Returns EmailListView rows rather than full Email entities, shaped by the given page,
		/// sort and filter settings.
		/// </summary>
		[OperationContract]
		ListResponse<EmailListView> LoadAllListView(PageSortFilter pageSortFilter);
		
		[OperationContract]
		Email Get(System.Guid id);

		[OperationContract]
		Email Save(Email email);

		[OperationContract]
		Email Update(Email email);
			
		[OperationContract]
		void Delete(System.Guid id);
		
		[OperationContract]
		void Delete(Email email);
		
	}
}
