using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

// The calls of the desktop calendar (folder 095) on contact details beside the phone numbers (SMSDB.cs): the default
// e-mail address, read with the contact's or company's details through the server's contact or company service.
namespace PELDEBEX.Client.Access.Cache.Shared
{
    public static class EmailAddressDB
    {
        /// <summary>The contact's or company's default e-mail address (else its first), null when it has none.</summary>
        public static EmailAddress ReadDefault(Entity entity)
        {
            if (entity.EntityType != EntityType.Contact && entity.EntityType != EntityType.Company)
                throw UserDB.NotOffered("read the e-mail addresses of a " + entity.EntityType);
            var addresses = (entity.EntityType == EntityType.Contact ? ContactDB.Read(entity.Id).EmailAddresses : CompanyDB.Read(entity.Id).EmailAddresses) ?? new List<EmailAddress>();
            return addresses.FirstOrDefault(a => a.IsDefault) ?? addresses.FirstOrDefault();
        }
    }

    public static partial class CommonDB
    {
        public static IList<Entity> GetEntitiesFromEmailAddress(Guid userId, string emailAddress) => throw UserDB.NotOffered("find the entities of an e-mail address");
    }
}
