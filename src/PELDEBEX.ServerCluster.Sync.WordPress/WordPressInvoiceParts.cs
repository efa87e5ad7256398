using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// One line of an invoice on the website.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoiceItem
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public decimal UnitPrice { get; set; }

		[DataMember]
		public decimal Quantity { get; set; }
	}

	/// <summary>
	/// A tax applied to an invoice on the website (WordPressInvoice.Taxes).
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoiceTax
	{
	}

	/// <summary>
	/// A payment of an invoice or estimate, entered on the website's payment form.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoicePayment : WordPressEntity
	{
		[DataMember]
		[WordPressMapping(AdminLabel = "InvoiceId")]
		public long InvoiceId { get; set; }

		/// <summary>The site's number of the type (1 estimate, 2 invoice): the analyzer reads a number, not an enum.</summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "InvoiceType")]
		public int InvoiceType { get; set; }

		public WordPressInvoiceType WordPressInvoiceType
		{
			get => (WordPressInvoiceType)InvoiceType;
			set => InvoiceType = (int)value;
		}

		[DataMember]
		[WordPressMapping(AdminLabel = "PaymentMethod")]
		public string PaymentMethod { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "PaymentDate")]
		public DateTime PaymentDate { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "Description")]
		public string Description { get; set; }

		[DataMember]
		[WordPressMapping(AdminLabel = "Amount")]
		public decimal Amount { get; set; }

		/// <summary>1 once the payment is confirmed, 0 before.</summary>
		[DataMember]
		[WordPressMapping(AdminLabel = "PaymentConfirmed")]
		public int PaymentConfirmed { get; set; }
	}

	/// <summary>
	/// Server-side record of a site payment, keyed to its invoice.
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("JalneLixWordPressInvoicePayment", false, new string[] { })]
	public class JalneLixWordPressInvoicePayment : JalneLixWordPressObject<WordPressInvoicePayment>
	{
		[Field("InvoiceId")]
		[DataMember]
		public long InvoiceId { get; set; }

		[Field("WordPressInvoiceType")]
		[DataMember]
		public WordPressInvoiceType WordPressInvoiceType { get; set; }
	}

	/// <summary>
	/// Sync header of a site payment.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoicePaymentHeader : LongIdSyncHeader
	{
	}

	/// <summary>
	/// Sync header of a site invoice.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressInvoiceSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public string InvoiceNumber { get; set; }

		[DataMember]
		public WordPressInvoiceType WordPressInvoiceType { get; set; }
	}

	/// <summary>
	/// An invoice or estimate of the site by its id and type (WordPressInvoiceHeaderService keys payment times by it).
	/// </summary>
	public struct WordPressInvoiceIdentifer
	{
		public long Id { get; set; }

		public WordPressInvoiceType WordPressInvoiceType { get; set; }
	}
}
