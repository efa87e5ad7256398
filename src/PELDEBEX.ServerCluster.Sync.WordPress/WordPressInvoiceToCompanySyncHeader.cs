/*
 * Defines a sync header for invoice-to-company links that adds CompanyId and InvoiceId to
 * LongIdSyncHeader. Equality requires the base header to compare equal and then both ids. Every
 * operator overload ends in the typed Equals or Equals(object), and GetHashCode folds the same
 * three parts together.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Both ids are DataMember-marked but carry no mapping attributes, unlike the entity type with
	/// the same two fields.
	/// </summary>
	[DataContract]
	[System.Serializable]
	public class WordPressInvoiceToCompanySyncHeader : LongIdSyncHeader
	{
		#region Data Members

		private long companyId;
		[DataMember]
		public long CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}

		private long invoiceId;
		[DataMember]
		public long InvoiceId
		{
			get { return invoiceId; }
			set { invoiceId = value; }
		}

		#endregion Data Members

		#region Equality Members

		/// <summary>
		/// The ids are compared only after the base header compares equal. A differing base makes
		/// the result false, whatever the ids hold.
		/// </summary>
		public bool Equals(WordPressInvoiceToCompanySyncHeader other)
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
		/// Rejects null, then any runtime type other than exactly this one, before handing over to
		/// the typed Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, this)) { return true; }
			if (obj == null) { return false; }
			if (obj.GetType() != this.GetType()) { return false; }
			WordPressInvoiceToCompanySyncHeader o = (WordPressInvoiceToCompanySyncHeader)obj;
			return this.Equals(o);
		}

		public static bool operator ==(WordPressInvoiceToCompanySyncHeader obj1, WordPressInvoiceToCompanySyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceToCompanySyncHeader obj1, WordPressInvoiceToCompanySyncHeader obj2)
		{
			return !(obj1 == obj2);
		}

		public static bool operator ==(WordPressInvoiceToCompanySyncHeader obj1, object obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
			return obj1.Equals(obj2);
		}

		public static bool operator !=(WordPressInvoiceToCompanySyncHeader obj1, object obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// The typed right operand performs the call, so obj1 reaches Equals(object) and goes
		/// through its type check.
		/// </summary>
		public static bool operator ==(object obj1, WordPressInvoiceToCompanySyncHeader obj2)
		{
			if (ReferenceEquals(obj1, obj2)) { return true; }
			if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
			return obj2.Equals(obj1);
		}

		public static bool operator !=(object obj1, WordPressInvoiceToCompanySyncHeader obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Same ordering as WordPressInvoiceToCompany: base, CompanyId, InvoiceId. For example,
		/// base 1, CompanyId 2 and InvoiceId 3 give 399*397^3 = 158400.
		/// </summary>
		public override int GetHashCode()
		{
			return (base.GetHashCode() * 397 ^
this.CompanyId.GetHashCode()) * 397 ^
this.InvoiceId.GetHashCode();
		}

		#endregion
	}
}
