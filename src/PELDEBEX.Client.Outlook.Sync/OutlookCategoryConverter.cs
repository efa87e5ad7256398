/*
 * Maps categories in both directions between the Outlook model and the JalneLix category model,
 * reusing a target object when one is supplied and building a fresh one otherwise. Initialize must
 * run first with an OutlookSyncConfig, because both directions read the user id or the category
 * colour from the stored config. The JalneLix direction copies the name and places the category
 * under the root category. The Outlook direction copies the name and applies the configured
 * colour.
 */
using Microsoft.Extensions.Logging;
using System;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookCategoryConverter : IOutlookCategoryConverter
    {
        private readonly ILogger<OutlookCategoryConverter> m_logger;
        /// <summary>
        /// Set only by Initialize. The `as` cast leaves it null when the config is not an
        /// OutlookSyncConfig, and both Convert methods then fail on their first use of it.
        /// </summary>
        private OutlookSyncConfig m_syncConfig;

        public OutlookCategoryConverter(ILoggerFactory loggerFactory)
        {
            m_logger = loggerFactory.CreateLogger<OutlookCategoryConverter>();
        }

        public void Initialize(SyncConfig syncConfig)
        {
            m_syncConfig = syncConfig as OutlookSyncConfig;
        }

        public OutlookSyncJalneLixCategory ConvertExternalToJalneLix(SyncConfig syncConfig, OutlookSyncCategory externalEntity, OutlookSyncJalneLixCategory jalneLixEntity = null)
        {
            // Input is rejected when the wrapper or its Entry is missing. The error is logged with
            // the class name and then thrown.
            if (externalEntity?.Entry == null)
            {
                var syncErrorMessage = "External Entity is null.";
                m_logger.LogError($"{GetType().Name}:{syncErrorMessage}");
                throw new ApplicationException(syncErrorMessage);
            }

            // A blank or whitespace-only name is refused, so no nameless category is ever created
            // on the JalneLix side.
            if (string.IsNullOrWhiteSpace(externalEntity.OutlookCategory.Name))
            {
                var syncErrorMessage = "External Entity's category name is null or empty string.";
                m_logger.LogError($"{GetType().Name}:{syncErrorMessage}");
                throw new ApplicationException(syncErrorMessage);
            }

            // With no existing target, a new category is built that is owned, created by and tied
            // to the configured user, with its creation time in UTC.
            if (jalneLixEntity?.Entity == null)
            {
                var userId = m_syncConfig.UserId;
                var category = new CategoryLong
                {
                    Category = new Category
                    {
                        OwnerId = userId,
                        CreatedOn = DateTime.UtcNow,
                        CreatedBy = userId
                    },
                    OwnerEntity = new ServerCluster.Object.Entity(EntityType.Category, userId)
                };
                jalneLixEntity = new OutlookSyncJalneLixCategory { Entity = category };
            }

            // On both new and existing targets, only Name and ParentId are overwritten. Any other
            // fields of an existing category stay as they were.
            var entity = jalneLixEntity.Entity;
            entity.Category.Name = externalEntity.OutlookCategory.Name;
            // Every converted category is re-parented to the root, so a category nested elsewhere
            // on the JalneLix side moves to the root on update.
            entity.Category.ParentId = CategoryDB.GetRootCategoryId();

            return jalneLixEntity;
        }

        public OutlookSyncCategory ConvertJalneLixToExternal(SyncConfig syncConfig, OutlookSyncJalneLixCategory jalneLixEntity, OutlookSyncCategory externalEntity = null)
        {
            if (jalneLixEntity?.Entity?.Category == null)
            {
                var syncErrorMessage = "JalneLix Entity's category is null.";
                m_logger.LogError($"{GetType().Name}:{syncErrorMessage}");
                throw new ApplicationException(syncErrorMessage);
            }

            // A missing wrapper or Entry is replaced by a new empty OutlookCategory, which is then
            // filled in below.
            if (externalEntity?.Entry == null)
            {
                var category = new OutlookCategory();
                var outlookCategory = new OutlookSyncCategory { Entry = category };
                externalEntity = outlookCategory;
            }

            var entity = jalneLixEntity.Entity;
            var outlookCategory1 = externalEntity.OutlookCategory;
            outlookCategory1.Name = entity.Category.Name;
            // The colour always comes from the sync config, not from the JalneLix category, so any
            // colour set in Outlook is overwritten on each conversion.
            outlookCategory1.Color = m_syncConfig.OutlookCategoryColor;

            return externalEntity;
        }
    }
}
