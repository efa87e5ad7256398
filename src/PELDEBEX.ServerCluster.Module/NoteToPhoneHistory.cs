/*
 * Extends a NoteToPhone with OriginalId and an AccessOperation and implements IHistoryBase. It
 * keeps the value-equality pattern of its base, adding the two new values to Equals and
 * GetHashCode after the inherited ones. Equals(object) still requires the exact runtime type
 * NoteToPhoneHistory.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
	[DataContract]
	public class NoteToPhoneHistory : NoteToPhone, IHistoryBase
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
		public bool Equals(NoteToPhoneHistory other)
		{
			// Binds to NoteToPhone.Equals(NoteToPhone), so the ObjectBase part, NoteId and PhoneId
			// must match before OriginalId and Operation are looked at.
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
			NoteToPhoneHistory o = (NoteToPhoneHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(NoteToPhoneHistory obj1, NoteToPhoneHistory obj2)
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

		public static bool operator !=(NoteToPhoneHistory obj1, NoteToPhoneHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(NoteToPhoneHistory obj1, object obj2)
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

		public static bool operator !=(NoteToPhoneHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, NoteToPhoneHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
			if (obj1 == null || (object)obj2 == null)
			{
				return false;
			}
			// The history instance on the right runs the comparison, so its exact-type check in
			// Equals(object) decides the result even when the left operand is some other type.
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, NoteToPhoneHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
        #endregion
    }
}
