/*
 * Adds an OriginalId and an AccessOperation to the note type header pair, forming a serializable
 * history record of it. The typed Equals defers to the inherited pair comparison before checking
 * the two added fields, and Equals(object) accepts only the exact runtime type. Each operator
 * overload handles reference and null cases before calling Equals. GetHashCode extends the
 * inherited hash with the same two fields.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressNoteTypeHeaderPairHistory : WordPressNoteTypeHeaderPair, IHistoryBase
	{
		private Guid _OriginalId;
		private AccessOperation _Operation;

		[DataMember]
		public Guid OriginalId
		{
			get { return _OriginalId; }
			set { _OriginalId = value; }
		}

		[DataMember]
		public AccessOperation Operation
		{
			get { return _Operation; }
			set { _Operation = value; }
		}


		public bool Equals(WordPressNoteTypeHeaderPairHistory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			// The && evaluates left to right, so the Operation check runs only when the OriginalId
			// values already match.
			return OriginalId == other.OriginalId && Operation == other.Operation;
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
			// Rejects a plain WordPressNoteTypeHeaderPair even when the inherited fields match,
			// because the runtime types differ.
			if (obj.GetType() != GetType())
			{
				return false;
			}

			WordPressNoteTypeHeaderPairHistory o = (WordPressNoteTypeHeaderPairHistory)obj;
			return Equals(o);
		}


		public static bool operator == (WordPressNoteTypeHeaderPairHistory obj1, WordPressNoteTypeHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || (object)obj2 == null)
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNoteTypeHeaderPairHistory obj1, WordPressNoteTypeHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (WordPressNoteTypeHeaderPairHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || obj2 == null)
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNoteTypeHeaderPairHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WordPressNoteTypeHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (obj1 == null || (object)obj2 == null)
				return false;
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, WordPressNoteTypeHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			// Example: an inherited hash of 0 and an OriginalId hash of 4 give 0*397 XOR 4 = 4
			// before Operation is folded in.
			hc = (hc * 397) ^ OriginalId.GetHashCode();
			hc = (hc * 397) ^ Operation.GetHashCode();
			return hc;
		}
	}
}
