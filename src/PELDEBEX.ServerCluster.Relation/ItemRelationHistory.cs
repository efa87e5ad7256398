/*
 * Extends an item relation with an OriginalId Guid and an AccessOperation, and gives the pair
 * value equality on top of the inherited comparison. The typed Equals first defers to
 * ItemRelation's comparison and then checks the two added values. Equals(object), the == and !=
 * overloads and GetHashCode all run through that same chain or the same fields, so they agree with
 * one another. Both added values are [DataMember]s of a [DataContract] and are serialized along
 * with the inherited members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// Item relation history
    /// </summary>
    [DataContract]
    [Serializable]
    public class ItemRelationHistory : ItemRelation, IHistoryBase
    {
        private Guid _originalId;
        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        /// <summary>
        /// True only when the inherited ItemRelation comparison passes and both OriginalId and
        /// Operation match. ItemRelation decides which base overload runs here.
        /// </summary>
        public bool Equals(ItemRelationHistory other)
        {
            if (!base.Equals(other))
                return false;
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (ReferenceEquals(obj, null))
                return false;
            // Requires an exact runtime type match, so a plain ItemRelation or any further
            // subclass never equals an ItemRelationHistory through this path, even with identical
            // values.
            if (obj.GetType() != GetType())
                return false;
            var dataObject = (ItemRelationHistory)obj;
            return Equals(dataObject);
        }

        #region Overloaded Operators
        public static bool operator ==(ItemRelationHistory obj1, ItemRelationHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(ItemRelationHistory obj1, ItemRelationHistory obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// With a mixed overload, a comparison against an object-typed operand goes to
        /// Equals(object) rather than to the reference comparison that the built-in object == would
        /// do. The reference checks before it make two nulls equal and a single null unequal.
        /// </summary>
        public static bool operator ==(ItemRelationHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(ItemRelationHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ItemRelationHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            // Calls Equals on the ItemRelationHistory operand, so the result is the same whichever
            // side it sits on.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, ItemRelationHistory obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            // Multiply-by-397-then-XOR folding that wraps on overflow in the default unchecked
            // context. Both folded values are settable, so the hash follows their current values.
            result = (result*397)^OriginalId.GetHashCode();
            result = (result * 397) ^ Operation.GetHashCode();
            return result;
        }
    }
}
