/*
 * WordPress ticket status entity with Name, IsDefault, OrderIndex and IsClose on top of
 * WordPressEntity, each with a WordPressMapping AdminLabel. Equality requires the same runtime
 * type, matching WordPressEntity fields and all four properties. GetHashCode folds the same values
 * in that order, one 397 round per property.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressTicketStatus : WordPressEntity, IEquatable<WordPressTicketStatus>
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
	
		[DataMember]
		[WordPressMapping(AdminLabel = "IsClose")]
		public bool IsClose
		{
			get;
			set;
		}
	
		public bool Equals(WordPressTicketStatus other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
	
			// The && chain stops at the first differing property. Name uses string == value
			// comparison, and the other three are compared directly.
			return Name == other.Name && IsDefault == other.IsDefault && OrderIndex == other.OrderIndex && IsClose == other.IsClose;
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
	
			// A subclass instance is rejected here even if every shared field matches.
			if (obj.GetType() != GetType())
			{
				return false;
			}
	
			var o = (WordPressTicketStatus) obj;
			return Equals(o);
		}
	
		public static bool operator ==(WordPressTicketStatus obj1, WordPressTicketStatus obj2)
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
	
		public static bool operator !=(WordPressTicketStatus obj1, WordPressTicketStatus obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(WordPressTicketStatus obj1, object obj2)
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
	
		public static bool operator !=(WordPressTicketStatus obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, WordPressTicketStatus obj2)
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
	
		public static bool operator !=(object obj1, WordPressTicketStatus obj2)
		{
			return !(obj1 == obj2);
		}
	
		public override int GetHashCode()
		{
			// Each property adds one round of multiply by 397 and then XOR, with OrderIndex XORed
			// in as its raw int and bools as 1 or 0. With base 0, Name hash 0, IsDefault false,
			// OrderIndex 2 and IsClose true: the value is 2 after three rounds, then 2 * 397 =
			// 794, and 794 ^ 1 = 795.
			return (((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name)) * 397 ^
				IsDefault.GetHashCode()) * 397 ^ OrderIndex) * 397 ^ IsClose.GetHashCode();
		}
	}
}
