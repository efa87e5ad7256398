/*
 * Records a history entry for a document by adding the original document's id and the access
 * operation to Document's fields. Equality and hashing extend Document's with these two fields,
 * using the same null-handling operator pattern.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class DocumentHistory : Document, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }
        [DataMember]
        public AccessOperation Operation { get; set; }

        /// <summary>
        /// base.Equals binds to Document.Equals(Document), so the entity base, Name and Size are
        /// compared before OriginalId and Operation.
        /// </summary>
        public bool Equals(DocumentHistory other)
        {
            if (!base.Equals(other))
                return false;
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        #region IEquatable
        public override bool Equals(object obj)
        {
            //Check for null and compare run-time types.
            if (ReferenceEquals(obj, this))
                return true;

            // Exact run-time type matching means a history entry never equals a plain Document
            // through this path.
            if (obj == null || obj.GetType() != base.GetType())
                return false;
            var other = (DocumentHistory)obj;
            return Equals(other);
        }
        public static bool operator ==(DocumentHistory obj1, DocumentHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(DocumentHistory obj1, DocumentHistory obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(DocumentHistory obj1, object obj2)
        {
            //Check for null and compare run-time types.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(DocumentHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, DocumentHistory obj2)
        {
            //Check for null and compare run-time types.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, DocumentHistory obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Builds on Document's hash, which already covers Name and Size, and folds in the two
        /// history fields the same way.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ OriginalId.GetHashCode();
                return (hashCode * 397) ^ Operation.GetHashCode();
            }
        }
        #endregion

    }
}
