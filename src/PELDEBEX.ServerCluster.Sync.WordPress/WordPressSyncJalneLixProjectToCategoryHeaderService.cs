/*
 * Supplies JalneLix-side project-to-category sync headers, keyed by Guid, by delegating to the
 * project-to-category sync header service. It also formats the duplicate message for a header.
 * Neither loader forwards userId, so the same header set comes back whatever user is given.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;

using Spring.Context.Attributes;
using Spring.Stereotype;

public class WordPressSyncJalneLixProjectToCategoryHeaderService : WordPressSyncJalneLixEntityHeaderService<ProjectToCategorySyncHeader>, IWordPressSyncJalneLixProjectToCategoryHeaderService
{
        private readonly IProjectToCategorySyncHeaderService _projectToCategorySyncHeaderService;


        public WordPressSyncJalneLixProjectToCategoryHeaderService(IProjectToCategorySyncHeaderService projectToCategorySyncHeaderService)
        {
            _projectToCategorySyncHeaderService = projectToCategorySyncHeaderService;
        }


        /// <summary>
        /// Only lastSync is passed to the service; the userId argument is dropped.
        /// </summary>
        public override IDictionary<Guid, ProjectToCategorySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _projectToCategorySyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// The id-list overload is likewise not filtered by user.
        /// </summary>
        public override IDictionary<Guid, ProjectToCategorySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _projectToCategorySyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// The format text says Category then Project and is given CategoryId first, so each
        /// label shows its own id.
        /// </summary>
        public override IList<string> GetDistinctions(ProjectToCategorySyncHeader entityHeader)
        {
            // The ids are printed as stored, with no pair lookup, unlike the WordPress-side header
            // service.
            var result =  string.Format("Category: {0} and Project: {1} is dupilcated",entityHeader.CategoryId,entityHeader.ProjectId);
            return new List<string> { result };
        }
}
