/*
 * Fetches the owned system contact id from the server's ContactDB through ServerProvider.
 */
using System;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class ContactService : IContactService
    {
        public Guid GetOwnedSystemContactId()
        {
            return ServerProvider.Server.ContactDB.GetOwnedSystemContactId();
        }
    }
}
