/*
 * Supplies the opportunity-specific parts of message handling. It tags messages with the
 * opportunity message type and lists the contacts and companies linked to an opportunity. The
 * permission and sharing-map dependencies pass straight to EntityMessageService.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityMessageService : EntityMessageService<Opportunity, OpportunityListView, OpportunityMessage>, IOpportunityMessageService
    {
        protected override MessageType MessageType
        {
            get
            {
                return MessageType.Opportunity;
            }
        }

        public OpportunityMessageService(IPermissionService permissionService, IPrincipalSharingMapDao principalSharingMapDao) :
            base(permissionService, principalSharingMapDao)
        {
        }

        /// <summary>
        /// Turns linked views into type-and-id pairs, contacts first and then companies, without
        /// removing duplicates. For example, two contacts and one company give three items with the
        /// company last. Both collections must be non-null, and an opportunity with none gives an
        /// empty list.
        /// </summary>
        protected override IList<Object.Entity> GetRelatedEntities(Opportunity entity)
        {
            IList<Object.Entity> entities = new List<Object.Entity>();
            foreach (EntityView contactView in entity.Contacts)
            {
                // Object.Entity is qualified so that it names the type in the Object namespace,
                // not the Entity namespace that is also in scope.
                Object.Entity contact = new Object.Entity(EntityType.Contact, contactView.Id);
                entities.Add(contact);
            }
            foreach (EntityView companyView in entity.Companies)
            {
                Object.Entity company = new Object.Entity(EntityType.Company, companyView.Id);
                entities.Add(company);
            }
            return entities;
        }
    }
}
