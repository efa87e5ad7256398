/*
 * Sync header for taxonomy data: a LongIdSyncHeader extended with a Name. Name takes part in both
 * equality and hashing. Equals(object) requires the exact runtime type, and the == overloads
 * settle reference and null cases before any Equals call.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressTaxSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
		
		public bool Equals(WordPressTaxSyncHeader other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
	
			// The base header fields are compared first. Name is then compared through
			// EquatableUtils.IsObjectEqual, and the hash uses EquatableUtils.GetObjectHashCode on
			// the same field.
			return EquatableUtils.IsObjectEqual(Name, other.Name);
		}
	
		public override bool Equals(object obj)
		{
			if (obj == (object) this)
			{
				return true;
			}
	
			if (obj == null)
			{
				return false;
			}
	
			if (obj.GetType() != GetType())
			{
				return false;
			}
	
			var o = (WordPressTaxSyncHeader) obj;
			return Equals(o);
		}
	
		public static bool operator ==(WordPressTaxSyncHeader obj1, WordPressTaxSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
	
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
			{
				return false;
			}
	
			return obj1.Equals(obj2);
		}
	
		public static bool operator !=(WordPressTaxSyncHeader obj1, WordPressTaxSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(WordPressTaxSyncHeader obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
	
			if (ReferenceEquals(obj1, null) || obj2 == null)
			{
				return false;
			}
	
			return obj1.Equals(obj2);
		}
	
		public static bool operator !=(WordPressTaxSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, WordPressTaxSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
	
			if (obj1 == null || ReferenceEquals(obj2, null))
			{
				return false;
			}
	
			return obj2.Equals(obj1);
		}
	
		public static bool operator !=(object obj1, WordPressTaxSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
	
		public override int GetHashCode()
		{
			// Scales the base hash by 397 before XOR with the Name hash. For example, base hash 3
			// and Name hash 0 give 1191.
			return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
}
