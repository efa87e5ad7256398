/*
 * Loads post addresses linked to entities through property relations and supports the roster
 * service's list and delete operations. Both loaders join the relation table to the address table
 * and keep only relations that are not removed, whose right side is a post address and whose left
 * side matches the given entity type. The bulk loader runs one query per id batch and groups the
 * rows by entity id, while the single-entity loader returns an unexecuted query. Several inherited
 * or interface operations are not supported here and throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class RosterService: EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
        /// <summary>
        /// Returns addresses grouped by owning entity id; a null or empty id list gives an empty
        /// lookup, and an entity with several live relations gets several addresses.
        /// </summary>
        private ILookup<Guid, PostAddress> LoadPostAddress(EntityType type, IList<Guid> ids)
        {
            var results = new List<(Guid EntityId, PostAddress PostAddress)>();
            if (ids == null)
                ids = new List<Guid>();

            // Each batch from Split(2000) runs its own query, so the Contains filter only lists
            // that batch's ids.
            foreach (var currentEntityIds in ids.Split(2000))
            {
                var relations = PropertyRelationDao.GetQuery()
                    .Join(PostAddressDao.GetQuery(),
                        pr => pr.RightId,
                        p => p.Id,
                        (pr, p) => new
                        {
                            pr,
                            p
                        })
                    .Where(a => a.pr.LeftType == type && a.pr.RightType == PropertyType.PostAddress 
                                 && !a.pr.IsRemoved && currentEntityIds.Contains(a.pr.LeftId))
                    .Select(a => new
                    {
                        EntityId = a.pr.LeftId,
                        PostAddress = a.p
                    });

                // Enumerating the query here executes it against the store for the current batch.
                foreach (var relation in relations)
                {
                    results.Add((relation.EntityId, relation.PostAddress));
                }
            }
            // Looking up an id with no addresses in the result yields an empty sequence, not an
            // error.
            return results.ToLookup(prp => prp.Item1, prp => prp.Item2);
        }

        /// <summary>
        /// Returns a deferred query, so filtering is applied only when the caller enumerates it.
        /// </summary>
        internal IQueryable<PostAddress> LoadPostAddresses(EntityType type, Guid entityId)
        {
            var relations = PropertyRelationDao.GetQuery()
                .Join(PostAddressDao.GetQuery(),
                    pr => pr.RightId,
                    p => p.Id,
                    (pr, p) => new
                    {
                        pr,
                        p
                    })
                .Where(a => a.pr.LeftType == type && a.pr.RightType == PropertyType.PostAddress 
                            && !a.pr.IsRemoved && a.pr.LeftId == entityId)
                .Select(a => a.p);

            return relations;
        }

        /// <summary>
        /// Copies every serialized field of old through a JSON round trip, then resets the identity
        /// and versioning fields.
        /// </summary>
        private PostAddress BuildNewPostAddress(PostAddress old)
        {
            var newPostAddress = JsonUtils.FromJson<PostAddress>(old.ToJson());
            newPostAddress.Id = Guid.Empty;
            newPostAddress.Timestamp = DateTime.MinValue;
            newPostAddress.Version = 0;

            return newPostAddress;
        }

        [Spring.Transaction.Interceptor.Transaction(IsolationLevel.RepeatableRead)]
        public new void Delete(IList<RosterListView> listViews)
        {
            // Passes null for the extra argument and uses a token that never cancels.
            Delete(listViews, null, CancellationToken.None);
        }

        /// <summary>
        /// These operations reject every call with NotSupportedException.
        /// </summary>
        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public new ListResponse<RosterListView> LoadAllListView(Object.Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            throw new NotSupportedException();
        }

        [Spring.Transaction.Interceptor.Transaction(IsolationLevel.RepeatableRead)]
        public IList<Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            throw new NotSupportedException();
        }

        [Spring.Transaction.Interceptor.Transaction(IsolationLevel.RepeatableRead)]
        public bool HasRelation(Object.Entity entity, Guid itemId)
        {
            throw new NotSupportedException();
        }
    }
}
