/*
 * Represents a serializable link between a note and an invoice as two Guid properties on
 * ObjectBase, NoteId and InvoiceId, and compares instances by value rather than by reference. The
 * typed Equals is the core, and Equals(object) filters by exact runtime type before calling it.
 * Each == overload screens out identical references and nulls before calling Equals, each !=
 * negates its ==, and GetHashCode combines the ObjectBase hash with both ids.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
	[DataContract]
	[Item("NoteToInvoice", false)]
    public class NoteToInvoice : ObjectBase, IEquatable<NoteToInvoice>
	{
        [Field("NoteId")]
        [DataMember]
		public Guid NoteId
		{
			get;
			set;
        }

        [Field("InvoiceId")]
        [DataMember]
        public Guid InvoiceId
        {
            get;
            set;
        }
        #region Equatable members
        public bool Equals(NoteToInvoice other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return this.NoteId == other.NoteId &&
                this.InvoiceId == other.InvoiceId;
        }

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
            // GetType is compared rather than using is, so a NoteToInvoiceHistory carrying the
            // same ids is never equal to a plain NoteToInvoice through this method.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            NoteToInvoice o = (NoteToInvoice)obj;
            return this.Equals(o);
        }

        public static bool operator ==(NoteToInvoice obj1, NoteToInvoice obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToInvoice obj1, NoteToInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToInvoice obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // Example: noteToInvoice == (object)"x" reaches here, passes the null checks and
            // returns false because Equals(object) sees different runtime types.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToInvoice obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToInvoice obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToInvoice obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Order matters: with base hash 1, NoteId hash 3 and InvoiceId hash 2 the result is
            // 158004, while swapping the two id hashes gives 158400.
            return (base.GetHashCode() * 397 ^ this.NoteId.GetHashCode()) * 397 ^ this.InvoiceId.GetHashCode();
        }
        #endregion
	}
}
