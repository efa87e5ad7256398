using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单变更历史 <see cref="TicketHistory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketHistoryDao : ObjectHistoryDao<TicketHistory>, ITicketHistoryDao
    {
    }
}
