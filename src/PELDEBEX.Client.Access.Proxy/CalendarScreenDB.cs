using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

// The calls of the desktop calendar (PELDEBEX.Client.Calendar.Main) and the Outlook sync (PELDEBEX.Client.Outlook.Sync) on e-mail addresses beside the phone numbers
// (SMSDB.cs): an entity's default address and the entities of an address, through the server's e-mail address service.
namespace PELDEBEX.Client.Access.Cache.Shared
{
    public static class EmailAddressDB
    {
        internal const string Service = "PELDEBEX.ServerCluster.Module.IEmailAddressService";

        /// <summary>The entity's default e-mail address (else its first), null when it has none.</summary>
        public static EmailAddress ReadDefault(Entity entity) => ServerProvider.Server.Connection.Invoke<EmailAddress>(Service, nameof(ReadDefault), entity);
    }

    public static partial class CommonDB
    {
        /// <summary>The user's own contacts and companies with the address, then those shared with the user.</summary>
        public static IList<Entity> GetEntitiesFromEmailAddress(Guid userId, string emailAddress) =>
            ServerProvider.Server.Connection.Invoke<List<Entity>>(EmailAddressDB.Service, nameof(GetEntitiesFromEmailAddress), userId, emailAddress);

        public static Entity GetEntityFromEmailAddress(Guid userId, string emailAddress) =>
            ServerProvider.Server.Connection.Invoke<Entity>(EmailAddressDB.Service, nameof(GetEntityFromEmailAddress), userId, emailAddress);
    }
}
