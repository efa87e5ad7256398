/*
 * Maps project types in both directions between the local ProjectType and the WordPress project
 * type, copying name, icon index, default flag and order index. Each direction fills the supplied
 * target, or a new one when none is given, and stamps it with the current UTC time from the
 * injected clock. Only the website-to-local direction reads status, turning Trash into a removal
 * flag. The two overrides at the end are what the generic sync base calls; they forward to the
 * named methods.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectTypeConvertService : SyncEntityConvertService<long, ProjectType, WordPressProjectType>,
        IWordPressProjectTypeConvertService
    {
        /// <summary>
        /// Clock used for every Timestamp written by either conversion.
        /// </summary>
        private readonly IDateTime _dateTime;

        public WordPressProjectTypeConvertService(IDateTime dateTime)
        {
            _dateTime = dateTime;
        }

        public WordPressProjectType ConvertProjectTypeToWordPressProjectType(ProjectType projectType,
            WordPressProjectType wordPressProjectType = null)
        {
            // A null source throws; only the target may be null.
            if (projectType == null)
                throw new ApplicationException("JalneLix projectType must not be null");

            // A new website record starts out active. An existing one keeps its status, so removal
            // is never pushed outward from here.
            if (wordPressProjectType == null)
            {
                wordPressProjectType = new WordPressProjectType
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressProjectType.Name = projectType.Name;
            wordPressProjectType.IconIndex = projectType.IconIndex;
            wordPressProjectType.IsDefault = projectType.IsDefault;
            wordPressProjectType.OrderIndex = projectType.OrderIndex;
            // The timestamp is the conversion time, not a value taken from the local type.
            wordPressProjectType.Timestamp = _dateTime.UtcNow;
            return wordPressProjectType;
        }

        public ProjectType ConvertWordPressToJalneLix(WordPressProjectType wordPressProjectType,
            ProjectType projectType = null)
        {
            if (wordPressProjectType == null)
                throw new ApplicationException("WordPress projectType must not be null");

            // A new local type gets no explicit removal value here; the line below sets it from
            // the website status.
            if (projectType == null)
                projectType = new ProjectType();

            projectType.Name = wordPressProjectType.Name;
            projectType.IconIndex = wordPressProjectType.IconIndex;
            projectType.IsDefault = wordPressProjectType.IsDefault;
            projectType.OrderIndex = wordPressProjectType.OrderIndex;
            // Only Trash marks the local type removed. Any other status, such as Active, sets
            // IsRemoved to false, so a type restored from trash on the website is also un-removed
            // locally.
            projectType.IsRemoved = wordPressProjectType.Status == WordPressStatus.Trash;
            projectType.Timestamp = _dateTime.UtcNow;

            return projectType;
        }

        #region 抽象类实现

        /// <summary>
        /// Neither override uses syncConfig.
        /// </summary>
        public override ProjectType ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressProjectType externalEntity,
            ProjectType jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressProjectType ConvertJalneLixToExternal(SyncConfig syncConfig,
            ProjectType jalneLixEntity, WordPressProjectType externalEntity = null)
        {
            return ConvertProjectTypeToWordPressProjectType(jalneLixEntity, externalEntity);
        }

        #endregion
    }
}
