/*
 * Models a customer that is either a contact or a company, and exposes the header data of
 * whichever one is current. CustomerType records which setter ran last, and GetCurrentHeader uses
 * it to pick the object that Id, Version, Timestamp and IsRemoved read from.
 * JalneLixCustomerSyncHeader follows the same pattern for sync headers. Its Id, LastUpdate and
 * IsRemoved also forward writes to the current child header, and fall back to the base class's own
 * storage only while no child is current.
 */
using System;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class JalneLixCustomer : NotifiableObject, IEquatable<JalneLixCustomer>, IObjectBase, IObjectBase<Guid>
    {
        /// <summary>
        /// Set only by the Contact and Company setters. Assigning one does not clear the other
        /// field, so both can be non-null while the last assignment decides which is current. For
        /// example, setting Contact and then Company makes Company current. Assigning null still
        /// switches the type, and the header properties then return their defaults.
        /// </summary>
        public CustomerType CustomerType { get; private set; }

        private ContactLong _contact;
        public ContactLong Contact
        {
            get => _contact;
            set
            {
                _contact = value;
                CustomerType = CustomerType.Contact;
            }
        }
        private CompanyLong _company;
        public CompanyLong Company
        {
            get => _company;
            set
            {
                _company = value;
                CustomerType = CustomerType.Company;
            }
        }

        public JalneLixCustomer()
        {
            CustomerType = CustomerType.None;
        }

        /// <summary>
        /// Returns Company or Contact according to CustomerType, or null while CustomerType is
        /// still None.
        /// </summary>
        private IObjectBase GetCurrentHeader()
        {
            if (CustomerType == CustomerType.Company)
            {
                return Company;
            }

            if (CustomerType == CustomerType.Contact)
            {
                return Contact;
            }
            return null;
        }

        public Guid Id
        {
            // The explicit cast requires the current object to implement IObjectBase<Guid>, or it
            // throws. With no current object the result is Guid.Empty.
            get => ((IObjectBase<Guid>)GetCurrentHeader())?.Id ?? Guid.Empty;
            set
            {
            }
        }

        public int Version
        {
            // Yields 0 when no contact or company is current.
            get => GetCurrentHeader()?.Version ?? default;
            set
            {
            }
        }
        public DateTime Timestamp
        {
            get => ((IObjectBase<Guid>)GetCurrentHeader())?.Timestamp ?? DateTime.MinValue;
            set
            {
            }
        }

        public bool IsRemoved
        {
            // Yields false when no contact or company is current.
            get => GetCurrentHeader()?.IsRemoved ?? default;
            set
            {
            }
        }

        public bool Equals(JalneLixCustomer other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            // Compares both fields, not just the current one. Two customers whose current Company
            // matches still differ if one kept a different leftover Contact.
            return CustomerType == other.CustomerType
                && Contact == other.Contact
                && Company == other.Company;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // Requires the exact runtime type, so an instance of a subclass is never equal to a
            // plain JalneLixCustomer.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixCustomer)obj;
            return Equals(o);
        }
        public static bool operator ==(JalneLixCustomer obj1, JalneLixCustomer obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixCustomer obj1, JalneLixCustomer obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Comparing against an object routes through Equals(object), which returns false for any
        /// operand that is not exactly this type.
        /// </summary>
        public static bool operator ==(JalneLixCustomer obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(JalneLixCustomer obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixCustomer obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // Calls Equals on the customer operand, since the left operand is only known to be an
            // object.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, JalneLixCustomer obj2)
        {
            return !(obj1 == obj2);
        }
        public override int GetHashCode()
        {
            // Hashes the same three parts that Equals compares, multiplying by 397 between parts,
            // so equal customers produce equal hashes.
            return (CustomerType.GetHashCode() * 397
                ^ Contact.GetObjectHashCode()) * 397
                ^ Company.GetObjectHashCode();
        }
    }

    /// <summary>
    /// Sync header counterpart of JalneLixCustomer; it forwards Id, LastUpdate and IsRemoved to
    /// whichever child header was assigned last.
    /// </summary>
    public class JalneLixCustomerSyncHeader : GuidIdSyncHeader
    {
        /// <summary>
        /// Follows the same rule as JalneLixCustomer.CustomerType: the last child header assigned
        /// becomes current.
        /// </summary>
        public CustomerType CustomerType { get; private set; }

        private ContactSyncHeader _contactSyncHeader;
        public ContactSyncHeader ContactSyncHeader
        {
            get => _contactSyncHeader;
            set
            {
                _contactSyncHeader = value;
                CustomerType = CustomerType.Contact;
            }
        }
        private CompanySyncHeader _companySyncHeader;
        public CompanySyncHeader CompanySyncHeader
        {
            get => _companySyncHeader;
            set
            {
                _companySyncHeader = value;
                CustomerType = CustomerType.Company;
            }
        }

        public JalneLixCustomerSyncHeader()
        {
            CustomerType = CustomerType.None;
        }

        private GuidIdSyncHeader GetCurrentHeader()
        {
            if (CustomerType == CustomerType.Company)
            {
                return CompanySyncHeader;
            }

            if (CustomerType == CustomerType.Contact)
            {
                return ContactSyncHeader;
            }
            return null;
        }
        /// <summary>
        /// While a child is current, both get and set go to the child. Example: with
        /// ContactSyncHeader holding Id A, assigning CompanySyncHeader with Id B makes Id read B,
        /// and the contact header keeps A.
        /// </summary>
        public override Guid Id 
        { 
            get => (GetCurrentHeader() as SyncHeader<Guid>)?.Id ?? base.Id;
            set
            {
                if (GetCurrentHeader() is SyncHeader<Guid> header)
                {
                    header.Id = value;
                    return;
                }
                base.Id = value;
            }
        }

        public override DateTime? LastUpdate 
        { 
            // base.LastUpdate is used only when no child header is current or the current one is
            // not a SyncHeader<Guid>.
            get => GetCurrentHeader() is SyncHeader<Guid> current ? current.LastUpdate : base.LastUpdate;
            set
            {
                if (GetCurrentHeader() is SyncHeader<Guid> header)
                {
                    header.LastUpdate = value;
                    return;
                }
                base.LastUpdate = value;
            }
        }

        public override bool IsRemoved 
        { 
            // A removal flag written while a child is current is stored on that child. Switching
            // to the other child therefore changes the value read here.
            get => (GetCurrentHeader() as SyncHeader<Guid>)?.IsRemoved ?? base.IsRemoved;
            set
            {
                if (GetCurrentHeader() is SyncHeader<Guid> header)
                {
                    header.IsRemoved = value;
                    return;
                }
                base.IsRemoved = value;
            }
        }
    }
}
