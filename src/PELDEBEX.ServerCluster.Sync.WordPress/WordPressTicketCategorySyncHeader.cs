/*
 * Sync header for ticket categories: a LongIdSyncHeader extended with a Name that joins the base
 * comparison and hash. Equals(object) requires the exact runtime type before the typed Equals
 * runs. The == overloads handle the reference and null cases themselves, so Equals is never called
 * on a null reference.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	#region
	
	[Serializable]
	[DataContract]
	public class WordPressTicketCategorySyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string Name { get; set; }
		
		public bool Equals(WordPressTicketCategorySyncHeader other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
	
			// Reached only after the base header fields match. String == compares Name ordinally
			// and treats two null names as equal.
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
	
			if (obj.GetType() != GetType())
			{
				return false;
			}
	
			var o = (WordPressTicketCategorySyncHeader) obj;
			return Equals(o);
		}
	
		/// <summary>
		/// Both operands have the static type of this header, so the typed Equals is chosen
		/// directly and the runtime type check is skipped.
		/// </summary>
		public static bool operator ==(WordPressTicketCategorySyncHeader obj1, WordPressTicketCategorySyncHeader obj2)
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
	
		public static bool operator !=(WordPressTicketCategorySyncHeader obj1, WordPressTicketCategorySyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(WordPressTicketCategorySyncHeader obj1, object obj2)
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
	
		public static bool operator !=(WordPressTicketCategorySyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool operator ==(object obj1, WordPressTicketCategorySyncHeader obj2)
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
	
		public static bool operator !=(object obj1, WordPressTicketCategorySyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
	
		public override int GetHashCode()
		{
			// Name is the only field beyond the base, so it is the only value mixed in. For
			// example, base hash 2 and Name hash 7 give 794 ^ 7 = 797.
			return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(Name);
		}
	}
	#endregion
}
