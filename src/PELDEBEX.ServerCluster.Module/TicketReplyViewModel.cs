/*
 * Wraps a TicketReply for display and carries its own Subject and closed flag beside the reply,
 * both serialized with the view model.
 */
#region

using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

#endregion

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TicketReplyViewModel : ViewModelBase<TicketReply>
    {
        public TicketReplyViewModel(TicketReply ticketReply)
            : base(ticketReply)
        {

        }
        public override string Title
        {
            get
            {
                // Title reads this view model's Subject, not a field of the wrapped reply, so it
                // is null until Subject is set.
                return Subject;
            }
        }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public bool IsClosed { get; set; }
    }
}
