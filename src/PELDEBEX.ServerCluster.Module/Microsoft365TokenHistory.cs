/*
 * Extends the token record with an OriginalId and an AccessOperation and implements IHistoryBase,
 * so a token's values can be kept together with those two history fields. Hashing and equality
 * first run the Microsoft365Token logic, which decrypts and compares both tokens and the expiry,
 * and then add the two history fields. The class declares a Microsoft365TokenHistory-typed Equals
 * without listing IEquatable for that type. Equals(object) and the operators reach it by overload
 * resolution.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Microsoft365TokenHistory
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365TokenHistory : Microsoft365Token, IHistoryBase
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

        #region Methods overwrites

        /// <summary>
        /// Computes the hash code
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            // The name is fully qualified because this file has no using for
            // PELDEBEX.Utils.Common; the token hash is the seed, and OriginalId and then Operation
            // refine it.
            var objHasCode = PELDEBEX.Utils.Common.EquatableUtils.GetObjectHashCode(OriginalId, hash);
            hash = PELDEBEX.Utils.Common.EquatableUtils.GetObjectHashCode(Operation, objHasCode);
            return hash;
        }

        public bool Equals(Microsoft365TokenHistory other)
        {
            // Binds to Microsoft365Token.Equals(Microsoft365Token), the most specific base
            // overload, so the tokens and the expiry must match before the history fields are
            // checked.
            if (!base.Equals(other)) return false;

            var isEqual =
                   PELDEBEX.Utils.Common.EquatableUtils.EqualTo(OriginalId, other.OriginalId)
                && PELDEBEX.Utils.Common.EquatableUtils.EqualTo(Operation, other.Operation);

            return isEqual;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The same-type check means a history entry never equals a live Microsoft365Token
            // through this method, even with identical token values.
            if (obj.GetType() != GetType()) return false;

            var objCasted = (Microsoft365TokenHistory)obj;
            // objCasted is statically Microsoft365TokenHistory, so this call picks the history
            // overload above rather than the inherited token one.
            var returnValue = Equals(objCasted);

            return returnValue;
        }

        public static bool operator ==(Microsoft365TokenHistory obj1, Microsoft365TokenHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // Both sides are typed as the history class, so this reaches
            // Equals(Microsoft365TokenHistory) and compares OriginalId and Operation as well.
            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365TokenHistory obj1, Microsoft365TokenHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Microsoft365TokenHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            var returnValue = obj1.Equals(obj2);
            return returnValue;
        }

        public static bool operator !=(Microsoft365TokenHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365TokenHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;

            // The swap lets the history object's Equals(object) apply its exact-type check
            // whichever side it is on.
            var returnValue = obj2.Equals(obj1);
            return returnValue;
        }

        public static bool operator !=(object obj1, Microsoft365TokenHistory obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion Methods overwrites
    }
}
