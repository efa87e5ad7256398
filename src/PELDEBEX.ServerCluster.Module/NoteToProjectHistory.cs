/*
 * Adds OriginalId and an AccessOperation to a NoteToProject, implements IHistoryBase, and marks
 * both additions as data members. Equality runs the inherited NoteToProject comparison before the
 * two additions and requires an identical runtime type in Equals(object). The hash is built from
 * the inherited hash the same way.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [Serializable]
	[DataContract]
	public class NoteToProjectHistory : NoteToProject, IHistoryBase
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
		public bool Equals(NoteToProjectHistory other)
		{
			// Resolves to NoteToProject.Equals(NoteToProject), so the ObjectBase part, NoteId and
			// ProjectId are compared before OriginalId and Operation.
			if (!base.Equals(other))
			{
				return false;
			}
			return this.OriginalId == other.OriginalId &&
				this.Operation == other.Operation;
		}

		public override bool Equals(object obj)
		{
			// This is a plain reference test, because both sides are typed object, so comparing an
			// entry with itself returns true without touching any property.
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
			NoteToProjectHistory o = (NoteToProjectHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(NoteToProjectHistory obj1, NoteToProjectHistory obj2)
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

		public static bool operator !=(NoteToProjectHistory obj1, NoteToProjectHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(NoteToProjectHistory obj1, object obj2)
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

		public static bool operator !=(NoteToProjectHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, NoteToProjectHistory obj2)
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

		public static bool operator !=(object obj1, NoteToProjectHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// Example: with inherited hash 1, OriginalId hash 2 and Operation hash 3, the steps
			// give 397, 399, 158403 and finally 158400.
			return (base.GetHashCode() * 397 ^ this.OriginalId.GetHashCode()) * 397 ^ this.Operation.GetHashCode();
        }
        #endregion
    }
}
