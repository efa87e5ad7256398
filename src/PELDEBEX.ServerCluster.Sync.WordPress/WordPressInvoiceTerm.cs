/*
 * Defines a serializable invoice term entity derived from WordPressEntity, with a name, a due day,
 * a default flag and an order index. Each property is tagged with a WordPressMapping label equal
 * to its own name. Equality and hashing cover the base entity plus all four fields, and the
 * operators route through Equals.
 */
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Declaring IEquatable&lt;WordPressInvoiceTerm&gt; lets generic collections call the typed
	/// Equals directly instead of Equals(object).
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class WordPressInvoiceTerm : WordPressEntity, System.IEquatable<WordPressInvoiceTerm>
	{

		private string name;
		[DataMember]
		[WordPressMapping(AdminLabel = "Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}


		private int dueDay;
		[DataMember]
		[WordPressMapping(AdminLabel = "DueDay")]
		public int DueDay
		{
			get { return dueDay; }
			set { dueDay = value; }
		}

		private bool isDefault;
		[DataMember]
		[WordPressMapping(AdminLabel = "IsDefault")]
		public bool IsDefault
		{
			get { return isDefault; }
			set { isDefault = value; }
		}


		private int orderIndex;
		[DataMember]
		[WordPressMapping(AdminLabel = "OrderIndex")]
		public int OrderIndex
		{
			get { return orderIndex; }
			set { orderIndex = value; }
		}

		/// <summary>
		/// Requires base equality first, then compares the four fields in declaration order. The
		/// first mismatch stops the check.
		/// </summary>
		public bool Equals(WordPressInvoiceTerm other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			// Name uses the string == operator, which compares ordinally and case-sensitively, so
			// "Net" and "net" differ and two null names count as equal.
			return
				this.Name == other.Name &&
					this.DueDay == other.DueDay &&
					this.IsDefault == other.IsDefault &&
					this.OrderIndex == other.OrderIndex;
		}

		/// <summary>
		/// Exact runtime type matching keeps a subclass instance from ever equalling a plain term.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			WordPressInvoiceTerm o = (WordPressInvoiceTerm)obj;
			return this.Equals(o);
		}


		public static bool operator ==(WordPressInvoiceTerm obj1, WordPressInvoiceTerm obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceTerm obj1, WordPressInvoiceTerm obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressInvoiceTerm obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceTerm obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, WordPressInvoiceTerm obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, WordPressInvoiceTerm obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Folds in five values with the 397 multiplier: base, Name (through EquatableUtils),
		/// DueDay, IsDefault and OrderIndex. Reordering these terms changes the hash values
		/// produced.
		/// </summary>
		public override int GetHashCode()
		{
			return ((((base.GetHashCode() * 397) ^
						EquatableUtils.GetObjectHashCode(this.Name)) * 397 ^
					this.DueDay.GetHashCode()) * 397 ^
				this.IsDefault.GetHashCode()) * 397 ^
				this.OrderIndex.GetHashCode();
		}
	}
}
