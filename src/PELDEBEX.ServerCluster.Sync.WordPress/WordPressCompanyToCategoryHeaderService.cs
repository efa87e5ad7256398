using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

/// <summary>
/// Supplies the website-side change headers for company-to-category links, read through the JalneLix
/// company-to-category service.
/// </summary>
public class WordPressCompanyToCategoryHeaderService : WordPressEntityHeaderService<WordPressCompanyToCategorySyncHeader>, IWordPressCompanyToCategoryHeaderService
{
    private readonly IJalneLixWordPressCompanyToCategoryService _jalneLixWordPressCompanyToCategoryService;
    private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;
    private readonly IWordPressCategoryHeaderPairRepositoryService _wordPressCategoryHeaderPairRepositoryService;

    public WordPressCompanyToCategoryHeaderService(IJalneLixWordPressCompanyToCategoryService jalneLixWordPressCompanyToCategoryService,
        IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService,
        IWordPressCategoryHeaderPairRepositoryService wordPressCategoryHeaderPairRepositoryService)
    {
        _jalneLixWordPressCompanyToCategoryService = jalneLixWordPressCompanyToCategoryService;
        _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        _wordPressCategoryHeaderPairRepositoryService = wordPressCategoryHeaderPairRepositoryService;
    }

    public override IDictionary<long, WordPressCompanyToCategorySyncHeader> LoadAllHeaders(IList<long> idList)
    {
        return _jalneLixWordPressCompanyToCategoryService.LoadAllHeader(idList);
    }

    /// <summary>
    /// Reports the link as the two mapped JalneLix ids, so it can be set beside the JalneLix header
    /// text, which also shows company and category ids. An unpaired website id shows as an empty
    /// Guid instead of throwing.
    /// </summary>
    public override IList<string> GetDistinctions(WordPressCompanyToCategorySyncHeader externalSyncHeader)
    {
        var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CompanyId);
        var categoryId = _wordPressCategoryHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CategoryId);
        var text = $"{nameof(companyId)}: {companyId}, {nameof(categoryId)}: {categoryId}";
        return new List<string> {text};
    }


    /// <summary>
    /// Loads headers changed since lastSync; the overload above loads a given id list instead.
    /// </summary>
    public override IDictionary<long, WordPressCompanyToCategorySyncHeader> LoadAllHeaders(DateTime lastSync)
    {
        return _jalneLixWordPressCompanyToCategoryService.LoadAllHeader(lastSync);
    }
}
