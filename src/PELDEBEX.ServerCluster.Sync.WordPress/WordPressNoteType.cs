/*
 * Describes a note type, with its name, default flag, display order and color, as a serializable
 * data contract on WordPressEntity whose properties carry WordPressMapping admin labels. Equality
 * needs the inherited comparison to pass and then all four fields to match. Equals(object)
 * restricts it to the exact runtime type, and the operators settle reference and null cases before
 * delegating. GetHashCode folds the same four fields into the inherited hash in declaration order.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressNoteType : WordPressEntity, IEquatable<WordPressNoteType>
	{
		private string _Name;
		private bool _IsDefault;
		private int _OrderIndex;
		private string _TypeColor;

		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		[WordPressMapping(AdminLabel = "IsDefault")]
		[DataMember]
		public bool IsDefault
		{
			get { return _IsDefault; }
			set { _IsDefault = value; }
		}

		[WordPressMapping(AdminLabel = "OrderIndex")]
		[DataMember]
		public int OrderIndex
		{
			get { return _OrderIndex; }
			set { _OrderIndex = value; }
		}

		[WordPressMapping(AdminLabel = "TypeColor")]
		[DataMember]
		public string TypeColor
		{
			get { return _TypeColor; }
			set { _TypeColor = value; }
		}


		public bool Equals(WordPressNoteType other)
		{
			if (!base.Equals(other))
			{
				return false;
			}

			// All four fields must match: two types with the same name but different OrderIndex or
			// TypeColor values are unequal, and the string fields compare ordinally and
			// case-sensitively.
			return Name == other.Name
			&& IsDefault == other.IsDefault
			&& OrderIndex == other.OrderIndex
			&& TypeColor == other.TypeColor;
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

			WordPressNoteType o = (WordPressNoteType)obj;
			return Equals(o);
		}


		public static bool operator == (WordPressNoteType obj1, WordPressNoteType obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || (object)obj2 == null)
				return false;

			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNoteType obj1, WordPressNoteType obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (WordPressNoteType obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if ((object)obj1 == null || obj2 == null)
				return false;
			return obj1.Equals(obj2);
		}

		public static bool operator != (WordPressNoteType obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator == (object obj1, WordPressNoteType obj2)
		{
			if (ReferenceEquals(obj1, obj2))
				return true;
			if (obj1 == null || (object)obj2 == null)
				return false;
			// The arguments are swapped so the typed instance performs the comparison through
			// Equals(object).
			return obj2.Equals(obj1);
		}

		public static bool operator != (object obj1, WordPressNoteType obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			int hc = base.GetHashCode();
			hc = (hc * 397) ^ EquatableUtils.GetObjectHashCode(Name);
			// bool hashes to 1 for true and 0 for false, so toggling IsDefault changes this step's
			// XOR input by one.
			hc = (hc * 397) ^ IsDefault.GetHashCode();
			// An int hashes to its own value, so an OrderIndex of 3 after a running value of 1
			// gives 1*397 XOR 3 = 398.
			hc = (hc * 397) ^ OrderIndex.GetHashCode();
			hc = (hc * 397) ^ EquatableUtils.GetObjectHashCode(TypeColor);
			return hc;
		}
	}
}
