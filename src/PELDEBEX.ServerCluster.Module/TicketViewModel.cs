/*
 * Wraps a Ticket together with caller-supplied status and category lists, exposing those lists
 * read-only so they are serialized alongside the ticket.
 */
#region

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

#endregion

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TicketViewModel : ViewModelBase<Ticket>
    {
        /// <summary>
        /// Both lists are fixed at construction and returned by reference, so callers share the
        /// same list objects.
        /// </summary>
        private readonly IList<TicketStatus> _ticketStatuses;
        private readonly IList<TicketCategory> _ticketCategories;

        public TicketViewModel(Ticket ticket, IList<TicketStatus> ticketStatuses, IList<TicketCategory> ticketCategories)
            : base(ticket)
        {
            _ticketStatuses = ticketStatuses;
            _ticketCategories = ticketCategories;
        }

        public override string Title
        {
            get
            {
                // When no Entity is present, the null-conditional access yields a null title
                // instead of throwing.
                return Entity?.Subject;
            }
        }

        [DataMember]
        public IList<TicketStatus> TicketStatuses
        {
            get
            {
                return _ticketStatuses;
            }
        }

        [DataMember]
        public IList<TicketCategory> TicketCategories
        {
            get
            {
                return _ticketCategories;
            }
        }



    }
}
