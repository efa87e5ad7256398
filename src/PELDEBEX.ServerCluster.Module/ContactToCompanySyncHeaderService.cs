/*
 * Reads company-contact membership relations from the entity relation store and maps each into a
 * sync header keyed by relation id, selected either by change time or by an id list. Both loaders
 * share one filter and mapping: the left side is the company, the right side the contact, and
 * removed relations stay in with IsRemoved set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class ContactToCompanySyncHeaderService : IContactToCompanySyncHeaderService
    {
        private readonly IEntityRelationDao _entityRelationDao;

        public ContactToCompanySyncHeaderService(IEntityRelationDao entityRelationDao)
        {
            _entityRelationDao = entityRelationDao;
        }

        /// <summary>
        /// The &gt;= test is inclusive, so a relation stamped exactly at lastSyncedDateTime comes
        /// back again on the next call with that value; ToDictionary throws if one Id appears
        /// twice.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, ContactToCompanySyncHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            return _entityRelationDao.GetQuery().Where(e => e.Timestamp >= lastSyncedDateTime && e.LeftType == EntityType.Company && e.RightType == EntityType.Contact && e.Type == EntityRelationType.Member).ToDictionary(e => e.Id, e => new ContactToCompanySyncHeader
            {
                Id = e.Id,
                ContactId = e.RightId,
                CompanyId = e.LeftId,
                IsRemoved = e.IsRemoved, 
                LastUpdate = e.Timestamp
            });
        }
        
        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, ContactToCompanySyncHeader> LoadAll(IList<Guid> idList)
        {
            var temp = new Dictionary<Guid, ContactToCompanySyncHeader>();
            // Each group from Split(2000) is queried on its own; the indexer write lets a repeated
            // id replace its earlier entry instead of throwing, and ids matching no membership row
            // are simply left out.
            foreach (var tempIdList in idList.Split(2000))
            {
                foreach (var item in _entityRelationDao.GetQuery().Where(e => tempIdList.Contains(e.Id) && e.LeftType == EntityType.Company && e.RightType == EntityType.Contact && e.Type == EntityRelationType.Member))
                {
                    temp[item.Id] = new ContactToCompanySyncHeader
                    {
                        Id = item.Id,
                        ContactId = item.RightId,
                        CompanyId = item.LeftId,
                        IsRemoved = item.IsRemoved, 
                        LastUpdate = item.Timestamp
                    };
                }
            }
            return temp;
        }
    }
}
