/*
 * Defines the base account record: a data-contract, serializable object whose persisted properties
 * carry Field attributes, with value equality layered on top of ObjectBase. Equals, GetHashCode
 * and the operator overloads all go through the same eight properties after deferring to the base
 * class, so equal accounts also hash alike. A new account starts enabled and leaves the other
 * properties at their type defaults.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Item]
    [DataContract]
    [Serializable]
    public class AccountBase : ObjectBase, IEquatable<AccountBase>, IDefault, IName, IOrderIndex
    {
        /// <summary>
        /// Enabled is the only property given a non-default start value; Type, ServerProviderType,
        /// OwnerId, CheckIntervalBySeconds, IsDefault and OrderIndex stay at zero, false or an
        /// empty Guid, and Name stays null.
        /// </summary>
        public AccountBase()
        {
            Enabled = true;
        }

        [DataMember]
        public AccountType Type
        {
            get;
            set;
        }

        [DataMember]
        public ServerProviderType ServerProviderType
        {
            get;
            set;
        }

        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId
        {
            get;
            set;
        }

        [DataMember]
        [Field("Enabled")]
        public bool Enabled
        {
            get;
            set;
        }

        [Field("CheckIntervalBySeconds")]
        [DataMember]
        public int CheckIntervalBySeconds
        {
            get;
            set;
        }

        [DataMember]
        [Field("IsDefault")]
        public bool IsDefault
        {
            get;
            set;
        }

        [Field("Name")]
        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [Field("OrderIndex")]
        [DataMember]
        public int OrderIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Returns Name as it is, so an account with no name gives null here.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region Equatable

        /// <summary>
        /// Starts from the ObjectBase hash and folds in each property in turn, feeding the previous
        /// value back in as the seed, so every property is mixed in; the set of properties matches
        /// the one Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();

            hashCode = EquatableUtils.GetObjectHashCode(Type, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(ServerProviderType, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(Name, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(OwnerId, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(IsDefault, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(Enabled, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(CheckIntervalBySeconds, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(OrderIndex, hashCode);

            return hashCode;
        }

        /// <summary>
        /// Runs the ObjectBase comparison first and reads other's properties only after it passes;
        /// the property comparisons short-circuit at the first mismatch.
        /// </summary>
        public bool Equals(AccountBase other)
        {
            if (!base.Equals(other))
                return false;

            return EquatableUtils.EqualTo(Type, other.Type)
                && EquatableUtils.EqualTo(ServerProviderType, other.ServerProviderType)
                && EquatableUtils.EqualTo(Name, other.Name)
                && EquatableUtils.EqualTo(OwnerId, other.OwnerId)
                && EquatableUtils.EqualTo(IsDefault, other.IsDefault)
                && EquatableUtils.EqualTo(Enabled, other.Enabled)
                && EquatableUtils.EqualTo(CheckIntervalBySeconds, other.CheckIntervalBySeconds)
                && EquatableUtils.EqualTo(OrderIndex, other.OrderIndex);
        }

        /// <summary>
        /// The exact runtime type must match, so a plain AccountBase is never equal to an
        /// AccountBaseHistory holding the same values, even though the history type inherits from
        /// it.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            return Equals((AccountBase)obj);
        }

        /// <summary>
        /// Two nulls or the same instance compare equal through ReferenceEquals; a single null
        /// gives false before Equals is called, so Equals never receives a null from here.
        /// </summary>
        public static bool operator ==(AccountBase obj1, AccountBase obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountBase obj1, AccountBase obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixed overload: it goes through Equals(object), so a right-hand value that is not
        /// exactly this account's type compares false.
        /// </summary>
        public static bool operator ==(AccountBase obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountBase obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The account operand is the one whose Equals runs, so the result matches the overload
        /// above with the operands swapped.
        /// </summary>
        public static bool operator ==(object obj1, AccountBase obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, AccountBase obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
