/*
 * Ticket category service built on PropertyObjectService that adds a reference check. A category
 * counts as used when any ticket points at it, which is found by querying the injected ticket DAO.
 */
using System;
using System.Linq;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 工单分类对象 <see cref="TicketCategory"/> 服务接口标准实现
    /// </summary>
    public class TicketCategoryService : PropertyObjectService<TicketCategory>, ITicketCategoryService
    {
        private readonly ITicketDao _ticketDao;

        /// <summary>
        /// 初始化一个<see cref="TicketCategoryService"/>类型的实例
        /// </summary>
        /// <param name="ticketCategoryDao"></param>
        /// <param name="ticketDao"></param>
        public TicketCategoryService(ITicketCategoryDao ticketCategoryDao, ITicketDao ticketDao) : base(ticketCategoryDao)
        {
            _ticketDao = ticketDao;
        }

        /// <summary>
        /// 工单分类是否被引用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override bool IsUsed(Guid id)
        {
            // Guid.Empty is answered false without a query. Otherwise a category with Id X is used
            // if at least one ticket's Category.Id equals X, so zero matching tickets gives false.
            if (id == Guid.Empty)
            {
                return false;
            }

            return _ticketDao.GetQuery().Any(t => t.Category.Id == id);
        }
    }
}
