/*
 * Supplies JalneLix-side company-to-category headers to the WordPress sync by delegating to
 * ICompanyToCategorySyncHeaderService. Headers can be loaded either as all those changed since a
 * time or by a list of relation Guids. Each header is rendered as one line of company and category
 * ids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

/// <summary>
/// Supplies JalneLix-side change headers for company-to-category links, keyed by relation Guid.
/// </summary>
public class WordPressSyncJalneLixCompanyToCategoryHeaderService : WordPressSyncJalneLixEntityHeaderService<CompanyToCategorySyncHeader>, IWordPressSyncJalneLixCompanyToCategoryHeaderService
{
    private readonly ICompanyToCategorySyncHeaderService _companyToCategorySyncHeaderService;

    public WordPressSyncJalneLixCompanyToCategoryHeaderService(ICompanyToCategorySyncHeaderService companyToCategorySyncHeaderService)
    {
        _companyToCategorySyncHeaderService = companyToCategorySyncHeaderService;
    }

    /// <summary>
    /// Returns a single string containing both ids, the pair that identifies the link.
    /// </summary>
    public override IList<string> GetDistinctions(CompanyToCategorySyncHeader jalneLixSyncHeader)
    {
        var text = $"{nameof(jalneLixSyncHeader.CompanyId)}: {jalneLixSyncHeader.CompanyId}, {nameof(jalneLixSyncHeader.CategoryId)}: {jalneLixSyncHeader.CategoryId}";

        return new List<string> {text};
    }

    /// <summary>
    /// The userId is ignored, so every caller gets the same headers changed since lastSync.
    /// </summary>
    public override IDictionary<Guid, CompanyToCategorySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
    {
        return _companyToCategorySyncHeaderService.LoadAll(lastSync);
    }

    /// <summary>
    /// This method also ignores userId and loads headers for the given relation Guids.
    /// </summary>
    public override IDictionary<Guid, CompanyToCategorySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
    {
        return _companyToCategorySyncHeaderService.LoadAll(idList);
    }
}
