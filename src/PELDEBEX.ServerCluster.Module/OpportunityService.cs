/*
 * Recomputes which users hold read-write sharing maps on one opportunity. Candidate user ids come
 * from the opportunity's assignees, from live relation rows and owners of its linked contacts,
 * companies and projects, and from object-sharing rows for the opportunity. The owner and admin or
 * disabled users are then dropped. The set is compared with the opportunity's existing user maps:
 * each missing user gets a new map, and maps for users outside the set are deleted unless an
 * object-sharing row still ties that user to the opportunity.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class OpportunityService : EntityService<Opportunity, OpportunityListView, OpportunityIndex>, IOpportunityService
    {
        /// <summary>
        /// Example: owner A, assignee B, a linked contact owned by C, and existing maps for B and
        /// D; C gets a map, B keeps one, and D's map is deleted unless an object-sharing row links
        /// D to this opportunity.
        /// </summary>
        private void UpdateSharingByMembers(Guid opportunityId)
        {
            var ownerId = m_objectDao.GetQuery()
                .Where(t => t.Id == opportunityId)
                .Select(t => t.OwnerId)
                .SingleOrDefault();

            // A set, so a user reached through several links still yields a single map.
            var userIds = new HashSet<Guid>();
            m_objectDao.GetQuery()
                .Where(t => t.Id == opportunityId)
                .SelectMany(t => t.Assignees)
                .Select(t => t.User.Id).ToList()
                .ForEach(t => userIds.Add(t));

            var contactIds = m_opportunityToContactDao.GetQuery()
                .Where(t => t.OpportunityId == opportunityId)
                .Select(t => t.ContactId)
                .ToList();

            // Only relation rows not marked removed count; the owner queries below likewise skip
            // removed contacts, companies and projects.
            m_relationDao.GetQuery().Where(t => !t.IsRemoved && t.EntityType == EntityType.Contact && contactIds.Contains(t.EntityId))
                .Select(t => t.UserId)
                .ToList()
                .ForEach(t => userIds.Add(t));

            m_contactDao.GetQuery().Where(t => !t.IsRemoved && contactIds.Contains(t.Id))
                .Select(t => t.OwnerId)
                .ToList()
                .ForEach(t => userIds.Add(t));

            var companyIds = m_opportunityToCompanyDao.GetQuery()
                .Where(t => t.OpportunityId == opportunityId)
                .Select(t => t.CompanyId)
                .ToList();

            m_relationDao.GetQuery().Where(t => !t.IsRemoved && t.EntityType == EntityType.Company && companyIds.Contains(t.EntityId))
                .Select(t => t.UserId)
                .ToList()
                .ForEach(t => userIds.Add(t));

            m_companyDao.GetQuery().Where(t => !t.IsRemoved && companyIds.Contains(t.Id))
                .Select(t => t.OwnerId)
                .ToList()
                .ForEach(t => userIds.Add(t));

            var projectIds = m_opportunityToProjectDao.GetQuery()
                .Where(t => t.OpportunityId == opportunityId)
                .Select(t => t.ProjectId)
                .ToList();

            m_relationDao.GetQuery().Where(t => !t.IsRemoved && t.EntityType == EntityType.Project && projectIds.Contains(t.EntityId))
                .Select(t => t.UserId)
                .ToList()
                .ForEach(t => userIds.Add(t));

            m_projectDao.GetQuery().Where(t => !t.IsRemoved && projectIds.Contains(t.Id))
                .Select(t => t.OwnerId)
                .ToList()
                .ForEach(t => userIds.Add(t));

            m_principalObjectSharingDao.GetQuery()
                .Where(t => t.EntityId == opportunityId && t.EntityType == PrincipalType.USER.ToString())
                .Select(t => t.PrincipalId)
                .ToList()
                .ForEach(t => userIds.Add(t));

            // The owner never gets a map here; an existing owner map is deleted below unless
            // object sharing covers the owner.
            userIds.Remove(ownerId);

            // Applied after all sources are gathered, so exclusion wins over any link.
            foreach (var userId in m_queryService.LoadAllAdminOrDisabledUserIds())
            {
                userIds.Remove(userId);
            }

            var principalSharingMaps = m_principalSharingMapDao.GetQuery()
                .Where(t => t.EntityId == opportunityId && t.EntityType == PrincipalType.USER.ToString())
                .ToList();
            var principalSharingMapUserIds = principalSharingMaps
                .Select(t => t.UserId)
                .ToList();
            // Only users lacking a map get one, so repeated runs add no duplicate maps.
            foreach (var userId in userIds.Except(principalSharingMapUserIds))
            {
                var map = new PrincipalSharingMap(userId, PrincipalType.USER.ToString(), opportunityId, AccessRight.ReadWrite);
                m_principalSharingMapDao.Save(map);
            }

            foreach (var removedPrincipalSharingMap in principalSharingMaps.Where(t => !userIds.Contains(t.UserId)))
            {
                // Matches on user and entity alone, without the entity type filter used when
                // gathering.
                var isSameUserWithInheritance = m_principalObjectSharingDao.GetQuery()
                    .Any(t => t.PrincipalId == removedPrincipalSharingMap.UserId && t.EntityId == removedPrincipalSharingMap.EntityId);
                if (!isSameUserWithInheritance)
                    m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
            }
        }
    }
}
