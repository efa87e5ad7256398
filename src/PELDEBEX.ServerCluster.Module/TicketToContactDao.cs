using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单与联系人关系对象 <see cref="TicketToContact"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketToContactDao : ObjectDao<TicketToContact>, ITicketToContactDao
    {
    }
}
