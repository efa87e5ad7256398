/*
 * WordPress ticket category entity with Name, IsDefault and OrderIndex on top of WordPressEntity,
 * each tagged with a WordPressMapping AdminLabel. Equality compares the WordPressEntity fields
 * first and then all three properties. The hash code folds the same values in the same order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressTicketCategory : WordPressEntity, IEquatable<WordPressTicketCategory>
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name
		{
			get;
			set;
		}
	
		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault
		{
			get;
			set;
		}
	
		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex
		{
			get;
			set;
		}
	
		public bool Equals(WordPressTicketCategory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
	
			// All three properties must match once the base check passes. Names are compared with
			// string ==, and IsDefault and OrderIndex by value.
			return Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex;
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
	
			// Requires the same runtime type, so a subclass instance never equals a plain category
			// through this override.
			if (obj.GetType() != GetType())
			{
				return false;
			}
	
			var o = (WordPressTicketCategory) obj;
			return Equals(o);
		}
	
		public static bool operator ==(WordPressTicketCategory obj1, WordPressTicketCategory obj2)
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
	
		public static bool operator !=(WordPressTicketCategory obj1, WordPressTicketCategory obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(WordPressTicketCategory obj1, object obj2)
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
	
		public static bool operator !=(WordPressTicketCategory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, WordPressTicketCategory obj2)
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
	
		public static bool operator !=(object obj1, WordPressTicketCategory obj2)
		{
			return !(obj1 == obj2);
		}
	
		public override int GetHashCode()
		{
			// OrderIndex is XORed in as its own int value, and a bool hashes to 1 for true and 0
			// for false. With base 0, Name hash 0, IsDefault true and OrderIndex 3: (0 ^ 1) * 397
			// = 397, and 397 ^ 3 = 398.
			return ((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name)) * 397 ^
				IsDefault.GetHashCode()) * 397 ^ OrderIndex;
		}
	}
}
