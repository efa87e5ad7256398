/*
 * Declares resolving an email address, scoped to a user Guid, to an Entity.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IEmailAddressService
    {
        Entity GetEntityFromEmailAddress(Guid userId, string emailAddress);
    }
}
