/*
 * Exposes the ticket stores on the client and adds shared helpers for the signed-in user,
 * permission checks over many items, and company reads. The four ticket stores are plain
 * properties that Tickets fills in one step from a connection, so they are null until it runs. The
 * company read calls the server's company service directly through the shared server connection
 * rather than through these stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Proxy
{
    public partial interface IClientImpl
    {
        IEntityDB<Ticket, TicketListView> TicketDB { get; }
        IObjectDB<TicketReply> TicketReplyDB { get; }
        IObjectDB<TicketStatus> TicketStatusDB { get; }
        IObjectDB<TicketCategory> TicketCategoryDB { get; }
    }

    /// <summary>Tickets, their replies, statuses and categories through the server's api/Ticket, api/TicketReply, api/TicketStatus and api/TicketCategory.</summary>
    public partial class ClientImpl
    {
        public IEntityDB<Ticket, TicketListView> TicketDB { get; private set; }
        public IObjectDB<TicketReply> TicketReplyDB { get; private set; }
        public IObjectDB<TicketStatus> TicketStatusDB { get; private set; }
        public IObjectDB<TicketCategory> TicketCategoryDB { get; private set; }

        /// <summary>
        /// Replaces all four stores with new instances bound to the given connection, so a second
        /// call drops the earlier instances.
        /// </summary>
        private void Tickets(ServerConnection connection)
        {
            TicketDB = new EntityDB<Ticket, TicketListView>(connection, "Ticket");
            TicketReplyDB = new ObjectDB<TicketReply>(connection, "TicketReply");
            TicketStatusDB = new ObjectDB<TicketStatus>(connection, "TicketStatus");
            TicketCategoryDB = new ObjectDB<TicketCategory>(connection, "TicketCategory");
        }
    }
}

namespace PELDEBEX.Client.Access.Cache.Shared
{
    public static partial class UserDB
    {
        /// <summary>The signed-in user.</summary>
        public static UserItem CurrentUser() => UserFromUserId(Global.Global.LoginUserId);
    }

    public static partial class PermissionDB
    {
        /// <summary>
        /// True only when every item passes the single-item check. It stops at the first refusal
        /// and returns true for an empty sequence.
        /// </summary>
        public static bool IsAuthorized<T>(IEnumerable<T> items, PELDEBEX.ServerCluster.Permission.AccessRight accessRight) where T : IOwnerItem =>
            items.All(i => IsAuthorized(i, accessRight));
    }

    public static partial class CompanyDB
    {
        /// <summary>The company with its addresses and numbers (the server's company service of CompanyLong).</summary>
        public static PELDEBEX.ServerCluster.Client.CompanyLong Read(Guid companyId) =>
            Proxy.ServerProvider.Server.Connection.Invoke<PELDEBEX.ServerCluster.Client.CompanyLong>("PELDEBEX.ServerCluster.Client.ICompanyService", "Get", companyId);
    }
}
