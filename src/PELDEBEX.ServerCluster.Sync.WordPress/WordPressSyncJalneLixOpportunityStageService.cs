/*
 * Ties the generic WordPressSyncJalneLixEntityService to opportunity stages by passing
 * IOpportunityStageService to its base, and adds no behaviour of its own.
 */
#pragma warning disable CS0612

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
  public class WordPressSyncJalneLixOpportunityStageService : WordPressSyncJalneLixEntityService<global::PELDEBEX.ServerCluster.Module.OpportunityStage>, IWordPressSyncJalneLixOpportunityStageService
  {
    public WordPressSyncJalneLixOpportunityStageService(IOpportunityStageService opportunityStageService) : base(opportunityStageService)
    {
    }
  }
}
