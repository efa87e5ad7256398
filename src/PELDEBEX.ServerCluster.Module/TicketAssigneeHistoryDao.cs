using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务指派变更历史 <see cref="TicketAssigneeHistory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketAssigneeHistoryDao : ObjectHistoryDao<TicketAssigneeHistory>, ITicketAssigneeHistoryDao
    {
    }
}
