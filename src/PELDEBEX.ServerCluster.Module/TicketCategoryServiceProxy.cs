using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单分类对象 <see cref="TicketCategory"/> 客户端服务接口实现
    /// </summary>
    public class TicketCategoryServiceProxy : PropertyObjectServiceProxy<TicketCategory, ITicketCategoryService, IObjectMessageService>, ITicketCategoryService
    {

        /// <summary>
        /// 初始化一个<see cref="TicketCategoryServiceProxy"/>类型的实例
        /// </summary>
        /// <param name="ticketCategoryService"></param>
        /// <param name="objectMessageService"></param>
        public TicketCategoryServiceProxy(ITicketCategoryService ticketCategoryService, IObjectMessageService objectMessageService) : base(ticketCategoryService, objectMessageService)
        {
        }
    }

}
