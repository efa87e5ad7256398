/*
 * Defines the abstract base for the synced entities, holding identity, timestamp, status and audit
 * properties with their mapping labels, plus value equality over those eight properties.
 * Equals(WordPressEntity) is the single comparison that Equals(object) and every == and !=
 * overload route to. GetHashCode mixes the same eight properties in the same order, so equal
 * objects hash alike. A small generic header type also wraps a SyncHeader and keeps a reference to
 * it.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public abstract class WordPressEntity : IEquatable<WordPressEntity>, IObjectBase<Int64>
    {
        /// <summary>
        /// Id, Timestamp and Status map by FieldLabel; the remaining properties map by AdminLabel.
        /// </summary>
        [DataMember]
        [WordPressMapping(FieldLabel = "id")]
        public Int64 Id { get; set; }

        [WordPressMapping(FieldLabel = "date_created")]
        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        [WordPressMapping(FieldLabel = "status")]
        public WordPressStatus Status { get; set; }

        [DataMember]
        [WordPressMapping(AdminLabel = "CreatedBy")]
        public string CreatedBy { get; set; }
        
        [WordPressMapping(AdminLabel = "ModifiedBy")]
        [DataMember]
        public string ModifiedBy { get; set; }

        [DataMember]
        [WordPressMapping(AdminLabel = "CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [WordPressMapping(AdminLabel = "ModifiedOn")]
        [DataMember]
        public DateTime ModifiedOn { get; set; }

        [DataMember]
        [WordPressMapping(AdminLabel = "EditMode")]
        public string EditMode { get; set; }

        #region Equality Members

        public bool Equals(WordPressEntity other)
        {
            // The other == null test resolves to this class's own operator, which answers from
            // ReferenceEquals without calling Equals, so it does not recurse.
            if (ReferenceEquals(other, this))
                return true;
            if (other == null)
                return false;

            // DateTime equality compares ticks only, so timestamps with the same ticks but a
            // different Kind count as equal.
            return Id == other.Id && Timestamp == other.Timestamp && Status == other.Status && CreatedBy == other.CreatedBy && ModifiedBy == other.ModifiedBy && CreatedOn == other.CreatedOn && ModifiedOn == other.ModifiedOn && EditMode == other.EditMode;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            // The exact runtime type must match, so instances of two different derived entity
            // types never compare equal.
            if (obj.GetType() != GetType())
                return false;

            WordPressEntity o = (WordPressEntity) obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressEntity obj1, WordPressEntity obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressEntity obj1, WordPressEntity obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressEntity obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressEntity obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressEntity obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressEntity obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Properties are folded in declaration order, each step being running hash * 397
                // XOR next term; for example a running value of 2 with a next term of 3 gives 794
                // ^ 3 = 793, and unchecked arithmetic lets larger products wrap.
                return ((((((Id.GetHashCode() * 397 ^ Timestamp.GetHashCode()) * 397 ^ Status.GetHashCode()) * 397 ^ CreatedBy.GetObjectHashCode()) * 397 ^ ModifiedBy.GetObjectHashCode()) * 397 ^ CreatedOn.GetHashCode()) * 397 ^ ModifiedOn.GetHashCode()) * 397 ^ EditMode.GetObjectHashCode();
            }
        }

        #endregion
    }

    /// <summary>
    /// Wraps a SyncHeader&lt;TId&gt;, passing it to the EntityHeader&lt;TId&gt; constructor and
    /// also keeping its own reference so callers can read it back through SyncHeader.
    /// </summary>
    public class WordPressEntityHeader<TId> : EntityHeader<TId>
    {
        private readonly SyncHeader<TId> _syncHeader;

        public WordPressEntityHeader(SyncHeader<TId> syncHeader) : base(syncHeader)
        {
            _syncHeader = syncHeader;
        }

        public SyncHeader<TId> SyncHeader
        {
            get { return _syncHeader; }
        }
    }
}
