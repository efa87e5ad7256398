using System;
using System.Reflection;

using Microsoft.Extensions.Logging;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// A pair matching service for WordPress Waybill to Company synchronization.
	/// </summary>
	public class WordPressWaybillToCompanyConvertService : SyncEntityConvertService<long, WaybillToCompany, WordPressWaybillToCompany>,
		IWordPressSyncWaybillToCompanyConvertService
	{
		/// <summary>
		/// The WordPressWaybillHeaderPairRepositoryService.
		/// </summary>
		private readonly IWordPressWaybillHeaderPairRepositoryService waybillHeaderPairRepositoryService;

		/// <summary>
		/// The WordPressCompanyHeaderPairRepositoryService.
		/// </summary>
		private readonly IWordPressCompanyHeaderPairRepositoryService companyHeaderPairRepositoryService;

		/// <summary>
		/// Initializes a new instance of the <see cref="WordPressWaybillToCompanyConvertService"/> class.
		/// </summary>
		public WordPressWaybillToCompanyConvertService(IWordPressWaybillHeaderPairRepositoryService wordPressWaybillHeaderPairRepositoryService, IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
		{
			this.waybillHeaderPairRepositoryService = wordPressWaybillHeaderPairRepositoryService;
			this.companyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
		}

		/// <summary>
		/// The logger of this class.
		/// </summary>
		private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

		/// <summary>
		/// The ConvertJalneLixToWordPress converts the Waybill entity to a WordPress entity.
		/// </summary>
		/// <param name="waybillToCompany">
		/// The WaybillToCompany from JalneLix.
		/// </param>
		/// <param name="wordPressWaybillToCompany">
		/// The WaybillToCompany from WordPress.
		/// </param>
		/// <exception cref="ApplicationException">
		/// An <see cref="ApplicationException"/> is thrown when the supplied <paramref name="waybillToCompany"/> is empty,
		/// or when its WaybillId or CompanyId is not matched with a WordPress Id.
		/// </exception>
		/// <returns>
		/// A <see cref="WordPressWaybillToCompany"/>.
		/// </returns>
		internal WordPressWaybillToCompany ConvertJalneLixToWordPress(WaybillToCompany waybillToCompany, WordPressWaybillToCompany wordPressWaybillToCompany = default(WordPressWaybillToCompany))
		{
			// Both the optional target and this input are compared with their default, so a null
			// record fails here before any ID lookup runs.
			if (waybillToCompany == default(WaybillToCompany))
			{
				throw new ApplicationException("The waybill to company cannot be empty.");
			}

			// Both IDs are looked up before either is checked, so each link costs two pair lookups
			// even when the first one already failed.
			var wordPressWaybillId = this.waybillHeaderPairRepositoryService.GetExternalId(waybillToCompany.WaybillId);
			var wordPressCompanyId = this.companyHeaderPairRepositoryService.GetExternalId(waybillToCompany.CompanyId);
			// A result of zero or below means the waybill or company has no WordPress counterpart
			// yet; the link cannot be written until both headers have been paired, so the
			// conversion fails.
			if (wordPressCompanyId <= 0 || wordPressWaybillId <= 0)
			{
				var sNewValueString = "The waybill to company is not converted.";
				// The two parts are joined without a space, so the logged and thrown text reads
				// "...not converted.Waybill ID ...".
				sNewValueString += $"Waybill ID {waybillToCompany.WaybillId} or Company ID {waybillToCompany.CompanyId} is not synchronized.";
				Logger.LogError(this.GetType().Name + ".ConvertJalneLixToWordPress: " + sNewValueString);
				throw new ApplicationException(sNewValueString);
			}

			// A caller that passes an existing WordPress record keeps its status and other fields;
			// only a freshly created record gets the Active status.
			if (wordPressWaybillToCompany == default(WordPressWaybillToCompany))
			{
				wordPressWaybillToCompany = new WordPressWaybillToCompany { Status = WordPressStatus.Active };
			}

			wordPressWaybillToCompany.CompanyId = wordPressCompanyId;
			wordPressWaybillToCompany.WaybillId = wordPressWaybillId;
			// The timestamp is set in UTC on every conversion, including when an existing record
			// is reused.
			wordPressWaybillToCompany.Timestamp = DateTime.UtcNow;
			return wordPressWaybillToCompany;
		}

		/// <summary>
		/// The ConvertWordPressToJalneLix converts WordPress entity to JalneLix entity.
		/// </summary>
		/// <param name="wordPressWaybillToCompany">
		/// The wordPress<see cref="WordPressWaybillToCompany"/>.
		/// </param>
		/// <param name="waybillToCompany">
		/// The waybillToCompany<see cref="WaybillToCompany"/>.
		/// </param>
		/// <exception cref="ApplicationException">
		/// An <see cref="ApplicationException"/> is thrown when no JalneLix ID is found for the WaybillId
		/// or the CompanyId of <paramref name="wordPressWaybillToCompany"/>.
		/// </exception>
		/// <returns>
		/// A <see cref="WaybillToCompany"/>.
		/// </returns>
		public WaybillToCompany ConvertWordPressToJalneLix(WordPressWaybillToCompany wordPressWaybillToCompany, WaybillToCompany waybillToCompany = null)
		{
			// The target is created before the lookups, so on failure the new object is simply
			// dropped and a caller-supplied one is left untouched.
			if (waybillToCompany == default(WaybillToCompany))
			{
				waybillToCompany = new WaybillToCompany();
			}

			var jalneLixWaybillId = this.waybillHeaderPairRepositoryService.GetJalneLixId(wordPressWaybillToCompany.WaybillId);
			var jalneLixCompanyId = this.companyHeaderPairRepositoryService.GetJalneLixId(wordPressWaybillToCompany.CompanyId);

			// Guid.Empty is the sign of an unpaired WordPress ID; either side missing stops the
			// conversion, so a link is never stored with only one end resolved.
			if (jalneLixWaybillId == Guid.Empty || jalneLixCompanyId == Guid.Empty)
			{
				var sNewValueString = "The waybill to company is not converted.";
				sNewValueString += $"Waybill ID {wordPressWaybillToCompany.WaybillId} or Company ID {wordPressWaybillToCompany.CompanyId} is not synchronized.";
				Logger.LogError(this.GetType().Name + ".ConvertWordPressToJalneLix: " + sNewValueString);
				throw new ApplicationException(sNewValueString);
			}

			waybillToCompany.WaybillId = jalneLixWaybillId;
			waybillToCompany.CompanyId = jalneLixCompanyId;
			return waybillToCompany;
		}

		/// <summary>
		/// Description copied from class: <see cref="ISyncEntityConvertService{JalneLixTId, TJalneLixEntity, TExternalEntity}"/>
		/// JalneLix ID should never be converted to external ID.
		/// </summary>
		/// <param name="syncConfig">The <see cref="SyncConfig"/> for this convert.</param>
		/// <param name="externalEntity">The External entity to convert.</param>
		/// <param name="jalneLixEntity">The Jalnelix entity to convert into.</param>
		/// <returns>The converted Jalnelix entity.</returns>
		public override WaybillToCompany ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressWaybillToCompany externalEntity, WaybillToCompany jalneLixEntity = null)
		{
			// The sync configuration is not used; conversion depends only on the pair
			// repositories.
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
		public override WordPressWaybillToCompany ConvertJalneLixToExternal(SyncConfig syncConfig, WaybillToCompany jalneLixEntity, WordPressWaybillToCompany externalEntity = null)
		{
			return this.ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
		}
	}
}
