/*
 * Defines a serializable record that links a contact id to an invoice id on top of
 * JalneLixWordPressObject<WordPressInvoiceToContact>, and a History subclass that adds OriginalId
 * and Operation. The equality members form one chain: the operators and Equals(object) screen out
 * nulls, same references and type mismatches, then the typed Equals checks the base state before
 * the two ids. GetHashCode mirrors that chain, so equal records produce equal hashes.
 */
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Only the DataMember-marked properties below take part in data-contract serialization of this
	/// type.
	/// </summary>
	[DataContract]
	[System.Serializable]
	[Item("JalneLixWordPressInvoiceToContact", false, new string[] { })]
	public class JalneLixWordPressInvoiceToContact : JalneLixWordPressObject<WordPressInvoiceToContact>, System.IEquatable<JalneLixWordPressInvoiceToContact>
	{

		private long contactId;
		[DataMember]
		[Field("ContactId")]
		public long ContactId
		{
			get { return contactId; }
			set { contactId = value; }
		}


		private long invoiceId;
		[DataMember]
		[Field("InvoiceId")]
		public long InvoiceId
		{
			get { return invoiceId; }
			set { invoiceId = value; }
		}

		// The base check runs first. A mismatch there returns false without reading ContactId or
		// InvoiceId.
		public bool Equals(JalneLixWordPressInvoiceToContact other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return
				this.ContactId == other.ContactId &&
					this.InvoiceId == other.InvoiceId;
		}

		// The GetType comparison rejects subclasses as well as unrelated types. A history record
		// with matching ids is not equal to a plain one.
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			JalneLixWordPressInvoiceToContact o = (JalneLixWordPressInvoiceToContact)obj;
			return this.Equals(o);
		}

		public static bool operator ==(JalneLixWordPressInvoiceToContact obj1, JalneLixWordPressInvoiceToContact obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToContact obj1, JalneLixWordPressInvoiceToContact obj2)
		{
			return !(obj1 == obj2);
		}

		// If obj2 is not null, the call lands in Equals(object), whose exact-type test turns any
		// non-matching runtime type into false.
		public static bool operator ==(JalneLixWordPressInvoiceToContact obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToContact obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		// The arguments are swapped so the typed instance runs the comparison. Equals(object) then
		// handles the untyped left side.
		public static bool operator ==(object obj1, JalneLixWordPressInvoiceToContact obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, JalneLixWordPressInvoiceToContact obj2)
		{
			return !(obj1 == obj2);
		}
		// Same 397-multiply-and-XOR scheme as the sibling types. For example, base 1, ContactId 4
		// and InvoiceId 5 give ((397^4)*397)^5 = 393*397^5 = 156021^5 = 156016.
		public override int GetHashCode()
		{
			return ((base.GetHashCode() * 397) ^
				this.ContactId.GetHashCode()) * 397 ^
				this.InvoiceId.GetHashCode();
		}
	}


	/// <summary>
	/// Extends the link record with OriginalId and Operation, both serialized. Through inheritance,
	/// its equality also covers ContactId, InvoiceId and the base state.
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class JalneLixWordPressInvoiceToContactHistory : JalneLixWordPressInvoiceToContact, IHistoryBase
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
		/// Resolves to the parent's typed Equals for the inherited fields, then requires OriginalId
		/// and Operation to match as well.
		/// </summary>
		public bool Equals(JalneLixWordPressInvoiceToContactHistory other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return
				this.OriginalId == other.OriginalId &&
					this.Operation == other.Operation;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			JalneLixWordPressInvoiceToContactHistory o = (JalneLixWordPressInvoiceToContactHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(JalneLixWordPressInvoiceToContactHistory obj1, JalneLixWordPressInvoiceToContactHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToContactHistory obj1, JalneLixWordPressInvoiceToContactHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(JalneLixWordPressInvoiceToContactHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToContactHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, JalneLixWordPressInvoiceToContactHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, JalneLixWordPressInvoiceToContactHistory obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Adds OriginalId and then Operation to the parent hash with the same multiplier, so both
		/// history fields affect the result.
		/// </summary>
		public override int GetHashCode()
		{
			return ((base.GetHashCode() * 397) ^
				this.OriginalId.GetHashCode()) * 397 ^
				this.Operation.GetHashCode();
		}
	}
}
