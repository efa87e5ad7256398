/*
 * Adds OriginalId and an AccessOperation to a NoteToEmail and implements IHistoryBase, keeping
 * value equality over everything. Equality and hashing are layered on NoteToEmail: each check and
 * hash first runs the inherited version, then adds the two new values. Equals(object) still
 * rejects any object whose runtime type is not exactly NoteToEmailHistory.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
	[DataContract]
	public class NoteToEmailHistory : NoteToEmail, IHistoryBase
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
		public bool Equals(NoteToEmailHistory other)
		{
			// Because other is a NoteToEmailHistory, this binds to
			// NoteToEmail.Equals(NoteToEmail), so equality covers the ObjectBase part, NoteId,
			// EmailId, OriginalId and Operation.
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
			NoteToEmailHistory o = (NoteToEmailHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(NoteToEmailHistory obj1, NoteToEmailHistory obj2)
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

		public static bool operator !=(NoteToEmailHistory obj1, NoteToEmailHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(NoteToEmailHistory obj1, object obj2)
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

		public static bool operator !=(NoteToEmailHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, NoteToEmailHistory obj2)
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

		public static bool operator !=(object obj1, NoteToEmailHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// base.GetHashCode() runs NoteToEmail's override, so NoteId and EmailId are already
			// mixed in before OriginalId and Operation.
			return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
        #endregion
    }
}
