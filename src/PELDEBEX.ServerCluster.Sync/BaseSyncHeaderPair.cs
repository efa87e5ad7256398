/*
 * Pairs an entity's header on the JalneLix side with its counterpart's header in an external
 * system, and carries a last-sync date for each side plus a pair state that starts as NotSync. The
 * two headers are fixed in the constructor and alone define identity: Equals, the operators and
 * the hash code look only at them. Dates and state can therefore change without altering how a
 * pair compares or hashes. Clone copies the dates and state and reuses the same header references.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    public class BaseSyncHeaderPair<TJalneLixId, TExternalId> : ICloneable
    {
        #region Properties

        public EntityHeader<TJalneLixId> JalneLixSyncHeader { get; }
        public DateTime? JalneLixLastSyncDate { get; set; }

        public EntityHeader<TExternalId> ExternalSyncHeader { get; }
        public DateTime? ExternalLastSyncdate { get; set; }

        public HeaderPairState HeaderPairState { get; set; }

        #endregion

        #region Constructor(s)

        public BaseSyncHeaderPair(EntityHeader<TJalneLixId> jalneLixSyncHeader, EntityHeader<TExternalId> externalSyncHeader)
        {
            JalneLixSyncHeader = jalneLixSyncHeader;
            ExternalSyncHeader = externalSyncHeader;
            HeaderPairState = HeaderPairState.NotSync;
        }

        #endregion

        #region Implement ICloneable

        public virtual object Clone()
        {
            // Builds the base type, so a subclass must override Clone for its copies to keep their
            // own type.
            var obj = new BaseSyncHeaderPair<TJalneLixId, TExternalId>(JalneLixSyncHeader, ExternalSyncHeader)
            {
                JalneLixLastSyncDate = JalneLixLastSyncDate,
                ExternalLastSyncdate = ExternalLastSyncdate,
                HeaderPairState = HeaderPairState
            };

            return obj;
        }

        #endregion

        #region Implement IEquatable

        public bool Equals(BaseSyncHeaderPair<TJalneLixId,TExternalId> other)
        {
            if (ReferenceEquals(other, this)) return true;

            if (other == null) return false;

            // EntityHeader declares no == operator, so this is a reference comparison: pairs are
            // equal only when they hold the very same header objects, as a clone does.
            return JalneLixSyncHeader == other.JalneLixSyncHeader && ExternalSyncHeader == other.ExternalSyncHeader;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact-type check means a SyncHeaderPair never equals a plain BaseSyncHeaderPair
            // here, while the typed Equals above skips this check.
            if (obj.GetType() != GetType()) return false;

            var input = (BaseSyncHeaderPair<TJalneLixId, TExternalId>)obj;

            return Equals(input);
        }

        public static bool operator ==(BaseSyncHeaderPair<TJalneLixId, TExternalId> obj1, BaseSyncHeaderPair<TJalneLixId, TExternalId> obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            // Both operands are typed as pairs, so this resolves to the typed Equals and no
            // exact-type check applies.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(BaseSyncHeaderPair<TJalneLixId, TExternalId> obj1, BaseSyncHeaderPair<TJalneLixId, TExternalId> obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(BaseSyncHeaderPair<TJalneLixId, TExternalId> obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            // obj2 is typed object, so this reaches the overridden Equals(object) and its
            // exact-type check.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(BaseSyncHeaderPair<TJalneLixId, TExternalId> obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, BaseSyncHeaderPair<TJalneLixId, TExternalId> obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, BaseSyncHeaderPair<TJalneLixId, TExternalId> obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var result = EquatableUtils.GetObjectHashCode(JalneLixSyncHeader);
                // Combines the two header hashes with multiplier 397; unchecked lets the product
                // wrap on overflow instead of throwing.
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(ExternalSyncHeader);

                return result;
            }
        }

        #endregion
    }
}
