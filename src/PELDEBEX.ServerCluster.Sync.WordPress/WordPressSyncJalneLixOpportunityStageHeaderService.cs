/*
 * Provides CRM-side opportunity stage sync headers, keyed by Guid, by forwarding both loaders to
 * IOpportunityStageSyncHeaderService.LoadAll. One loader selects by last sync time and the other
 * by an ID list. The userId parameters are ignored, so every user gets the same stages.
 */
#pragma warning disable CS0612

using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  public class WordPressSyncJalneLixOpportunityStageHeaderService : WordPressSyncJalneLixEntityHeaderService<OpportunityStageSyncHeader>, IWordPressSyncJalneLixOpportunityStageHeaderService
  {
    private readonly IOpportunityStageSyncHeaderService _opportunityStageSyncHeaderService;

    public WordPressSyncJalneLixOpportunityStageHeaderService(IOpportunityStageSyncHeaderService opportunityStageSyncHeaderService)
    {
      this._opportunityStageSyncHeaderService = opportunityStageSyncHeaderService;
    }

    public override IDictionary<Guid, OpportunityStageSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
    {
      return this._opportunityStageSyncHeaderService.LoadAll(lastSync);
    }


    public override IDictionary<Guid, OpportunityStageSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
    {
      return this._opportunityStageSyncHeaderService.LoadAll(idList);
    }

    /// <summary>
    /// Name is the only distinguishing value, which matches the WordPress-side stage header
    /// service.
    /// </summary>
    public override IList<string> GetDistinctions(OpportunityStageSyncHeader entityHeader)
    {
      return new List<string>() { entityHeader.Name };
    }
  }
}
