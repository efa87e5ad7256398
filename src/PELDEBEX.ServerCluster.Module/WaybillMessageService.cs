/*
 * Produces waybill messages of the waybill message type through the generic entity message base.
 * It takes the permission service and the principal sharing map DAO and passes both to the base.
 * It also supplies the contact and company that a waybill points to as related entities for that
 * base.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public class WaybillMessageService : PELDEBEX.ServerCluster.Entity.EntityMessageService<PELDEBEX.ServerCluster.Module.Waybill, PELDEBEX.ServerCluster.Module.WaybillListView, PELDEBEX.ServerCluster.Module.WaybillMessage>, PELDEBEX.ServerCluster.Module.IWaybillMessageService
    {
        protected override PELDEBEX.ServerCluster.Core.MessageType MessageType
        {
            get
            {
                return PELDEBEX.ServerCluster.Core.MessageType.Waybill;
            }
        }
        public WaybillMessageService(PELDEBEX.ServerCluster.Permission.IPermissionService permissionService, PELDEBEX.ServerCluster.Permission.IPrincipalSharingMapDao principalSharingMapDao) : base(permissionService, principalSharingMapDao)
        {
        }
        /// <summary>
        /// Builds a fresh list on each call, holding at most two entries in fixed order: the
        /// contact first, then the company. For example, a waybill with a contact id but an empty
        /// company id yields a single Contact entry.
        /// </summary>
        protected override System.Collections.Generic.IList<PELDEBEX.ServerCluster.Object.Entity> GetRelatedEntities(PELDEBEX.ServerCluster.Module.Waybill entity)
        {
            var relatedEntities = new System.Collections.Generic.List<PELDEBEX.ServerCluster.Object.Entity>();
            // An empty Guid means no contact is set, so no entry is added for it.
            if (entity.ContactId != System.Guid.Empty)
            {
                var contactEntity = new PELDEBEX.ServerCluster.Object.Entity(PELDEBEX.ServerCluster.Object.EntityType.Contact, entity.ContactId);
                relatedEntities.Add(contactEntity);
            }
            // The company is checked on its own, apart from the contact, so a waybill can yield
            // just a company entry.
            if (entity.CompanyId != System.Guid.Empty)
            {
                var companyEntity = new PELDEBEX.ServerCluster.Object.Entity(PELDEBEX.ServerCluster.Object.EntityType.Company, entity.CompanyId);
                relatedEntities.Add(companyEntity);
            }
            return relatedEntities;
        }
    }
}
