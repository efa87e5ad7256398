using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单状态 <see cref="TicketStatus"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketStatusDao : ObjectDao<TicketStatus>, ITicketStatusDao
    {
    }
}
