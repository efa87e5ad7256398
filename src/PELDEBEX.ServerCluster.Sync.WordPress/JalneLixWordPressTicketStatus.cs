/*
 * Defines a ticket status record, a JalneLixWordPressObject<WordPressTicketStatus> with its own
 * Name, and a history subclass that adds OriginalId and Operation. A comparison runs from the most
 * derived typed Equals down through each base call and stops at the first mismatch. Every ==
 * overload handles references and nulls itself before calling Equals, and each != is the negation
 * of the matching ==. Hash codes are built from the same fields that equality compares.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	#region
	
	/// <summary>
	/// Record of a ticket status for JalneLixWordPressObject&lt;WordPressTicketStatus&gt;. Only Name
	/// is stored here beyond the base fields.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressTicketStatus")]
	public class JalneLixWordPressTicketStatus : JalneLixWordPressObject<WordPressTicketStatus>,
		IEquatable<JalneLixWordPressTicketStatus>
	{
			/// <summary>
			/// Name takes part in both Equals and GetHashCode. A field added to one must be added
			/// to the other, or equal statuses could hash differently.
			/// </summary>
			[Field("Name")]
			[DataMember]
    		public string Name
			{
				get;
				set;
			}
	
		/// <summary>
		/// The base fields are checked first. Name is then compared with string ==, which is an
		/// ordinal value comparison in which null equals only null.
		/// </summary>
		public bool Equals(JalneLixWordPressTicketStatus other)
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
	
			// The exact runtime type must match, so JalneLixWordPressTicketStatusHistory is never
			// equal to this type through this override.
			if (obj.GetType() != GetType())
			{
				return false;
			}
	
			var o = (JalneLixWordPressTicketStatus) obj;
			return Equals(o);
		}
	
		public static bool operator ==(JalneLixWordPressTicketStatus obj1, JalneLixWordPressTicketStatus obj2)
		{
			if (ReferenceEquals(obj1, obj2))
			{
				return true;
			}
	
			// Reaching this check means the references differ. If either side is null the answer
			// is false, so the Equals call below never runs on null.
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
			{
				return false;
			}
	
			return obj1.Equals(obj2);
		}
	
		public static bool operator !=(JalneLixWordPressTicketStatus obj1, JalneLixWordPressTicketStatus obj2)
		{
			return !(obj1 == obj2);
		}
	
		/// <summary>
		/// Calls the virtual Equals(object), so a history record on the right never equals a plain
		/// status on the left through this operator.
		/// </summary>
		public static bool operator ==(JalneLixWordPressTicketStatus obj1, object obj2)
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
	
		public static bool operator !=(JalneLixWordPressTicketStatus obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		/// <summary>
		/// Swaps the operands so that the status side, which is known to be non-null here, performs
		/// the comparison.
		/// </summary>
		public static bool operator ==(object obj1, JalneLixWordPressTicketStatus obj2)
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
	
		public static bool operator !=(object obj1, JalneLixWordPressTicketStatus obj2)
		{
			return !(obj1 == obj2);
		}
	
		/// <summary>
		/// For example, base hash 2 and Name hash 0 give (2 * 397) ^ 0 = 794.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
	
	#region History
	
	[Serializable]
	[DataContract]
	public class JalneLixWordPressTicketStatusHistory : JalneLixWordPressTicketStatus, IHistoryBase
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
		/// Equality runs in three layers: the inherited status fields, then Name, then OriginalId
		/// and Operation. The first false result ends the check.
		/// </summary>
		public bool Equals(JalneLixWordPressTicketStatusHistory other)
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
	
			var o = (JalneLixWordPressTicketStatusHistory) obj;
			return Equals(o);
		}
	
		public static bool operator ==(JalneLixWordPressTicketStatusHistory obj1,
			JalneLixWordPressTicketStatusHistory obj2)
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
	
		public static bool operator !=(JalneLixWordPressTicketStatusHistory obj1,
			JalneLixWordPressTicketStatusHistory obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(JalneLixWordPressTicketStatusHistory obj1, object obj2)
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
	
		public static bool operator !=(JalneLixWordPressTicketStatusHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, JalneLixWordPressTicketStatusHistory obj2)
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
	
		public static bool operator !=(object obj1, JalneLixWordPressTicketStatusHistory obj2)
		{
			return !(obj1 == obj2);
		}
	
		public override int GetHashCode()
		{
			// Chains two more rounds onto the status hash, one each for OriginalId and Operation,
			// matching the two fields this typed Equals adds.
			return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
		}
	}
	#endregion
	#endregion
}
