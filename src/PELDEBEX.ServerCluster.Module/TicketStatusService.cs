/*
 * Manages ticket statuses through the generic property object service, and decides whether a
 * status is still in use by querying tickets through a second DAO.
 */
using System;
using System.Linq;

using Spring.Data.NHibernate;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketStatusService : PropertyObjectService<TicketStatus>, ITicketStatusService
	{
		private readonly ITicketDao ticketDao;

        public TicketStatusService(ITicketStatusDao ticketStatusDao, ITicketDao ticketDao)
            : base(ticketStatusDao)
		{
            this.ticketDao = ticketDao;
		}

        public override bool IsUsed(Guid id)
        {
            // An empty Guid counts as unused without any query.
            if (id == Guid.Empty)
            {
                return false;
            }

            // True when at least one ticket's Status has this Id.
            return ticketDao.GetQuery().Any(n => n.Status.Id == id);
        }
    }
}
