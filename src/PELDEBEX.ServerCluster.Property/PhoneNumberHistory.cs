/*
 * Extends a phone number record with three serialized history values: OriginalId, Operation and
 * EntityId. Equality and hashing cover these values as well. After the reference and null
 * shortcuts, the operators reach Equals, which defers to the inherited comparison first.
 * GetHashCode folds the same three values into the inherited hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Property
{
	using Object = System.Object;
	[DataContract, Serializable]
	public class PhoneNumberHistory : PhoneNumber, IHistoryBase
	{
		[DataMember]
		public Guid OriginalId { get; set; }

		[DataMember]
		public AccessOperation Operation { get; set; }

        [DataMember]
        public Guid EntityId { get; set; }

		/// <summary>
		/// Only when the phone number comparison in base.Equals agrees are the three history values
		/// checked, and all three must match.
		/// </summary>
		public bool Equals(PhoneNumberHistory other)
		{
			if (!base.Equals(other))
				return false;

			return OriginalId == other.OriginalId &&
                   Operation == other.Operation &&
                   EntityId == other.EntityId;
        }

		/// <summary>
		/// The exact runtime type must match, so a plain PhoneNumber with identical data never
		/// equals a history instance. After that check the as-cast cannot produce null.
		/// </summary>
		public override bool Equals(object obj)
        {
			if (ReferenceEquals(obj, this))
				return true;
			if (ReferenceEquals(obj, null))
				return false;
			if (obj.GetType() != GetType())
				return false;
			var o = obj as PhoneNumberHistory;
			return Equals(o);
		}

		public static bool operator ==(PhoneNumberHistory obj1, PhoneNumberHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(PhoneNumberHistory obj1, PhoneNumberHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(PhoneNumberHistory obj1, Object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(PhoneNumberHistory obj1, Object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(Object obj1, PhoneNumberHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator !=(Object obj1, PhoneNumberHistory obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Each step multiplies by 397 and XORs in the next value, and the unchecked block lets
		/// overflow wrap. For example, a base hash of 1 and an OriginalId hash of 2 give 397 ^ 2 =
		/// 399 before Operation is mixed in.
		/// </summary>
		public override int GetHashCode()
        {
			unchecked
			{
				var result = base.GetHashCode();
				result = (result*397) ^ OriginalId.GetHashCode();
				result = (result*397) ^ Operation.GetHashCode();
				result = (result*397) ^ EntityId.GetHashCode();
				return result;
			}
		}
	}
}
