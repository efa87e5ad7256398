/*
 * Converts company-to-category links in both directions between a JalneLix EntityRelation and a
 * WordPressCompanyToCategory record. Ids are never copied across unchanged: each side's id is
 * swapped for its partner through the company and category header-pair repositories. The two
 * public overrides hand straight to the internal converters and ignore the sync config. Either
 * direction logs and then throws ApplicationException when a needed pair is missing.
 */
using System;
using System.ComponentModel.Design;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressCompanyToCategoryConvertService : SyncEntityConvertService<long, EntityRelation, WordPressCompanyToCategory>, IWordPressCompanyToCategoryConvertService
{
    /// <summary>
    /// One logger is shared by every instance. The reflected declaring type is this class, because
    /// the lookup runs in its static initializer.
    /// </summary>
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
    private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;
    private readonly IWordPressCategoryHeaderPairRepositoryService _wordPressCategoryHeaderPairRepositoryService;

    public WordPressCompanyToCategoryConvertService(IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService, IWordPressCategoryHeaderPairRepositoryService wordPressCategoryHeaderPairRepositoryService)
    {
        _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        _wordPressCategoryHeaderPairRepositoryService = wordPressCategoryHeaderPairRepositoryService;
    }

    internal WordPressCompanyToCategory ConvertCompanyToCategoryToWordPressCompanyToCategory(EntityRelation entityRelation, WordPressCompanyToCategory? wordPressCompanyToCategory = null)
    {
        // A record passed in by the caller is reused, so only CompanyId, CategoryId and Timestamp
        // change and its Status is kept. A new record starts as Active.
        wordPressCompanyToCategory ??= new WordPressCompanyToCategory {Status = WordPressStatus.Active};
        if (entityRelation == null) throw new ApplicationException("Company To Category relation must be present");

        // RightId is the company and LeftId the category, matching the LeftType and RightType set
        // in ConvertWordPressToJalneLix.
        var companyId = _wordPressCompanyHeaderPairRepositoryService.GetExternalId(entityRelation.RightId);
        var categoryId = _wordPressCategoryHeaderPairRepositoryService.GetExternalId(entityRelation.LeftId);
        // A non-positive external id means no pair exists. For example, if the company maps to 17
        // and the category maps to 0, the method throws and neither field on the record is
        // touched.
        if (companyId <= 0 || categoryId <= 0)
        {
            var errorText =
                $"Error converting {nameof(EntityRelation)} to {nameof(WordPressCompanyToCategory)}, relationship must be defined for {nameof(EntityRelation)}, {nameof(entityRelation.RightId)}: {entityRelation.RightId}, {nameof(entityRelation.LeftId)}: {entityRelation.LeftId}";
            Logger.LogError($"{GetType().Name} Exception: {errorText}");
            throw new ApplicationException(errorText);
        }

        wordPressCompanyToCategory.CompanyId = companyId;
        wordPressCompanyToCategory.CategoryId = categoryId;
        // The timestamp is set to the current UTC time on every conversion, including when an
        // existing record is reused.
        wordPressCompanyToCategory.Timestamp = DateTime.UtcNow;
        return wordPressCompanyToCategory;
    }

    internal EntityRelation ConvertWordPressToJalneLix(WordPressCompanyToCategory wordPressCompanyToCategory, EntityRelation? entityRelation = null)
    {
        // A supplied relation keeps its own LeftType, RightType and Type; only the two ids below
        // are overwritten.
        entityRelation ??= new EntityRelation {LeftType = EntityType.Category, RightType = EntityType.Company, Type = EntityRelationType.CategoryOf};

        var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressCompanyToCategory.CompanyId);
        var categoryId = _wordPressCategoryHeaderPairRepositoryService.GetJalneLixId(wordPressCompanyToCategory.CategoryId);
        // Guid.Empty from either lookup marks a website id with no pair. The error text names both
        // ids because the check does not say which lookup failed.
        if (categoryId == Guid.Empty || companyId == Guid.Empty)
        {
            var errorText = $"Error converting {nameof(WordPressCompanyToCategory)} to {nameof(EntityRelation)}, {nameof(wordPressCompanyToCategory.CompanyId)}: {wordPressCompanyToCategory.CompanyId} does not exists " +
                            $"in {nameof(WordPressCompanyHeaderPair)} OR {nameof(wordPressCompanyToCategory.CategoryId)}: {wordPressCompanyToCategory.CategoryId} does not exists in {nameof(WordPressCategoryHeaderPair)}";
            Logger.LogError($"{GetType().Name} Exception: {errorText}");
            throw new ApplicationException(errorText);
        }

        // The category goes on the left and the company on the right, which is the layout the
        // reverse converter reads.
        entityRelation.LeftId = categoryId;
        entityRelation.RightId = companyId; 
        return entityRelation;
    }

    public override EntityRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCompanyToCategory externalEntity,
        EntityRelation? jalneLixEntity = null)
    {
        // The sync config is not used by this converter.
        return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
    }

    public override WordPressCompanyToCategory ConvertJalneLixToExternal(SyncConfig syncConfig, EntityRelation jalneLixEntity,
        WordPressCompanyToCategory? externalEntity = null)
    {
        return ConvertCompanyToCategoryToWordPressCompanyToCategory(jalneLixEntity, externalEntity);
    }
}
