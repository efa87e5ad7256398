/*
 * Deletes an opportunity together with its dependent data. After the base service removes the
 * entity, it removes the extension record keyed by the same id. It then removes every link row in
 * ten relation tables whose OpportunityId matches. Finally it removes the sharing and sharing-map
 * entries stored for this id under the opportunity entity type. Every step filters by the id read
 * from the passed object, so that object must have its Id set.
 */
#region Using Directives

using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Permission;

#endregion

namespace PELDEBEX.ServerCluster.Module
{
    public partial class OpportunityService : EntityService<Opportunity, OpportunityListView, OpportunityIndex>, IOpportunityService
    {

        /// <summary>
        /// Overrides the base deletion so that a single Delete call also cascades to extension,
        /// relation and sharing rows.
        /// </summary>
        public override void Delete(Opportunity obj)
        {
            // The entity is removed first, and everything after this uses only the id, so this
            // order works as long as obj still carries its Id once the base call returns.
            base.Delete(obj);

            // The id is captured once in a local and reused by every query below.
            var id = obj.Id;

            // Extension data is deleted by the opportunity id alone, so the extension record
            // shares the entity's key.
            m_extensionFactory.OpportunityExtensionDao.Delete(id);

            // 删除OpportunityToContact对象
            var deletedRelations0 = m_opportunityToContactDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            // The link ids were materialized with ToList before this loop, so no delete runs while
            // the query is still being enumerated. An opportunity with no links gives an empty
            // list, and the loop does nothing. The other nine relation tables follow the same
            // query-then-delete-by-id pattern.
            foreach (var relation in deletedRelations0)
            {
                m_opportunityToContactDao.Delete(relation);
            }

            // 删除OpportunityToCompany对象
            var deletedRelations1 = m_opportunityToCompanyDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations1)
            {
                m_opportunityToCompanyDao.Delete(relation);
            }

            // 删除OpportunityToProject对象
            var deletedRelations2 = m_opportunityToProjectDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations2)
            {
                m_opportunityToProjectDao.Delete(relation);
            }

            // 删除OpportunityToCalendar对象
            var deletedRelations3 = m_opportunityToCalendarDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations3)
            {
                m_opportunityToCalendarDao.Delete(relation);
            }

            // 删除OpportunityToDocument对象
            var deletedRelations4 = m_opportunityToDocumentDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations4)
            {
                m_opportunityToDocumentDao.Delete(relation);
            }

            // 删除OpportunityToNote对象
            var deletedRelations5 = m_opportunityToNoteDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations5)
            {
                m_opportunityToNoteDao.Delete(relation);
            }

            // 删除OpportunityToTask对象
            var deletedRelations6 = m_opportunityToTaskDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations6)
            {
                m_opportunityToTaskDao.Delete(relation);
            }

            // 删除OpportunityToEmail对象
            var deletedRelations7 = m_opportunityToEmailDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations7)
            {
                m_opportunityToEmailDao.Delete(relation);
            }

            // 删除OpportunityToInvoice对象
            var deletedRelations8 = m_opportunityToInvoiceDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations8)
            {
                m_opportunityToInvoiceDao.Delete(relation);
            }

            // 删除OpportunityToPhone对象
            var deletedRelations9 = m_opportunityToPhoneDao.GetQuery().Where(x => x.OpportunityId == id).Select(x => x.Id).ToList();
            foreach (var relation in deletedRelations9)
            {
                m_opportunityToPhoneDao.Delete(relation);
            }

            // 移除权限
            var objectSharings0 = m_principalObjectSharingDao.GetQuery().Where(x => x.EntityId == obj.Id && x.EntityType == "Module.Opportunity.Opportunity").ToList();
            // Sharing rows match on both EntityId and the entity type string, so rows of other
            // entity types with the same id are kept. These rows are deleted as loaded objects
            // rather than by id.
            foreach (var objectSharing in objectSharings0)
            {
                m_principalObjectSharingDao.Delete(objectSharing);
            }
            // Sharing-map entries use the same id-and-type filter and are removed after the direct
            // sharing rows.
            var objectSharings1 = m_principalSharingMapDao.GetQuery().Where(x => x.EntityId == obj.Id && x.EntityType == "Module.Opportunity.Opportunity").ToList();
            foreach (var objectSharing in objectSharings1)
            {
                m_principalSharingMapDao.Delete(objectSharing);
            }
        }
    }
}
