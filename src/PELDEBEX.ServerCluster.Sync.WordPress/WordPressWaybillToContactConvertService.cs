namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	using System;
	using System.Reflection;

	using Microsoft.Extensions.Logging;

	using PELDEBEX.ServerCluster.Module;
	using PELDEBEX.Utils.Common;

	using ILogger = Microsoft.Extensions.Logging.ILogger;

	/// <summary>
	/// A pair matching service for WordPress Waybill to Contact synchronization.
	/// </summary>
	public class WordPressWaybillToContactConvertService : SyncEntityConvertService<long, WaybillToContact, WordPressWaybillToContact>,
		IWordPressSyncWaybillToContactConvertService
	{
		/// <summary>
		/// The WordPressWaybillHeaderPairRepositoryService.
		/// </summary>
		private readonly IWordPressWaybillHeaderPairRepositoryService waybillHeaderPairRepositoryService;

		/// <summary>
		/// The WordPressContactHeaderPairRepositoryService.
		/// </summary>
		private readonly IWordPressContactHeaderPairRepositoryService contactHeaderPairRepositoryService;

		/// <summary>
		/// Initializes a new instance of the <see cref="WordPressWaybillToContactConvertService"/> class.
		/// </summary>
		public WordPressWaybillToContactConvertService(IWordPressWaybillHeaderPairRepositoryService wordPressWaybillHeaderPairRepositoryService, IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
		{
			this.waybillHeaderPairRepositoryService = wordPressWaybillHeaderPairRepositoryService;
			this.contactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
		}

		/// <summary>
		/// The logger of this class.
		/// </summary>
		private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		/// <summary>
		/// The ConvertJalneLixToWordPress converts the Waybill entity to a WordPress entity.
		/// </summary>
		/// <param name="waybillToContact">The  WaybillToContact from JalneLix.</param>
		/// <param name="wordPressWaybillToContact">The WaybillToContact from WordPress.</param>
		/// <exception cref="ApplicationException">
		/// An <see cref="ApplicationException"/> is thrown when the supplied <paramref name="waybillToContact"/> is empty,
		/// or when its WaybillId or ContactId is not matched with a WordPress Id.
		/// </exception>
		/// <returns>A <see cref="WordPressWaybillToContact"/>.</returns>
		internal WordPressWaybillToContact ConvertJalneLixToWordPress(WaybillToContact waybillToContact, WordPressWaybillToContact wordPressWaybillToContact = default(WordPressWaybillToContact))
		{
			// A null input fails at once, before any repository lookup.
			if (waybillToContact == default(WaybillToContact))
			{
				throw new ApplicationException("The waybill to contact cannot be empty.");
			}

			#region Get WordPress ID

			// Both IDs are resolved before either one is validated.
			var wordPressWaybillId = this.waybillHeaderPairRepositoryService.GetExternalId(waybillToContact.WaybillId);
			var wordPressContactId = this.contactHeaderPairRepositoryService.GetExternalId(waybillToContact.ContactId);
			// Zero or below means the waybill or contact header has not been paired with WordPress
			// yet, so the link cannot point at a valid WordPress record.
			if (wordPressContactId <= 0 || wordPressWaybillId <= 0)
			{
				var sNewValueString = "The waybill to contact is not converted.";
				// The sentence is appended without a leading space, so the message runs together
				// after "converted.".
				sNewValueString += $"Waybill ID {waybillToContact.WaybillId} or Contact ID {waybillToContact.ContactId} is not synchronized.";
				Logger.LogError(this.GetType().Name + ".ConvertJalneLixToWordPress: " + sNewValueString);
				throw new ApplicationException(sNewValueString);
			}

			#endregion

			#region Convert WaybillToContact

			// An existing target keeps its status; only a newly created one gets the Active
			// status.
			if (wordPressWaybillToContact == default(WordPressWaybillToContact))
			{
				wordPressWaybillToContact = new WordPressWaybillToContact { Status = WordPressStatus.Active };
			}

			wordPressWaybillToContact.ContactId = wordPressContactId;
			wordPressWaybillToContact.WaybillId = wordPressWaybillId;
			// The UTC time is written on every conversion, so reusing a target always refreshes
			// its timestamp.
			wordPressWaybillToContact.Timestamp = DateTime.UtcNow;
			return wordPressWaybillToContact;

			#endregion
		}

		/// <summary>
		/// The ConvertWordPressToJalneLix converts WordPress entity to JalneLix entity.
		/// </summary>
		/// <param name="wordPressWaybillToContact">The wordPress<see cref="WordPressWaybillToContact"/>.</param>
		/// <param name="waybillToContact">The waybillToContact<see cref="WaybillToContact"/>.</param>
		/// <exception cref="ApplicationException">
		/// An <see cref="ApplicationException"/> is thrown when no JalneLix ID is found for the WaybillId
		/// or the ContactId of <paramref name="wordPressWaybillToContact"/>.
		/// </exception>
		/// <returns>A <see cref="WaybillToContact"/>.</returns>
		public WaybillToContact ConvertWordPressToJalneLix(WordPressWaybillToContact wordPressWaybillToContact, WaybillToContact waybillToContact = null)
		{
			// The target is created first; if a lookup then fails, this instance is discarded.
			if (waybillToContact == default(WaybillToContact))
			{
				waybillToContact = new WaybillToContact();
			}

			var jalneLixWaybillId = this.waybillHeaderPairRepositoryService.GetJalneLixId(wordPressWaybillToContact.WaybillId);
			var jalneLixContactId = this.contactHeaderPairRepositoryService.GetJalneLixId(wordPressWaybillToContact.ContactId);

			// An empty GUID marks a WordPress ID with no JalneLix pair, and either side missing
			// throws, so half-resolved links are never returned.
			if (jalneLixWaybillId == Guid.Empty || jalneLixContactId == Guid.Empty)
			{
				var sNewValueString = "The waybill to contact is not converted.";
				sNewValueString += $"Waybill ID {wordPressWaybillToContact.WaybillId} or Contact ID {wordPressWaybillToContact.ContactId} is not synchronized.";
				Logger.LogError(this.GetType().Name + ".ConvertWordPressToJalneLix: " + sNewValueString);
				throw new ApplicationException(sNewValueString);
			}

			waybillToContact.WaybillId = jalneLixWaybillId;
			waybillToContact.ContactId = jalneLixContactId;
			return waybillToContact;
		}

		/// <summary>
		/// Description copied from class: <see cref="ISyncEntityConvertService{JalneLixTId, TJalneLixEntity, TExternalEntity}"/>
		/// JalneLix ID should never be converted to external ID.
		/// </summary>
		/// <param name="syncConfig">The <see cref="SyncConfig"/> for this convert.</param>
		/// <param name="externalEntity">The External entity to convert.</param>
		/// <param name="jalneLixEntity">The Jalnelix entity to convert into.</param>
		/// <returns>The converted Jalnelix entity.</returns>
		public override WaybillToContact ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressWaybillToContact externalEntity, WaybillToContact jalneLixEntity = null)
		{
			// The sync configuration is ignored; the pair repositories alone decide the result.
			return this.ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
		}

		/// <summary>
		/// Description copied from class: <see cref="ISyncEntityConvertService{JalneLixTId, TJalneLixEntity, TExternalEntity}"/>
		/// Converts an entity from Jalnelix to its external counterpart, if the supplied <paramref name="externalEntity"/> is <code>null</code> it will first be created.
		/// The external ID should already be set in <paramref name="externalEntity"/>, the external ID should never already be converted to an JalneLix ID.
		/// </summary>
		/// <param name="syncConfig">The <see cref="SyncConfig"/> for this convert.</param>
		/// <param name="jalneLixEntity">The Jalnelix entity to convert.</param>
		/// <param name="externalEntity">The External entity to convert into.</param>
		/// <returns>The converted External entity.</returns>
		public override WordPressWaybillToContact ConvertJalneLixToExternal(SyncConfig syncConfig, WaybillToContact jalneLixEntity, WordPressWaybillToContact externalEntity = null)
		{
			// Passes a null external entity through, so a new WordPress record is created with the
			// Active status.
			return this.ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
		}
	}
}
