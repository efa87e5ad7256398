using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

// ReSharper disable once CheckNamespace
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Converts invoice-to-contact link records in both directions, using the contact and invoice
	/// pair repositories to swap ids between the two systems.
	/// </summary>
	public class WordPressInvoiceToContactConvertService : SyncEntityConvertService<long, InvoiceToContact, WordPressInvoiceToContact>,
				IWordPressInvoiceToContactConvertService
	{
		private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
		private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;
		private readonly IWordPressInvoiceHeaderPairRepositoryService _wordPressInvoiceHeaderPairRepositoryService;

		/// <summary>
		/// This is called by the dependancy injector, and does not need called directly
		/// </summary>
		/// <param name="wordPressContactHeaderPairRepositoryService"></param>
		/// <param name="wordPressInvoiceHeaderPairRepositoryService"></param>
		public WordPressInvoiceToContactConvertService(IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService, IWordPressInvoiceHeaderPairRepositoryService wordPressInvoiceHeaderPairRepositoryService)
		{
			_wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
			_wordPressInvoiceHeaderPairRepositoryService = wordPressInvoiceHeaderPairRepositoryService;
		}

		public WordPressInvoiceToContact ConvertInvoiceToContactToWordPressInvoiceToContact(InvoiceToContact invoiceToContact,
			WordPressInvoiceToContact wordPressInvoiceToContact = null)
		{
			// Both the contact and the invoice must already have been paired with WordPress
			// records, so they have to sync before their links do.
			var wordPressContactId = _wordPressContactHeaderPairRepositoryService.GetExternalId(invoiceToContact.ContactId);
			var wordPressInvoiceId = _wordPressInvoiceHeaderPairRepositoryService.GetExternalId(invoiceToContact.InvoiceId);

			// An id of zero or less means no pairing was found. The link is refused rather than
			// written with a dangling reference.
			if (wordPressContactId <= 0 || wordPressInvoiceId <= 0) 
			{
				var errorMessage = "Invalid linking record." +
				                   $"JalneLix ContactId: {invoiceToContact.ContactId}" +
				                   $"JalneLix InvoiceId: {invoiceToContact.InvoiceId}";
				Logger.LogError(GetType().Name + ": " + errorMessage);
				throw new ApplicationException(errorMessage);
			}

			// Convert data from a source to destination
			if (wordPressInvoiceToContact == null)
			{
				// Only a newly created record gets Active. When an existing record is passed in,
				// its current status is kept.
				wordPressInvoiceToContact = new WordPressInvoiceToContact
				{
					Status = WordPressStatus.Active
				};
			}

			wordPressInvoiceToContact.ContactId = wordPressContactId;
			wordPressInvoiceToContact.InvoiceId = wordPressInvoiceId;
			// The timestamp is refreshed on every conversion, including updates to existing
			// records.
			wordPressInvoiceToContact.Timestamp = DateTime.UtcNow;


			return wordPressInvoiceToContact;
		}

		/// <summary>
		/// Converts a WordPress link record back to JalneLix ids. It only overwrites the two ids on
		/// an existing record.
		/// </summary>
		public InvoiceToContact ConvertWordPressToJalneLix(WordPressInvoiceToContact wordPressInvoiceToContact,
			InvoiceToContact invoiceToContact = null)
		{
			// if our track record is valid we will have a representation of the link record (the wordpress link record does not track sync guid) and
			// each wordpress id should reference its id sync guid)
			var jalneLixContactId = _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressInvoiceToContact.ContactId);
			var jalneLixInvoiceId = _wordPressInvoiceHeaderPairRepositoryService.GetJalneLixId(wordPressInvoiceToContact.InvoiceId);

			// Guid.Empty means no pairing exists for that WordPress id, so the link cannot be
			// resolved.
			if (jalneLixInvoiceId == Guid.Empty || jalneLixContactId == Guid.Empty)
			{
				var errorMessage = "Invalid linking record." +
				                   $"WordPress ContactId: {wordPressInvoiceToContact.ContactId}" +
				                   $"WordPress InvoiceId: {wordPressInvoiceToContact.InvoiceId}";

				Logger.LogError(GetType().Name + ": " + errorMessage);
				throw new ApplicationException(errorMessage);
			}


			if (invoiceToContact == null)
			{
				invoiceToContact = new InvoiceToContact
				{
				};
			}

			invoiceToContact.InvoiceId = jalneLixInvoiceId;
			invoiceToContact.ContactId = jalneLixContactId;


			return invoiceToContact;
		}


		/// <summary>
		/// Sync framework entry point. The sync config is not used for this entity.
		/// </summary>
		public override InvoiceToContact ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressInvoiceToContact externalEntity,
			InvoiceToContact jalneLixEntity = null)
		{
			return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
		}

		public override WordPressInvoiceToContact ConvertJalneLixToExternal(SyncConfig syncConfig, InvoiceToContact jalneLixEntity,
			WordPressInvoiceToContact externalEntity = null)
		{
			return ConvertInvoiceToContactToWordPressInvoiceToContact(jalneLixEntity, externalEntity);
		}
	}
}
