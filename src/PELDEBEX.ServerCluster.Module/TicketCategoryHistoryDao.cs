using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单分类变更历史 <see cref="TicketCategoryHistory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketCategoryHistoryDao : ObjectHistoryDao<TicketCategoryHistory>, ITicketCategoryHistoryDao
    {
    }
}
