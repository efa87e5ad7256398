/*
 * Holds a note's type id, subject and body as a serializable data contract on WordPressEntity,
 * with each property tagged by a WordPressMapping admin label. Equality requires the inherited
 * comparison to pass and then all three fields to match. Equals(object) admits only the exact
 * runtime type, and the overloaded operators resolve reference and null cases before calling
 * Equals. GetHashCode folds the same three fields into the inherited hash, so equal notes hash
 * alike.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressNote : WordPressEntity, IEquatable<WordPressNote>
	{
		private long _TypeId;
		private string _Subject;
		private string _Body;

		[DataMember]
		[WordPressMapping(AdminLabel = "TypeId")]
		public long TypeId
		{
			get { return _TypeId; }
			set { _TypeId = value; }
		}

		[WordPressMapping(AdminLabel = "Subject")]
		[DataMember]
		public string Subject
		{
			get { return _Subject; }
			set { _Subject = value; }
		}

		[WordPressMapping(AdminLabel = "Body")]
		[DataMember]
		public string Body
		{
			get { return _Body; }
			set { _Body = value; }
		}


		public bool Equals(WordPressNote other)
		{
			if (!base.Equals(other))
			{
				return false;
			}

			// TypeId is compared as a number, and Subject and Body as ordinal, case-sensitive
			// strings, so a body that differs only in case makes the notes unequal.
			return TypeId == other.TypeId
			&& Subject == other.Subject
			&& Body == other.Body;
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
			if (obj.GetType() != GetType())
			{
				return false;
			}

			WordPressNote o = (WordPressNote)obj;
			return Equals(o);
		}


		public static bool operator == (WordPressNote obj1, WordPressNote obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || (object)obj2 == null)
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNote obj1, WordPressNote obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (WordPressNote obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || obj2 == null)
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNote obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WordPressNote obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (obj1 == null || (object)obj2 == null)
				return false;
			// obj2.Equals(obj1) binds to Equals(object), so a left operand of any other type is
			// rejected by the runtime type check.
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, WordPressNote obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			// Each step multiplies by 397 and then XORs; with a base hash of 1 and a TypeId of 0,
			// the value stays 397 after this line.
			hc = (hc * 397) ^ TypeId.GetHashCode();
			hc = (hc * 397) ^ EquatableUtils.GetObjectHashCode(Subject);
			hc = (hc * 397) ^ EquatableUtils.GetObjectHashCode(Body);
			return hc;
		}
	}
}
