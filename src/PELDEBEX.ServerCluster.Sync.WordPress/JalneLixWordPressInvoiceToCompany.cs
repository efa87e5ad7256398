/*
 * Defines a serializable record that holds a company id and an invoice id on top of
 * JalneLixWordPressObject<WordPressInvoiceToCompany>, and a History subclass that adds an
 * OriginalId and an Operation. Both types use value equality. Each typed Equals first defers to
 * the base comparison and then checks its own fields. The overloaded operators and Equals(object)
 * all route into that typed Equals. GetHashCode folds the same fields into the base hash, so
 * instances that compare equal also hash alike.
 */
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// DataContract makes serialization opt-in, so only members marked DataMember are written. A
	/// property added without that attribute is left out of serialized output.
	/// </summary>
	[DataContract]
	[System.Serializable]
	[Item("JalneLixWordPressInvoiceToCompany", false, new string[] { })]
	public class JalneLixWordPressInvoiceToCompany : JalneLixWordPressObject<WordPressInvoiceToCompany>, System.IEquatable<JalneLixWordPressInvoiceToCompany>
	{

		private long companyId;
		[DataMember]
		[Field("CompanyId")]
		public long CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}


		private long invoiceId;
		[DataMember]
		[Field("InvoiceId")]
		public long InvoiceId
		{
			get { return invoiceId; }
			set { invoiceId = value; }
		}

		// Returns false as soon as the base comparison fails. Two records with the same ids but
		// different base state are therefore unequal, and the id checks only run after the base
		// check passes.
		public bool Equals(JalneLixWordPressInvoiceToCompany other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return
				this.CompanyId == other.CompanyId &&
					this.InvoiceId == other.InvoiceId;
		}

		// Requires the exact same runtime type. An instance never equals a
		// JalneLixWordPressInvoiceToCompanyHistory with identical ids, which keeps Equals
		// symmetric between the two classes.
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			JalneLixWordPressInvoiceToCompany o = (JalneLixWordPressInvoiceToCompany)obj;
			return this.Equals(o);
		}

		// Two references to one object, or two nulls, compare equal before any field is read.
		// Exactly one null operand gives false.
		public static bool operator ==(JalneLixWordPressInvoiceToCompany obj1, JalneLixWordPressInvoiceToCompany obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToCompany obj1, JalneLixWordPressInvoiceToCompany obj2)
		{
			return !(obj1 == obj2);
		}

		// The mixed overloads let a comparison against an object-typed operand reach
		// Equals(object), so the runtime type check still applies.
		public static bool operator ==(JalneLixWordPressInvoiceToCompany obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToCompany obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, JalneLixWordPressInvoiceToCompany obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, JalneLixWordPressInvoiceToCompany obj2)
		{
			return !(obj1 == obj2);
		}
		// Multiplies by 397 and XORs each field in turn, so field order changes the result. For
		// example, base hash 1, CompanyId 2 and InvoiceId 3 give ((1*397)^2)*397^3 = 399*397^3 =
		// 158403^3 = 158400.
		public override int GetHashCode()
		{
			return ((base.GetHashCode() * 397) ^
				this.CompanyId.GetHashCode()) * 397 ^
				this.InvoiceId.GetHashCode();
		}
	}


	/// <summary>
	/// Inherits CompanyId, InvoiceId and the base state, so its equality and hash cover those as
	/// well. The class declares no IEquatable for its own type, so
	/// EqualityComparer&lt;T&gt;.Default for it falls back to the Equals(object) override.
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class JalneLixWordPressInvoiceToCompanyHistory : JalneLixWordPressInvoiceToCompany, IHistoryBase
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
		/// The base.Equals call binds to the parent's typed Equals, which compares both ids and the
		/// grandparent state. Only after that are OriginalId and Operation compared with ==.
		/// </summary>
		public bool Equals(JalneLixWordPressInvoiceToCompanyHistory other)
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
			JalneLixWordPressInvoiceToCompanyHistory o = (JalneLixWordPressInvoiceToCompanyHistory)obj;
			return this.Equals(o);
		}

		public static bool operator ==(JalneLixWordPressInvoiceToCompanyHistory obj1, JalneLixWordPressInvoiceToCompanyHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToCompanyHistory obj1, JalneLixWordPressInvoiceToCompanyHistory obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(JalneLixWordPressInvoiceToCompanyHistory obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(JalneLixWordPressInvoiceToCompanyHistory obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, JalneLixWordPressInvoiceToCompanyHistory obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, JalneLixWordPressInvoiceToCompanyHistory obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Chains onto the parent hash, which already mixes in both ids. A history record's hash
		/// therefore depends on every field its Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			return ((base.GetHashCode() * 397) ^
				this.OriginalId.GetHashCode()) * 397 ^
				this.Operation.GetHashCode();
		}
	}
}
