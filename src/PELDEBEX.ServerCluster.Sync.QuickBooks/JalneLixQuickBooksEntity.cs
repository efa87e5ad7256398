/*
 * Abstract base that wraps an Intuit entity together with its external id, account id and
 * modification time, and compares instances by value. Equals first requires ObjectBase.Equals to
 * succeed. It then compares the scalar fields and the JSON text of Entity, so two separate entity
 * instances with identical serialized content count as equal. GetHashCode uses the same parts,
 * keeping hashing consistent with equality.
 */
using Intuit.Ipp.Data;
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// TEntity must be an IntuitEntity that also implements IEntity.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class JalneLixQuickBooksEntity<TEntity> : ObjectBase, IEquatable<JalneLixQuickBooksEntity<TEntity>>
        where TEntity : IntuitEntity, IEntity
    {
        [Field("Entity")]
        private string m_entity;

        [Field("ExternalId")]
        [DataMember]
        public string ExternalId { get; set; }

        [Field("AccountId")]
        [DataMember]
        public string AccountId { get; set; }

        [Field("ModifiedOn")]
        [DataMember]
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// Unlike the other members, Entity carries no Field attribute.
        /// </summary>
        [DataMember]
        public TEntity Entity { get; set; }

        /// <summary>
        /// Serializes Entity on every access, so each Equals or GetHashCode call pays for a full
        /// JSON conversion.
        /// </summary>
        private string EntityJsonString => Entity.ToJson();

        public bool Equals(JalneLixQuickBooksEntity<TEntity> other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            // Entity equality depends on the serialized text, so any difference in property values
            // or in output order makes the objects unequal.
            return ExternalId == other.ExternalId
                && AccountId == other.AccountId
                && ModifiedOn == other.ModifiedOn
                && IsRemoved == other.IsRemoved
                && EntityJsonString == other.EntityJsonString;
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
            // Two different subclasses that share the same TEntity are never equal, even when all
            // their fields match.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (JalneLixQuickBooksEntity<TEntity>)obj;
            return Equals(o);
        }
        public static bool operator ==(JalneLixQuickBooksEntity<TEntity> obj1, JalneLixQuickBooksEntity<TEntity> obj2)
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
        public static bool operator !=(JalneLixQuickBooksEntity<TEntity> obj1, JalneLixQuickBooksEntity<TEntity> obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(JalneLixQuickBooksEntity<TEntity> obj1, object obj2)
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
        public static bool operator !=(JalneLixQuickBooksEntity<TEntity> obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, JalneLixQuickBooksEntity<TEntity> obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            // The wrapper operand performs the comparison because obj1 is typed only as object.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, JalneLixQuickBooksEntity<TEntity> obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Uses the same parts as Equals so that equal objects hash equally; a null ExternalId
        /// or AccountId contributes zero.
        /// </summary>
        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 and then XORs in the next part, in the
            // same order as Equals.
            return ((((base.GetHashCode() * 397
                    ^ ExternalId.GetObjectHashCode()) * 397
                    ^ AccountId.GetObjectHashCode()) * 397
                    ^ ModifiedOn.GetHashCode()) * 397
                    ^ IsRemoved.GetHashCode()) * 397
                    ^ EntityJsonString.GetObjectHashCode();
        }
    }
}
