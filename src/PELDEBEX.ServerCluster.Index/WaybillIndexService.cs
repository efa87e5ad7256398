/*
 * Builds search-index documents for waybills, in batches of at most 100 per call. LoadAll selects
 * waybills whose IndexStatus matches the requested update method and loads their contact and
 * company links in one query per link table. It then fetches the permission string for each
 * waybill. Waybills with a non-blank permission become an IndexInfo holding typed fields, a block
 * of linked-entity lines, the permission itself and a lowercase full-text blob from
 * GetLowercaseFullText. Waybills with a blank permission are passed to UpdateIndexFields instead
 * of being returned. A failure on one waybill is logged and skipped, and Sleep runs after every
 * waybill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Logging;

using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    /// <summary>
    /// Supplies the waybill-specific parts of IndexService: the result type, the batch loader and
    /// the full-text builder; the base class receives the waybill DAO and both index DAOs.
    /// </summary>
    public class WaybillIndexService : IndexService<IWaybillDao, WaybillIndex, WaybillIndexHistory>
    {
        /// <summary>
        /// One static logger for the class, named from the declaring type found through reflection
        /// and shared by all instances.
        /// </summary>
        private static readonly ILogger ms_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Supplies the permission string that decides whether a waybill is indexed and is also
        /// stored in its document.
        /// </summary>
        private readonly IPermissionDao m_permissionDao;
        /// <summary>
        /// Waybill-to-contact link rows, read once per batch and grouped by waybill id.
        /// </summary>
        private readonly IWaybillToContactDao m_waybillToContactDao;
        private readonly IWaybillToCompanyDao m_waybillToCompanyDao;
        /// <summary>
        /// Supplies the field-info map keyed by WaybillIndexField that pairs each value with its
        /// index field definition.
        /// </summary>
        private readonly IIndexFieldService m_waybillIndexFieldService;

        /// <summary>
        /// The waybill DAO and the two index DAOs go to the base class, which exposes the waybill
        /// DAO as m_objectDao; the other dependencies are kept here.
        /// </summary>
        public WaybillIndexService(IWaybillDao waybillDao, IIndexDao indexDao, IIndexDao indexHistoryDao, IPermissionDao permissionDao, IWaybillToContactDao waybillToContactDao, IWaybillToCompanyDao waybillToCompanyDao, IIndexFieldService waybillIndexFieldService) : base(waybillDao, indexDao, indexHistoryDao)
        {
            m_permissionDao = permissionDao;
            m_waybillToContactDao = waybillToContactDao;
            m_waybillToCompanyDao = waybillToCompanyDao;
            m_waybillIndexFieldService = waybillIndexFieldService;
        }

        /// <summary>
        /// Marks every document this service produces as a waybill result.
        /// </summary>
        protected override ResultType Type => ResultType.Waybill;

        /// <summary>
        /// Returns index documents for one batch, skipping waybills that have no permission or fail
        /// to build; the list can be empty or shorter than the batch.
        /// </summary>
        public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
        {
            // Maps the update method to an IndexStatus by enum member name, so both enums must
            // share member names for the filter below to match.
            var method = EquatableUtils.ParseEnum<IndexStatus>(indexUpdate.ToString(), false);
            // Compares the two enums as integers and takes at most 100 rows; with no ordering, the
            // store decides which 100 are returned when more match.
            var waybills = m_objectDao.GetQuery().Where(e => (int)e.IndexStatus == (int)method).Take(100).ToList();
            // Materializes the ids so the two link queries below can filter with Contains against
            // a fixed list.
            IList<Guid> waybillIds = waybills.Select(e => e.Id).ToList();

            // ToLookup groups contact ids per waybill; looking up a waybill with no links yields
            // an empty sequence, so such waybills simply get no contact lines.
            var waybillToContacts = m_waybillToContactDao.GetQuery().Where(e => waybillIds.Contains(e.WaybillId)).ToLookup(e => e.WaybillId, e => e.ContactId);
            var waybillToCompanies = m_waybillToCompanyDao.GetQuery().Where(e => waybillIds.Contains(e.WaybillId)).ToLookup(e => e.WaybillId, e => e.CompanyId);

            // Fetched once and reused for every waybill in the batch.
            var indexFieldInfos = m_waybillIndexFieldService.GetIndexFieldInfos();
            var result = new List<IndexInfo>();
            foreach (var waybill in waybills)
            {
                // Wraps each waybill on its own, so an exception in permission lookup, full-text
                // building or field creation drops only that waybill.
                try
                {
                    // Gets the permission string for this waybill id combined with its owner id.
                    var permission = m_permissionDao.GetPermission<Waybill>(waybill.Id, waybill.OwnerId);
                    // A null, empty or whitespace permission means the waybill is not indexed in
                    // this pass and goes to the else branch.
                    if (String.IsNullOrWhiteSpace(permission) == false)
                    {
                        var indexInfo = new IndexInfo();
                        // Built before any fields are added, so if it throws, this waybill
                        // contributes nothing and the catch logs the error.
                        var fullText = GetLowercaseFullText(waybill);

                        // Each IndexField pairs the field definition from the map with the raw
                        // waybill value; the order of Add calls sets the field order in the
                        // document.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ID], waybill.Id));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.WaybillNumber], waybill.WaybillNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PriceCodePickUp], waybill.PriceCodePickUp));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PriceCodeDeliverTo], waybill.PriceCodeDeliverTo));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PriceCodeThirdParty], waybill.PriceCodeThirdParty));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.Date], waybill.Date));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.Amount], Convert.ToDouble(waybill.Total)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.SubTotal], Convert.ToDouble(waybill.SubTotal)));
                        // The null-conditional access stores null for every address part when the
                        // pickup address is missing; the deliver-to and third-party addresses
                        // below follow the same rule.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressStreet1], waybill.PickupAtAddress?.Street1));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressStreet2], waybill.PickupAtAddress?.Street2));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressStreet3], waybill.PickupAtAddress?.Street3));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressStreet4], waybill.PickupAtAddress?.Street4));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressCity], waybill.PickupAtAddress?.City));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressCountry], waybill.PickupAtAddress?.Country));
                        // The address Region value is stored under the State field.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressState], waybill.PickupAtAddress?.Region));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtAddressPostalCode], waybill.PickupAtAddress?.Zip));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressStreet1], waybill.DeliverToAddress?.Street1));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressStreet2], waybill.DeliverToAddress?.Street2));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressStreet3], waybill.DeliverToAddress?.Street3));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressStreet4], waybill.DeliverToAddress?.Street4));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressCity], waybill.DeliverToAddress?.City));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressCountry], waybill.DeliverToAddress?.Country));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressState], waybill.DeliverToAddress?.Region));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToAddressPostalCode], waybill.DeliverToAddress?.Zip));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressStreet1], waybill.ThirdPartyAddress?.Street1));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressStreet2], waybill.ThirdPartyAddress?.Street2));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressStreet3], waybill.ThirdPartyAddress?.Street3));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressStreet4], waybill.ThirdPartyAddress?.Street4));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressCity], waybill.ThirdPartyAddress?.City));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressCountry], waybill.ThirdPartyAddress?.Country));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressState], waybill.ThirdPartyAddress?.Region));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyAddressPostalCode], waybill.ThirdPartyAddress?.Zip));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtTime], waybill.PickupAtTime));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToTime], waybill.DeliverToTime));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.NumberOfPiece], waybill.NumberOfPiece));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.TotalWeight], Convert.ToDouble(waybill.TotalWeight)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.WaitingTimeSurcharge], Convert.ToDouble(waybill.WaitingTimeSurcharge)));
                        // A missing discount gives null for type and name.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DiscountType], waybill.Discount?.Type));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DiscountName], waybill.Discount?.Name));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DiscountValue], Convert.ToDouble(waybill.Discount?.Value)));
                        // A missing status is stored as Guid.Empty instead of null.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.Status], waybill.Status?.Id ?? Guid.Empty));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.Tax], waybill.Tax));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.SpecialInstruction], waybill.SpecialInstruction));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.WeightSurcharge], Convert.ToDouble(waybill.WeightSurcharge)));
                        // Stores the company name of the charged party: DeliverTo and ThirdParty
                        // pick their own company names, and any other AccountCharged value falls
                        // back to the pickup company name.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.AccountCharged], waybill.AccountCharged switch
                        {
                            AccountCharged.DeliverTo => waybill.DeliverToCompanyName,
                            AccountCharged.ThirdParty => waybill.ThirdPartyCompanyName,
                            _ => waybill.PickupAtCompanyName,
                        }));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.GasSurcharge], Convert.ToDouble(waybill.GasSurcharge)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ChequeNumber], waybill.ChequeNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PaymentReceived], Convert.ToDouble(waybill.PaymentReceived)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtContactName], waybill.PickupAtContactName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtCompanyName], waybill.PickupAtCompanyName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PickupAtPhoneNumber], waybill.PickupAtPhoneNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToContactName], waybill.DeliverToContactName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToCompanyName], waybill.DeliverToCompanyName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.DeliverToPhoneNumber], waybill.DeliverToPhoneNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyContactName], waybill.ThirdPartyContactName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyCompanyName], waybill.ThirdPartyCompanyName));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ThirdPartyPhoneNumber], waybill.ThirdPartyPhoneNumber));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ExtraStopCharge], Convert.ToDouble(waybill.ExtraStopCharge)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ExtraStopAddress], waybill.ExtraStopAddress));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.WaitingTimeSurchargeComment], waybill.WaitingTimeSurchargeComment));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.WeightSurchargeComment], waybill.WeightSurchargeComment));
                        // Service type and package type are stored by Id, or null when absent.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ServiceTypeId], waybill.ServiceType?.Id));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.PackageTypeId], waybill.PackageType?.Id));
                        // User ids are passed through IndexUtils.QualifyUserId before storing, for
                        // both creator and modifier.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.CreatedBy], IndexUtils.QualifyUserId(waybill.CreatedBy)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ModifiedBy], IndexUtils.QualifyUserId(waybill.ModifiedBy)));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.CreatedOn], waybill.CreatedOn));
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.ModifiedOn], waybill.ModifiedOn));

                        // Collects one line per linked entity in the form |type|id|. For example,
                        // a waybill with one contact and two companies gets three lines, the
                        // contact line first and then the companies in lookup order.
                        var companies = new StringBuilder();
                        foreach (var contactId in waybillToContacts[waybill.Id])
                        {
                            // Pipes wrap both the EntityType value and the id, so each entry's
                            // boundaries are explicit in the stored text.
                            companies.AppendLine(String.Format("|{0}|{1}|", EntityType.Contact, contactId));
                        }
                        foreach (var companyId in waybillToCompanies[waybill.Id])
                        {
                            companies.AppendLine(String.Format("|{0}|{1}|", EntityType.Company, companyId));
                        }
                        // The StringBuilder itself is passed as the field value, holding every
                        // contact and company line built above; it is empty when the waybill has
                        // no links.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.CompanyIds], companies));
                        // The same permission string that passed the check above is stored with
                        // the document.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.Permission], permission));
                        // Full-text field goes last, after all typed fields.
                        indexInfo.Fields.Add(new IndexField(indexFieldInfos[WaybillIndexField.FullText], fullText));

                        result.Add(indexInfo);
                    }
                    else
                    {
                        // A waybill without permission is not added to the result; instead its id
                        // is passed to UpdateIndexFields.
                        UpdateIndexFields(waybill.Id);
                    }
                }
                catch (Exception e)
                {
                    // Logs with the exception attached; the waybill is left out of the result and
                    // the loop continues with the next one.
                    ms_logger.LogError(e, "Error while indexing WayBills");
                }
                // Outside the try block, so Sleep runs once per waybill, whether it was indexed,
                // skipped or failed.
                Sleep();
            }
            // Holds only the waybills that had a permission and built without error.
            return result;
        }

        /// <summary>
        /// Joins waybill values into one newline-separated text. Dates, times and decimal values
        /// use InvariantCulture so their text does not vary with the server culture, and the whole
        /// text is lowercased at the end. For example, the AppendLine calls for a waybill with Date
        /// 2020-01-05 and TotalWeight 12.5 emit "01/05/2020 00:00:00" and "12.5" before
        /// lowercasing.
        /// </summary>
        private string GetLowercaseFullText(Waybill waybill)
        {
            StringBuilder result = new StringBuilder();

            // WaybillNumber, the price codes and NumberOfPiece are formatted with plain ToString
            // and no explicit culture.
            result.AppendLine(waybill.WaybillNumber.ToString());
            result.AppendLine(waybill.Date.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.PriceCodePickUp.ToString());
            result.AppendLine(waybill.PriceCodeDeliverTo.ToString());
            result.AppendLine(waybill.PriceCodeThirdParty.ToString());
            result.AppendLine(waybill.PickupAtTime.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.DeliverToTime.ToString(CultureInfo.InvariantCulture));
            // AppendLine with a null string adds only a line break, so empty name, contact and
            // phone values leave blank lines instead of failing.
            result.AppendLine(waybill.PickupAtCompanyName);
            result.AppendLine(waybill.PickupAtContactName);
            result.AppendLine(waybill.PickupAtPhoneNumber);
            // Address parts are read directly here, without the null-conditional access used in
            // LoadAll; if this throws, the catch in LoadAll drops the waybill.
            result.AppendLine(waybill.PickupAtAddress.Street1);
            result.AppendLine(waybill.PickupAtAddress.Street2);
            result.AppendLine(waybill.PickupAtAddress.Street3);
            result.AppendLine(waybill.PickupAtAddress.Street4);
            result.AppendLine(waybill.PickupAtAddress.City);
            result.AppendLine(waybill.PickupAtAddress.Country);
            result.AppendLine(waybill.PickupAtAddress.Region);
            result.AppendLine(waybill.PickupAtAddress.Zip);
            result.AppendLine(waybill.DeliverToCompanyName);
            result.AppendLine(waybill.DeliverToContactName);
            result.AppendLine(waybill.DeliverToPhoneNumber);
            result.AppendLine(waybill.DeliverToAddress.Street1);
            result.AppendLine(waybill.DeliverToAddress.Street2);
            result.AppendLine(waybill.DeliverToAddress.Street3);
            result.AppendLine(waybill.DeliverToAddress.Street4);
            result.AppendLine(waybill.DeliverToAddress.City);
            result.AppendLine(waybill.DeliverToAddress.Country);
            result.AppendLine(waybill.DeliverToAddress.Region);
            result.AppendLine(waybill.DeliverToAddress.Zip);
            result.AppendLine(waybill.ThirdPartyCompanyName);
            result.AppendLine(waybill.ThirdPartyContactName);
            result.AppendLine(waybill.ThirdPartyPhoneNumber);
            result.AppendLine(waybill.ThirdPartyAddress.Street1);
            result.AppendLine(waybill.ThirdPartyAddress.Street2);
            result.AppendLine(waybill.ThirdPartyAddress.Street3);
            result.AppendLine(waybill.ThirdPartyAddress.Street4);
            result.AppendLine(waybill.ThirdPartyAddress.City);
            result.AppendLine(waybill.ThirdPartyAddress.Country);
            result.AppendLine(waybill.ThirdPartyAddress.Region);
            result.AppendLine(waybill.ThirdPartyAddress.Zip);
            result.AppendLine(waybill.NumberOfPiece.ToString());
            result.AppendLine(waybill.TotalWeight.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.SpecialInstruction);
            // ServiceType and PackageType contribute the text of their own ToString, not the Id
            // used for the typed fields.
            result.AppendLine(waybill.ServiceType.ToString());
            result.AppendLine(waybill.PackageType.ToString());
            result.AppendLine(waybill.GasSurcharge.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.WaitingTimeSurcharge.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.ExtraStopCharge.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.ExtraStopAddress);
            result.AppendLine(waybill.WaitingTimeSurchargeComment);
            result.AppendLine(waybill.WeightSurchargeComment);
            result.AppendLine(waybill.WeightSurcharge.ToString(CultureInfo.InvariantCulture));
            // Chooses the charged party's company name by the same rule as the AccountCharged
            // field in LoadAll.
            result.AppendLine(waybill.AccountCharged switch
            {
                AccountCharged.DeliverTo => waybill.DeliverToCompanyName,
                AccountCharged.ThirdParty => waybill.ThirdPartyCompanyName,
                _ => waybill.PickupAtCompanyName,
            });
            result.AppendLine(waybill.ChequeNumber);
            result.AppendLine(waybill.PaymentReceived.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.SubTotal.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.Total.ToString(CultureInfo.InvariantCulture));
            // Status and Trackings also contribute their ToString text rather than a specific
            // property.
            result.AppendLine(waybill.Status.ToString());
            result.AppendLine(waybill.Trackings.ToString());
            result.AppendLine(waybill.CreatedOn.ToString(CultureInfo.InvariantCulture));
            result.AppendLine(waybill.ModifiedOn.ToString(CultureInfo.InvariantCulture));
            // ToLowerInvariant lowercases every character the same way on any server culture, so
            // all stored full text is lowercase.
            return result.ToString().ToLowerInvariant();
        }
    }
}
