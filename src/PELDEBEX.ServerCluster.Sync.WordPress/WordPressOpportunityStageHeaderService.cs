/*
 * Supplies WordPress-side opportunity stage sync headers to the generic header service, keyed by
 * long WordPress ID. Both LoadAllHeaders overloads are forwarded to
 * IJalneLixWordPressOpportunityStageService.LoadAllHeader, one selecting by last sync time and the
 * other by an ID list.
 */
#pragma warning disable CS0612

using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  public class WordPressOpportunityStageHeaderService : WordPressEntityHeaderService<WordPressOpportunityStageSyncHeader>, IWordPressOpportunityStageHeaderService
  {
    private readonly IJalneLixWordPressOpportunityStageService _jalneLixWordPressOpportunityStageService;

    public WordPressOpportunityStageHeaderService(IJalneLixWordPressOpportunityStageService jalneLixWordPressOpportunityStageService)
    {
      this._jalneLixWordPressOpportunityStageService = jalneLixWordPressOpportunityStageService;
    }

    public override IDictionary<long, WordPressOpportunityStageSyncHeader> LoadAllHeaders(DateTime lastSync)
    {
      return this._jalneLixWordPressOpportunityStageService.LoadAllHeader(lastSync);
    }

    public override IDictionary<long, WordPressOpportunityStageSyncHeader> LoadAllHeaders(IList<long> idList)
    {
      return this._jalneLixWordPressOpportunityStageService.LoadAllHeader(idList);
    }

    /// <summary>
    /// The stage Name alone is the distinguishing value, so the list always has one element, even
    /// when Name is null.
    /// </summary>
    public override IList<string> GetDistinctions(WordPressOpportunityStageSyncHeader entityHeader)
    {
      return new List<string>() { entityHeader.Name };
    }
  }
}
