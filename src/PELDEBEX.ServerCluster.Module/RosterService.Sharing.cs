/*
 * Finds roster members whose contact or company is marked removed, and repairs a roster's per-user
 * sharing maps before the base class rebuilds its sharing. The repair gathers principals from the
 * roster's object-sharing records, then drops the owner and every admin or disabled user. Each
 * remaining user without a map gets a read map. Maps for users outside that set are deleted only
 * when no object-sharing record still links that user to the roster.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class RosterService : EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
        [TransactionAttribute(ReadOnly = true)]
        public IList<RosterMember> FindDeletedRosterMembers(System.Guid rosterId)
        {
            var result = new List<RosterMember>();

            var contacts = _contactDao.GetQuery();
            var companies = _companyDao.GetQuery();

            // A member's EntityId may point to a contact or a company, so two joins run and their
            // results are appended without removing duplicates.
            result.AddRange(from rm in RosterMemberDao.GetQuery() 
                join c in contacts on rm.EntityId equals c.Id
                where rm.RosterId == rosterId && c.IsRemoved
                select rm);
            
            result.AddRange(from rm in RosterMemberDao.GetQuery()
                join c in companies on rm.EntityId equals c.Id
                where rm.RosterId == rosterId && c.IsRemoved
                select rm);

            return result;
        }


        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            // Runs before the base call, so the maps are already repaired when the base rebuild
            // starts.
            CreateMissingSharings(id);

            base.RecreateSharing(id, reIndex);
        }


        private void CreateMissingSharings(Guid rosterId)
        {
            // SingleOrDefault yields Guid.Empty when no roster has this id.
            var ownerId = m_objectDao.GetQuery().Where(r => r.Id == rosterId).Select(r => r.OwnerId).SingleOrDefault();

            var userIds = new HashSet<Guid>();
            userIds.UnionWith(PrincipalObjectSharingDao.GetQuery()
                .Where(pos => pos.EntityId == rosterId && pos.EntityType == "Roster")
                .Select(pos => pos.PrincipalId)
                .ToList());
            userIds.Remove(ownerId);

            foreach (var id in m_queryService.LoadAllAdminOrDisabledUserIds())
                userIds.Remove(id);


            var missingPrincipalSharingMaps = PrincipalSharingMapDao.GetQuery()
                .Where(psm => psm.EntityId == rosterId && psm.EntityType == "Roster").ToList();
            
            var sharedUserIds = missingPrincipalSharingMaps.Select(psm => psm.UserId).ToList();

            foreach (var userId in userIds.Except(sharedUserIds))
            {
                var newPrincipalSharingMap = new PrincipalSharingMap(userId, "Roster", rosterId, AccessRight.Read);
                PrincipalSharingMapDao.Save(newPrincipalSharingMap);
            }

            //Remove all wrong PrincipalSharingMaps
            foreach (var removedPrincipalSharingMap in missingPrincipalSharingMaps.Where(ps => !userIds.Contains(ps.UserId)))
            {
                // A map outside the set survives if an object-sharing record still names its user.
                // For example, an admin shared on the roster keeps an existing map but never gets
                // a new one.
                if (!PrincipalObjectSharingDao.GetQuery()
                    .Any(pos => pos.PrincipalId == removedPrincipalSharingMap.UserId
                                && pos.EntityId == removedPrincipalSharingMap.EntityId))
                    PrincipalSharingMapDao.Delete(removedPrincipalSharingMap);
            }
        }
    }

}
