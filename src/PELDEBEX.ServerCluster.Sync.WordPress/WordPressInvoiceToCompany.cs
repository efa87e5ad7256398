/*
 * Defines a serializable WordPressEntity that pairs a company id with an invoice id. Each property
 * is tagged with a lower-case WordPressMapping label. Equality first requires the base entity to
 * match and then both ids. The operators route through Equals, and GetHashCode combines the same
 * three parts.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[DataContract]
	[System.Serializable]
	public class WordPressInvoiceToCompany : WordPressEntity
	{

		/// <summary>
		/// The AdminLabel values here are lower-case, unlike the capitalized labels on
		/// WordPressInvoiceTerm.
		/// </summary>
		private long companyId;
		[DataMember]
		[WordPressMapping(AdminLabel = "companyid")]
		public long CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}

		private long invoiceId;
		[DataMember]
		[WordPressMapping(AdminLabel = "invoiceid")]
		public long InvoiceId
		{
			get { return invoiceId; }
			set { invoiceId = value; }
		}

		/// <summary>
		/// Stops at the base comparison when it fails; otherwise both CompanyId and InvoiceId must
		/// be identical.
		/// </summary>
		public bool Equals(WordPressInvoiceToCompany other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			return
				this.CompanyId == other.CompanyId &&
					this.InvoiceId == other.InvoiceId;
		}

		/// <summary>
		/// Only an object of exactly this runtime type can be equal; it is then passed to the typed
		/// Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			WordPressInvoiceToCompany o = (WordPressInvoiceToCompany)obj;
			return this.Equals(o);
		}

		public static bool operator ==(WordPressInvoiceToCompany obj1, WordPressInvoiceToCompany obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceToCompany obj1, WordPressInvoiceToCompany obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressInvoiceToCompany obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceToCompany obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(object obj1, WordPressInvoiceToCompany obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, WordPressInvoiceToCompany obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Base hash, then CompanyId, then InvoiceId, each step multiplying by 397 before the XOR.
		/// For example, base 2, CompanyId 1 and InvoiceId 1 give ((794^1)*397)^1 = 795*397^1 =
		/// 315615^1 = 315614.
		/// </summary>
		public override int GetHashCode()
		{
			return ((base.GetHashCode() * 397) ^
				this.CompanyId.GetHashCode()) * 397 ^
				this.InvoiceId.GetHashCode();
		}
	}
}
