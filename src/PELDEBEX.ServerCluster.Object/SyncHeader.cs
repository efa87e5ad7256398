/*
 * Generic header for synchronised records, holding an identifier, the last update time and a
 * removal flag. All three are data members and virtual. Two headers are equal only when they have
 * the exact same runtime type and all three values match, and the hash combines the same three
 * values.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public class SyncHeader<TId> : IId<TId>
	{
		[DataMember]
		public virtual TId Id { get; set; }

		[DataMember]
		public virtual DateTime? LastUpdate { get; set; }

		[DataMember]
		public virtual bool IsRemoved { get; set; }

		public bool Equals(SyncHeader<TId> other)
		{
			if (ReferenceEquals(other, this))
				return true;
			if (other == null)
				return false;
			// Because of this exact-type check, a plain SyncHeader<Guid> never equals a
			// GuidIdSyncHeader, even when their fields are identical.
			if (other.GetType() != GetType())
				return false;

			// Id is compared with object.Equals because TId is unconstrained. LastUpdate uses
			// nullable equality, so two null times match.
			return Equals(Id, other.Id) && LastUpdate == other.LastUpdate && IsRemoved == other.IsRemoved;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this))
				return true;
			if (obj == null)
				return false;
			if (obj.GetType() != GetType())
				return false;
			var other = (SyncHeader<TId>) obj;
			return Equals(other);
		}

		public static bool operator ==(SyncHeader<TId> obj1, SyncHeader<TId> obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(SyncHeader<TId> obj1, SyncHeader<TId> obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(SyncHeader<TId> obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(SyncHeader<TId> obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, SyncHeader<TId> obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, SyncHeader<TId> obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// A null Id contributes zero, and a null LastUpdate also hashes to zero through
			// Nullable.GetHashCode.
			return ((((Id == null ? 0 : Id.GetHashCode())*397) ^
					LastUpdate.GetHashCode())*397) ^
					IsRemoved.GetHashCode();
		}
	}
}
