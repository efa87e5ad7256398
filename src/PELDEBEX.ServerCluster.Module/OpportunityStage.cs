/*
 * Holds seven values on top of ObjectBase: Name, IsDefault, OrderIndex, IsCompletedWon,
 * IsCompletedLost, Probability and Color. Each is marked as a data member and tagged with a Field
 * attribute that repeats its own name. ToString exposes Name and never returns null. Equality
 * compares ObjectBase state first and then all seven values, with Equals(object) insisting on the
 * exact runtime type. The == and != overloads resolve identity and null before delegating to
 * Equals, and GetHashCode folds the same seven values over the base hash in the order Equals lists
 * them.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;

    [DataContract]
    [Serializable]
    [Item("OpportunityStage", false, new string[] { })]
    public class OpportunityStage : ObjectBase, IEquatable<OpportunityStage>, IDefault, IOrderIndex, IName
    {
        private string name;

        private bool isDefault;

        private int orderIndex;

        private bool isCompletedWon;

        private bool isCompletedLost;

        // Stored as a plain int with no range check, so negative values or values above 100 are
        // kept exactly as set.
        private int probability;

        // Free text with no format check here; Equals compares it with string ==, so the
        // comparison is case-sensitive.
        private string color;

        [DataMember]
        [Field("Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [DataMember]
        [Field("IsDefault")]
        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                isDefault = value;
            }
        }

        [DataMember]
        [Field("OrderIndex")]
        public int OrderIndex
        {
            get
            {
                return orderIndex;
            }
            set
            {
                orderIndex = value;
            }
        }

        [DataMember]
        [Field("IsCompletedWon")]
        public bool IsCompletedWon
        {
            get
            {
                return isCompletedWon;
            }
            set
            {
                isCompletedWon = value;
            }
        }

        [DataMember]
        [Field("IsCompletedLost")]
        public bool IsCompletedLost
        {
            get
            {
                return isCompletedLost;
            }
            set
            {
                isCompletedLost = value;
            }
        }

        [DataMember]
        [Field("Probability")]
        public int Probability
        {
            get
            {
                return probability;
            }
            set
            {
                probability = value;
            }
        }

        [DataMember]
        [Field("Color")]
        public string Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public override string ToString()
        {
            string result;
            // IsNullOrEmpty sends both a null and an empty Name to the "" branch, so callers
            // always get a non-null string; a Name of "Open" comes back unchanged.
            if (!string.IsNullOrEmpty(Name))
            {
                result = Name;
            }
            else
            {
                result = "";
            }
            return result;
        }

        public bool Equals(OpportunityStage other)
        {
            // When called directly with a derived instance, this overload checks only ObjectBase
            // state and the seven fields below; the exact type test lives in Equals(object).
            if (!base.Equals(other))
            {
                return false;
            }
            // String == compares by value and treats two null names, or two null colors, as equal.
            // The remaining five fields are value types compared directly.
            return Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex && IsCompletedWon == other.IsCompletedWon && IsCompletedLost == other.IsCompletedLost && Probability == other.Probability && Color == other.Color;
        }

        public override bool Equals(object obj)
        {
            // The cast makes both sides object, giving a reference check instead of binding to
            // operator ==(object, OpportunityStage), which would call back into this method.
            if (obj == (object)this)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            // An OpportunityStageHistory passed here is rejected even when every stage field
            // matches, because its runtime type differs.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            OpportunityStage other = (OpportunityStage)obj;
            return Equals(other);
        }

        public static bool operator ==(OpportunityStage obj1, OpportunityStage obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Both operands are known to be non-null at this point, so the typed Equals can read
            // the other instance's fields directly.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OpportunityStage obj1, OpportunityStage obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OpportunityStage obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // Dispatches to the virtual Equals(object) of obj1's runtime type, which applies the
            // exact type check to obj2.
            return ((object)obj1).Equals((object)obj2);
        }

        public static bool operator !=(OpportunityStage obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OpportunityStage obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // The operand typed as OpportunityStage decides the result through its own
            // Equals(object) override.
            return ((object)obj2).Equals(obj1);
        }

        public static bool operator !=(object obj1, OpportunityStage obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each value enters as acc*397 ^ hash. Boolean.GetHashCode yields 1 for true and 0 for
            // false, so a running value of 2 followed by IsDefault true gives 2*397 ^ 1 = 795.
            // Int32 hashes to itself, so OrderIndex and Probability enter as their own numbers.
            return (((((((base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode<string>(Name)) * 397 ^ IsDefault.GetHashCode()) * 397 ^ OrderIndex.GetHashCode()) * 397 ^ IsCompletedWon.GetHashCode()) * 397 ^ IsCompletedLost.GetHashCode()) * 397 ^ Probability.GetHashCode()) * 397 ^ EquatableUtils.GetObjectHashCode<string>(Color);
        }
    }
}
