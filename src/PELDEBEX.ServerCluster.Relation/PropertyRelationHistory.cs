/*
 * Adds an OriginalId Guid and an AccessOperation to a property relation, extending
 * PropertyRelation's equality and hashing rather than replacing them. The typed Equals binds to
 * PropertyRelation.Equals(PropertyRelation), so a match needs the ObjectBase check, the four link
 * values and then the two new values to agree. GetHashCode likewise folds the two new values onto
 * PropertyRelation's hash.
 */
using System;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// Property relation history
    /// </summary>
    [DataContract]
    [Serializable]
    public class PropertyRelationHistory : PropertyRelation, IHistoryBase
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
        /// For example, two histories with the same link and OriginalId but different Operation
        /// values pass the base comparison and fail only on the last check.
        /// </summary>
        public bool Equals(PropertyRelationHistory other)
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
            // The exact type check means a bare PropertyRelation never equals a history instance
            // through Equals(object).
            if (obj.GetType() != GetType())
                return false;
            var dataObject = (PropertyRelationHistory)obj;
            return Equals(dataObject);
        }

        #region Overloaded Operators
        public static bool operator ==(PropertyRelationHistory obj1, PropertyRelationHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(PropertyRelationHistory obj1, PropertyRelationHistory obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// A comparison against an object-typed operand goes to Equals(object), so the type check
        /// above applies. Null handling matches the typed operator.
        /// </summary>
        public static bool operator ==(PropertyRelationHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(PropertyRelationHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PropertyRelationHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, PropertyRelationHistory obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            // Continues PropertyRelation's multiply-by-397-and-XOR folding, so every value this
            // class's Equals compares feeds into the hash.
            result = (result * 397) ^ OriginalId.GetHashCode();
            result = (result * 397) ^ Operation.GetHashCode();
            return result;
        }
    }
}
