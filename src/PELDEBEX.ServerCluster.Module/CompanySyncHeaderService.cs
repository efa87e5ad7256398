/*
 * Builds sync headers for companies (id, name, removal flag, owner, timestamp) along with each
 * company's email addresses, read through injected DAO queries in read-only transactions. Each
 * LoadAll overload filters companies, either by one owner or by any non-empty owner, and either by
 * timestamp or by an explicit id list, then projects them with ObjectToSyncHeader. The email
 * lookup helpers then join property relations to email addresses, and each header's EmailAddresses
 * is filled from the lookup keyed by company id. Id-list overloads work per batch and merge into
 * one dictionary. LoadAllSystemCompanyIds separately collects the right-hand ids of matching
 * entity relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Module
{
    public class CompanySyncHeaderService : ICompanySyncHeaderService
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        
        private readonly ICompanyDao companyDao;
        private readonly IPropertyRelationDao propertyRelationDao;
        private readonly IEmailAddressDao emailAddressDao;
        private readonly IEntityRelationDao entityRelationDao;
        

        public CompanySyncHeaderService(ICompanyDao companyDao, IPropertyRelationDao propertyRelationDao, IEmailAddressDao emailAddressDao,
            IEntityRelationDao entityRelationDao)
        {
            this.companyDao = companyDao;
            this.propertyRelationDao = propertyRelationDao;
            this.emailAddressDao = emailAddressDao;
            this.entityRelationDao = entityRelationDao;
        }

        /// <summary>
        /// Kept as an expression tree, not a compiled delegate, so the query provider can turn the
        /// projection into selected columns. LastUpdate is taken from the entity's Timestamp.
        /// </summary>
        protected System.Linq.Expressions.Expression<Func<Company, CompanySyncHeader>> ObjectToSyncHeader => obj => new CompanySyncHeader
        {
            Id = obj.Id,
            Name = obj.Name,
            IsRemoved = obj.IsRemoved,
            OwnerId = obj.OwnerId,
            LastUpdate = obj.Timestamp,
        };

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, CompanySyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
        {
            // The two interpolated parts are joined with no separator between the user id and the
            // date.
            Logger.LogDebug($"Sync Company: userId: {userId}" + $"lastSyncedDateTime: {lastSyncedDateTime}");
            // ToDictionary runs the query at once and throws if two rows share an Id.
            var result = companyDao.GetQuery().Where(c =>
                c.OwnerId == userId
                && c.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(k => k.Id);

            // Repeats the filter of the query above but is never enumerated here, so it stays
            // deferred and is composed into the email query as its id source.
            var ids = companyDao.GetQuery().Where(c =>
                c.OwnerId == userId
                && c.Timestamp >= lastSyncedDateTime).Select(c => c.Id);

            var lookup = GetEmailAddressLookup(EntityType.Company, ids);
            // Indexing an ILookup with a key it lacks yields an empty sequence, so a company with
            // no emails gets an empty list, not an exception.
            foreach (Guid id in result.Keys)
            {
                result[id].EmailAddresses = lookup[id].Select(e => e.Email).ToList();
            }
            return result;
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, CompanySyncHeader> LoadAll(Guid userId, IList<Guid> idList)
        {
            var result = new Dictionary<Guid, CompanySyncHeader>();
            // Each list that idList.Split(2000) yields gets its own header query and email query,
            // which bounds the size of the Contains filter each one carries.
            foreach (IList<Guid> tempIdList in idList.Split(2000))
            {
                var headers = companyDao.GetQuery().Where(c =>
                        c.OwnerId == userId
                        && tempIdList.Contains(c.Id))
                    .Select(ObjectToSyncHeader);

                // Wraps the in-memory batch as IQueryable only so it can be passed to
                // GetEmailAddressLookup.
                var entityIds = tempIdList.AsQueryable();
                var lookup = GetEmailAddressLookup(EntityType.Company, entityIds);
                // Enumerating headers here runs the batch's company query. Ids not owned by userId
                // are absent from the result.
                foreach (var header in headers)
                {
                    header.EmailAddresses = lookup[header.Id].Select(e => e.Email).ToList();
                    // Indexer assignment means an id repeated across batches just replaces its
                    // earlier entry.
                    result[header.Id] = header;
                }
            }

            return result;
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, CompanySyncHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            Logger.LogDebug($"Sync Company: lastSyncedDateTime: {lastSyncedDateTime}");
            // Same flow as the per-user overload, but it covers every company whose OwnerId is
            // set.
            var result = companyDao.GetQuery().Where(c =>
                c.OwnerId != Guid.Empty
                && c.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(k => k.Id);

            var ids = companyDao.GetQuery().Where(c =>
                c.OwnerId != Guid.Empty
                && c.Timestamp >= lastSyncedDateTime).Select(c => c.Id);

            var lookup = GetEmailAddressLookup(EntityType.Company, ids);
            foreach (Guid id in result.Keys)
            {
                result[id].EmailAddresses = lookup[id].Select(e => e.Email).ToList();
            }
            return result;
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, CompanySyncHeader> LoadAll(IList<Guid> idList)
        {
            var result = new Dictionary<Guid, CompanySyncHeader>();
            foreach (IList<Guid> tempIdList in idList.Split(2000))
            {
                var headers = companyDao.GetQuery().Where(c =>
                        c.OwnerId != Guid.Empty
                        && tempIdList.Contains(c.Id))
                    .Select(ObjectToSyncHeader);

                var lookup = GetEmailAddressLookupByList(EntityType.Company, tempIdList);
                foreach (var header in headers)
                {
                    header.EmailAddresses = lookup[header.Id].Select(e => e.Email).ToList();
                    result[header.Id] = header;
                }
            }

            return result;
        }

        [Transaction(ReadOnly = true)]
        public ISet<Guid> LoadAllSystemCompanyIds()
        {
            // Collects RightId of relations whose LeftType, RightType and Type match the fixed
            // numeric codes.
            var systemCompanyIds = entityRelationDao.GetQuery()
                .Where(er =>
                    (int)er.LeftType == 1 &&
                    (int)er.RightType == 1 &&
                    (int)er.Type == 3
                )
                .Select(er => er.RightId).ToList();
           
            // The set drops duplicate RightIds.
            return new HashSet<Guid>(systemCompanyIds);
        }

        /// <summary>
        /// Only relations that are not removed and whose left side has the given type and whose
        /// right type is 2 are joined to their email rows. The result is grouped by the owning
        /// entity id, so one company can map to several addresses.
        /// </summary>
        internal ILookup<Guid, EmailAddress> GetEmailAddressLookup(EntityType type, IQueryable<Guid> entityIds)
        {
            var q = from pr in propertyRelationDao.GetQuery()
                join p in emailAddressDao.GetQuery() on pr.RightId equals p.Id
                where (int)pr.LeftType == (int)type
                && (int)pr.RightType == 2
                && !pr.IsRemoved
                && entityIds.Contains(pr.LeftId)
                select new { CompanyId = pr.LeftId, EmailAddress = p };

            return q.ToLookup(k => k.CompanyId, v => v.EmailAddress);
        }

        /// <summary>
        /// Same query as GetEmailAddressLookup, but the ids come as an in-memory list.
        /// </summary>
        internal ILookup<Guid, EmailAddress> GetEmailAddressLookupByList(EntityType type, IList<Guid> entityIds)
        {
            var q = from pr in propertyRelationDao.GetQuery()
                join p in emailAddressDao.GetQuery() on pr.RightId equals p.Id
                where (int)pr.LeftType == (int)type
                && (int)pr.RightType == 2
                && !pr.IsRemoved
                && entityIds.Contains(pr.LeftId)
                select new { CompanyId = pr.LeftId, EmailAddress = p };

            return q.ToLookup(k => k.CompanyId, v => v.EmailAddress);
        }

    }
}
