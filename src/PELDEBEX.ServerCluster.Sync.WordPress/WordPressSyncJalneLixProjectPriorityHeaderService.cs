namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;

    using PELDEBEX.ServerCluster.Client;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Sync.Impl;

    /// <summary>
    /// Service to enable sync of WordPressProjectPriorityHeader.
    /// </summary>
    public class WordPressSyncJalneLixProjectPriorityHeaderService : WordPressSyncJalneLixEntityHeaderService<ProjectPrioritySyncHeader>, IWordPressSyncJalneLixProjectPriorityHeaderService
    {
        private readonly IProjectPrioritySyncHeaderService projectPrioritySyncHeaderService;

        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressSyncJalneLixProjectPriorityHeaderService"/> class.
        /// </summary>
        /// <param name="projectPrioritySyncHeaderService">JalneLix projectPriority header sync service.</param>
        public WordPressSyncJalneLixProjectPriorityHeaderService(IProjectPrioritySyncHeaderService projectPrioritySyncHeaderService)
        {
            this.projectPrioritySyncHeaderService = projectPrioritySyncHeaderService;
        }

        /// <summary>
        /// Get distinctions from entity header.
        /// </summary>
        /// <param name="entityHeader">The Entity header.</param>
        /// <returns>Returns list of distinctions.</returns>
        public override IList<string> GetDistinctions(ProjectPrioritySyncHeader entityHeader)
        {
            // The priority name alone distinguishes a header, so priorities sharing a name match
            // each other.
            return new List<string> { entityHeader.Name };
        }

        /// <summary>
        /// Load all entities headers from jalneLix.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="lastSync">The last sync date.</param>
        /// <returns>Returns a list of entity headers.</returns>
        public override IDictionary<Guid, ProjectPrioritySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // userId is not passed on; priority headers are loaded the same way for every user.
            return this.projectPrioritySyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Load all entity headers by id list.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="idList">The id list.</param>
        /// <returns>Returns a list of entity headers.</returns>
        public override IDictionary<Guid, ProjectPrioritySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // userId is ignored here too; only the id list selects the headers.
            return this.projectPrioritySyncHeaderService.LoadAll(idList);
        }
    }
}
