using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务指派对象 <see cref="TicketAssignee"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketAssigneeDao : ObjectDao<TicketAssignee>, ITicketAssigneeDao
    {
    }
}
