using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单回复 <see cref="TicketReply"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketReplyDao : ObjectDao<TicketReply>, ITicketReplyDao
    {
    }
}
