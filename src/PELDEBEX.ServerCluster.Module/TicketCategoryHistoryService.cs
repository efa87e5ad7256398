using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单分类变更历史 <see cref="TicketCategoryHistory"/> 服务接口标准实现
    /// </summary>
    public class TicketCategoryHistoryService : ObjectHistoryService<TicketCategoryHistory>, ITicketCategoryHistoryService
    {

        /// <summary>
        /// 初始化一个<see cref="TicketCategoryHistoryService"/>类型的实例
        /// </summary>
        /// <param name="ticketCategoryHistoryDao"></param>
        public TicketCategoryHistoryService(ITicketCategoryHistoryDao ticketCategoryHistoryDao) : base(ticketCategoryHistoryDao)
        {
        }
    }
}
