/*
 * Finds and deletes opportunities, and maps them to the contacts, companies and projects they are
 * linked to, through the opportunity-to-contact, -to-company and -to-project link DAOs and the
 * entity-relation DAO. LoadAllListView turns an entity into a query of opportunity ids chosen by
 * the entity's type, and hands it to a paging overload of LoadAllListView. LoadAllRelatedEntities
 * goes the other way, from one opportunity to typed entity references. The list delete sends each
 * item through the single-id Delete, which loads the opportunity before deleting it.
 */
using Spring.Transaction.Interceptor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class OpportunityService : EntityService<Opportunity, OpportunityListView, OpportunityIndex>, IOpportunityService
    {
        /// <summary>
        /// Loads the opportunity first so that the delete overload taking the loaded item does the
        /// work.
        /// </summary>
        public override void Delete(Guid id)
        {
            var item = Get(id);
            Delete(item);
        }

        /// <summary>
        /// Delete opportunities by list
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<OpportunityListView> opportunityListViews)
        {
            if (opportunityListViews == null)
                throw new ArgumentNullException(nameof(opportunityListViews), "The list of opportunities must not be null.");

            // All deletes share the one RepeatableRead transaction declared on this method; a null
            // element throws NullReferenceException when its Id is read.
            foreach (var o in opportunityListViews)
                Delete(o.Id);
        }

        /// <summary>
        /// Load all opportunity 
        /// </summary>
        /// <param name="entity">entity object</param>
        /// <param name="deepView">view deep or not</param>
        /// <param name="pageSortFilter">page view</param>
        /// <returns>list of opportunities view</returns>
        [Transaction(ReadOnly = true)]
        public ListResponse<OpportunityListView> LoadAllListView(PELDEBEX.ServerCluster.Object.Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            if (pageSortFilter == null)
                throw new ArgumentNullException(nameof(pageSortFilter));

            // select all entities has relation with current entity
            switch (entity.EntityType)
            {
                // Only the company case uses deepView; the contact and project cases ignore it.
                case EntityType.Company:
                    return LoadAllOpportunitiesByCompanyId(entity.Id, deepView, pageSortFilter);
                case EntityType.Contact:
                    return LoadAllOpportunitiesByContactId(entity.Id, pageSortFilter);
                case EntityType.Project:
                    return LoadAllOpportunitiesByProjectId(entity.Id, pageSortFilter);
                // Any entity type other than Company, Contact or Project is rejected here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private ListResponse<OpportunityListView> LoadAllOpportunitiesByProjectId(Guid projectId,
            PageSortFilter pageSortFilter)
        {
            var opportunityIds = m_opportunityToProjectDao.GetQuery().Where(o => o.ProjectId == projectId).Select(o => o.OpportunityId);
            return LoadAllListView(pageSortFilter, opportunityIds);
        }

        /// <summary>
        /// Without deepView only direct company links count; with it, opportunities of the
        /// company's member contacts are added as a second id sequence.
        /// </summary>
        private ListResponse<OpportunityListView> LoadAllOpportunitiesByCompanyId(Guid companyId, bool deepView, PageSortFilter pageSortFilter)
        {
            var opportunityIds = m_opportunityToCompanyDao.GetQuery().Where(o => o.CompanyId == companyId).Select(o => o.OpportunityId);
            if (deepView)
            {
                // Despite its name, this yields opportunity ids: it keeps relations from this
                // company to a contact that are of Member type and not removed, joins each contact
                // to its opportunity links, and projects their OpportunityId.
                var contactIds = m_entityRelationDao.GetQuery()
                                                    .Join(
                                                        m_opportunityToContactDao.GetQuery(),
                                                        er => er.RightId,
                                                        ctoo => ctoo.ContactId,
                                                        (er, ic) => new { er, ic })
                                                    .Where(@t => @t.er.LeftType == EntityType.Company && @t.er.RightType == EntityType.Contact && !@t.er.IsRemoved && @t.er.LeftId == companyId && @t.er.Type == EntityRelationType.Member)
                                                    .Select(@t => @t.ic.OpportunityId);
                // Both sequences go to the paging overload as a list of sequences rather than
                // merged here, so an opportunity linked both ways can appear in both.
                var entityIds = new List<IEnumerable<Guid>> { opportunityIds, contactIds };
                return LoadAllListView(pageSortFilter, entityIds);
            }
            return LoadAllListView(pageSortFilter, opportunityIds);
        }

        private ListResponse<OpportunityListView> LoadAllOpportunitiesByContactId(Guid contactId, PageSortFilter pageSortFilter)
        {
            var opportunityIds = m_opportunityToContactDao.GetQuery().Where(o => o.ContactId == contactId).Select(o => o.OpportunityId);
            return LoadAllListView(pageSortFilter, opportunityIds);
        }

        [Transaction(ReadOnly = true)]
        public IList<PELDEBEX.ServerCluster.Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            // An empty id returns an empty list without running any query.
            if (itemId == Guid.Empty)
                return new List<PELDEBEX.ServerCluster.Object.Entity>();

            IList<PELDEBEX.ServerCluster.Object.Entity> result = new List<PELDEBEX.ServerCluster.Object.Entity>();

            // These queries are only built here and run when each foreach below enumerates them.
            var contactIds = m_opportunityToContactDao.GetQuery().Where(o => o.OpportunityId == itemId).Select(o => o.ContactId);
            var companyIds = m_opportunityToCompanyDao.GetQuery().Where(o => o.OpportunityId == itemId).Select(o => o.CompanyId);
            var projectIds = m_opportunityToProjectDao.GetQuery().Where(o => o.OpportunityId == itemId).Select(o => o.ProjectId);

            // Results are added in a fixed order: contacts, then companies, then projects. For
            // example, one contact link and two project links give [Contact, Project, Project].
            foreach (var id in contactIds)
                result.Add(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact, id));

            foreach (var id in companyIds)
                result.Add(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Company, id));

            foreach (var id in projectIds)
                result.Add(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Project, id));

            return result;
        }
    }
}
