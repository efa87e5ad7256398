/*
 * Holds a named invoice layout as two strings and gives it value equality: ObjectBase's comparison
 * runs first, then Name and Layout are compared with ordinal string equality. GetHashCode mixes
 * the same two strings into the base hash. Three ==/!= overload pairs handle layout-layout and
 * layout-object operands in either order.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;

    [DataContract]
    [Serializable]
    [Item("InvoiceLayout")]
    public class InvoiceLayout : ObjectBase, IEquatable<InvoiceLayout>
    {
        [DataMember]
        [Field("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Equality compares this text whole, so any character difference, including whitespace or
        /// case, makes two layouts unequal.
        /// </summary>
        [DataMember]
        [Field("Layout")]
        public string Layout { get; set; }

        /// <summary>
        /// Checked only after base equality passes; it returns false on the first mismatch.
        /// </summary>
        public bool Equals(InvoiceLayout other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return Name == other.Name
                && Layout == other.Layout;
        }

        /// <summary>
        /// Exact type match is required, so an InvoiceLayoutHistory never equals an InvoiceLayout
        /// through this path.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var toCompare = (InvoiceLayout)obj;
            return this.Equals(toCompare);
        }

        /// <summary>
        /// ReferenceEquals covers both-null and same-instance; the second check stops a single null
        /// from reaching Equals.
        /// </summary>
        public static bool operator ==(InvoiceLayout obj1, InvoiceLayout obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceLayout obj1, InvoiceLayout obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An operand typed object still gets value comparison through Equals(object) and its type
        /// check.
        /// </summary>
        public static bool operator ==(InvoiceLayout obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceLayout obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Reverses the call so the InvoiceLayout operand is the receiver of Equals.
        /// </summary>
        public static bool operator ==(object obj1, InvoiceLayout obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || (obj2 == null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceLayout obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Uses the same fields as Equals, mixed with a 397 multiplier and XOR; unchecked keeps
        /// overflow from throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ Name.GetObjectHashCode();
                hashCode = (hashCode * 397) ^ Layout.GetObjectHashCode();
                return hashCode;
            }
        }
    }
}
