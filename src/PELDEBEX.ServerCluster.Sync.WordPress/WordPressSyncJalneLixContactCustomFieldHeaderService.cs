/*
 * Loads sync headers for contact custom fields, reduced to id, name, removed flag and last update
 * time, and keyed by id. Headers come either from everything changed since the last sync or from
 * an explicit id list fetched in batches. The header's Name is taken from the field's description,
 * and that name is also the only value used to tell two headers apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactCustomFieldHeaderService : WordPressSyncJalneLixEntityHeaderService<ContactMetaSyncHeader>,
        IWordPressSyncJalneLixContactCustomFieldHeaderService
    {
        private readonly IContactMetaDao _contactMetaDao;

        public WordPressSyncJalneLixContactCustomFieldHeaderService(IContactMetaDao contactMetaDao)
        {
            _contactMetaDao = contactMetaDao;
        }

        /// <summary>
        /// Only the name is compared, so two fields with the same description count as the same
        /// field.
        /// </summary>
        public override IList<string> GetDistinctions(ContactMetaSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name
            };
        }

        /// <summary>
        /// The timestamp comparison is inclusive, so a field changed exactly at lastSync is loaded
        /// again. Deleted fields are still returned, with IsRemoved set. ToDictionary throws if an
        /// id occurs twice.
        /// </summary>
        public override IDictionary<Guid, ContactMetaSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _contactMetaDao.GetQuery()
                .Where(f => f.Timestamp >= lastSync)
                .Select(f => new ContactMetaSyncHeader
                {
                    Id = f.Id,
                    Name = f.Description,
                    IsRemoved = f.IsDeleted,
                    LastUpdate = f.Timestamp
                })
                .ToDictionary(f => f.Id, f => f);
        }

        [Transaction(ReadOnly = true)]
        public override IDictionary<Guid, ContactMetaSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            var headerDictionary = new Dictionary<Guid, ContactMetaSyncHeader>();
            // Each sublist from Split becomes its own query with a Contains filter. This keeps
            // every query to a subset of the ids rather than all of them at once.
            foreach (var subIdList in idList.Split(2000))
            {
                var subHeaderList = _contactMetaDao.GetQuery()
                    .Where(f => subIdList.Contains(f.Id))
                    .Select(f => new ContactMetaSyncHeader
                    {
                        Id = f.Id,
                        Name = f.Description,
                        IsRemoved = f.IsDeleted,
                        LastUpdate = f.Timestamp
                    });

                foreach (var subHeader in subHeaderList)
                {
                    // The indexer overwrites a duplicate instead of throwing. Ids that match no
                    // field are simply missing from the result.
                    headerDictionary[subHeader.Id] = subHeader;
                }
            }

            return headerDictionary;
        }
    }
}
