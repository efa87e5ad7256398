/*
 * Extends OutlookAccount with an OriginalId and an AccessOperation and implements IHistoryBase, so
 * an account's state can be kept as a history entry. Hashing and equality run the full
 * OutlookAccount logic first, including the decrypted password, and then add the two history
 * fields. Equals(object) insists on the exact runtime type, so a history entry and a live account
 * are never equal through it.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// OutlookAccountHistory
    /// </summary>
    [Serializable]
    [DataContract]
    public class OutlookAccountHistory : OutlookAccount, IHistoryBase, IEquatable<OutlookAccountHistory>
    {
        #region Properties

        /// <summary>
        /// OriginalId
        /// </summary>
        [DataMember]
        public Guid OriginalId { get; set; }

        /// <summary>
        /// Operation
        /// </summary>
        [DataMember]
        public AccessOperation Operation { get; set; }

        #endregion Properties

        #region Methods overwrite

        /// <summary>
        /// Computes the hash code
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            // Seeds from the full account hash, then folds in OriginalId and Operation in that
            // order; reordering them changes the result.
            hash = EquatableUtils.GetObjectHashCode(OriginalId, hash);
            hash = EquatableUtils.GetObjectHashCode(Operation, hash);
            return hash;
        }

        public bool Equals(OutlookAccountHistory other)
        {
            // Binds to OutlookAccount.Equals(OutlookAccount), so every account property, the
            // config and the signature file must match before the history fields are read.
            if (!base.Equals(other)) return false;

            var isEqual =
                   EquatableUtils.EqualTo(OriginalId, other.OriginalId)
                && EquatableUtils.EqualTo(Operation, other.Operation);

            return isEqual;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            if (obj.GetType() != GetType()) return false;

            var objCasted = (OutlookAccountHistory)obj;
            // objCasted's static type selects Equals(OutlookAccountHistory) rather than the
            // inherited account overload, so OriginalId and Operation are compared.
            var returnValue = Equals(objCasted);

            return returnValue;
        }

        public static bool operator ==(OutlookAccountHistory obj1, OutlookAccountHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // Both operands are typed as the history class, so the comparison includes OriginalId
            // and Operation, unlike the OutlookAccount operator.
            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(OutlookAccountHistory obj1, OutlookAccountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookAccountHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(OutlookAccountHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookAccountHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // The swap lets the history object's Equals(object) apply its exact-type check
            // whichever side it is on.
            var returnValue = obj2.Equals(obj1);
            return returnValue;
        }

        public static bool operator !=(object obj1, OutlookAccountHistory obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion Methods overwrite
    }
}
