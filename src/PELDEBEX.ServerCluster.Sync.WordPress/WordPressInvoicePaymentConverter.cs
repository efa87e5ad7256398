/*
 * Translates invoice payments both ways between the local InvoicePayment model and
 * WordPressInvoicePayment, filling either a target passed in or a new one. Outgoing conversion
 * copies the core fields and stamps two times. Incoming conversion looks up the payment method by
 * name in a list that is loaded once from the payment method service and kept for the converter's
 * lifetime. Null inputs and failed lookups are logged and thrown as ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client.Core;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public class WordPressInvoicePaymentConverter : IWordPressInvoicePaymentConverter
	{
		protected readonly Microsoft.Extensions.Logging.ILogger m_logger;
		private readonly IDateTime dtSystem;

		private readonly IInvoicePaymentMethodService invoicePaymentMethodService;
		/// <summary>
		/// Filled lazily by GetInvoicePaymentMethods and kept after the first non-null load, so
		/// this instance does not see later changes to payment methods.
		/// </summary>
		private IList<InvoicePaymentMethod> invoicePaymentMethods;

		public WordPressInvoicePaymentConverter(IInvoicePaymentMethodService invoicePaymentMethodService)
		{
			m_logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
			this.dtSystem = new DateTimeSystem();
			this.invoicePaymentMethodService = invoicePaymentMethodService;
		}

		/// <summary>
		/// Only the Type of wordPressInvoice is read. An existing wordPressInvoicePayment passed in
		/// is updated in place, so it keeps its Id and any fields not set here.
		/// </summary>
		public WordPressInvoicePayment ConvertJalneLixToWordPress(InvoicePayment invoicePayment, WordPressInvoice wordPressInvoice,
			WordPressInvoicePayment wordPressInvoicePayment = null)
		{
			if (invoicePayment == null)
			{
				var errorMsg = LanguageEN.EntityNullMsg;
				m_logger.LogError(GetType().Name + LanguageEN.ConversionErrorMsg + errorMsg, Array.Empty<object>());
				throw new ApplicationException(errorMsg);
			}

			if (wordPressInvoice == null)
			{
				var errorMsg = LanguageEN.InvoiceNullMsg;
				m_logger.LogError(GetType().Name + LanguageEN.ConversionErrorMsg + errorMsg, Array.Empty<object>());
				throw new ApplicationException(errorMsg);
			}

			if (wordPressInvoicePayment == null)
			{
				wordPressInvoicePayment = new WordPressInvoicePayment();
			}

			wordPressInvoicePayment.WordPressInvoiceType = wordPressInvoice.Type;
			// A payment with no method gives a null name, which the reverse conversion cannot
			// match and rejects.
			wordPressInvoicePayment.PaymentMethod = invoicePayment.PaymentMethod?.Name;
			wordPressInvoicePayment.PaymentDate = invoicePayment.Date;
			wordPressInvoicePayment.Description = invoicePayment.Description;
			wordPressInvoicePayment.Amount = invoicePayment.Amount;
			// Outgoing payments are always marked confirmed, so they pass the PaymentConfirmed
			// check in ConvertWordPressToJalneLix.
			wordPressInvoicePayment.PaymentConfirmed = 1;

			// Mirror the timestamp that was used for the object, this used for sync operations
			wordPressInvoicePayment.ModifiedOn = invoicePayment.Timestamp;

			// Set entity update time (to check if it needs an update)
			wordPressInvoicePayment.Timestamp = dtSystem.UtcNow;

			return wordPressInvoicePayment;
		}

		private IList<InvoicePaymentMethod> GetInvoicePaymentMethods()
		{
			if (invoicePaymentMethods != null)
			{
				return invoicePaymentMethods;
			}

			// If Data is null the field stays null, so the next call queries the service again.
			// This call then returns an empty list, and every lookup fails.
			invoicePaymentMethods = invoicePaymentMethodService.LoadAll(new PageSortFilter()).Data;
			return invoicePaymentMethods ?? new List<InvoicePaymentMethod>();
		}

		public InvoicePayment ConvertWordPressToJalneLix(WordPressInvoicePayment wordPressInvoicePayment, InvoiceBase invoiceBase,
			InvoicePayment invoicePayment = null)
		{
			if (wordPressInvoicePayment == null)
			{
				var errorMsg = LanguageEN.EntityNullMsg;
				m_logger.LogError(GetType().Name + LanguageEN.ConversionErrorMsg + errorMsg, Array.Empty<object>());
				throw new ApplicationException(errorMsg);
			}

			// Unconfirmed payments are rejected before anything is written to the target.
			if (wordPressInvoicePayment.PaymentConfirmed == 0)
			{
				var errorMsg = LanguageEN.ConversionParamErrorMsg;
				m_logger.LogError(GetType().Name + LanguageEN.ConversionErrorMsg + errorMsg, Array.Empty<object>());
				throw new ApplicationException(errorMsg);
			}

			if (invoiceBase == null)
			{
				var errorMsg = LanguageEN.InvoiceNullMsg;
				m_logger.LogError(GetType().Name + LanguageEN.ConversionErrorMsg + errorMsg, Array.Empty<object>());
				throw new ApplicationException(errorMsg);
			}

			if (invoicePayment == null)
			{
				invoicePayment = new InvoicePayment();
			}

			// These fields are set before the method lookup, so a supplied invoicePayment has
			// already changed if the lookup below throws.
			invoicePayment.Amount = wordPressInvoicePayment.Amount;
			invoicePayment.Date = wordPressInvoicePayment.PaymentDate;
			invoicePayment.Description = wordPressInvoicePayment.Description;

			// The first method whose Name matches the WordPress PaymentMethod string via
			// EqualsInvariant is used, and any later duplicates are ignored.
			var invoicePaymentMethod = GetInvoicePaymentMethods().FirstOrDefault(e => e.Name.EqualsInvariant(wordPressInvoicePayment.PaymentMethod));
			if (invoicePaymentMethod == null)
			{
				var errorMsg = wordPressInvoicePayment.PaymentMethod + ":" +
				               LanguageEN.KeyDataNotFoundErrorMsg;
				m_logger.LogError(GetType().Name + LanguageEN.ConversionErrorMsg + errorMsg, Array.Empty<object>());
				throw new ApplicationException(errorMsg);
			}

			invoicePayment.PaymentMethod = invoicePaymentMethod;

			return invoicePayment;
		}
	}
}
