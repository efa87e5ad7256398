using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 任务与企业关系变更历史 <see cref="TicketToCompanyHistory"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketToCompanyHistoryDao : ObjectHistoryDao<TicketToCompanyHistory>, ITicketToCompanyHistoryDao
    {
    }
}
