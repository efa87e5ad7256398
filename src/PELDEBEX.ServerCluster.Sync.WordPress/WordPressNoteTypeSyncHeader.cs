/*
 * Extends LongIdSyncHeader with a Name for note type sync headers. The typed Equals requires the
 * inherited comparison to pass and then an ordinal, case-sensitive Name match, and Equals(object)
 * restricts it to the exact runtime type. The operators resolve reference and null cases before
 * delegating, and GetHashCode folds Name into the inherited hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressNoteTypeSyncHeader : LongIdSyncHeader
	{
		private string _Name;

		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}


		public bool Equals(WordPressNoteTypeSyncHeader other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			// Two headers with null names are equal, while a null name and an empty string are
			// not.
			return Name == other.Name;
		}

		public override bool Equals(object obj)
		{
			if (obj == (object)this)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// A bare LongIdSyncHeader with matching inherited fields is not equal to this header,
			// since the runtime types differ.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			WordPressNoteTypeSyncHeader o = (WordPressNoteTypeSyncHeader)obj;
			return Equals(o);
		}


		public static bool operator == (WordPressNoteTypeSyncHeader obj1, WordPressNoteTypeSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || (object)obj2 == null)
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNoteTypeSyncHeader obj1, WordPressNoteTypeSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (WordPressNoteTypeSyncHeader obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || obj2 == null)
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNoteTypeSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WordPressNoteTypeSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (obj1 == null || (object)obj2 == null)
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, WordPressNoteTypeSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			// Example: an inherited hash of 1 and a Name hash of 2 give 1*397 XOR 2 = 399.
			hc = (hc * 397) ^ EquatableUtils.GetObjectHashCode(Name);
			return hc;
		}
	}
}
