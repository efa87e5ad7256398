/*
 * Declares a single call returning the Guid of the owned system contact.
 */
using System;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IContactService
    {
        Guid GetOwnedSystemContactId();
    }
}
