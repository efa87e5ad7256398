/*
 * Pairs a NoteToInvoice with an OriginalId and an AccessOperation, implements IHistoryBase, and
 * serializes the two additions as data members. Equality checks the inherited NoteToInvoice values
 * first and then the two additions, and hashing follows the same layering.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
	[DataContract]
	public class NoteToInvoiceHistory : NoteToInvoice, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId
		{
			get;
			set;
        }

		[DataMember]
		public AccessOperation Operation
		{
			get;
			set;
        }

		#region Equatable members
		public bool Equals(NoteToInvoiceHistory other)
		{
			// This resolves to NoteToInvoice.Equals(NoteToInvoice), which checks the ObjectBase
			// part, NoteId and InvoiceId before OriginalId and Operation are compared here.
			if (!base.Equals(other))
			{
				return false;
			}
			return this.OriginalId == other.OriginalId &&
				this.Operation == other.Operation;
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
			// Example: a NoteToInvoiceHistory and a NoteToInvoice with equal NoteId and InvoiceId
			// compare unequal here, since their runtime types differ.
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			NoteToInvoiceHistory o = (NoteToInvoiceHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(NoteToInvoiceHistory obj1, NoteToInvoiceHistory obj2)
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

		public static bool operator !=(NoteToInvoiceHistory obj1, NoteToInvoiceHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(NoteToInvoiceHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if ((object)obj1 == null || obj2 == null)
			{
				return false;
			}
			return obj1.Equals(obj2);
		}

		public static bool operator !=(NoteToInvoiceHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, NoteToInvoiceHistory obj2)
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

		public static bool operator !=(object obj1, NoteToInvoiceHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Because base.GetHashCode() is NoteToInvoice's override, the result depends on the
			// ObjectBase hash, NoteId, InvoiceId, OriginalId and Operation, in that order.
			return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
        #endregion
    }
}
