/*
 * Associates a phone with an invoice through two Guids and defines value equality for that
 * association. The Equals(object) override filters out identity, null and a different runtime
 * type, then defers to the typed Equals. The typed Equals needs the ObjectBase comparison to
 * succeed and both ids to match. The operator overloads all lean on these methods, and GetHashCode
 * draws on the same base value and ids.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [Item("PhoneToInvoice")]
    [DataContract]
    public class PhoneToInvoice :  ObjectBase ,IEquatable<PhoneToInvoice>
    {
        private System.Guid phoneid;
        [DataMember]
        [Field("PhoneId")]
        public System.Guid PhoneId
        {
            get{return this.phoneid;}
            set{ this.phoneid= value;}
        }

        private System.Guid invoiceid;
        [Field("InvoiceId")]
        [DataMember]
        public System.Guid InvoiceId
        {
            get{return this.invoiceid;}
            set{ this.invoiceid= value;}
        }

        /// <summary>
        /// Short-circuits: when the inherited comparison fails, PhoneId and InvoiceId are never
        /// compared; otherwise both must be equal.
        /// </summary>
        public bool Equals(PhoneToInvoice other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return this.PhoneId==other.PhoneId&&
            this.InvoiceId==other.InvoiceId;
        }

        /// <summary>
        /// Since the type check is exact, this method reports a PhoneToInvoiceHistory and a
        /// PhoneToInvoice with identical ids as unequal, whichever one it is called on.
        /// </summary>
        public override bool Equals(object obj)
        {
            // if both are the same instance, return true.
            if (obj == (object)this)
            {
                return true;
            }

            // if obj is null, return false.
            if (obj == null)
            {
                return false;
            }

            //if not the same type, return false.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            // take advantage of the typed Equals method.
            var temp = (PhoneToInvoice)obj;
            return Equals(temp);
        }

        /// <summary>
        /// ReferenceEquals already covers the same-instance and both-null cases, so the following
        /// check returns false only when exactly one side is null.
        /// </summary>
        public static bool operator ==(PhoneToInvoice obj1, PhoneToInvoice obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // ReSharper disable once CompareNonConstrainedGenericWithNull
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToInvoice obj1, PhoneToInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Serves a right operand typed as object; obj1.Equals dispatches on obj1's runtime class.
        /// </summary>
        public static bool operator ==(PhoneToInvoice obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // ReSharper disable once CompareNonConstrainedGenericWithNull
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PhoneToInvoice obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Reverses the operands for the call, so the PhoneToInvoice's own virtual Equals(object)
        /// makes the decision.
        /// </summary>
        public static bool operator ==(object obj1, PhoneToInvoice obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // ReSharper disable once CompareNonConstrainedGenericWithNull
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PhoneToInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Example: base hash 2, PhoneId hash 1 and InvoiceId hash 0 give 2*397=794, 794^1=795,
        /// 795*397=315615, and 315615^0=315615; unchecked lets overflowing products wrap.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ this.PhoneId.GetHashCode();
                result = (result * 397) ^ this.InvoiceId.GetHashCode();
                return result;
            }
        }
    }
}
