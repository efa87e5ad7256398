/*
 * Converts company-to-project links in both directions between a JalneLix EntityRelation of type
 * Member and a WordPressCompanyToProject record. Each id is replaced with its paired id on the
 * other side, using the company and project header-pair repositories. The two public overrides
 * pass straight to the internal converters and ignore the sync config. If either pair is missing,
 * the converter logs the problem and throws ApplicationException.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressCompanyToProjectConvertService : SyncEntityConvertService<long, EntityRelation, WordPressCompanyToProject>, IWordPressCompanyToProjectConvertService
{
    /// <summary>
    /// One logger is shared by every instance, created for this class in its static initializer.
    /// </summary>
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
    private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;
    private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

    public WordPressCompanyToProjectConvertService(IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService, IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
    {
        _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
    }

    internal WordPressCompanyToProject ConvertCompanyToProjectToWordPressCompanyToProject(EntityRelation entityRelation, WordPressCompanyToProject? wordPressCompanyToProject = null)
    {
        // A record passed in by the caller is reused and keeps its Status; only the ids and
        // Timestamp are rewritten. A new record starts as Active.
        wordPressCompanyToProject ??= new WordPressCompanyToProject {Status = WordPressStatus.Active};
        if (entityRelation == null) throw new ApplicationException("Company To Project relation must be present");

        // RightId is the company and LeftId the project, matching the LeftType and RightType set
        // in ConvertWordPressToJalneLix.
        var companyId = _wordPressCompanyHeaderPairRepositoryService.GetExternalId(entityRelation.RightId);
        var projectId = _wordPressProjectHeaderPairRepositoryService.GetExternalId(entityRelation.LeftId);
        // A non-positive external id means the JalneLix entity has no WordPress pair. For example,
        // if the project resolves to 42 and the company resolves to 0, the method throws before
        // changing the record.
        if (companyId <= 0 || projectId <= 0)
        {
            var errorText =
                $"Error converting {nameof(EntityRelation)} to {nameof(WordPressCompanyToProject)}, relationship must be defined for {nameof(entityRelation.RightId)}: {entityRelation.RightId} OR {nameof(entityRelation.LeftId)}: {entityRelation.LeftId}";
            Logger.LogError($"{GetType().Name} Exception: {errorText}");
            throw new ApplicationException(errorText);
        }

        wordPressCompanyToProject.CompanyId = companyId;
        wordPressCompanyToProject.ProjectId = projectId;
        // The timestamp is reset to UTC now on every conversion.
        wordPressCompanyToProject.Timestamp = DateTime.UtcNow;
        return wordPressCompanyToProject;
    }

    internal EntityRelation ConvertWordPressToJalneLix(WordPressCompanyToProject wordPressCompanyToProject, EntityRelation? entityRelation = null)
    {
        // A new relation puts the project on the left and the company on the right, with type
        // Member. A supplied relation keeps its own types, and only its ids are set below.
        entityRelation ??= new EntityRelation {LeftType = EntityType.Project, RightType = EntityType.Company, Type = EntityRelationType.Member};

        var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressCompanyToProject.CompanyId);
        var projectId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(wordPressCompanyToProject.ProjectId);
        // Guid.Empty from either lookup means the website id has no pair. The message lists both
        // ids because the check does not say which lookup failed.
        if (projectId == Guid.Empty || companyId == Guid.Empty)
        {
            var errorText = $"Error converting {nameof(WordPressCompanyToProject)} to {nameof(EntityRelation)}, {nameof(wordPressCompanyToProject.CompanyId)}: {wordPressCompanyToProject.CompanyId} does not exists " +
                            $"in {nameof(WordPressCompanyHeaderPair)} OR {nameof(wordPressCompanyToProject.ProjectId)}: {wordPressCompanyToProject.ProjectId} does not exists in {nameof(WordPressProjectHeaderPair)}";
            Logger.LogError($"{GetType().Name} Exception: {errorText}");
            throw new ApplicationException(errorText);
        }

        // This order must match the reverse converter, which reads RightId as the company and
        // LeftId as the project.
        entityRelation.LeftId = projectId;
        entityRelation.RightId = companyId;
        return entityRelation;
    }

    public override EntityRelation ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCompanyToProject externalEntity,
        EntityRelation? jalneLixEntity = null)
    {
        // The sync config is not used by this converter.
        return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
    }

    public override WordPressCompanyToProject ConvertJalneLixToExternal(SyncConfig syncConfig, EntityRelation jalneLixEntity,
        WordPressCompanyToProject? externalEntity = null)
    {
        return ConvertCompanyToProjectToWordPressCompanyToProject(jalneLixEntity, externalEntity);
    }
}
