/*
 * A serializable named entry with a default flag and an ordering position, built on ObjectBase
 * with value equality. Equals(object) requires the exact runtime type and delegates to the typed
 * Equals, which checks the base and then all three own values. The == and != overloads all reduce
 * to that Equals. ToString exposes the name and never returns null.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Item(nameof(PhoneStage))]
    [Serializable]
    [DataContract]
    public class PhoneStage : ObjectBase, IEquatable<PhoneStage>, IDefault, IOrderIndex, IName
    {
        /// <summary>
        /// Backing fields with no range or null checks; OrderIndex may be negative or repeated
        /// across instances.
        /// </summary>
        private string _name;
        private bool _isDefault;
        private int _orderIndex;

        [Field(nameof(Name))]
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [Field(nameof(IsDefault))]
        [DataMember]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        [Field(nameof(OrderIndex))]
        [DataMember]
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        public override string ToString()
        {
            // A null or empty Name both come out as "", so callers that format a stage never
            // receive null.
            var name = string.IsNullOrEmpty(Name) ? "" : Name;
            return name;
        }

        /// <summary>
        /// The base comparison runs first; Name is then compared ordinally and case-sensitively, so
        /// "Open" and "open" are different stages, and IsDefault and OrderIndex must also match.
        /// </summary>
        public bool Equals(PhoneStage other)
        {
            if (!base.Equals(other)) return false;
            return Name == other.Name &&
            IsDefault == other.IsDefault &&
            OrderIndex == other.OrderIndex;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;

            if (ReferenceEquals(obj, null)) return false;

            // Exact GetType match, so a subclass instance with identical values does not equal a
            // PhoneStage through this path.
            if (obj.GetType() != GetType()) return false;

            var o = (PhoneStage)obj;
            return Equals(o);
        }

        public static bool operator ==(PhoneStage obj1, PhoneStage obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneStage obj1, PhoneStage obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Overloads for object-typed operands so comparisons with them still use value equality.
        /// </summary>
        public static bool operator ==(PhoneStage obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (ReferenceEquals(obj1, null) || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneStage obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, PhoneStage obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if (obj1 == null || ReferenceEquals(obj2, null)) return false;

            // Equals is called on the PhoneStage operand so the result does not depend on operand
            // order.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneStage obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // OrderIndex is not hashed; stages that differ only in OrderIndex share a hash but are
            // still unequal under Equals, and equal stages always hash alike. unchecked lets the
            // multiply by 397 wrap on overflow.
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ Name.GetObjectHashCode();
                result = (result * 397) ^ IsDefault.GetHashCode();
                return result;
            }
        }
    }
}
