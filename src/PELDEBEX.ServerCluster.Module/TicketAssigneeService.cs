using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{

    /// <summary>
    /// 任务指派对象接口 <see cref="TicketAssignee"/> 服务接口标准实现
    /// </summary>
    public class TicketAssigneeService : ObjectService<TicketAssignee>, ITicketAssigneeService
    {
        /// <summary>
        /// 初始化一个<see cref="TicketAssigneeService"/>类型的实例
        /// </summary>
        /// <param name="ticketAssigneeDao"></param>
        public TicketAssigneeService(ITicketAssigneeDao ticketAssigneeDao) : base(ticketAssigneeDao)
        {
        }
    }

}
