/*
 * Extends the NoteToDocument link with two serializable values, OriginalId and an AccessOperation,
 * and gives the result value equality. Equals(object) accepts only an instance of exactly the same
 * runtime type and then hands over to the typed Equals. The typed Equals compares the inherited
 * part through base.Equals before OriginalId and Operation, and the ==, != overloads and
 * GetHashCode are built on the same values.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
	[DataContract]
	public class NoteToDocumentHistory : NoteToDocument, IHistoryBase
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
		public bool Equals(NoteToDocumentHistory other)
		{
			// The inherited part is tested first, so two entries with matching OriginalId and
			// Operation still differ when their NoteToDocument values differ.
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
			if (obj.GetType() != this.GetType())
			{
				return false;
			}
			NoteToDocumentHistory o = (NoteToDocumentHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(NoteToDocumentHistory obj1, NoteToDocumentHistory obj2)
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

		public static bool operator !=(NoteToDocumentHistory obj1, NoteToDocumentHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(NoteToDocumentHistory obj1, object obj2)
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

		public static bool operator !=(NoteToDocumentHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, NoteToDocumentHistory obj2)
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

		public static bool operator !=(object obj1, NoteToDocumentHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Starts from the inherited hash, just as Equals starts from base.Equals, then folds
			// in OriginalId and then Operation, each time multiplying the running value by 397 and
			// xoring.
			return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
        #endregion
    }
}
