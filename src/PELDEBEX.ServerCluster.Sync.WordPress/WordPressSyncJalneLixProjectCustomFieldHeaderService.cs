/*
 * Turns project metadata records into sync headers keyed by id, for the WordPress header sync base
 * class to use. The description becomes the header's Name, and the deleted flag and timestamp
 * become IsRemoved and LastUpdate. One load picks records changed since the last sync, and the
 * other picks records by id.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using PELDEBEX.ServerCluster.MetaData;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Sync.Impl;

    /// <summary>
    /// Provides data query methods for jalneLix Project custom field header.
    /// </summary>
    public class WordPressSyncJalneLixProjectCustomFieldHeaderService : WordPressSyncJalneLixEntityHeaderService<ProjectMetaSyncHeader>, IWordPressSyncJalneLixProjectCustomFieldHeaderService
    {
        private readonly IProjectMetaDao projectMetaDao;

        public WordPressSyncJalneLixProjectCustomFieldHeaderService(IProjectMetaDao projectMetaDao)
        {
            this.projectMetaDao = projectMetaDao;
        }

        public override IDictionary<Guid, ProjectMetaSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // The >= comparison keeps records stamped exactly at lastSync. ToDictionary throws if
            // two records share an Id.
            return this.projectMetaDao.GetQuery().Where(_ => _.Timestamp >= lastSync).Select(_ => new ProjectMetaSyncHeader
            {
                Id = _.Id,
                Name = _.Description,
                IsRemoved = _.IsDeleted,
                LastUpdate = _.Timestamp,
            }).ToDictionary(_ => _.Id);
        }

        public override IDictionary<Guid, ProjectMetaSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // ToList loads every record before filtering, so the id match runs in memory. Ids with
            // no matching record are simply absent from the result.
            return this.projectMetaDao.GetQuery().ToList().Where(_ => idList.Contains(_.Id)).Select(_ => new ProjectMetaSyncHeader
            {
                Id = _.Id,
                Name = _.Description,
                IsRemoved = _.IsDeleted,
                LastUpdate = _.Timestamp,
            }).ToDictionary(_ => _.Id);
        }

        public override IList<string> GetDistinctions(ProjectMetaSyncHeader entityHeader)
        {
            // The description is the only distinction, so a null description gives a one-item list
            // holding null.
            return new List<string> { entityHeader.Name };
        }
    }
}
