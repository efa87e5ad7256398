/*
 * Reads JalneLix opportunity meta records as sync headers for the WordPress custom field sync,
 * selected either by change time or by id. Both loaders build each header the same way, using the
 * record's Description as the header Name. GetDistinctions then returns that name as the single
 * key for pairing by name. Neither query uses the userId argument, so the headers are not filtered
 * per user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityCustomFieldHeaderService : WordPressSyncJalneLixEntityHeaderService<OpportunityMetaSyncHeader>, IWordPressSyncJalneLixOpportunityCustomFieldHeaderService
    {
        private readonly IOpportunityMetaDao _opportunityMetaDao;
        public WordPressSyncJalneLixOpportunityCustomFieldHeaderService(IOpportunityMetaDao opportunityMetaDao)
        {
            _opportunityMetaDao = opportunityMetaDao;
        }

        public override IDictionary<Guid, OpportunityMetaSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // The >= comparison keeps records stamped exactly at the last sync time. Deleted
            // records are not filtered out; they are returned with IsRemoved set so that deletions
            // reach the sync.
            return _opportunityMetaDao.GetQuery()
                .Where(entity =>
                    entity.Timestamp >= lastSync)
                .Select(entity => new OpportunityMetaSyncHeader
                {
                    Id = entity.Id,
                    Name = entity.Description,
                    IsRemoved = entity.IsDeleted,
                    LastUpdate = entity.Timestamp
                })
                .ToDictionary(entity => entity.Id, entity => entity);
        }

        public override IDictionary<Guid, OpportunityMetaSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // An empty idList yields an empty dictionary, and ids with no matching record are
            // simply absent from the result.
            return _opportunityMetaDao.GetQuery()
                .Where(entity =>
                    idList.Contains(entity.Id))
                .Select(entity => new OpportunityMetaSyncHeader
                {
                    Id = entity.Id,
                    Name = entity.Description,
                    IsRemoved = entity.IsDeleted,
                    LastUpdate = entity.Timestamp
                })
                .ToDictionary(entity => entity.Id, entity => entity);
        }

        public override IList<string> GetDistinctions(OpportunityMetaSyncHeader entityHeader)
        {

            var stringList = new List<string>
            {
                entityHeader.Name

            };
            return stringList;
        }
    }
}
