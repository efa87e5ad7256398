/*
 * Supplies WordPress project-to-category sync headers, keyed by WordPress long id. It can load
 * either the headers changed since a timestamp or those selected by an id list, and in both cases
 * it delegates to the JalneLix WordPress project-to-category service. It also builds the duplicate
 * message reported for a header, resolving the header's two ids through pair repositories before
 * formatting them.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using Spring.Context.Attributes;
using Spring.Stereotype;
using Spring.Transaction.Interceptor;

public class WordPressProjectToCategoryHeaderService : WordPressEntityHeaderService<WordPressProjectToCategorySyncHeader>, IWordPressProjectToCategoryHeaderService
{        
    /// <summary>
    /// The two pair repositories are used only when building the duplicate message; loading goes
    /// through the project-to-category service alone.
    /// </summary>
    private readonly IJalneLixWordPressProjectToCategoryService _jalneLixWordPressProjectToCategoryService;
    private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
    private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;

    public WordPressProjectToCategoryHeaderService(IJalneLixWordPressProjectToCategoryService jalneLixWordPressProjectToCategoryService,
        IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService,
        IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
    {
        _jalneLixWordPressProjectToCategoryService = jalneLixWordPressProjectToCategoryService;
        _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
        _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
    }
            
    /// <summary>
    /// Passes lastSync through unchanged, and the returned dictionary comes straight from the
    /// service.
    /// </summary>
    public override IDictionary<long, WordPressProjectToCategorySyncHeader> LoadAllHeaders(DateTime lastSync)
    {
        return _jalneLixWordPressProjectToCategoryService.LoadAllHeader(lastSync);
    }

    /// <summary>
    /// The id-list overload selects headers by WordPress id instead of by time.
    /// </summary>
    public override IDictionary<long, WordPressProjectToCategorySyncHeader> LoadAllHeaders(IList<long> idList)
    {
        return _jalneLixWordPressProjectToCategoryService.LoadAllHeader(idList);
    }

    public override IList<string> GetDistinctions(WordPressProjectToCategorySyncHeader entityHeader)
    {
        // ProjectId is resolved through the company pair table and CategoryId through the
        // opportunity pair table, so the printed ids come from those tables; a missing pair is
        // printed as whatever GetJalneLixId returns.
        var projectObject = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(entityHeader.ProjectId);
        var categoryObject = _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(entityHeader.CategoryId);
        // Always returns a single-entry list whose text is fixed apart from the two resolved ids.
        var result = string.Format("Category: {0} and Project: {1} is dupilcated", categoryObject, projectObject);
        return new List<string> { result };
    }
}
