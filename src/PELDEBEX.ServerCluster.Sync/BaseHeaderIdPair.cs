/*
 * Holds one pairing of a record's ids between two sides of a sync, with each side's last sync time
 * and a state, and gives the pairing value equality. Equals(object), the three pairs of == and !=
 * operators and GetHashCode all lead into the typed Equals, which joins the base class comparison
 * with all five properties. Any property added to the pair must go into both the typed Equals and
 * GetHashCode, or two equal pairs could hash differently.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// Links one record's id on the JalneLix side with its id on the external side, plus each side's
    /// last sync time and the pair state.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BaseHeaderIdPair<TJalneLixId, TExternalId> : ObjectBase<BaseHeaderIdPair<TJalneLixId, TExternalId>>, IEquatable<BaseHeaderIdPair<TJalneLixId, TExternalId>>
    {
        #region Properties

        [DataMember]
        [Field("JalneLixId")]
        public TJalneLixId JalneLixId { get; set; }

        [Field("JalneLixLastSync")]
        [DataMember]
        public DateTime? JalneLixLastSync { get; set; }

        [Field("ExternalId")]
        [DataMember]
        public TExternalId ExternalId { get; set; }

        [Field("ExternalLastSync")]
        [DataMember]
        public DateTime? ExternalLastSync { get; set; }

        [Field("HeaderPairState", Type = typeof(HeaderPairState))]
        [DataMember]
        public HeaderPairState HeaderPairState { get; set; }

        #endregion

        /// <summary>
        /// The ids are compared with object.Equals, so two null ids match and value-type ids
        /// compare by value. The nullable times match when both are null or both hold the same
        /// ticks.
        /// </summary>
        public bool Equals(BaseHeaderIdPair<TJalneLixId, TExternalId> other)
        {
            return base.Equals((ObjectBase<BaseHeaderIdPair<TJalneLixId, TExternalId>>)other)
                   && object.Equals(JalneLixId, other.JalneLixId)
                   && JalneLixLastSync == other.JalneLixLastSync
                   && object.Equals(ExternalId, other.ExternalId)
                   && ExternalLastSync == other.ExternalLastSync
                   && HeaderPairState == other.HeaderPairState;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // Requires the exact runtime type, so a subclass instance never equals a base instance
            // even when every field matches.
            if (obj.GetType() != GetType()) return false;

            var temp = (BaseHeaderIdPair<TJalneLixId, TExternalId>)obj;

            return Equals(temp);
        }

        /// <summary>
        /// The reference check comes first, so two nulls are equal. A null against a non-null is
        /// unequal, and Equals is never called on null.
        /// </summary>
        public static bool operator ==(BaseHeaderIdPair<TJalneLixId, TExternalId> obj1, BaseHeaderIdPair<TJalneLixId, TExternalId> obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null))
                return false;

            if (ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(BaseHeaderIdPair<TJalneLixId, TExternalId> obj1, BaseHeaderIdPair<TJalneLixId, TExternalId> obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a pair be compared with a plain object. The call lands in Equals(object), so an
        /// object of any other type is unequal.
        /// </summary>
        public static bool operator ==(BaseHeaderIdPair<TJalneLixId, TExternalId> obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null))
                return false;

            if (ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(BaseHeaderIdPair<TJalneLixId, TExternalId> obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The operands are swapped so that Equals always runs on the pair and never on the
        /// arbitrary object.
        /// </summary>
        public static bool operator ==(object obj1, BaseHeaderIdPair<TJalneLixId, TExternalId> obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null))
                return false;

            if (ReferenceEquals(obj2, null))
                return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, BaseHeaderIdPair<TJalneLixId, TExternalId> obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Wraps on overflow instead of throwing. Each step multiplies by 397 and XORs in the
            // next field. A null id adds 0, and so does a null time, because a Nullable without a
            // value hashes to 0.
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = hashCode * 397 ^ (JalneLixId == null ? 0 : JalneLixId.GetHashCode());
                hashCode = hashCode * 397 ^ JalneLixLastSync.GetHashCode();
                hashCode = hashCode * 397 ^ (ExternalId == null ? 0 : ExternalId.GetHashCode());
                hashCode = hashCode * 397 ^ ExternalLastSync.GetHashCode();
                hashCode = hashCode * 397 ^ HeaderPairState.GetHashCode();
                return hashCode;
            }
        }
    }
}
