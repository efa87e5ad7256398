/*
 * Gives opportunity stage-history records their service by binding ObjectHistoryService to
 * OpportunityStageHistory.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 商机阶段历史服务类
    /// </summary>
    /// <remarks>
    /// 实现的功能包括：
    /// 1、实体类OpportunityStageHistory的CRUD
    /// </remarks>
    public class OpportunityStageHistoryService : ObjectHistoryService<OpportunityStageHistory>,
        IOpportunityStageHistoryService
    {
        /// <summary>
        /// Adds no logic; the DAO goes straight to the base class.
        /// </summary>
        public OpportunityStageHistoryService(IOpportunityStageHistoryDao opportunityStageHistoryDao) : base(opportunityStageHistoryDao)
        {
        }
    }
}
