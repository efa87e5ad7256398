/*
 * Gathers a contact with its email addresses, phone numbers, post addresses, business cards,
 * photos, owning and business entities, IM account, extension, sharing list and metadata into one
 * serializable object. Identity, version, timestamp and removal state are not stored here but read
 * through from the wrapped Contact, so they change only when Contact does. Equality and hashing
 * cover only Contact, OwnerEntity, BusinessEntities, the email, phone and post address lists,
 * SharedToUsers and CompanyName. BusinessCards, Photos, IMAccount, Extension and ContactMetas play
 * no part in either.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Client
{
    [Serializable]
    [DataContract]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public class ContactLong : CloneableObject<ContactLong>, IEquatable<ContactLong>, IObjectBase, IObjectBase<Guid>
    {
        [DataMember]
        public Contact Contact { get; set; }
        [DataMember]
        public IList<EmailAddress> EmailAddresses { get; set; }
        [DataMember]
        public IList<PhoneNumber> PhoneNumbers { get; set; }
        [DataMember]
        public IList<PostAddress> PostAddresses { get; set; }
        [DataMember]
        public IList<BusinessCardLong> BusinessCards { get; set; }
        [DataMember]
        public IList<PhotoLong> Photos { get; set; }
        [DataMember]
        public Object.Entity OwnerEntity { get; set; }
        [DataMember]
        public IMAccount IMAccount { get; set; }
        [DataMember]
        public IList<Object.Entity> BusinessEntities { get; set; }
        [DataMember]
        public ContactExtension Extension { get; set; }
        [DataMember]
        public IList<Guid> SharedToUsers { get; set; }
        [DataMember]
        public IList<ContactMeta> ContactMetas { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        /// <summary>
        /// This explicit implementation is reachable only through IObjectBase&lt;Guid&gt;. It reads
        /// Contact.Id, returns Guid.Empty when Contact is null, and assigning to it has no effect.
        /// </summary>
        Guid IObjectBase<Guid>.Id { get { return Contact?.Id ?? Guid.Empty; } set { } }

        /// <summary>
        /// Like Id, Version, Timestamp and IsRemoved are read-only in effect because their setters
        /// discard the value. Each falls back to 0, DateTime.MinValue or false when Contact is
        /// null, so to change them, set them on Contact.
        /// </summary>
        public int Version { get { return Contact?.Version ?? 0; }
            set { }
        }

        public DateTime Timestamp { get { return Contact?.Timestamp ?? DateTime.MinValue; }
            set { }
        }

        public bool IsRemoved { get { return Contact?.IsRemoved ?? false; }
            set { }
        }

        /// <summary>
        /// Every list member except BusinessEntities starts as an empty list; BusinessEntities,
        /// Contact, OwnerEntity, IMAccount, Extension and CompanyName start as null.
        /// </summary>
        public ContactLong()
        {
            EmailAddresses = new List<EmailAddress>();
            PhoneNumbers = new List<PhoneNumber>();
            PostAddresses = new List<PostAddress>();
            BusinessCards = new List<BusinessCardLong>();
            Photos = new List<PhotoLong>();
            SharedToUsers = new List<Guid>();
            ContactMetas = new List<ContactMeta>();
        }

        public bool Equals(ContactLong other)
        {
            if (ReferenceEquals(other, this))
                return true;
            if (ReferenceEquals(other, null))
                return false;
            // Stops at the first member that differs. Lists go through EquatableUtils.IsListEqual,
            // and CompanyName uses string ==, which is ordinal, so "Acme" and "ACME" differ.
            return EquatableUtils.IsObjectEqual(Contact, other.Contact) && EquatableUtils.IsObjectEqual(OwnerEntity, other.OwnerEntity) && EquatableUtils.IsListEqual(BusinessEntities, other.BusinessEntities) && EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses) && EquatableUtils.IsListEqual(PhoneNumbers, other.PhoneNumbers) && EquatableUtils.IsListEqual(PostAddresses, other.PostAddresses) && EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers) && CompanyName == other.CompanyName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (ReferenceEquals(obj, null))
                return false;
            // The runtime types must match exactly, so a derived instance never equals a
            // ContactLong.
            if (obj.GetType() != GetType())
                return false;
            var other = (ContactLong)obj;
            return Equals(other);
        }

        public static bool operator ==(ContactLong obj1, ContactLong obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ContactLong obj1, ContactLong obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads with object route through Equals(object), which returns false for
        /// any argument that is not exactly a ContactLong.
        /// </summary>
        public static bool operator ==(ContactLong obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ContactLong obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ContactLong obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ContactLong obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same eight members in the same order that Equals checks them,
                // combining each with multiply-by-397 and XOR; unchecked lets the product wrap
                // instead of throwing on overflow.
                var hashResult = EquatableUtils.GetObjectHashCode(Contact);
                hashResult = (hashResult * 397) ^ EquatableUtils.GetObjectHashCode(OwnerEntity);
                hashResult = (hashResult * 397) ^ EquatableUtils.GetListHashCode(BusinessEntities);
                hashResult = (hashResult * 397) ^ EquatableUtils.GetListHashCode(EmailAddresses);
                hashResult = (hashResult * 397) ^ EquatableUtils.GetListHashCode(PhoneNumbers);
                hashResult = (hashResult * 397) ^ EquatableUtils.GetListHashCode(PostAddresses);
                hashResult = (hashResult * 397) ^ EquatableUtils.GetListHashCode(SharedToUsers);
                hashResult = (hashResult * 397) ^ EquatableUtils.GetObjectHashCode(CompanyName);
                return hashResult;
            }
        }
    }
}
