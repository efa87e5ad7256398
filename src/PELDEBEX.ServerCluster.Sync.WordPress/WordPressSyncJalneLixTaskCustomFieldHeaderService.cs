/*
 * Builds sync headers for task metadata records on the JalneLix side, keyed by record id, so the
 * sync engine can match them with their WordPress counterparts. One method picks records whose
 * Timestamp is at or after the last sync time, and the other picks a given list of ids. Both map
 * Description to Name, IsDeleted to IsRemoved and Timestamp to LastUpdate. The header's Name
 * serves as its only distinction value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskCustomFieldHeaderService : WordPressSyncJalneLixEntityHeaderService<MetaData.TaskMetaSyncHeader>,
         IWordPressSyncJalneLixTaskCustomFieldHeaderService
    {
        private readonly MetaData.ITaskMetaDao taskMetaDao;

        public WordPressSyncJalneLixTaskCustomFieldHeaderService(MetaData.ITaskMetaDao taskMetaDao)
        {
            this.taskMetaDao = taskMetaDao;
        }

        public override IDictionary<Guid, MetaData.TaskMetaSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // The >= comparison includes a record stamped exactly at lastSync, so a boundary
            // change is read again rather than missed.
            return taskMetaDao.GetQuery().Where(e => e.Timestamp >= lastSync)
            .Select(e => new MetaData.TaskMetaSyncHeader()
            {
                Id = e.Id,
                Name = e.Description,
                IsRemoved = e.IsDeleted,
                LastUpdate = (DateTime?)e.Timestamp
            }).ToDictionary(e => e.Id);
        }

        public override IDictionary<Guid, MetaData.TaskMetaSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // The query is materialised by ToList before the id filter, so idList.Contains runs in
            // memory on every loaded record. ToDictionary throws if two records share an Id.
            return taskMetaDao.GetQuery().ToList()
                .Where(e => idList.Contains(e.Id))
                .Select(e => new MetaData.TaskMetaSyncHeader()
                {
                    Id = e.Id,
                    Name = e.Description,
                    IsRemoved = e.IsDeleted,
                    LastUpdate = e.Timestamp
                }).ToDictionary(e => e.Id);
        }

        /// <summary>
        /// A header is distinguished only by its Name, which is the record's Description; a header
        /// named Size yields a one-item list containing Size.
        /// </summary>
        public override IList<string> GetDistinctions(MetaData.TaskMetaSyncHeader entityHeader)
        {
            return new List<string>() { entityHeader.Name };
        }
    }
}
