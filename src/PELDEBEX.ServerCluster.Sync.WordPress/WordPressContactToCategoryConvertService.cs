/*
 * Converts a contact-to-category link in both directions between an entity relation, which holds
 * internal Guid ids, and a WordPress link record, which holds external numeric ids. Each direction
 * translates both ids through the contact and category pair repositories, and throws when either
 * side has no recorded pairing. The two overrides for the sync base class pass straight through to
 * the named methods and ignore the sync config.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCategoryConvertService :
        SyncEntityConvertService<long, EntityRelation, WordPressContactToCategory>,
        IWordPressContactToCategoryConvertService
    {
        /// <summary>
        /// The logger's category is taken from the declaring type, found by reflection.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Maps contact ids between the internal Guid and the external numeric id, in both
        /// directions.
        /// </summary>
        private readonly IWordPressContactHeaderPairRepositoryService
            _wordPressContactHeaderPairRepositoryService;
        /// <summary>
        /// Maps category ids in the same way as the contact pair service.
        /// </summary>
        private readonly IWordPressCategoryHeaderPairRepositoryService
            _wordPressCategoryHeaderPairRepositoryService;

        public WordPressContactToCategoryConvertService(
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService,
            IWordPressCategoryHeaderPairRepositoryService wordPressCategoryHeaderPairRepositoryService)
        {
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
            _wordPressCategoryHeaderPairRepositoryService = wordPressCategoryHeaderPairRepositoryService;
        }

        /// <summary>
        /// Fills an existing WordPress link when one is passed; otherwise it builds a new one.
        /// </summary>
        public WordPressContactToCategory ConvertContactToCategoryToWordPressContactToCategory(
            EntityRelation entityRelation,
            WordPressContactToCategory wordPressContactToCategory = null)
        {
            if (entityRelation == null)
            {
                throw new ApplicationException("EntityRelation value is null. EntityRelation cannot be null.");
            }

            // RightId is treated as the contact and LeftId as the category, which matches the
            // relation type built in ConvertWordPressToJalneLix.
            var contactId = _wordPressContactHeaderPairRepositoryService.GetExternalId(entityRelation.RightId);
            var categoryId = _wordPressCategoryHeaderPairRepositoryService.GetExternalId(entityRelation.LeftId);

            // A pairing that is not found shows up here as an id of zero or less. Both sides must
            // already be synced, so a link is never written with only one end resolved.
            if (contactId <= 0 || categoryId <= 0)
            {
                var errorMessage = $"Object Match Not Found - Error encountered trying to relate objects with Ids ({entityRelation.RightId}, {entityRelation.LeftId}). It's not recorded that these objects are paired - they need to be synced from the corresponding entity types first.";

                Logger.LogError($"{GetType().Name}_Error: {errorMessage}");
                throw new ApplicationException(errorMessage);
            }

            // A new link starts as active. An existing one keeps its status and only gets its
            // ids and timestamp replaced.
            if (wordPressContactToCategory == null)
            {
                wordPressContactToCategory = new WordPressContactToCategory { Status = WordPressStatus.Active };
            }

            // Both ids and the timestamp are overwritten on every call, so converting the same
            // relation again refreshes the timestamp to the current UTC time.
            wordPressContactToCategory.ContactId = contactId;
            wordPressContactToCategory.CategoryId = categoryId;
            wordPressContactToCategory.Timestamp = DateTime.UtcNow;

            return wordPressContactToCategory;
        }

        /// <summary>
        /// Reverses the conversion above. The external category id goes to LeftId and the contact
        /// id to RightId.
        /// </summary>
        public EntityRelation ConvertWordPressToJalneLix(
            WordPressContactToCategory wordPressContactToCategory,
            EntityRelation entityRelation = null)
        {
            // Only a newly built relation gets its types set to category, contact and CategoryOf.
            // A relation that is passed in keeps its types, and only its two ids change.
            if (entityRelation == null)
            {
                entityRelation = new EntityRelation
                {
                    LeftType = EntityType.Category,
                    RightType = EntityType.Contact,
                    Type = EntityRelationType.CategoryOf
                };
            }

            var jalneLixCategoryId = _wordPressCategoryHeaderPairRepositoryService.GetJalneLixId(wordPressContactToCategory.CategoryId);
            var jalneLixContactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressContactToCategory.ContactId);

            // An unpaired external id comes back as Guid.Empty. Either side being empty aborts the
            // conversion before the relation is changed.
            if (jalneLixCategoryId == Guid.Empty || jalneLixContactId == Guid.Empty)
            {
                var errorMessage = $"Object Match Not Found - Error encountered trying to relate objects with Ids ({wordPressContactToCategory.CategoryId}) {wordPressContactToCategory.ContactId}). It's not recorded that these objects are paired - they need to be synced from the corresponding is not being paired - they need to be synced from the corresponding entity types first.";

                Logger.LogError($"{GetType().Name}_Error: {errorMessage}");
                throw new ApplicationException(errorMessage);
            }

            entityRelation.LeftId = jalneLixCategoryId;
            entityRelation.RightId = jalneLixContactId;

            return entityRelation;
        }

        public override EntityRelation ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressContactToCategory externalEntity,
            EntityRelation jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressContactToCategory ConvertJalneLixToExternal(
            SyncConfig syncConfig,
            EntityRelation jalneLixEntity,
            WordPressContactToCategory externalEntity = null)
        {
            return ConvertContactToCategoryToWordPressContactToCategory(jalneLixEntity, externalEntity);
        }
    }
}
