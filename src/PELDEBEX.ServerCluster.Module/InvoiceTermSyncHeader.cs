/*
 * Carries a payment term's Name on top of the GuidIdSyncHeader data. Its value equality extends
 * the base comparison by that one field. Equals(object) narrows to the exact type and hands off to
 * the typed Equals, and the operator overloads all route through those two. GetHashCode combines
 * the base hash with a hash of Name, so it uses the same fields Equals does.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Refs

    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;
    #endregion

    [Serializable]
    [DataContract]
    public class InvoiceTermSyncHeader : GuidIdSyncHeader
    {
        /// <summary>
        /// Null until assigned; nothing here requires a value or limits its length.
        /// </summary>
        private string _name;

        [DataMember]
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }

        #region Operators

        public bool Equals(InvoiceTermSyncHeader other)
        {
            // Base header fields decide first; Name is compared only when they match.
            if (!base.Equals((GuidIdSyncHeader)other))
            {
                return false;
            }

            // Name goes through EquatableUtils rather than string ==, and the hash below uses the
            // matching EquatableUtils helper, so the two stay consistent.
            return EquatableUtils.IsObjectEqual(this.Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // A header of any other type, including a subclass, is reported unequal.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceTermSyncHeader)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceTermSyncHeader obj1, InvoiceTermSyncHeader obj2)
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

        public static bool operator !=(InvoiceTermSyncHeader obj1, InvoiceTermSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceTermSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj2 is typed object here, so this is a plain reference null test rather than a call
            // back into these operators.
            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceTermSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceTermSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Uses obj2's Equals(object), so the exact-type check decides when obj1 is some other
            // header type.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceTermSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // With base hash 10 and Name hash 7: 10*397=3970, 3970^7=3973.
            return (base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(this.Name));
        }

        #endregion
    }
}
