/*
 * Describes a history snapshot of an account: it is an AccountBase with a Guid OriginalId and an
 * AccessOperation added. Its equality and hashing extend the inherited ones with these two values,
 * so snapshots compare on every account property plus both extras.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract]
    [Serializable]
    public class AccountBaseHistory : AccountBase, IHistoryBase, IEquatable<AccountBaseHistory>
    {
        [DataMember]
        public Guid OriginalId
        {
            get;
            set;
        }

        [DataMember]
        public AccessOperation Operation
        {
            get;
            set;
        }

        #region Equatable

        /// <summary>
        /// Builds on the AccountBase hash, which already covers the inherited properties, then
        /// mixes in OriginalId and then Operation.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();

            hashCode = EquatableUtils.GetObjectHashCode(OriginalId, hashCode);
            hashCode = EquatableUtils.GetObjectHashCode(Operation, hashCode);

            return hashCode;
        }

        /// <summary>
        /// The base call resolves to AccountBase.Equals(AccountBase), which checks the ObjectBase
        /// part and all inherited properties; OriginalId and Operation are compared only if that
        /// passes.
        /// </summary>
        public bool Equals(AccountBaseHistory other)
        {
            if (!base.Equals(other))
                return false;

            return EquatableUtils.EqualTo(OriginalId, other.OriginalId)
                && EquatableUtils.EqualTo(Operation, other.Operation);
        }

        /// <summary>
        /// Requiring the exact runtime type keeps a history record from matching a plain account or
        /// any further subclass.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            return Equals((AccountBaseHistory)obj);
        }

        public static bool operator ==(AccountBaseHistory obj1, AccountBaseHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountBaseHistory obj1, AccountBaseHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(AccountBaseHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(AccountBaseHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and same-instance cases are settled here, and the history operand's Equals decides
        /// everything else.
        /// </summary>
        public static bool operator ==(object obj1, AccountBaseHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (obj1 is null || obj2 is null)
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, AccountBaseHistory obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
