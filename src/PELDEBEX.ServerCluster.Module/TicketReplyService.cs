/*
 * Saves ticket replies through the shared object service, stamping each one with the current
 * trimmed UTC time just before it is saved.
 */
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public class TicketReplyService : ObjectService<TicketReply>, ITicketReplyService
    {
        public TicketReplyService(ITicketReplyDao ticketReplyDao, IDateTime dateTime)
            : base(ticketReplyDao, dateTime)
        {
        }

        public override TicketReply Save(TicketReply obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // The date is overwritten on every save, so any value the caller set is replaced.
            obj.Date = m_dateTime.UtcNowTrimed;

            return base.Save(obj);
        }
    }
}
