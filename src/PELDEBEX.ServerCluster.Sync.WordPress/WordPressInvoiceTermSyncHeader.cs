/*
 * Defines a sync header for invoice terms that adds a Name to LongIdSyncHeader. Its equality and
 * hash use the base header's result together with Name, compared and hashed through EquatableUtils
 * helpers. The operator overloads and Equals(object) all funnel into the typed Equals after their
 * null, reference and type checks.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// The class declares no IEquatable for its own type, so EqualityComparer&lt;T&gt;.Default for
	/// it uses the Equals(object) override.
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class WordPressInvoiceTermSyncHeader : LongIdSyncHeader
	{
		#region Data Members

		private string name;
		[DataMember]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}


		#endregion Data Members

		#region Equality Members

		/// <summary>
		/// Name is compared through EquatableUtils.IsObjectEqual rather than the string operator,
		/// and only after the base header compares equal.
		/// </summary>
		public bool Equals(WordPressInvoiceTermSyncHeader other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return
EquatableUtils.IsObjectEqual(this.Name, other.Name);
		}

		/// <summary>
		/// A same-reference check short-circuits to true. After that, null or any other runtime
		/// type, including subclasses, gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			WordPressInvoiceTermSyncHeader o = (WordPressInvoiceTermSyncHeader)obj;
			return this.Equals(o);
		}

		public static bool operator ==(WordPressInvoiceTermSyncHeader obj1, WordPressInvoiceTermSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceTermSyncHeader obj1, WordPressInvoiceTermSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressInvoiceTermSyncHeader obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceTermSyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, WordPressInvoiceTermSyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, WordPressInvoiceTermSyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Two-term combination: base hash times 397, XOR the Name hash. For example, base 1 and a
		/// Name hash of 10 give 397^10 = 391.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode() * 397 ^
EquatableUtils.GetObjectHashCode(this.Name);
		}

		#endregion
	}
}
