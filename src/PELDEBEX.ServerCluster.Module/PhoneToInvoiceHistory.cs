/*
 * Builds on the phone-to-invoice link by adding an OriginalId Guid and an AccessOperation, both
 * serialized, and implements IHistoryBase. The typed Equals reuses the parent's typed comparison
 * and then checks the two additions. GetHashCode continues the parent's hash with them. The object
 * override accepts only this exact runtime type, so through that method instances never equal
 * plain PhoneToInvoice objects.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class PhoneToInvoiceHistory:PhoneToInvoice,IHistoryBase
    {
        private System.Guid originalid;
        [DataMember]
        public System.Guid OriginalId
        {
            get{return this.originalid;}
            set{ this.originalid= value;}
        }

        private AccessOperation operation;
        [DataMember]
        public AccessOperation Operation
        {
            get{return this.operation;}
            set{ this.operation= value;}
        }

        /// <summary>
        /// base.Equals lands on PhoneToInvoice's typed Equals, so the ObjectBase result, PhoneId
        /// and InvoiceId must all pass before OriginalId and Operation are checked.
        /// </summary>
        public bool Equals(PhoneToInvoiceHistory other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            return this.OriginalId==other.OriginalId&&
            this.Operation==other.Operation;
        }

        /// <summary>
        /// Any other runtime type, a subclass included, is rejected before the cast, so the cast
        /// that follows cannot throw.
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
            var temp = (PhoneToInvoiceHistory)obj;
            return Equals(temp);
        }

        /// <summary>
        /// Same-instance and both-null pairs return true at once; if only one side is null, the
        /// result is false.
        /// </summary>
        public static bool operator ==(PhoneToInvoiceHistory obj1, PhoneToInvoiceHistory obj2)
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

        public static bool operator !=(PhoneToInvoiceHistory obj1, PhoneToInvoiceHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(PhoneToInvoiceHistory obj1, object obj2)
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

        public static bool operator !=(PhoneToInvoiceHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Calls obj2.Equals(obj1) because obj2 is the operand statically typed as this class; a
        /// virtual call on it still reaches the most derived override.
        /// </summary>
        public static bool operator ==(object obj1, PhoneToInvoiceHistory obj2)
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

        public static bool operator !=(object obj1, PhoneToInvoiceHistory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Example: parent hash 315615, OriginalId hash 4 and Operation hash 0 give
        /// 315615*397=125299155 and ^4=125299159. Then 125299159*397 overflows and wraps under
        /// unchecked to -1795841429, and ^0 leaves it unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = base.GetHashCode();
                result = (result * 397) ^ (this.OriginalId.GetHashCode());
                result = (result * 397) ^ (this.Operation.GetHashCode());
                return result;
            }
        }
    }
}
