using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单与企业关系对象 <see cref="TicketToCompany"/> 数据访问对象接口标准实现
    /// </summary>
    public class TicketToCompanyDao : ObjectDao<TicketToCompany>, ITicketToCompanyDao
    {
    }
}
