using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单状态变更历史 <see cref="TicketStatusHistory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketStatusHistoryDao : ObjectHistoryDao<TicketStatusHistory>, ITicketStatusHistoryDao
    {
    }
}
