/*
 * Describes a link from an entity (LeftType, LeftId) to a property (RightType, RightId) and gives
 * it value equality layered on ObjectBase. The typed Equals requires ObjectBase's comparison to
 * pass and then compares all four link values. Equals(object), the operator overloads and
 * GetHashCode all lead back to that method or to the same fields, so equal instances hash alike as
 * long as ObjectBase's own Equals and GetHashCode agree. The four link values are [DataMember]s
 * for data-contract serialization and also carry a Field attribute naming each one.
 */
using System;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// Property relation
    /// </summary>
    [DataContract]
    [Serializable]
    [Item("PropertyRelation", true)]
    public class PropertyRelation : ObjectBase, IEquatable<PropertyRelation>
    {
        private EntityType _leftType;
        private Guid _leftId;

        private PropertyType _rightType;
        private Guid _rightId;

        /// <summary>
        /// Leaves all four link values at their defaults, for callers that set the properties one
        /// at a time.
        /// </summary>
        public PropertyRelation()
        {
        }

        /// <summary>
        /// Assigns through the property setters and validates nothing.
        /// </summary>
        public PropertyRelation(EntityType leftType, Guid leftId, PropertyType rightType, Guid rightId)
        {
            LeftType = leftType;
            LeftId = leftId;
            RightType = rightType;
            RightId = rightId;
        }

        [Field("LeftType", Type = typeof(EntityType))]
        [DataMember]
        public EntityType LeftType
        {
            get { return _leftType; }
            set { _leftType = value; }
        }

        [Field("LeftId")]
        [DataMember]
        public Guid LeftId
        {
            get { return _leftId; }
            set { _leftId = value; }
        }

        [Field("RightType", Type = typeof(PropertyType))]
        [DataMember]
        public PropertyType RightType
        {
            get { return _rightType; }
            set { _rightType = value; }
        }

        [Field("RightId")]
        [DataMember]
        public Guid RightId
        {
            get { return _rightId; }
            set { _rightId = value; }
        }

        /// <summary>
        /// The ObjectBase comparison must pass first, then LeftType, LeftId, RightType and RightId
        /// must all match. When a PropertyRelationHistory is passed here, this method itself
        /// compares only these four values and ignores the subclass's extra ones.
        /// </summary>
        public bool Equals(PropertyRelation other)
        {
            if (!base.Equals(other))
                return false;
            return LeftType == other.LeftType && LeftId == other.LeftId && RightType == other.RightType && RightId == other.RightId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (ReferenceEquals(obj, null))
                return false;
            // Exact type check, so a PropertyRelation and a PropertyRelationHistory holding the
            // same link are unequal through this path.
            if (obj.GetType() != GetType())
                return false;
            var dataObject = (PropertyRelation)obj;
            return Equals(dataObject);
        }

        #region Overloaded Operators
        public static bool operator ==(PropertyRelation obj1, PropertyRelation obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(PropertyRelation obj1, PropertyRelation obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// When the other side is typed as object, this routes to Equals(object) instead of a
        /// reference comparison. The preceding reference checks make two nulls equal and exactly
        /// one null unequal.
        /// </summary>
        public static bool operator ==(PropertyRelation obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(PropertyRelation obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PropertyRelation obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            // Equals runs on the PropertyRelation operand, so operand order does not change the
            // result.
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, PropertyRelation obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

        /// <summary>
        /// Starts from ObjectBase's hash and folds in each link value in the same order Equals
        /// compares them. For example, a running value r becomes r*397 ^ hash(LeftType), and that
        /// result times 397 is then XORed with hash(LeftId). Overflow wraps under default unchecked
        /// arithmetic, and the hash changes whenever the settable properties do.
        /// </summary>
        public override int GetHashCode()
        {
            var result = base.GetHashCode();
            result = (result * 397) ^ LeftType.GetHashCode();
            result = (result * 397) ^ LeftId.GetHashCode();
            result = (result * 397) ^ RightType.GetHashCode();
            result = (result * 397) ^ RightId.GetHashCode();
            return result;
        }
    }
}
