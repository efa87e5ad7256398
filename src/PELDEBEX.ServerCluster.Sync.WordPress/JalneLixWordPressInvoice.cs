/*
 * Gives an invoice record, which adds an invoice number and a WordPressInvoiceType to
 * JalneLixWordPressEntity<WordPressInvoice>, value equality. The typed Equals compares the base
 * entity first and then the two own fields. Equals(object) guards reference, null and exact type
 * before delegating to it, and every operator ends in Equals. GetHashCode folds in the same
 * fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [global::PELDEBEX.ServerCluster.Object.Item("JalneLixWordPressInvoice", false)]
    public class JalneLixWordPressInvoice : JalneLixWordPressEntity<WordPressInvoice>, IEquatable<JalneLixWordPressInvoice>
    {
        private string invoiceNumber;
        [DataMember]
        [Field("InvoiceNumber")]
        public string InvoiceNumber
        {
            get { return invoiceNumber; }
            set { invoiceNumber = value; }
        }

        private WordPressInvoiceType wordPressInvoiceType; 
        [DataMember]
        [Field("WordPressInvoiceType", Type = typeof(WordPressInvoiceType))]
        public WordPressInvoiceType WordPressInvoiceType
        {
            get { return wordPressInvoiceType; }
            set { wordPressInvoiceType = value; }
        }


        public bool Equals(JalneLixWordPressInvoice other)
        {
            // The base comparison runs first, so the fields here are compared only when entity
            // data matches; string == is ordinal and treats two null numbers as equal.
            if (!base.Equals(other)) return false;
            return InvoiceNumber == other.InvoiceNumber && WordPressInvoiceType == other.WordPressInvoiceType;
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

            // The exact type check means an JalneLixWordPressInvoiceHistory never equals a plain
            // JalneLixWordPressInvoice, even with the same fields.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            JalneLixWordPressInvoice o = (JalneLixWordPressInvoice)obj;
            return Equals(o);
        }

        public static bool operator ==(JalneLixWordPressInvoice obj1, JalneLixWordPressInvoice obj2)
        {
            // Covers the same instance and also two nulls, which count as equal.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Casting to object keeps these as reference null tests instead of recursing into this
            // operator.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoice obj1, JalneLixWordPressInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixed overloads make == compare by value through Equals(object) when one side is typed
        /// as object, so an invoice compared with a history copy of it is false.
        /// </summary>
        public static bool operator ==(JalneLixWordPressInvoice obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(JalneLixWordPressInvoice obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, JalneLixWordPressInvoice obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Equals runs on the invoice operand so the class's override decides, whichever side
            // it stands on.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, JalneLixWordPressInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply wrap on overflow; each step multiplies by 397 and XORs
            // in the next hash, so field order matters.
            unchecked
            {
                int result = base.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(InvoiceNumber);
                result = (result * 397) ^ WordPressInvoiceType.GetHashCode();
                return result;
            }
        }
    }
}
