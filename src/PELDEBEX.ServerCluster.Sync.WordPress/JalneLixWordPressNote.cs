/*
 * Models a note as a serializable data contract on JalneLixWordPressEntity over WordPressNote,
 * plus a history variant that also carries OriginalId and an AccessOperation. In the history type,
 * the operators settle reference and null cases and then defer to Equals, and Equals(object)
 * narrows to the typed overload. GetHashCode mixes the same two extra fields into the inherited
 * hash, so equal records hash alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[ItemAttribute("JalneLixWordPressNote", false)]
	public class JalneLixWordPressNote : JalneLixWordPressEntity<WordPressNote>
	{
	}

	[Serializable]
    [DataContract]
    public class JalneLixWordPressNoteHistory : JalneLixWordPressNote, IHistoryBase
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


		public bool Equals(JalneLixWordPressNoteHistory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return OriginalId == other.OriginalId && Operation == other.Operation;
		}

		public override bool Equals(object obj)
		{
			if (obj == (object)this) return true;
			if (obj == null) return false;
			// The exact runtime type must match, so a further subclass with the same field values
			// is not equal through this path.
			if (obj.GetType() != this.GetType()) return false;

			var o = (JalneLixWordPressNoteHistory)obj;
			return Equals(o);
		}


		public static bool operator == (JalneLixWordPressNoteHistory obj1, JalneLixWordPressNoteHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (JalneLixWordPressNoteHistory obj1, JalneLixWordPressNoteHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (JalneLixWordPressNoteHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (JalneLixWordPressNoteHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, JalneLixWordPressNoteHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, JalneLixWordPressNoteHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			// Example: an inherited hash of 1 and an OriginalId hash of 2 give 1*397 = 397, then
			// 397 XOR 2 = 399; products past the int range wrap in an unchecked context.
			hc = (hc * 397) ^ OriginalId.GetHashCode();
			hc = (hc * 397) ^ Operation.GetHashCode();
			return hc;
		}
    }
}
