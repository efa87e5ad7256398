using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单分类 <see cref="TicketCategory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketCategoryDao : ObjectDao<TicketCategory>, ITicketCategoryDao
    {
    }
}
