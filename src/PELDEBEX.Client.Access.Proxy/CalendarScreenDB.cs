using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Access.Proxy
{
    // The calls of the desktop calendar (folder 095) on contact details: an entity's phone numbers and default e-mail
    // address, read with the contact's details through the server's contact service.

    public partial interface IClientImpl
    {
        IPhoneNumberDB PhoneNumberDB { get; }
    }

    public interface IPhoneNumberDB
    {
        IList<PhoneNumber> ReadAll(Entity entity);
    }

    public partial class ClientImpl
    {
        public IPhoneNumberDB PhoneNumberDB => new ContactPhoneNumbers();

        /// <summary>A contact's phone numbers; the server's REST API offers no call for other entities' numbers.</summary>
        private sealed class ContactPhoneNumbers : IPhoneNumberDB
        {
            public IList<PhoneNumber> ReadAll(Entity entity) =>
                entity.EntityType == EntityType.Contact
                    ? Cache.Shared.ContactDB.Read(entity.Id).PhoneNumbers ?? new List<PhoneNumber>()
                    : throw UserDB.NotOffered("read the phone numbers of a " + entity.EntityType);
        }
    }
}

namespace PELDEBEX.Client.Access.Cache.Shared
{
    public static class EmailAddressDB
    {
        /// <summary>The contact's default e-mail address (else its first), null when it has none.</summary>
        public static EmailAddress ReadDefault(Entity entity)
        {
            if (entity.EntityType != EntityType.Contact)
                throw UserDB.NotOffered("read the e-mail addresses of a " + entity.EntityType);
            var addresses = ContactDB.Read(entity.Id).EmailAddresses ?? new List<EmailAddress>();
            return addresses.FirstOrDefault(a => a.IsDefault) ?? addresses.FirstOrDefault();
        }
    }

    public static partial class CommonDB
    {
        public static IList<Entity> GetEntitiesFromEmailAddress(Guid userId, string emailAddress) => throw UserDB.NotOffered("find the entities of an e-mail address");
    }
}
