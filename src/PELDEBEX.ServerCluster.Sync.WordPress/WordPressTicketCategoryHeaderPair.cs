/*
 * Declares WordPressTicketCategoryHeaderPair, a HeaderIdPair<Int64> that adds no members, and a
 * history subclass of it. The history class adds OriginalId and Operation. Its typed Equals relies
 * on the pair's comparison first, and its GetHashCode extends the base hash with both fields using
 * the multiplier 397.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	#region WordPressTicketCategoryHeaderPair

	/// <summary>
	/// With no body, this class takes its data, equality and hashing from
	/// HeaderIdPair&lt;Int64&gt;. A field added here would need its own Equals and GetHashCode.
	/// </summary>
	[Serializable]
	[Item("WordPressTicketCategoryHeaderPair")]
	[DataContract]
	public class WordPressTicketCategoryHeaderPair : HeaderIdPair<Int64>
	{
	}

	#region History
	
	[Serializable]
	[DataContract]
	public class WordPressTicketCategoryHeaderPairHistory : WordPressTicketCategoryHeaderPair, IHistoryBase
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
		/// The base call resolves to whatever equality HeaderIdPair&lt;Int64&gt; provides, since
		/// the pair class defines none. The history fields are checked only after it returns true.
		/// </summary>
		public bool Equals(WordPressTicketCategoryHeaderPairHistory other)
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
	
			var o = (WordPressTicketCategoryHeaderPairHistory) obj;
			return Equals(o);
		}
	
		public static bool operator ==(WordPressTicketCategoryHeaderPairHistory obj1,
			WordPressTicketCategoryHeaderPairHistory obj2)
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
	
		public static bool operator !=(WordPressTicketCategoryHeaderPairHistory obj1,
			WordPressTicketCategoryHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}
	
		/// <summary>
		/// Routes through Equals(object), so a plain pair on the right is rejected by the runtime
		/// type check and never compared field by field.
		/// </summary>
		public static bool operator ==(WordPressTicketCategoryHeaderPairHistory obj1, object obj2)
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
	
		public static bool operator !=(WordPressTicketCategoryHeaderPairHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, WordPressTicketCategoryHeaderPairHistory obj2)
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
	
		public static bool operator !=(object obj1, WordPressTicketCategoryHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}
	
		public override int GetHashCode()
		{
			// For example, base hash 1, OriginalId hash 0 and Operation hash 2 give ((397 ^ 0) *
			// 397) ^ 2 = 157611.
			return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
		}
	}
	
	#endregion
	#endregion
}
