/*
 * Defines a note-type data contract on JalneLixWordPressObject over WordPressNoteType that carries
 * a Name, and a history subclass that adds OriginalId and an AccessOperation. Both types build
 * equality the same way. The typed Equals first requires the inherited comparison to pass and then
 * compares the type's own fields, and Equals(object) admits only the exact runtime type before
 * calling it. The operator pairs handle references and nulls before delegating, and GetHashCode
 * folds the same fields into the inherited hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[ItemAttribute("JalneLixWordPressNoteType", false)]
	public class JalneLixWordPressNoteType : JalneLixWordPressObject<WordPressNoteType>, IEquatable<JalneLixWordPressNoteType>
	{
		private string _Name;

		[Field("Name")]
		[DataMember]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}


		public bool Equals(JalneLixWordPressNoteType other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			// string == is ordinal and case-sensitive, so names that differ only in case are
			// unequal, and two null names count as equal.
			return Name == other.Name;
		}

		public override bool Equals(object obj)
		{
			// Casting this to object makes the test a reference comparison rather than a call to
			// the overloaded == operators declared below.
			if (obj == (object)this) return true;
			if (obj == null) return false;
			if (obj.GetType() != this.GetType()) return false;

			var o = (JalneLixWordPressNoteType)obj;
			return Equals(o);
		}


		public static bool operator ==(JalneLixWordPressNoteType obj1, JalneLixWordPressNoteType obj2)
		{
			// ReferenceEquals also covers both operands being null, which yields true before the
			// null test.
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressNoteType obj1, JalneLixWordPressNoteType obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(JalneLixWordPressNoteType obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			// Comparing to null through object-typed operands keeps the built-in reference test,
			// so these checks never re-enter this operator.
			if ((object)obj1 == null || obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressNoteType obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, JalneLixWordPressNoteType obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			// The arguments are swapped so the typed instance runs Equals(object), which applies
			// the exact-type check to obj1.
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, JalneLixWordPressNoteType obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			// For a base hash of 5 and a Name hash of 0, the result is 5*397 XOR 0 = 1985.
			hc = (hc * 397) ^ EquatableUtils.GetObjectHashCode(Name);
			return hc;
		}
	}

	[Serializable]
    [DataContract]
    public class JalneLixWordPressNoteTypeHistory : JalneLixWordPressNoteType, IHistoryBase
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


		public bool Equals(JalneLixWordPressNoteTypeHistory other)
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
			// A JalneLixWordPressNoteType instance fails here against a history record, even with
			// the same Name, because the runtime types differ.
			if (obj.GetType() != this.GetType()) return false;

			var o = (JalneLixWordPressNoteTypeHistory)obj;
			return Equals(o);
		}


		public static bool operator == (JalneLixWordPressNoteTypeHistory obj1, JalneLixWordPressNoteTypeHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || (object)obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (JalneLixWordPressNoteTypeHistory obj1, JalneLixWordPressNoteTypeHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (JalneLixWordPressNoteTypeHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if ((object)obj1 == null || obj2 == null) return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (JalneLixWordPressNoteTypeHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, JalneLixWordPressNoteTypeHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) return true;
			if (obj1 == null || (object)obj2 == null) return false;
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, JalneLixWordPressNoteTypeHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			// OriginalId and Operation are folded in after the inherited Name-based hash, matching
			// the fields checked in Equals.
			hc = (hc * 397) ^ OriginalId.GetHashCode();
			hc = (hc * 397) ^ Operation.GetHashCode();
			return hc;
		}
    }
}
