using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单与联系人关系变更历史 <see cref="TicketToContactHistory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketToContactHistoryDao : ObjectHistoryDao<TicketToContactHistory>, ITicketToContactHistoryDao
    {
    }
}
