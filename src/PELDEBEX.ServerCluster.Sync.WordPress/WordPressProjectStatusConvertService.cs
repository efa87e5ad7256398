/*
 * Converts in both directions between ProjectProperty records of the Status type and
 * WordPressProjectStatus entries. Each of the two public converters fills the target it is given
 * or creates a fresh one. It then copies the name and icon index and stamps the target with the
 * current UTC time from the injected clock. The overrides for the generic sync framework route
 * straight to these converters and ignore the sync config.
 */
using System;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectStatusConvertService : SyncEntityConvertService<long, ProjectProperty, WordPressProjectStatus>,
        IWordPressProjectStatusConvertService
    {
        private readonly IDateTime _dateTime;

        public WordPressProjectStatusConvertService(IDateTime dateTime)
        {
            _dateTime = dateTime;
        }

        /// <summary>
        /// Throws ApplicationException when the source is null or is not a Status property. When an
        /// entry is passed in, that same object is changed in place and returned.
        /// </summary>
        public WordPressProjectStatus ConvertProjectStatusToWordPressProjectStatus(ProjectProperty projectStatus, WordPressProjectStatus wordPressProjectStatus = null)
        {
            if (projectStatus == null)
            {
                throw new ApplicationException("Project Type not found");
            }

            if (projectStatus.PropertyType != ProjectPropertyType.Status)
            {
                throw new ApplicationException("Property Type is not of type Project Status");
            }

            // New entries start as Active; an existing entry keeps its current WordPress status.
            if(wordPressProjectStatus == null)
            {
                wordPressProjectStatus = new WordPressProjectStatus
                {
                    Status = WordPressStatus.Active
                };
            }

            // Only the name and icon index go to WordPress; IsRemoved on the source is not carried
            // over.
            wordPressProjectStatus.Name = projectStatus.Name;
            wordPressProjectStatus.IconIndex = projectStatus.IconIndex;

            wordPressProjectStatus.Timestamp = _dateTime.UtcNow;

            return wordPressProjectStatus;
        }
        
        /// <summary>
        /// Unlike the other direction, a null target is allowed and is created as a Status
        /// property. A target that is passed in must already be a Status property.
        /// </summary>
        public ProjectProperty ConvertWordPressToJalneLix(WordPressProjectStatus wordPressProjectStatus, ProjectProperty projectStatus = null)
        {
            if(wordPressProjectStatus == null)
            {
                throw new ApplicationException("Project Type not found");
            }

            if(projectStatus != null && projectStatus.PropertyType != ProjectPropertyType.Status)
            {
                throw new ApplicationException("Property Type is not of type Project Status");
            }

            if(projectStatus == null)
            {
                projectStatus = new ProjectProperty
                {
                    PropertyType = ProjectPropertyType.Status
                };
            }

            projectStatus.Name = wordPressProjectStatus.Name;
            projectStatus.IconIndex = wordPressProjectStatus.IconIndex;
            // A trashed WordPress entry marks the record as removed instead of deleting it; any
            // other status, including Active, sets IsRemoved back to false.
            projectStatus.IsRemoved = wordPressProjectStatus.Status == WordPressStatus.Trash;
            // The timestamp is the time of conversion, not the WordPress entry's own Timestamp.
            projectStatus.Timestamp = _dateTime.UtcNow;

            return projectStatus;
        }

        /// <summary>
        /// Bridges the framework's WordPress-to-local call to ConvertWordPressToJalneLix; the sync
        /// config is not consulted.
        /// </summary>
        public override ProjectProperty ConvertExternalToJalneLix(
            SyncConfig syncConfig,
            WordPressProjectStatus externalEntity,
            ProjectProperty jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Does the same bridging for the local-to-WordPress direction.
        /// </summary>
        public override WordPressProjectStatus ConvertJalneLixToExternal(
            SyncConfig syncConfig,
            ProjectProperty jalneLixEntity,
            WordPressProjectStatus externalEntity = null)
        {
            return ConvertProjectStatusToWordPressProjectStatus(jalneLixEntity, externalEntity);
        }
    }
}
