/*
 * Resolves an email address to an Entity for a given user id by forwarding both values to
 * CommonDB.GetEntityFromEmailAddress.
 */
using System;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class EmailAddressService : IEmailAddressService
    {
        public Entity GetEntityFromEmailAddress(Guid userId, string emailAddress)
        {
            return CommonDB.GetEntityFromEmailAddress(userId, emailAddress);
        }
    }
}
