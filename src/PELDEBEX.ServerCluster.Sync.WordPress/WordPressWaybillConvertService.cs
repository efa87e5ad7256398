/*
 * Converts waybills in both directions between the internal Waybill model and the flat
 * WordPressWaybill record used for WordPress synchronization. Initialize must run before any
 * conversion. It reads the service-type, package-type and status header pairs and builds two
 * dictionaries for each kind: one from internal Guid to external numeric id, and one from external
 * id to the internal entity. These dictionaries stay null until then, and both conversion methods
 * read them. Outbound conversion resolves user names and lookup ids, splits timestamps into local
 * date and time fields and flattens addresses. Inbound conversion reverses each step, rebuilding
 * UTC times, nested addresses, tax and discount objects, and either direction throws
 * ApplicationException when a user or lookup cannot be resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

/// <summary>
/// Plugs into the generic sync pipeline through the base class overrides at the end. Those
/// overrides forward to the two conversion methods, which hold all the field mapping.
/// </summary>
public class WordPressWaybillConvertService : SyncEntityConvertService<long, Waybill, WordPressWaybill>, IWordPressSyncWaybillConvertService
{

    #region Variables

    /// <summary>
    /// Created per class from the declaring type rather than injected, so log entries are
    /// categorised under this converter.
    /// </summary>
    private readonly ILogger _logger;

    /// <summary>
    /// Translates between internal user Guids and WordPress user names in both directions. An empty
    /// or whitespace name, or Guid.Empty, is treated as "not found".
    /// </summary>
    private readonly IWordPressUserPairService _wordPressUserPairService;

    private readonly IWaybillStatusService _waybillStatusService;

    private readonly ITaxService _taxService;

    private readonly IWaybillServiceTypeService _waybillServiceTypeService;

    private readonly IWaybillPackageTypeService _waybillPackageTypeService;

    private readonly IWaybillDiscountService _waybillDiscountService;

    private readonly IWordPressWaybillServiceTypeHeaderPairRepositoryService _wordPressWaybillServiceTypeHeaderPairRepositoryService;

    private readonly IWordPressWaybillPackageTypeHeaderPairRepositoryService _wordPressWaybillPackageTypeHeaderPairRepositoryService;

    private readonly IWordPressWaybillStatusHeaderPairRepositoryService _wordPressWaybillStatusHeaderPairRepositoryService;

    private readonly IWordPressWaybillDiscountHeaderPairRepositoryService _wordPressWaybillDiscountHeaderPairRepositoryService;

    private readonly IWordPressTaxHeaderPairRepositoryService _wordPressTaxHeaderPairRepositoryService;

    /// <summary>
    /// Clock abstraction used only to stamp ModifiedOn on inbound conversion, so tests can supply a
    /// fixed time.
    /// </summary>
    private readonly IDateTime _dateTime;

    /// <summary>
    /// Backing field for TaxList. It is null until the first inbound conversion whose tax rate does
    /// not match an existing entry.
    /// </summary>
    private IList<Tax> _tax;

    /// <summary>
    /// Internal service-type Guid to WordPress service-type id, filled by Initialize and read by
    /// outbound conversion. It holds every pair, even when the internal entity no longer exists.
    /// </summary>
    private IDictionary<Guid, long> _waybillServiceTypeHeaderPairDictionaryByJalneLixId;

    /// <summary>
    /// WordPress service-type id to the loaded internal entity, read by inbound conversion. It only
    /// holds pairs whose Guid matched a loaded entity, so it can have fewer entries than the
    /// reverse dictionary.
    /// </summary>
    private IDictionary<long, WaybillServiceType> _waybillServiceTypeDictionaryByServiceId;

    /// <summary>
    /// Same role as the service-type Guid dictionary, but for package types.
    /// </summary>
    private IDictionary<Guid, long> _waybillPackageTypeHeaderPairDictionaryByJalneLixId;

    /// <summary>
    /// Same role as the service-type entity dictionary, but for package types. Pairs without a
    /// matching entity are left out.
    /// </summary>
    private IDictionary<long, WaybillPackageType> _waybillPackageTypeDictionaryByPackageId;

    /// <summary>
    /// Same role as the service-type Guid dictionary, but for waybill statuses.
    /// </summary>
    private IDictionary<Guid, long> _waybillStatusHeaderPairDictionaryByJalneLixId;

    /// <summary>
    /// Same role as the service-type entity dictionary, but for waybill statuses. Pairs without a
    /// matching entity are left out.
    /// </summary>
    private IDictionary<long, WaybillStatus> _waybillStatusDictionaryByStatusId;

    private IDictionary<Guid, long> _waybillDiscountHeaderPairDictionaryByJalneLixId;

    private IDictionary<long, WaybillDiscount> _waybillDiscountDictionaryByDiscountId;

    private IDictionary<Guid, long> _taxHeaderPairDictionaryByJalneLixId;

    private IDictionary<long, Tax> _taxDictionaryByTaxId;

    #endregion

    #region Constructors

    public WordPressWaybillConvertService
    (
        IWordPressUserPairService wordPressUserPairService,
        IWaybillStatusService waybillStatusService,
        ITaxService taxService,
        IWaybillServiceTypeService waybillServiceTypeService,
        IWaybillPackageTypeService waybillPackageTypeService,
        IWordPressWaybillServiceTypeHeaderPairRepositoryService wordPressWaybillServiceTypeHeaderPairRepositoryService,
        IWordPressWaybillPackageTypeHeaderPairRepositoryService wordPressWaybillPackageTypeHeaderPairRepositoryService,
        IWordPressWaybillStatusHeaderPairRepositoryService wordPressWaybillStatusHeaderPairRepositoryService,
        IWordPressTaxHeaderPairRepositoryService wordPressTaxHeaderPairRepositoryService,
        IWaybillDiscountService waybillDiscountService,
        IWordPressWaybillDiscountHeaderPairRepositoryService wordPressWaybillDiscountHeaderPairRepositoryService,
        IDateTime dateTime
    )
    {

        // MethodBase.GetCurrentMethod returns this constructor here, so DeclaringType is this
        // class; the null-conditional only guards the nullable return type.
        _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        _wordPressUserPairService = wordPressUserPairService;

        _waybillStatusService = waybillStatusService;

        _taxService = taxService;

        _waybillServiceTypeService = waybillServiceTypeService;

        _waybillPackageTypeService = waybillPackageTypeService;

        _wordPressWaybillServiceTypeHeaderPairRepositoryService = wordPressWaybillServiceTypeHeaderPairRepositoryService;

        _wordPressWaybillPackageTypeHeaderPairRepositoryService = wordPressWaybillPackageTypeHeaderPairRepositoryService;

        _wordPressWaybillStatusHeaderPairRepositoryService = wordPressWaybillStatusHeaderPairRepositoryService;

        _wordPressTaxHeaderPairRepositoryService = wordPressTaxHeaderPairRepositoryService;

        _waybillDiscountService = waybillDiscountService;

        _wordPressWaybillDiscountHeaderPairRepositoryService = wordPressWaybillDiscountHeaderPairRepositoryService;

        _dateTime = dateTime;

    }

    #endregion

    #region Properties

    /// <summary>
    /// Loads every tax once through an empty PageSortFilter and caches the list for the life of
    /// this instance. Taxes added afterwards are not seen until a new instance is created.
    /// </summary>
    private IList<Tax> TaxList => _tax ??= _taxService.LoadAll(new PageSortFilter()).Data;

    #endregion

    #region Methods

    /// <summary>
    /// Fills wordPressWaybill when given, so an existing external record is updated in place;
    /// otherwise a new record is created carrying the creator's name. Each mapped field is
    /// overwritten, including clearing addresses, so stale values do not survive an update.
    /// </summary>
    internal WordPressWaybill ConvertJalneLixToWordPress(Waybill waybill, WordPressWaybill wordPressWaybill = null)
    {
        if (waybill == null)
        {
            throw new ApplicationException("Waybill object should not be null.");
        }

        // Get Creator User Name from JalneLix
        var createdByUserName = _wordPressUserPairService.GetWordPressUserName(waybill.CreatedBy);

        // Get Updater User Name from JalneLix
        var modifiedByUserName = _wordPressUserPairService.GetWordPressUserName(waybill.ModifiedBy);

        // Both names are required, even when updating an existing record whose CreatedBy is not
        // changed, so a waybill whose creator has no WordPress pairing cannot be synced.
        if (string.IsNullOrWhiteSpace(createdByUserName) || string.IsNullOrWhiteSpace(modifiedByUserName))
        {
            _logger.LogError("Failed to query user name from JalneLix.");

            throw new ApplicationException("Failed to query user name from JalneLix.");
        }

        // CreatedBy is only set on a new record; an existing record keeps the creator name it
        // already has.
        if (wordPressWaybill == null)
        {
            wordPressWaybill = new WordPressWaybill
            {
                CreatedBy = createdByUserName
            };
        }

        // Removal is carried as the WordPress trash status rather than a delete, and inbound
        // conversion reads it back into IsRemoved.
        wordPressWaybill.Status = waybill.IsRemoved ? WordPressStatus.Trash : WordPressStatus.Active;

        // A null type, an empty Guid and a Guid with no header pair all fall to 0. The check below
        // treats 0 as "unresolved", so a pair whose external id is 0 is rejected too.
        if (waybill.ServiceType != null && waybill.ServiceType.Id != Guid.Empty && _waybillServiceTypeHeaderPairDictionaryByJalneLixId.TryGetValue(waybill.ServiceType.Id, out long serviceTypeId))
        {
            wordPressWaybill.ServiceTypeId = serviceTypeId;
        }
        else
        {
            wordPressWaybill.ServiceTypeId = 0;
        }

        // Failing here, before any other field is written, leaves a supplied wordPressWaybill
        // changed only in Status and the type id just set.
        if (wordPressWaybill.ServiceTypeId == 0)
        {
            string errorMessage = "Failed to determine a service type of the waybill.";

            // WaybillNumber has not been copied onto wordPressWaybill yet, so the number is read
            // from the source waybill.
            _logger.LogError("Error occurred while synchronizing waybill with Service Number = {ServiceNumber} -- Message = {ErrorMessage}.", waybill.WaybillNumber, errorMessage);

            throw new ApplicationException(errorMessage);
        }

        // Same resolution as for service type: null, empty Guid or unpaired Guid all give 0, and 0
        // is rejected below.
        if (waybill.PackageType != null && waybill.PackageType.Id != Guid.Empty && _waybillPackageTypeHeaderPairDictionaryByJalneLixId.TryGetValue(waybill.PackageType.Id, out long packageTypeId))
        {
            wordPressWaybill.PackageTypeId = packageTypeId;
        }
        else
        {
            wordPressWaybill.PackageTypeId = 0;
        }

        if (wordPressWaybill.PackageTypeId == 0)
        {
            string errorMessage = "Failed to determine a package type of the waybill.";

            _logger.LogError("Error occurred while synchronizing waybill with Service Number = {ServiceNumber} -- Message = {ErrorMessage}.", waybill.WaybillNumber, errorMessage);

            throw new ApplicationException(errorMessage);
        }

        // Same resolution again for status, with 0 as the failure marker.
        if (waybill.Status != null && waybill.Status.Id != Guid.Empty && _waybillStatusHeaderPairDictionaryByJalneLixId.TryGetValue(waybill.Status.Id, out long statusId))
        {
            wordPressWaybill.StatusId = statusId;
        }
        else
        {
            wordPressWaybill.StatusId = 0;
        }

        if (wordPressWaybill.StatusId == 0)
        {
            string errorMessage = "Failed to determine a status type of the waybill.";

            _logger.LogError("Error occurred while synchronizing waybill with Service Number = {ServiceNumber} -- Message = {ErrorMessage}.", waybill.WaybillNumber, errorMessage);

            throw new ApplicationException(errorMessage);
        }

        // ToLocalTime treats a Utc or Unspecified value as UTC and leaves a Local value unchanged.
        // The stored time is expected to be UTC, because inbound conversion writes it back with
        // ToUniversalTime.
        var localDateTime = waybill.Date.ToLocalTime();

        // WordPress keeps date and time in separate fields. Date gets midnight of the local day,
        // and CallTime keeps the full local value, seconds included.
        wordPressWaybill.Date = localDateTime.Date;
        wordPressWaybill.CallTime = localDateTime;

        wordPressWaybill.WaybillNumber = waybill.WaybillNumber;

        // Pickup and delivery times are split into local date and time fields, the same way as the
        // call time.
        var pickupAtTime = waybill.PickupAtTime.ToLocalTime();

        wordPressWaybill.PickupAtDate = pickupAtTime.Date;
        wordPressWaybill.PickupAtTime = pickupAtTime;

        var deliverToTime = waybill.DeliverToTime.ToLocalTime();

        wordPressWaybill.DeliverToDate = deliverToTime.Date;
        wordPressWaybill.DeliverToTime = deliverToTime;

        wordPressWaybill.PriceCodePickUp = waybill.PriceCodePickUp;
        wordPressWaybill.PriceCodeDeliverTo = waybill.PriceCodeDeliverTo;
        wordPressWaybill.PriceCodeThirdParty = waybill.PriceCodeThirdParty;

        wordPressWaybill.NumberOfPiece = waybill.NumberOfPiece;
        wordPressWaybill.SpecialInstruction = waybill.SpecialInstruction;

        // Tax is the amount, copied as is. TaxRate below carries only the rate of the first
        // attached tax, so a waybill with several taxes sends just one rate.
        wordPressWaybill.Tax = waybill.Tax;

        if (waybill.Taxes != null && waybill.Taxes.Count > 0)
        {
            // Assumes the first entry's Tax reference is loaded. When the list is null or empty
            // the rate sent is 0.
            wordPressWaybill.TaxRate = waybill.Taxes[0].Tax.Rate;
        }
        else
        {
            wordPressWaybill.TaxRate = 0;
        }

        // Only the discount value crosses over; its type is dropped. Inbound conversion always
        // rebuilds it as a percentage discount.
        wordPressWaybill.DiscountRate = waybill.Discount != null ? waybill.Discount.Value : 0;

        wordPressWaybill.TotalWeight = waybill.TotalWeight;

        wordPressWaybill.GasSurcharge = waybill.GasSurcharge;
        wordPressWaybill.WaitingTimeSurcharge = waybill.WaitingTimeSurcharge;
        wordPressWaybill.ExtraStopCharge = waybill.ExtraStopCharge;
        wordPressWaybill.ExtraStopAddress = waybill.ExtraStopAddress;

        wordPressWaybill.WaitingTimeSurchargeComment = waybill.WaitingTimeSurchargeComment;
        wordPressWaybill.WeightSurchargeComment = waybill.WeightSurchargeComment;
        wordPressWaybill.WeightSurcharge = waybill.WeightSurcharge;

        wordPressWaybill.SubTotal = waybill.SubTotal;
        wordPressWaybill.Total = waybill.Total;

        // When AccountCharged matches none of the three values, the flags are left untouched. A
        // new record keeps its defaults, and an existing one keeps whatever flags it already had.
        if (waybill.AccountCharged == AccountCharged.PickupAt)
        {
            wordPressWaybill.PickupAtAccountCharged = true;
            wordPressWaybill.DeliverToAccountCharged = false;
            wordPressWaybill.ThirdPartyAccountCharged = false;
        }
        else if (waybill.AccountCharged == AccountCharged.DeliverTo)
        {
            wordPressWaybill.PickupAtAccountCharged = false;
            wordPressWaybill.DeliverToAccountCharged = true;
            wordPressWaybill.ThirdPartyAccountCharged = false;
        }
        else if (waybill.AccountCharged == AccountCharged.ThirdParty)
        {
            wordPressWaybill.PickupAtAccountCharged = false;
            wordPressWaybill.DeliverToAccountCharged = false;
            wordPressWaybill.ThirdPartyAccountCharged = true;
        }

        wordPressWaybill.ChequeNumber = waybill.ChequeNumber;
        wordPressWaybill.PaymentReceived = waybill.PaymentReceived;

        wordPressWaybill.PickupAtContactName = waybill.PickupAtContactName;
        wordPressWaybill.PickupAtCompanyName = waybill.PickupAtCompanyName;
        wordPressWaybill.PickupAtPhoneNumber = waybill.PickupAtPhoneNumber;

        wordPressWaybill.DeliverToContactName = waybill.DeliverToContactName;
        wordPressWaybill.DeliverToCompanyName = waybill.DeliverToCompanyName;
        wordPressWaybill.DeliverToPhoneNumber = waybill.DeliverToPhoneNumber;

        wordPressWaybill.ThirdPartyContactName = waybill.ThirdPartyContactName;
        wordPressWaybill.ThirdPartyCompanyName = waybill.ThirdPartyCompanyName;
        wordPressWaybill.ThirdPartyPhoneNumber = waybill.ThirdPartyPhoneNumber;

        // Copied field by field into flat columns. A missing address nulls every column, which
        // inbound conversion reads back as "no address".
        if (waybill.PickupAtAddress != null)
        {
            wordPressWaybill.PickupAtStreet1 = waybill.PickupAtAddress.Street1;
            wordPressWaybill.PickupAtStreet2 = waybill.PickupAtAddress.Street2;
            wordPressWaybill.PickupAtStreet3 = waybill.PickupAtAddress.Street3;
            wordPressWaybill.PickupAtStreet4 = waybill.PickupAtAddress.Street4;
            wordPressWaybill.PickupAtCity = waybill.PickupAtAddress.City;
            wordPressWaybill.PickupAtRegion = waybill.PickupAtAddress.Region;
            wordPressWaybill.PickupAtCountry = waybill.PickupAtAddress.Country;
            wordPressWaybill.PickupAtZip = waybill.PickupAtAddress.Zip;
        }
        else
        {
            wordPressWaybill.PickupAtStreet1 = null;
            wordPressWaybill.PickupAtStreet2 = null;
            wordPressWaybill.PickupAtStreet3 = null;
            wordPressWaybill.PickupAtStreet4 = null;
            wordPressWaybill.PickupAtCity = null;
            wordPressWaybill.PickupAtRegion = null;
            wordPressWaybill.PickupAtCountry = null;
            wordPressWaybill.PickupAtZip = null;
        }

        // Same flattening for the delivery address.
        if (waybill.DeliverToAddress != null)
        {
            wordPressWaybill.DeliverToStreet1 = waybill.DeliverToAddress.Street1;
            wordPressWaybill.DeliverToStreet2 = waybill.DeliverToAddress.Street2;
            wordPressWaybill.DeliverToStreet3 = waybill.DeliverToAddress.Street3;
            wordPressWaybill.DeliverToStreet4 = waybill.DeliverToAddress.Street4;
            wordPressWaybill.DeliverToCity = waybill.DeliverToAddress.City;
            wordPressWaybill.DeliverToRegion = waybill.DeliverToAddress.Region;
            wordPressWaybill.DeliverToCountry = waybill.DeliverToAddress.Country;
            wordPressWaybill.DeliverToZip = waybill.DeliverToAddress.Zip;
        }
        else
        {
            wordPressWaybill.DeliverToStreet1 = null;
            wordPressWaybill.DeliverToStreet2 = null;
            wordPressWaybill.DeliverToStreet3 = null;
            wordPressWaybill.DeliverToStreet4 = null;
            wordPressWaybill.DeliverToCity = null;
            wordPressWaybill.DeliverToRegion = null;
            wordPressWaybill.DeliverToCountry = null;
            wordPressWaybill.DeliverToZip = null;
        }

        // Same flattening for the third-party address.
        if (waybill.ThirdPartyAddress != null)
        {
            wordPressWaybill.ThirdPartyStreet1 = waybill.ThirdPartyAddress.Street1;
            wordPressWaybill.ThirdPartyStreet2 = waybill.ThirdPartyAddress.Street2;
            wordPressWaybill.ThirdPartyStreet3 = waybill.ThirdPartyAddress.Street3;
            wordPressWaybill.ThirdPartyStreet4 = waybill.ThirdPartyAddress.Street4;
            wordPressWaybill.ThirdPartyCity = waybill.ThirdPartyAddress.City;
            wordPressWaybill.ThirdPartyRegion = waybill.ThirdPartyAddress.Region;
            wordPressWaybill.ThirdPartyCountry = waybill.ThirdPartyAddress.Country;
            wordPressWaybill.ThirdPartyZip = waybill.ThirdPartyAddress.Zip;
        }
        else
        {
            wordPressWaybill.ThirdPartyStreet1 = null;
            wordPressWaybill.ThirdPartyStreet2 = null;
            wordPressWaybill.ThirdPartyStreet3 = null;
            wordPressWaybill.ThirdPartyStreet4 = null;
            wordPressWaybill.ThirdPartyCity = null;
            wordPressWaybill.ThirdPartyRegion = null;
            wordPressWaybill.ThirdPartyCountry = null;
            wordPressWaybill.ThirdPartyZip = null;
        }

        wordPressWaybill.ModifiedBy = modifiedByUserName;
        // Timestamp carries the creation time, and inbound conversion uses it as CreatedOn when it
        // creates a new waybill.
        wordPressWaybill.Timestamp = waybill.CreatedOn;

        return wordPressWaybill;
    }

    /// <summary>
    /// Public counterpart of the outbound mapping. It updates waybill in place when given, or
    /// creates one. It can throw midway through, after some fields of a supplied waybill have
    /// already been overwritten.
    /// </summary>
    public Waybill ConvertWordPressToJalneLix(WordPressWaybill wordPressWaybill, Waybill waybill = null)
    {
        if (wordPressWaybill == null)
        {
            throw new ApplicationException("WordPress waybill should not be null.");
        }

        // Guid.Empty from the pairing service means the WordPress user name has no internal user.
        var createdByGuid = _wordPressUserPairService.GetJalneLixUserId(wordPressWaybill.CreatedBy);
        var modifiedByGuid = _wordPressUserPairService.GetJalneLixUserId(wordPressWaybill.ModifiedBy);

        if (createdByGuid == Guid.Empty || modifiedByGuid == Guid.Empty)
        {
            _logger.LogError("Failed to query user name from JalneLix.");

            throw new ApplicationException("Failed to query user name from JalneLix.");
        }

        // OwnerId, CreatedOn and CreatedBy are only set for a new waybill. An existing one keeps
        // its ownership and creation data whatever WordPress sends.
        if (waybill == null)
        {
            waybill = new Waybill
            {
                OwnerId = createdByGuid,
                CreatedOn = wordPressWaybill.Timestamp,
                CreatedBy = createdByGuid
            };
        }

        // Id 0 skips the lookup and leaves serviceType null, so 0 and an unknown id fail the same
        // way. An id whose pair had no loaded entity during Initialize also fails here.
        WaybillServiceType serviceType = null;

        if (wordPressWaybill.ServiceTypeId != 0)
        {
            _waybillServiceTypeDictionaryByServiceId.TryGetValue(wordPressWaybill.ServiceTypeId, out serviceType);
        }

        if (serviceType == null)
        {
            string errorMessage = "Failed to determine a service type of the waybill.";

            _logger.LogError("Error occurred while synchronizing waybill with Waybill Number = {ServiceNumber} -- Message = {ErrorMessage}.", wordPressWaybill.WaybillNumber, errorMessage);

            throw new ApplicationException(errorMessage);
        }

        waybill.ServiceType = serviceType;

        // Same lookup-or-fail pattern for package type.
        WaybillPackageType packageType = null;

        if (wordPressWaybill.PackageTypeId != 0)
        {
            _waybillPackageTypeDictionaryByPackageId.TryGetValue(wordPressWaybill.PackageTypeId, out packageType);
        }

        if (packageType == null)
        {
            string errorMessage = "Failed to determine a package type of the waybill.";

            _logger.LogError("Error occurred while synchronizing waybill with Waybill Number = {ServiceNumber} -- Message = {ErrorMessage}.", wordPressWaybill.WaybillNumber, errorMessage);

            throw new ApplicationException(errorMessage);
        }

        waybill.PackageType = packageType;

        // Same lookup-or-fail pattern for status.
        WaybillStatus status = null;

        if (wordPressWaybill.StatusId != 0)
        {
            _waybillStatusDictionaryByStatusId.TryGetValue(wordPressWaybill.StatusId, out status);
        }

        if (status == null)
        {
            string errorMessage = "Failed to determine a waybill status of the waybill.";

            _logger.LogError("Error occurred while synchronizing waybill with Waybill Number = {ServiceNumber} -- Message = {ErrorMessage}.", wordPressWaybill.WaybillNumber, errorMessage);

            throw new ApplicationException(errorMessage);
        }

        waybill.Status = status;

        var callDate = wordPressWaybill.Date;
        var callTime = wordPressWaybill.CallTime;

        // Combines the date of one field with the hour and minute of the other, read as local time
        // and converted to UTC. Seconds and milliseconds are dropped, so a call time of 14:37:52
        // comes back as 14:37:00 local.
        waybill.Date = new DateTime(callDate.Year, callDate.Month, callDate.Day, callTime.Hour, callTime.Minute, 0, DateTimeKind.Local).ToUniversalTime();

        waybill.WaybillNumber = wordPressWaybill.WaybillNumber;

        var pickupAtDate = wordPressWaybill.PickupAtDate;
        var pickupAtTime = wordPressWaybill.PickupAtTime;

        // Same rebuilding for the pickup time, dropping seconds.
        waybill.PickupAtTime = new DateTime(pickupAtDate.Year, pickupAtDate.Month, pickupAtDate.Day, pickupAtTime.Hour, pickupAtTime.Minute, 0, DateTimeKind.Local).ToUniversalTime();

        var deliverToDate = wordPressWaybill.DeliverToDate;
        var deliverToTime = wordPressWaybill.DeliverToTime;

        // Same rebuilding for the delivery time, dropping seconds.
        waybill.DeliverToTime = new DateTime(deliverToDate.Year, deliverToDate.Month, deliverToDate.Day, deliverToTime.Hour, deliverToTime.Minute, 0, DateTimeKind.Local).ToUniversalTime();

        waybill.PriceCodePickUp = wordPressWaybill.PriceCodePickUp;
        waybill.PriceCodeDeliverTo = wordPressWaybill.PriceCodeDeliverTo;
        waybill.PriceCodeThirdParty = wordPressWaybill.PriceCodeThirdParty;

        waybill.TotalWeight = wordPressWaybill.TotalWeight;

        // Checked in fixed order, so if several flags are true, PickupAt wins over DeliverTo,
        // which wins over ThirdParty. If none is true, AccountCharged keeps its previous value.
        if (wordPressWaybill.PickupAtAccountCharged)
        {
            waybill.AccountCharged = AccountCharged.PickupAt;
        }
        else if (wordPressWaybill.DeliverToAccountCharged)
        {
            waybill.AccountCharged = AccountCharged.DeliverTo;
        }
        else if (wordPressWaybill.ThirdPartyAccountCharged)
        {
            waybill.AccountCharged = AccountCharged.ThirdParty;
        }

        waybill.Tax = wordPressWaybill.Tax;

        // Compares rates exactly. If any attached tax already has the incoming rate, the existing
        // Taxes list is kept unchanged, extra entries included, so a matching update does not
        // replace the tax rows.
        var isTaxMatched = waybill.Taxes.Any(e => e.Tax.Rate == wordPressWaybill.TaxRate);

        if (!isTaxMatched)
        {
            // On a mismatch the list is replaced with either one WaybillTax holding the first tax
            // of that rate, or nothing when no tax has that rate. For example, a rate of 0 with no
            // zero-rate tax defined leaves the waybill with no taxes.
            waybill.Taxes = new List<WaybillTax>();

            var tax = TaxList.FirstOrDefault(e => e.Rate == wordPressWaybill.TaxRate);

            if (tax != null)
            {
                var item = new WaybillTax
                {
                    Tax = tax
                };

                waybill.Taxes.Add(item);
            }
        }    

        // A new discount object is always assigned, of percentage type, with the incoming rate as
        // value. Only a rate of 0 gets the name "None"; any other rate leaves the name unset.
        if (wordPressWaybill.DiscountRate != 0)
        {
            waybill.Discount = new WaybillDiscount()
            {
                Type = WaybillDiscountType.Percentage,
                Value = wordPressWaybill.DiscountRate
            };
        }
        else
        {
            waybill.Discount = new WaybillDiscount()
            {
                Type = WaybillDiscountType.Percentage,
                Value = wordPressWaybill.DiscountRate,
                Name = "None"
            };
        }

        waybill.NumberOfPiece = wordPressWaybill.NumberOfPiece;
        waybill.SpecialInstruction = wordPressWaybill.SpecialInstruction;

        waybill.GasSurcharge = wordPressWaybill.GasSurcharge;
        waybill.WaitingTimeSurcharge = wordPressWaybill.WaitingTimeSurcharge;
        waybill.ExtraStopCharge = wordPressWaybill.ExtraStopCharge;
        waybill.ExtraStopAddress = wordPressWaybill.ExtraStopAddress;

        waybill.WaitingTimeSurchargeComment = wordPressWaybill.WaitingTimeSurchargeComment;
        waybill.WeightSurchargeComment = wordPressWaybill.WeightSurchargeComment;
        waybill.WeightSurcharge = wordPressWaybill.WeightSurcharge;

        waybill.SubTotal = wordPressWaybill.SubTotal;
        waybill.Total = wordPressWaybill.Total;

        waybill.ChequeNumber = wordPressWaybill.ChequeNumber;
        waybill.PaymentReceived = wordPressWaybill.PaymentReceived;

        waybill.PickupAtContactName = wordPressWaybill.PickupAtContactName;
        waybill.PickupAtCompanyName = wordPressWaybill.PickupAtCompanyName;
        waybill.PickupAtPhoneNumber = wordPressWaybill.PickupAtPhoneNumber;

        waybill.DeliverToContactName = wordPressWaybill.DeliverToContactName;
        waybill.DeliverToCompanyName = wordPressWaybill.DeliverToCompanyName;
        waybill.DeliverToPhoneNumber = wordPressWaybill.DeliverToPhoneNumber;

        waybill.ThirdPartyContactName = wordPressWaybill.ThirdPartyContactName;
        waybill.ThirdPartyCompanyName = wordPressWaybill.ThirdPartyCompanyName;
        waybill.ThirdPartyPhoneNumber = wordPressWaybill.ThirdPartyPhoneNumber;

        // The address is null only when all eight columns are null. An empty string in any column
        // still produces an address object.
        if (wordPressWaybill.PickupAtStreet1 == null && wordPressWaybill.PickupAtStreet2 == null &&
            wordPressWaybill.PickupAtStreet3 == null && wordPressWaybill.PickupAtStreet4 == null &&
            wordPressWaybill.PickupAtCity == null && wordPressWaybill.PickupAtRegion == null &&
            wordPressWaybill.PickupAtCountry == null && wordPressWaybill.PickupAtZip == null)
        {
            waybill.PickupAtAddress = null;
        }
        else
        {
            waybill.PickupAtAddress = new PostAddress
            {
                Street1 = wordPressWaybill.PickupAtStreet1,
                Street2 = wordPressWaybill.PickupAtStreet2,
                Street3 = wordPressWaybill.PickupAtStreet3,
                Street4 = wordPressWaybill.PickupAtStreet4,
                City = wordPressWaybill.PickupAtCity,
                Country = wordPressWaybill.PickupAtCountry,
                Region = wordPressWaybill.PickupAtRegion,
                Zip = wordPressWaybill.PickupAtZip
            };
        }

        // Same all-null test for the delivery address.
        if (wordPressWaybill.DeliverToStreet1 == null && wordPressWaybill.DeliverToStreet2 == null &&
            wordPressWaybill.DeliverToStreet3 == null && wordPressWaybill.DeliverToStreet4 == null &&
            wordPressWaybill.DeliverToCity == null && wordPressWaybill.DeliverToRegion == null &&
            wordPressWaybill.DeliverToCountry == null && wordPressWaybill.DeliverToZip == null)
        {
            waybill.DeliverToAddress = null;
        }
        else
        {
            waybill.DeliverToAddress = new PostAddress
            {
                Street1 = wordPressWaybill.DeliverToStreet1,
                Street2 = wordPressWaybill.DeliverToStreet2,
                Street3 = wordPressWaybill.DeliverToStreet3,
                Street4 = wordPressWaybill.DeliverToStreet4,
                City = wordPressWaybill.DeliverToCity,
                Country = wordPressWaybill.DeliverToCountry,
                Region = wordPressWaybill.DeliverToRegion,
                Zip = wordPressWaybill.DeliverToZip
            };
        }

        // Same all-null test for the third-party address.
        if (wordPressWaybill.ThirdPartyStreet1 == null && wordPressWaybill.ThirdPartyStreet2 == null &&
            wordPressWaybill.ThirdPartyStreet3 == null && wordPressWaybill.ThirdPartyStreet4 == null &&
            wordPressWaybill.ThirdPartyCity == null && wordPressWaybill.ThirdPartyRegion == null &&
            wordPressWaybill.ThirdPartyCountry == null && wordPressWaybill.ThirdPartyZip == null)
        {
            waybill.ThirdPartyAddress = null;
        }
        else
        {
            waybill.ThirdPartyAddress = new PostAddress
            {
                Street1 = wordPressWaybill.ThirdPartyStreet1,
                Street2 = wordPressWaybill.ThirdPartyStreet2,
                Street3 = wordPressWaybill.ThirdPartyStreet3,
                Street4 = wordPressWaybill.ThirdPartyStreet4,
                City = wordPressWaybill.ThirdPartyCity,
                Country = wordPressWaybill.ThirdPartyCountry,
                Region = wordPressWaybill.ThirdPartyRegion,
                Zip = wordPressWaybill.ThirdPartyZip
            };
        }

        waybill.ModifiedBy = modifiedByGuid;
        // ModifiedOn is taken from the injected clock, not from WordPress. Each inbound conversion
        // therefore marks the waybill as modified now, even if nothing changed.
        waybill.ModifiedOn = _dateTime.UtcNow;
        // Any WordPress status other than Trash restores the waybill, so moving a record out of
        // the trash un-removes it.
        waybill.IsRemoved = wordPressWaybill.Status == WordPressStatus.Trash;

        return waybill;
    }

    #endregion

    #region SyncEntityConvertService<Waybill, WordPressWaybill> members

    /// <summary>
    /// Must be called before either conversion, since it creates the lookup dictionaries. Calling
    /// it again rebuilds them from scratch, picking up pairs and entities added since. The base
    /// class initialisation runs first.
    /// </summary>
    public override void Initialize(SyncConfig syncConfig)
    {
        base.Initialize(syncConfig);

        // Waybill Service Type Header Pair
        {
            // Fresh dictionaries are assigned even when no pairs exist, so conversions find them
            // empty and fail with the lookup error rather than a null reference.
            _waybillServiceTypeHeaderPairDictionaryByJalneLixId = new Dictionary<Guid, long>();

            _waybillServiceTypeDictionaryByServiceId = new Dictionary<long, WaybillServiceType>();

            var extWaybillServiceTypeList = _wordPressWaybillServiceTypeHeaderPairRepositoryService.LoadAll();

            if (extWaybillServiceTypeList.Count > 0)
            {
                // The internal entity list is loaded only when at least one pair exists, using an
                // empty PageSortFilter.
                var serviceTypeList = _waybillServiceTypeService.LoadAll(new PageSortFilter()).Data;

                foreach (var waybillServiceTypeHeaderPair in extWaybillServiceTypeList)
                {
                    // The indexer overwrites, so if two pairs share an internal Guid, the last one
                    // read decides the external id sent outbound.
                    _waybillServiceTypeHeaderPairDictionaryByJalneLixId[waybillServiceTypeHeaderPair.JalneLixId] = waybillServiceTypeHeaderPair.ExternalId;

                    // SingleOrDefault throws if the loaded list has two entities with the same Id.
                    // A Guid with no entity is skipped here but stays in the Guid dictionary
                    // above.
                    var serviceType = serviceTypeList.SingleOrDefault(m => m.Id == waybillServiceTypeHeaderPair.JalneLixId);

                    if (serviceType != null)
                    {
                        // Keyed by external id, so two pairs sharing an external id leave only the
                        // entity of the last one read.
                        _waybillServiceTypeDictionaryByServiceId[waybillServiceTypeHeaderPair.ExternalId] = serviceType;
                    }
                }
            }
        }

        // Waybill Package Type Header Pair
        {
            // Package types are built the same way as service types: reset both dictionaries, load
            // pairs, and load entities only when pairs exist.
            _waybillPackageTypeHeaderPairDictionaryByJalneLixId = new Dictionary<Guid, long>();

            _waybillPackageTypeDictionaryByPackageId = new Dictionary<long, WaybillPackageType>();

            var extWaybillPackageTypeList = _wordPressWaybillPackageTypeHeaderPairRepositoryService.LoadAll();

            if (extWaybillPackageTypeList.Count > 0)
            {
                var packageTypeList = _waybillPackageTypeService.LoadAll(new PageSortFilter()).Data;

                foreach (var waybillPackageTypeHeaderPair in extWaybillPackageTypeList)
                {
                    // Last pair wins for a repeated internal Guid, as for service types.
                    _waybillPackageTypeHeaderPairDictionaryByJalneLixId[waybillPackageTypeHeaderPair.JalneLixId] = waybillPackageTypeHeaderPair.ExternalId;

                    // Throws on duplicate entity Ids, and skips Guids that have no entity.
                    var packageType = packageTypeList.SingleOrDefault(m => m.Id == waybillPackageTypeHeaderPair.JalneLixId);

                    if (packageType != null)
                    {
                        _waybillPackageTypeDictionaryByPackageId[waybillPackageTypeHeaderPair.ExternalId] = packageType;
                    }
                }
            }
        }

        // Waybill Status Header Pair
        {
            // Statuses are built the same way as the two lookups above.
            _waybillStatusHeaderPairDictionaryByJalneLixId = new Dictionary<Guid, long>();

            _waybillStatusDictionaryByStatusId = new Dictionary<long, WaybillStatus>();

            var extWaybillStatusList = _wordPressWaybillStatusHeaderPairRepositoryService.LoadAll();

            if (extWaybillStatusList.Count > 0)
            {
                var statusList = _waybillStatusService.LoadAll(new PageSortFilter()).Data;

                foreach (var waybillStatusHeaderPair in extWaybillStatusList)
                {
                    // Last pair wins for a repeated internal Guid.
                    _waybillStatusHeaderPairDictionaryByJalneLixId[waybillStatusHeaderPair.JalneLixId] = waybillStatusHeaderPair.ExternalId;

                    // Throws on duplicate entity Ids, and skips Guids that have no entity.
                    var status = statusList.SingleOrDefault(m => m.Id == waybillStatusHeaderPair.JalneLixId);

                    if (status != null)
                    {
                        _waybillStatusDictionaryByStatusId[waybillStatusHeaderPair.ExternalId] = status;
                    }
                }
            }
        }
    }

    /// <summary>
    /// syncConfig is not used by the conversion itself; it only satisfies the base signature.
    /// </summary>
    public override Waybill ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressWaybill externalEntity, Waybill jalneLixEntity = null)
    {
        return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
    }

    /// <summary>
    /// syncConfig is ignored here as well; the call goes straight to the outbound mapping.
    /// </summary>
    public override WordPressWaybill ConvertJalneLixToExternal(SyncConfig syncConfig, Waybill jalneLixEntity, WordPressWaybill externalEntity = null)
    {
        return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
    }

    #endregion

}
