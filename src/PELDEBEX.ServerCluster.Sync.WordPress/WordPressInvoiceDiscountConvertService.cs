/*
 * Converts invoice discounts both ways between the local InvoiceDiscount form and the WordPress
 * site form. Each way copies Name, Value, IsDefault and OrderIndex and maps the discount type
 * between the two enums. Each converter fills the target it is given, overwriting the mapped
 * fields, or creates a new one, then sets Timestamp from the injected clock's UtcNow. The two
 * SyncEntityConvertService overrides ignore SyncConfig and pass straight through to the matching
 * public converter. Only the site-to-local direction reads the site Status, turning Trash into
 * IsRemoved.
 */
using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressInvoiceDiscountConvertService : SyncEntityConvertService<long, InvoiceDiscount, WordPressInvoiceDiscount>, IWordPressInvoiceDiscountConvertService
	{

		/// <summary>
		/// Injected clock whose UtcNow becomes the Timestamp of every converted object.
		/// </summary>
		private readonly IDateTime m_datetime;

		public WordPressInvoiceDiscountConvertService(IDateTime datetime)
		{
			this.m_datetime = datetime;
		}

		/// <summary>
		/// When a target is passed it is changed in place and returned, so the caller's object and
		/// the return value are the same instance.
		/// </summary>
		public WordPressInvoiceDiscount ConvertInvoiceDiscountToWordPressInvoiceDiscount(InvoiceDiscount invoiceDiscount, WordPressInvoiceDiscount wordPressInvoiceDiscount = null)
		{
			if (invoiceDiscount == null)
			    throw new ApplicationException("Null argument passed to ConvertConnectToOutlookConnect");

	        // A fresh site object starts with Status Active; a passed-in one keeps its status.
	        if (wordPressInvoiceDiscount == null)
	        {
	            wordPressInvoiceDiscount = new WordPressInvoiceDiscount {Status = WordPressStatus.Active};
	        }

	        wordPressInvoiceDiscount.Name = invoiceDiscount.Name;
	        wordPressInvoiceDiscount.Value = invoiceDiscount.Value;
	        wordPressInvoiceDiscount.IsDefault = invoiceDiscount.IsDefault;
            wordPressInvoiceDiscount.OrderIndex = invoiceDiscount.OrderIndex;
	        // A local type that matches none of the three branches leaves the target's Type as it
	        // already was.
	        if (invoiceDiscount.Type == InvoiceDiscountType.InvoiceDiscountMonetary)
	        {
	            wordPressInvoiceDiscount.Type = WordPressInvoiceDiscountType.Monetary;
	        }
	        else if (invoiceDiscount.Type == InvoiceDiscountType.InvoiceDiscountPercentage)
	        {
	            wordPressInvoiceDiscount.Type = WordPressInvoiceDiscountType.Percentage;
	        }
	        else if (invoiceDiscount.Type == InvoiceDiscountType.InvoiceDiscountMultiplier)
	        {
	            wordPressInvoiceDiscount.Type = WordPressInvoiceDiscountType.Multiplier;
	        }
	        // Stamps the time of conversion, not the source's Timestamp, so it changes on every
	        // call even when no mapped field changed.
	        wordPressInvoiceDiscount.Timestamp = m_datetime.UtcNow;

			return wordPressInvoiceDiscount;
		}

		/// <summary>
		/// A fresh InvoiceDiscount gets no status default; IsRemoved is always written from the
		/// site Status below.
		/// </summary>
		public InvoiceDiscount ConvertWordPressToJalneLix(WordPressInvoiceDiscount wordPressInvoiceDiscount, InvoiceDiscount invoiceDiscount = null)
		{
			if (wordPressInvoiceDiscount == null)
                throw new ApplicationException("Null argument passed to ConvertConnectToOutlookConnect");

            if (invoiceDiscount == null)
            {
                invoiceDiscount = new InvoiceDiscount();
            }

            invoiceDiscount.Name = wordPressInvoiceDiscount.Name;
            invoiceDiscount.Value = wordPressInvoiceDiscount.Value;
            invoiceDiscount.IsDefault = wordPressInvoiceDiscount.IsDefault;
            invoiceDiscount.OrderIndex = wordPressInvoiceDiscount.OrderIndex;
            // As in the other direction, a site type outside these three cases keeps the target's
            // existing Type.
            if (wordPressInvoiceDiscount.Type == WordPressInvoiceDiscountType.Monetary)
            {
                invoiceDiscount.Type = InvoiceDiscountType.InvoiceDiscountMonetary;
            }
            else if (wordPressInvoiceDiscount.Type == WordPressInvoiceDiscountType.Percentage)
            {
                invoiceDiscount.Type = InvoiceDiscountType.InvoiceDiscountPercentage;
            }
            else if (wordPressInvoiceDiscount.Type == WordPressInvoiceDiscountType.Multiplier)
            {
                invoiceDiscount.Type = InvoiceDiscountType.InvoiceDiscountMultiplier;
            }
            // Removal flows only into the local form; the reverse conversion never sets Status to
            // Trash on an existing object.
            invoiceDiscount.IsRemoved = wordPressInvoiceDiscount.Status == WordPressStatus.Trash;
			invoiceDiscount.Timestamp = m_datetime.UtcNow;

			return invoiceDiscount;
		}

		#region IWordPressInvoiceDiscountConvertService Members

		/// <summary>
		/// Routes the base class's external-to-local hook to the site-to-local converter; a null
		/// jalneLixEntity yields a new object.
		/// </summary>
		public override InvoiceDiscount ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressInvoiceDiscount externalEntity, InvoiceDiscount jalneLixEntity = null)
		{
			return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
		}

		/// <summary>
		/// Routes the base class's local-to-external hook to the forward converter; a null
		/// externalEntity yields a new Active site object.
		/// </summary>
		public override WordPressInvoiceDiscount ConvertJalneLixToExternal(SyncConfig syncConfig, InvoiceDiscount jalneLixEntity, WordPressInvoiceDiscount externalEntity = null)
		{
			return ConvertInvoiceDiscountToWordPressInvoiceDiscount(jalneLixEntity, externalEntity);
		}

		#endregion
	}
}
