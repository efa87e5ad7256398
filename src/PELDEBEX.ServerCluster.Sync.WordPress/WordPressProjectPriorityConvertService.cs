namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;

    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Sync;
    using PELDEBEX.ServerCluster.Sync.Impl;
    using PELDEBEX.Utils.Common;

    /// <summary>
    /// Converter service for JalneLix.ProjectPriority to and from WordPress.ProjectPriority entities.
    /// </summary>
    public class WordPressProjectPriorityConvertService : SyncEntityConvertService<long, ProjectProperty, WordPressProjectPriority>, IWordPressProjectPriorityConvertService
    {
        private readonly IDateTime dateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressProjectPriorityConvertService"/> class.
        /// </summary>
        /// <param name="dateTime">Gets the date and time the system's date and time set to in Coordinated Universal Time (UTC).</param>
        public WordPressProjectPriorityConvertService(IDateTime dateTime)
        {
            this.dateTime = dateTime;
        }

        /// <summary>
        /// Convert a JalneLix.ProjectPriority to a WordPress.ProjectPriority.
        /// </summary>
        /// <param name="projectPriority">Authoritative JalneLix ProjectPriority.</param>
        /// <param name="wordPressProjectPriority">WordPress ProjectPriority to be updated.</param>
        /// <returns>Returns a updated WordPress ProjectPriority from a JalneLix.ProjectPriority.</returns>
        public WordPressProjectPriority ConvertProjectPriorityToWordPressProjectPriority(ProjectProperty projectPriority, WordPressProjectPriority wordPressProjectPriority = null)
        {
            if (projectPriority == null)
            {
                throw new ApplicationException("Create WordPress ProjectPriority failed because jalneLix ProjectPriority is null.");
            }

            // Only Priority properties may be sent out; other property types share the
            // ProjectProperty class and would otherwise leak into WordPress.
            if (projectPriority.PropertyType != ProjectPropertyType.Priority)
            {
                throw new ApplicationException("Create WordPress ProjectPriority failed because jalneLix isn't projectPriority property.");
            }

            if (wordPressProjectPriority == null)
            {
                // A newly created WordPress priority always starts Active. An existing one keeps
                // its status, so removal on the jalneLix side is not carried across here.
                wordPressProjectPriority = new WordPressProjectPriority { Status = WordPressStatus.Active };
            }

            wordPressProjectPriority.Name = projectPriority.Name;
            wordPressProjectPriority.IconIndex = projectPriority.IconIndex;
            // The timestamp is the conversion time in UTC, not the jalneLix item's own timestamp,
            // so each conversion marks the entity as freshly changed.
            wordPressProjectPriority.Timestamp = this.dateTime.UtcNow;

            return wordPressProjectPriority;
        }

        /// <summary>
        /// Convert a WordPress.ProjectPriority to a JalneLix.ProjectPriority.
        /// </summary>
        /// <param name="wordPressProjectPriority">Authoritative WordPress ProjectPriority.</param>
        /// <param name="projectPriority">JalneLix ProjectPriority to be updated.</param>
        /// <returns>Returns a updated JalneLix ProjectPriority from a WordPress.ProjectPriority.</returns>
        public ProjectProperty ConvertWordPressToJalneLix(WordPressProjectPriority wordPressProjectPriority, ProjectProperty projectPriority = null)
        {
            if (wordPressProjectPriority == null)
            {
                throw new ApplicationException("Create WordPress ProjectPriority failed because jalneLix ProjectPriority is null.");
            }

            // A target passed in must already be a Priority property. When none is passed, a new
            // one is created with the Priority type so the same check holds.
            if (projectPriority != null && projectPriority.PropertyType != ProjectPropertyType.Priority)
            {
                throw new ApplicationException("Create WordPressProjectPriority failed because jalneLix isn't ProjectPriority property.");
            }

            if (projectPriority == null)
            {
                projectPriority = new ProjectProperty
                {
                    PropertyType = ProjectPropertyType.Priority,
                };
            }

            projectPriority.Name = wordPressProjectPriority.Name;
            projectPriority.IconIndex = wordPressProjectPriority.IconIndex;

            // Only the Trash status marks the jalneLix priority removed; any other status clears
            // the flag, so a restored WordPress item brings it back.
            projectPriority.IsRemoved = wordPressProjectPriority.Status == WordPressStatus.Trash;
            // As in the outgoing direction, the conversion time in UTC replaces the timestamp.
            projectPriority.Timestamp = this.dateTime.UtcNow;

            return projectPriority;
        }

        /// <summary>
        /// Convert JalneLix to external entity.
        /// </summary>
        /// <param name="syncConfig">The sync configuration.</param>
        /// <param name="externalEntity">The external entity.</param>
        /// <param name="jalneLixEntity">The entity.</param>
        /// <returns>Returns External entity.</returns>
        public override ProjectProperty ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressProjectPriority externalEntity, ProjectProperty jalneLixEntity = null)
        {
            // syncConfig is not used by either conversion direction.
            return this.ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Convert JalneLix to external entity.
        /// </summary>
        /// <param name="syncConfig">The sync configuration.</param>
        /// <param name="jalneLixEntity">The entity.</param>
        /// <param name="externalEntity">The external entity.</param>
        /// <returns>Returns External entity.</returns>
        public override WordPressProjectPriority ConvertJalneLixToExternal(SyncConfig syncConfig, ProjectProperty jalneLixEntity, WordPressProjectPriority externalEntity = null)
        {
            return this.ConvertProjectPriorityToWordPressProjectPriority(jalneLixEntity, externalEntity);
        }
    }
}
