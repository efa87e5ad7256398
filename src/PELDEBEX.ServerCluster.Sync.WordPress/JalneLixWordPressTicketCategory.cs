/*
 * Defines a ticket category record, a JalneLixWordPressObject<WordPressTicketCategory> with a
 * Name, and a history subclass that adds OriginalId and Operation. Each typed Equals calls its
 * base class's Equals first and then compares its own fields. The history check therefore covers
 * the base fields, then Name, then OriginalId and Operation. Equals(object) and the == overloads
 * end in those typed methods, and each GetHashCode folds the same fields with the multiplier 397.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	#region JalneLix
	
	/// <summary>
	/// Record of a ticket category for JalneLixWordPressObject&lt;WordPressTicketCategory&gt;. The
	/// Item and Field attributes name the item and its Name field.
	/// </summary>
	[Serializable]
	[Item("JalneLixWordPressTicketCategory")]
	[DataContract]
	public class JalneLixWordPressTicketCategory : JalneLixWordPressObject<WordPressTicketCategory>,
		IEquatable<JalneLixWordPressTicketCategory>
	{
			/// <summary>
			/// Name is the only field this class adds to equality and hashing. Any change to Equals
			/// must be mirrored in GetHashCode so that equal records keep equal hashes.
			/// </summary>
			[Field("Name")]
			[DataMember]
			public string Name
			{
				get;
				set;
			}

		/// <summary>
		/// Returns false as soon as the base comparison fails. Otherwise Name decides, using string
		/// ==, which compares by value and treats two null names as equal.
		/// </summary>
		public bool Equals(JalneLixWordPressTicketCategory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
	
			return Name == other.Name;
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
	
			// The exact type check keeps an JalneLixWordPressTicketCategoryHistory from comparing
			// equal to a plain category through this override.
			if (obj.GetType() != GetType())
			{
				return false;
			}
	
			var o = (JalneLixWordPressTicketCategory) obj;
			return Equals(o);
		}
	
		/// <summary>
		/// ReferenceEquals settles the null cases before Equals is reached. Null == null gives
		/// true, and null == record gives false without a member call on null.
		/// </summary>
		public static bool operator ==(JalneLixWordPressTicketCategory obj1, JalneLixWordPressTicketCategory obj2)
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
	
		public static bool operator !=(JalneLixWordPressTicketCategory obj1, JalneLixWordPressTicketCategory obj2)
		{
			return !(obj1 == obj2);
		}
	
		/// <summary>
		/// Passing obj2 as object reaches the Equals(object) override, so the exact runtime types
		/// must match before any field is compared.
		/// </summary>
		public static bool operator ==(JalneLixWordPressTicketCategory obj1, object obj2)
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
	
		public static bool operator !=(JalneLixWordPressTicketCategory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, JalneLixWordPressTicketCategory obj2)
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
	
		public static bool operator !=(object obj1, JalneLixWordPressTicketCategory obj2)
		{
			return !(obj1 == obj2);
		}
	
		/// <summary>
		/// Multiplication binds tighter than XOR, so the base hash is scaled before Name is mixed
		/// in. For example, base hash 1 and Name hash 5 give (1 * 397) ^ 5 = 392.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
	
	#region History
	
	[Serializable]
	[DataContract]
	public class JalneLixWordPressTicketCategoryHistory : JalneLixWordPressTicketCategory, IHistoryBase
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
	
		/// <summary>
		/// The base call goes to the category's typed Equals, which checks the inherited fields and
		/// Name. OriginalId and Operation are compared only after all of those match.
		/// </summary>
		public bool Equals(JalneLixWordPressTicketCategoryHistory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
	
			return OriginalId == other.OriginalId && Operation == other.Operation;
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
	
			var o = (JalneLixWordPressTicketCategoryHistory) obj;
			return Equals(o);
		}
	
		public static bool operator ==(JalneLixWordPressTicketCategoryHistory obj1,
			JalneLixWordPressTicketCategoryHistory obj2)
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
	
		public static bool operator !=(JalneLixWordPressTicketCategoryHistory obj1,
			JalneLixWordPressTicketCategoryHistory obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(JalneLixWordPressTicketCategoryHistory obj1, object obj2)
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
	
		public static bool operator !=(JalneLixWordPressTicketCategoryHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, JalneLixWordPressTicketCategoryHistory obj2)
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
	
		public static bool operator !=(object obj1, JalneLixWordPressTicketCategoryHistory obj2)
		{
			return !(obj1 == obj2);
		}
	
		public override int GetHashCode()
		{
			// Adds two more 397 rounds to the parent's hash. With parent hash 392, OriginalId hash
			// 0 and Operation hash 1: 392 * 397 = 155624, then 155624 * 397 = 61782728, and ^ 1
			// gives 61782729.
			return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
		}
	}
	
	#endregion
	#endregion
}
