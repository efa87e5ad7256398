/*
 * Declares a header-id pair type for invoice-to-company links that adds nothing to
 * HeaderIdPair<long> beyond the Item attribute. A History subclass adds a serialized OriginalId
 * and Operation. The subclass's equality and hashing build on whatever HeaderIdPair<long>
 * compares, then include the two new fields; its operators all resolve through the typed Equals.
 */
using System;
using PELDEBEX.ServerCluster.Object;

using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// The empty body means every field, and any equality or hashing the type has, come from
	/// HeaderIdPair&lt;long&gt;.
	/// </summary>
	[DataContract]
	[System.Serializable]
	[Item("WordPressInvoiceToCompanyHeaderPair", false, new string[] { })]
	public class WordPressInvoiceToCompanyHeaderPair : HeaderIdPair<long>
	{

	}
	/// <summary>
	/// Adds OriginalId and Operation to the pair. Both are marked DataMember so they serialize with
	/// the inherited members.
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class WordPressInvoiceToCompanyHeaderPairHistory : WordPressInvoiceToCompanyHeaderPair, IHistoryBase
	{

		private System.Guid originalId;
		[DataMember]
		public System.Guid OriginalId
		{
			get { return originalId; }
			set { originalId = value; }
		}


		private AccessOperation operation;
		[DataMember]
		public AccessOperation Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		/// <summary>
		/// base.Equals here resolves to whichever Equals overload HeaderIdPair&lt;long&gt; exposes
		/// for this argument. Only if that returns true are OriginalId and Operation compared.
		/// </summary>
		public bool Equals(WordPressInvoiceToCompanyHeaderPairHistory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return
				this.OriginalId == other.OriginalId &&
					this.Operation == other.Operation;
		}

		/// <summary>
		/// Exact type matching keeps a plain pair from ever equalling its history form, even when
		/// the inherited values match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			WordPressInvoiceToCompanyHeaderPairHistory o = (WordPressInvoiceToCompanyHeaderPairHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(WordPressInvoiceToCompanyHeaderPairHistory obj1, WordPressInvoiceToCompanyHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceToCompanyHeaderPairHistory obj1, WordPressInvoiceToCompanyHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressInvoiceToCompanyHeaderPairHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceToCompanyHeaderPairHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, WordPressInvoiceToCompanyHeaderPairHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, WordPressInvoiceToCompanyHeaderPairHistory obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Extends the inherited hash with OriginalId and then Operation, multiplying by 397 before
		/// each XOR.
		/// </summary>
		public override int GetHashCode()
		{
			return ((base.GetHashCode() * 397) ^
				this.OriginalId.GetHashCode()) * 397 ^
				this.Operation.GetHashCode();
		}
	}
}
