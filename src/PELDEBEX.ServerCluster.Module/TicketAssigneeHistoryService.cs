using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{

    /// <summary>
    /// 任务指派变更历史 <see cref="TicketAssigneeHistory"/> 服务接口标准实现
    /// </summary>
    public class TicketAssigneeHistoryService : ObjectHistoryService<TicketAssigneeHistory>, ITicketAssigneeHistoryService
    {
        /// <summary>
        /// 初始化一个<see cref="TicketAssigneeHistoryService" />类型的实例
        /// </summary>
        public TicketAssigneeHistoryService(ITicketAssigneeHistoryDao ticketAssigneeHistoryDao) : base(ticketAssigneeHistoryDao)
        {
        }
    }
}
