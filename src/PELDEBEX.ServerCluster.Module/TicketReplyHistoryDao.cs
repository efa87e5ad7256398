using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单回复变更历史 <see cref="TicketReplyHistory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketReplyHistoryDao : ObjectHistoryDao<TicketReplyHistory>, ITicketReplyHistoryDao
    {
    }
}
