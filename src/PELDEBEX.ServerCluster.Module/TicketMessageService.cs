/*
 * Supplies the ticket-specific parts of entity messaging: the message type tag, and the list of
 * entities related to a ticket, built from its contacts and companies. Permission and sharing-map
 * services go straight to the base class.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketMessageService : EntityMessageService<Ticket, TicketListView, TicketMessage>, ITicketMessageService
    {
        protected override MessageType MessageType
        {
            get { return MessageType.TicketMessage; }
        }

        public TicketMessageService(IPermissionService permissionService,
            IPrincipalSharingMapDao principalSharingMapDao)
            : base(permissionService, principalSharingMapDao)
        {
        }

        /// <summary>
        /// Contacts are added first, then companies, each in its collection's own order. A ticket
        /// with neither gets an empty list rather than null.
        /// </summary>
        protected override IList<Object.Entity> GetRelatedEntities(Ticket entity)
        {
            IList<Object.Entity> entities = new List<Object.Entity>();
            foreach (EntityView contact in entity.Contacts)
            {
                Object.Entity e = new Object.Entity(EntityType.Contact, contact.Id);
                entities.Add(e);
            }
            foreach (EntityView company in entity.Companies)
            {
                Object.Entity e = new Object.Entity(EntityType.Company, company.Id);
                entities.Add(e);
            }

            return entities;
        }
    }
}
