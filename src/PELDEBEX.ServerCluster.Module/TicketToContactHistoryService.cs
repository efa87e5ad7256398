/*
 * Serves ticket-to-contact history records through the generic object history service; apart from
 * its constructor, every behavior comes from that base class.
 */
using Spring.Transaction.Interceptor;
using System.Reflection;
using PELDEBEX.ServerCluster.Object;
using NHibernate.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketToContactHistoryService : ObjectHistoryService<TicketToContactHistory>, ITicketToContactHistoryService
    {
        /// <summary>
        /// The injected data access object goes straight to the base constructor, and nothing else
        /// is set up here.
        /// </summary>
        public TicketToContactHistoryService(ITicketToContactHistoryDao ticketToContactHistoryDao) : base(ticketToContactHistoryDao)
        {

        }
    }
}
