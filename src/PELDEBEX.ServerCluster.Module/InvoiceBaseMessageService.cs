/*
 * Adapts a generic entity message service to invoices by supplying the push message type and the
 * entities linked to an invoice. The constructor only forwards the permission and sharing-map
 * services to the base class.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
	using Entity = PELDEBEX.ServerCluster.Object.Entity;

	public class InvoiceBaseMessageService : EntityMessageService<InvoiceBase, InvoiceBaseListView, InvoiceBaseMessage>, IInvoiceBaseMessageService
    {
		protected override MessageType MessageType
		{
			get
			{
				return MessageType.InvoiceBasePushMessage;
			}
		}

		public InvoiceBaseMessageService(IPermissionService permissionService, IPrincipalSharingMapDao principalSharingMapDao)
			: base(permissionService, principalSharingMapDao)
		{
		}

		/// <summary>
		/// Adds the contact and company ids that are not Guid.Empty. An invoice with neither yields
		/// an empty list, and one with both yields the contact then the company.
		/// </summary>
		protected override IList<Entity> GetRelatedEntities(InvoiceBase entity)
		{
			IList<Entity> entities = new List<Entity>();
            
            if (entity.ContactId != Guid.Empty)
			{
				Entity contact = new Entity(EntityType.Contact, entity.ContactId);
				entities.Add(contact);
			}

			if (entity.CompanyId != Guid.Empty)
			{
				Entity company = new Entity(EntityType.Company, entity.CompanyId);
				entities.Add(company);
			}
			return entities;
		}
	}
}
