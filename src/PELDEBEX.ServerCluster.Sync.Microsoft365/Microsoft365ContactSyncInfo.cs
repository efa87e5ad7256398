/*
 * Defines the in-memory shapes that move during contact sync. These are a JalneLix-side contact
 * with its company names and photo, a Microsoft 365 contact that wraps a Graph Contact plus photo
 * bytes, and the small Microsoft 365 header used to match contacts by email address. The header
 * adds its email list to the base header for equality and hashing. Its operators all route into
 * that one Equals, so == and Equals stay consistent.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Converted from <seealso cref="Microsoft365Contact"/>
    /// </summary>
    [Serializable]
    public class JalneLixContact
    {
        #region Private Members

        private ContactLong contactLong;

        /// <summary>
        /// Names are compared with OrdinalIgnoreCase, so adding "Acme" after "ACME" leaves one
        /// entry. The field is readonly and exposed by a getter-only property, so callers can
        /// change the contents but can never swap the set.
        /// </summary>
        private readonly ISet<string> companyNames;

        private byte[] photoBytes;

        #endregion


        #region Constructors

        public JalneLixContact()
        {
            this.companyNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        #endregion


        #region Properties

        public ContactLong ContactLong
        {
            get { return this.contactLong; }
            set { this.contactLong = value; }
        }

        public ISet<string> CompanyNames => this.companyNames;

        public byte[] PhotoBytes
        {
            get { return this.photoBytes; }
            set { this.photoBytes = value; }
        }

        /// <summary>
        /// A null array and a zero-length array both count as no photo.
        /// </summary>
        public bool HasPhoto => this.PhotoBytes != null && this.PhotoBytes.Length > 0;

        #endregion
    }

    [Serializable]
    public class Microsoft365Contact
    {
        #region Private Members

        private Microsoft.Graph.Models.Contact contact;

        private byte[] photoBytes;

        #endregion


        #region Properties

        public Microsoft.Graph.Models.Contact Contact
        {
            get { return this.contact; }
            set { this.contact = value; }
        }

        public byte[] PhotoBytes
        {
            get { return this.photoBytes; }
            set { this.photoBytes = value; }
        }

        public bool HasPhoto
        {
            get
            {
                // The property is read once into a local, so both checks look at the same array.
                var photoBytes = this.PhotoBytes;
                return photoBytes != null && photoBytes.Length > 0;
            }
        }

        #endregion


        #region Constructors

        public Microsoft365Contact()
        {
            // Starts with an empty Graph Contact, so Contact is not null on a new instance.
            this.contact = new Microsoft.Graph.Models.Contact();
        }

        #endregion
    }

    [Serializable]
    public class Microsoft365ContactHeader : DefaultEntityHeaderBase<string>, IEquatable<Microsoft365ContactHeader>
    {
        #region Private Members

        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, including null.
        /// </summary>
        private IList<string> emailAddresses;

        #endregion


        #region Constructors

        public Microsoft365ContactHeader()
        {
            this.emailAddresses = new List<string>();
        }

        #endregion


        #region Properties

        public IList<string> EmailAddresses
        {
            get { return this.emailAddresses; }
            set { this.emailAddresses = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Two headers are equal only when the base header matches and EquatableUtils.EqualTo
        /// reports the two EmailAddresses lists equal. The base check runs first and returns early
        /// on a mismatch.
        /// </summary>
        public bool Equals(Microsoft365ContactHeader other)
        {
            if (!base.Equals(other))
                return false;

            return EquatableUtils.EqualTo(this.EmailAddresses, other.EmailAddresses);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj is null) return false;
            // This is an exact runtime-type check, so an instance of a subclass never equals a
            // plain header.
            if (obj.GetType() != this.GetType()) return false;
            return this.Equals((Microsoft365ContactHeader)obj);
        }

        public static bool operator ==(Microsoft365ContactHeader obj1, Microsoft365ContactHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365ContactHeader obj1, Microsoft365ContactHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads forward to Equals(object), so comparing with another type gives
        /// false. Two nulls give true through ReferenceEquals.
        /// </summary>
        public static bool operator ==(Microsoft365ContactHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365ContactHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365ContactHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Microsoft365ContactHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Folds EmailAddresses into the base hash, matching the values that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            result = EquatableUtils.GetObjectHashCode(this.EmailAddresses, result);
            return result;
        }

        #endregion
    }
}
