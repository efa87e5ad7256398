/*
 * Bundles a company with its owner entity, business entities, contact lists, IM account, sharing
 * list, extension and metadata into one serializable object. The identity members required by
 * IObjectBase read through to Company and fall back to defaults when it is null, while their
 * setters discard the value. Equality is value based: single references are compared with ==, and
 * lists through EquatableUtils. The mixed operators route an object-typed operand through
 * Equals(object), which needs the exact runtime type.
 */
using System;

using System.Collections.Generic;



using JetBrains.Annotations;

using PELDEBEX.ServerCluster.Entity;

using PELDEBEX.ServerCluster.Extension;

using PELDEBEX.ServerCluster.Property;

using PELDEBEX.ServerCluster.IM;

using PELDEBEX.ServerCluster.MetaData;

using PELDEBEX.ServerCluster.Object;

using PELDEBEX.Utils.Common;



namespace PELDEBEX.ServerCluster.Client
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    [Serializable]
    public class CompanyLong : CloneableObject<CompanyLong>, IEquatable<CompanyLong>, IObjectBase, IObjectBase<Guid>
    {
        private IList<Entity> m_businessEntities;

        private Company m_company;

        private IList<EmailAddress> m_emailAddresses;

        private IMAccount m_imAccount;

        private Entity m_ownerEntity;

        private IList<PhoneNumber> m_phoneNumbers;

        private IList<PostAddress> m_postAddresses;

        private IList<Guid> m_sharedToUsers;

        [System.Runtime.Serialization.DataMember]
        public Company Company
        {
            get => m_company;
            set => m_company = value;
        }

        [System.Runtime.Serialization.DataMember]
        public IList<EmailAddress> EmailAddresses
        {
            get => m_emailAddresses;
            set => m_emailAddresses = value;
        }

        [System.Runtime.Serialization.DataMember]
        public IList<PhoneNumber> PhoneNumbers
        {
            get => m_phoneNumbers;
            set => m_phoneNumbers = value;
        }

        [System.Runtime.Serialization.DataMember]
        public IList<PostAddress> PostAddresses
        {
            get => m_postAddresses;
            set => m_postAddresses = value;
        }

        [System.Runtime.Serialization.DataMember]
        public Entity OwnerEntity
        {
            get => m_ownerEntity;
            set => m_ownerEntity = value;
        }

        [System.Runtime.Serialization.DataMember]
        public IMAccount IMAccount
        {
            get => m_imAccount;
            set => m_imAccount = value;
        }

        [System.Runtime.Serialization.DataMember]
        public IList<Entity> BusinessEntities
        {
            get => m_businessEntities;
            set => m_businessEntities = value;
        }

        [System.Runtime.Serialization.DataMember]
        public IList<Guid> SharedToUsers
        {
            get => m_sharedToUsers;
            set => m_sharedToUsers = value;
        }

        /// <summary>
        /// Extension and CompanyMetas are auto-properties, so unlike the four lists the constructor
        /// gives them no starting value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public CompanyExtension Extension { get; set; }
        [System.Runtime.Serialization.DataMember]
        public IList<CompanyMeta> CompanyMetas { get; set; }

        /// <summary>
        /// Reachable only through an IObjectBase&lt;Guid&gt; reference; it yields Guid.Empty when
        /// Company is null, and assignments have no effect.
        /// </summary>
        Guid IObjectBase<Guid>.Id
        {
            get => Company?.Id ?? Guid.Empty;
            set { }
        }

        /// <summary>
        /// Like the pass-through members below, returns the Company value or a fallback (0 here,
        /// then DateTime.MinValue and false) and ignores writes.
        /// </summary>
        public Int32 Version
        {
            get => Company?.Version ?? 0;
            set { }
        }

        public DateTime Timestamp
        {
            get => Company?.Timestamp ?? DateTime.MinValue;
            set { }
        }

        public Boolean IsRemoved
        {
            get => Company?.IsRemoved ?? false;
            set { }
        }

        /// <summary>
        /// Checks references first; the null test then goes through the CompanyLong == operator,
        /// which handles null without calling back here. CompanyMetas takes no part, so objects
        /// that differ only in their metadata compare equal.
        /// </summary>
        public bool Equals(CompanyLong other)
        {
            if (ReferenceEquals(other, this))
                return true;
            if (other == null)
                return false;
            return Company == other.Company
                   && OwnerEntity == other.OwnerEntity
                   && Extension == other.Extension
                   && IMAccount == other.IMAccount
                   && EquatableUtils.IsListEqual(BusinessEntities, other.BusinessEntities)
                   && EquatableUtils.IsListEqual(EmailAddresses, other.EmailAddresses)
                   && EquatableUtils.IsListEqual(PhoneNumbers, other.PhoneNumbers)
                   && EquatableUtils.IsListEqual(PostAddresses, other.PostAddresses)
                   && EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            if (obj.GetType() != GetType())
                return false;
            CompanyLong o = (CompanyLong)obj;
            return Equals(o);
        }

        public static bool operator ==(CompanyLong obj1, CompanyLong obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || (object)obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyLong obj1, CompanyLong obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An object-typed comparison dispatches to Equals(object), so only an instance of exactly
        /// CompanyLong can match.
        /// </summary>
        public static bool operator ==(CompanyLong obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if ((object)obj1 == null || obj2 == null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(CompanyLong obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Same as above with the operands swapped, which keeps both orders consistent.
        /// </summary>
        public static bool operator ==(object obj1, CompanyLong obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 == null || (object)obj2 == null)
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CompanyLong obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Combines Company, OwnerEntity and the five lists with multiply-by-397 and XOR. Extension
        /// and IMAccount, which Equals does compare, are left out, so equal objects still hash
        /// alike, and objects differing only in those two simply collide. For example, Company hash
        /// 3 and OwnerEntity hash 5 give 3*397 ^ 5 = 1191 ^ 5 = 1186.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = EquatableUtils.GetObjectHashCode(Company);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(OwnerEntity);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(BusinessEntities);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(EmailAddresses);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(PhoneNumbers);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(PostAddresses);
            hashCode = (hashCode * 397) ^ EquatableUtils.GetListHashCode(SharedToUsers);
            return hashCode;
        }

        /// <summary>
        /// Starts the four contact and sharing lists empty, while BusinessEntities, CompanyMetas,
        /// Company and the other references stay null, so the pass-through members return their
        /// fallbacks.
        /// </summary>
        public CompanyLong()
        {
            m_emailAddresses = new List<EmailAddress>();
            m_phoneNumbers = new List<PhoneNumber>();
            m_postAddresses = new List<PostAddress>();
            m_sharedToUsers = new List<Guid>();
        }
    }
}
