/*
 * Moves QuickBooks Desktop customer records to and from QuickBooksCustomerAgent objects through
 * QBFC13 message sets, and reads and writes each contact's custom fields. The protected overrides
 * each fill one kind of request into a message set (query, add, modify or delete) or turn one kind
 * of response into agents, headers or raw QBFC objects. The public Get, Save and Update first
 * await the base class call. They then fetch or store the contact's custom fields through the
 * injected ICustomFieldService, keyed by the customer's QuickBooks ListID. Reads keep only
 * top-level customers (Sublevel 0) and convert QuickBooks timestamps to UTC.
 */
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Reflection;
using Intuit.Ipp.Data;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Specialises the generic QuickBooks item service for customers, with QuickBooksContactHeader
    /// as the lightweight list form.
    /// </summary>
    public class ContactService : BaseItemService<QuickBooksCustomerAgent, QuickBooksContactHeader>, IContactService
    {
        /// <summary>
        /// Shared by every instance; it is used for progress and debug output while large customer
        /// lists are converted.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Custom fields live outside the customer record, so Get, Save and Update make a second
        /// call through this service after the customer call succeeds.
        /// </summary>
        private readonly ICustomFieldService _customFieldService;
        
        
        public ContactService(ICustomFieldService customFieldService)
        {
            _customFieldService = customFieldService;
        }
        

        /// <summary>
        /// The Id of an agent is the QuickBooks ListID copied in ConvertCustomerRetItembase, so it
        /// can be sent straight back in query, modify and delete requests.
        /// </summary>
        protected override string FindIdByEntity(QuickBooksCustomerAgent entity)
        {
            return entity.Id;
        }


        /// <summary>
        /// Fetches a single customer by adding its ListID to the query's ListID filter.
        /// </summary>
        protected override void InitRequestQueryMsgSet(QBFC13Lib.IMsgSetRequest msgSetRequest, string id)
        {
            var customerQueryRq = msgSetRequest.AppendCustomerQueryRq();
            customerQueryRq.ORCustomerListQuery.ListIDList.Add(id);
        }
    

        /// <summary>
        /// With no date the query has no filter and asks for the whole customer list. With a date,
        /// only customers modified from that time on are requested.
        /// </summary>
        protected override void InitRequestQueryMsgSet(QBFC13Lib.IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            var customerQueryRq = msgSetRequest.AppendCustomerQueryRq();
            if(modifiedAfter != null)
                customerQueryRq.ORCustomerListQuery.CustomerListFilter.FromModifiedDate.SetValue((DateTime) modifiedAfter, false);
        }
        
        
        /// <summary>
        /// Builds a CustomerAdd request. All fields, including both addresses, are copied by
        /// SetValue_CustomerAdd.
        /// </summary>
        protected override void InitRequestSaveMsgSet(QBFC13Lib.IMsgSetRequest msgsetRequest, QuickBooksCustomerAgent entity)
        {
            var itemQueryRq = msgsetRequest.AppendCustomerAddRq();
            SetValue_CustomerAdd(itemQueryRq, entity);
        }


        /// <summary>
        /// A modify must carry the ListID and the current EditSequence of the stored record.
        /// QuickBooks uses EditSequence to reject changes based on a stale copy, so existItem must
        /// be freshly queried.
        /// </summary>
        protected override void InitRequestUpdateMsgSet(QBFC13Lib.IMsgSetRequest msgsetRequest,
            QBFC13Lib.IQBBase existItem, QuickBooksCustomerAgent entity)
        {
            var existCustomerRet = existItem as QBFC13Lib.ICustomerRet;
            // Only ICustomerRet objects are accepted, because ListID and EditSequence are read
            // from that interface.
            if (existCustomerRet == null) throw new Exception("Unsupported item type");

            // The mod request is appended before the identity fields are set, and
            // SetValue_CustomerModRq then overwrites every mapped field.
            var customerMod = msgsetRequest.AppendCustomerModRq();
            customerMod.ListID.SetValue(existCustomerRet.ListID.GetValue());
            customerMod.EditSequence.SetValue(existCustomerRet.EditSequence.GetValue());

            SetValue_CustomerModRq(customerMod, entity);
        }


        /// <summary>
        /// Customers are removed with the generic ListDel request, and the list type tells
        /// QuickBooks which list the ListID belongs to.
        /// </summary>
        protected override void InitRequestDeleteMsgSet(QBFC13Lib.IMsgSetRequest msgSetRequest, string id)
        {
            var listDelRq = msgSetRequest.AppendListDelRq();
            listDelRq.ListDelType.SetValue(QBFC13Lib.ENListDelType.ldtCustomer);
            listDelRq.ListID.SetValue(id);
        }


        /// <summary>
        /// Handles three response types. Query responses become a list of top-level customers. Add
        /// and modify responses become a list of at most one customer. Any other type throws
        /// NotImplementedException.
        /// </summary>
        protected override IList<QuickBooksCustomerAgent> ConvertResponse(QBFC13Lib.ENResponseType responseType,
            QBFC13Lib.IResponse response, QuickBooksCustomerAgent original = null)
        {
            if (responseType == QBFC13Lib.ENResponseType.rtCustomerQueryRs)
            {
                IList<QuickBooksCustomerAgent> entities = new List<QuickBooksCustomerAgent>();
                // Query responses carry a list in Detail, so the cast here would fail if the
                // response type and the detail did not match.
                var customerRetList = (QBFC13Lib.ICustomerRetList) response.Detail;
                Logger.LogInformation($"Full download Contact list have {customerRetList.Count} item");
                for (var i = 0; i < customerRetList.Count; i++)
                {
                    // Progress is logged every 100 items. For a list of 250 it logs at 0, 100 and
                    // 200, so long downloads show activity without a line per record.
                    if (i % 100 == 0)
                    {
                        Logger.LogInformation($"Processing Contact {i}/{customerRetList.Count}");
                    }
                    
                    var customerRet = customerRetList.GetAt(i);

                    // Null entries are skipped silently, so the result can be shorter than Count.
                    if (customerRet != null)
                    {
                        var subLevel = customerRet.Sublevel.GetValue();
                        // Only Sublevel 0 records are kept. Nested entries under a parent customer
                        // never reach the caller, the headers or the sync.
                        if (subLevel != 0) continue;

                        // The full name is logged at debug level so the conversion of each record
                        // can be traced.
                        Logger.LogDebug(customerRet.FullName.GetValue());
                        var apiCustomerEntity = ConvertCustomerRetItembase(customerRet);
                        entities.Add(apiCustomerEntity);
                    }
                }

                Logger.LogInformation("Done load Contact list data!");
                
                return entities;
            }
            else if (responseType == QBFC13Lib.ENResponseType.rtCustomerAddRs ||
                     responseType == QBFC13Lib.ENResponseType.rtCustomerModRs)
            {
                IList<QuickBooksCustomerAgent> entities = new List<QuickBooksCustomerAgent>();
                // Add and modify responses return a single ICustomerRet rather than a list.
                var customerRet = (QBFC13Lib.ICustomerRet) response.Detail;
                if (customerRet != null)
                {
                    var apiCustomerEntity = ConvertCustomerRetItembase(customerRet);
                    if(apiCustomerEntity != null)
                        entities.Add(apiCustomerEntity);
                }

                return entities;
            }
            else
                throw new NotImplementedException();
        }


        /// <summary>
        /// Builds headers from the full conversion, so the same Sublevel filter applies. Email
        /// becomes MainEmail, FullName becomes DisplayName, and ModifiedOn (already UTC) becomes
        /// LastUpdate.
        /// </summary>
        protected override IList<QuickBooksContactHeader> ConvertResponseToHeader(QBFC13Lib.ENResponseType responseType,
            QBFC13Lib.IResponse response)
        {
            var entityList = ConvertResponse(responseType, response);
            // A null result from the conversion yields an empty header list instead of a null.
            if (entityList == null) return new List<QuickBooksContactHeader>();
            
            IList<QuickBooksContactHeader> headerList = new List<QuickBooksContactHeader>();
            foreach (var entity in entityList)
            {
                var header = new QuickBooksContactHeader()
                {
                    Id = entity.Id,
                    FirstName = entity.FirstName,
                    MainEmail = entity.Email,
                    DisplayName = entity.FullName,
                    LastUpdate = entity.ModifiedOn
                };
                
                headerList.Add(header);
            }

            return headerList;

        }


        /// <summary>
        /// Returns a one-element list with the first non-null customer in the response. The Detail
        /// is always cast to a customer list whatever responseType says.
        /// </summary>
        protected override IList<QBFC13Lib.IQBBase> ConvertResponseToQbBase(QBFC13Lib.ENResponseType responseType,
            QBFC13Lib.IResponse response)
        {
            var customerRetList = (QBFC13Lib.ICustomerRetList) response.Detail;
            for (var i = 0; i < customerRetList.Count; i++)
            {
                var customerRet = customerRetList.GetAt(i);

                if (customerRet != null)
                {
                    return new List<QBFC13Lib.IQBBase>{customerRet};
                }
            }
            
            // Reached when the list is empty or every entry is null, so callers see an exception
            // instead of an empty result.
            throw new NotImplementedException();
        }


        /// <summary>
        /// Loads the customer and then its custom fields under the same id with the Contact
        /// reference type. Any CustomFields already on the loaded agent are replaced.
        /// </summary>
        public override async Task<QuickBooksCustomerAgent> Get(string id)
        {
            QuickBooksCustomerAgent customer = await base.Get(id);
            // The second call starts only after base.Get finishes, so the two lookups run one
            // after the other.
            QuickBooksCustomFieldDictionaryAgent dict = await _customFieldService.GetAllCustomField(id, CustomFieldRefType.Contact);
            customer.CustomFields = ConvertCustomFieldDictionary(dict);
            
            return customer;
        }

        /// <summary>
        /// Saves the customer first, then its custom fields. Custom fields are skipped when the
        /// list is null or empty.
        /// </summary>
        public override async Task<QuickBooksCustomerAgent> Save(QuickBooksCustomerAgent entity)
        {
            QuickBooksCustomerAgent retvalCus = await base.Save(entity);
            if (entity.CustomFields != null && entity.CustomFields.Count > 0)
            {
                // The owner id comes from the saved result rather than the input entity, because a
                // newly added customer's ListID is assigned by QuickBooks in the add response.
                QuickBooksCustomFieldDictionaryAgent cusFieldDict = ConvertCustomFieldDictionary(retvalCus.Id, entity.CustomFields);
                QuickBooksCustomFieldDictionaryAgent dict = await _customFieldService.SaveAllCustomField(retvalCus.Id, cusFieldDict);
                // The returned agent carries the custom fields as stored by the custom field
                // service, not as sent.
                retvalCus.CustomFields = ConvertCustomFieldDictionary(dict);
            }
            
            return retvalCus;
        }
        
        public override async Task<QuickBooksCustomerAgent> Update(QuickBooksCustomerAgent entity)
        {
            // The customer modify runs first. If it throws, no custom field update is attempted.
            QuickBooksCustomerAgent retvalCus = await base.Update(entity);

            // Unlike Save, Update sends the custom fields even when the list is empty. The
            // custom field service then receives an empty dictionary for this owner. If
            // entity.CustomFields is null, no custom field call is made.
            if (entity.CustomFields != null)
            {
                QuickBooksCustomFieldDictionaryAgent cusFieldDict = ConvertCustomFieldDictionary(entity.Id, entity.CustomFields);
                QuickBooksCustomFieldDictionaryAgent dict =
                    await _customFieldService.UpdateAllCustomField(retvalCus.Id, cusFieldDict);
                retvalCus.CustomFields = ConvertCustomFieldDictionary(dict);
            }
            
            return retvalCus;
        }
        
        /// <summary>
        /// Turns the stored name/value dictionary into a list. Every field gets Type "string", so a
        /// dictionary {"Region": "West"} becomes one field with Name Region, Type string and Value
        /// West. A null dictionary gives an empty list.
        /// </summary>
        private IList<QuickBooksCustomField> ConvertCustomFieldDictionary(QuickBooksCustomFieldDictionaryAgent cusFieldDict)
        {
            if (cusFieldDict == null) return new List<QuickBooksCustomField>();
            
            IList<QuickBooksCustomField> retVal = new List<QuickBooksCustomField>();
            foreach (KeyValuePair<string,string> pair in cusFieldDict.CustomFieldDictionary)
            {
                QuickBooksCustomField customField = new QuickBooksCustomField();
                customField.Name = pair.Key;
                customField.Type = "string";
                customField.Value = pair.Value;
                retVal.Add(customField);
            }
            
            return retVal;
        }
        /// <summary>
        /// Builds the dictionary form sent to the custom field service, with the given id as
        /// OwnerId and each field written through the indexer under its Name.
        /// </summary>
        private QuickBooksCustomFieldDictionaryAgent ConvertCustomFieldDictionary(string id, IList<QuickBooksCustomField> customFields)
        {
            QuickBooksCustomFieldDictionaryAgent retVal = new QuickBooksCustomFieldDictionaryAgent();
            retVal.OwnerId = id;

            // customFields must not be null; the Save and Update paths both check this before
            // calling.
            foreach (var customField in customFields)
            {
                retVal[customField.Name] = customField.Value;
            }

            return retVal;
        }


        #region =============================================== SUPPORT METHOD ===============================================

        /// <summary>
        /// Copies a QBFC customer into a new agent. Times are converted with ToUniversalTime, and
        /// Salutation maps to Title.
        /// </summary>
        private QuickBooksCustomerAgent ConvertCustomerRetItembase(QBFC13Lib.ICustomerRet customerRet)
        {
            var entity = new QuickBooksCustomerAgent()
            {
                Id = customerRet.ListID.GetValue(),
                ModifiedOn = customerRet.TimeModified.GetValue().ToUniversalTime(),
                CreatedOn = customerRet.TimeCreated.GetValue().ToUniversalTime(),

                FirstName = GetStringValue(customerRet.FirstName),
                MiddleName = GetStringValue(customerRet.MiddleName),
                LastName = GetStringValue(customerRet.LastName),
                Suffix = GetStringValue(customerRet.Suffix),
                FullName = GetStringValue(customerRet.FullName),
                JobTitle = GetStringValue(customerRet.JobTitle),
                Notes = GetStringValue(customerRet.Notes),
                CompanyName = GetStringValue(customerRet.CompanyName),
                Title = GetStringValue(customerRet.Salutation),
                Phone = GetStringValue(customerRet.Phone),
                Email = GetStringValue(customerRet.Email),
                AltPhone = GetStringValue(customerRet.AltPhone),
                Fax = GetStringValue(customerRet.Fax),
                Mobile = GetStringValue(customerRet.Mobile),
                Contact = GetStringValue(customerRet.Contact),
                AltContact = GetStringValue(customerRet.AltContact),
            };

            // Each address block is read only when QuickBooks returned it. Otherwise those agent
            // fields keep their defaults.
            if (customerRet.BillAddress != null)
            {
                entity.BillAddrLine1 = GetStringValue(customerRet.BillAddress.Addr1);
                entity.BillAddrLine2 = GetStringValue(customerRet.BillAddress.Addr2);
                entity.BillAddrLine3 = GetStringValue(customerRet.BillAddress.Addr3);
                entity.BillAddrLine4 = GetStringValue(customerRet.BillAddress.Addr4);
                entity.BillAddrLine5 = GetStringValue(customerRet.BillAddress.Addr5);
                entity.BillAddrCity = GetStringValue(customerRet.BillAddress.City);
                entity.BillAddrCountry = GetStringValue(customerRet.BillAddress.Country);
                // QuickBooks State is stored as the country subdivision code, and the write
                // methods map it back to State.
                entity.BillAddrCountrySubDivisionCode = GetStringValue(customerRet.BillAddress.State);
                entity.BillAddrPostalCode = GetStringValue(customerRet.BillAddress.PostalCode);
                entity.BillAddrNote = GetStringValue(customerRet.BillAddress.Note);
            }

            if (customerRet.ShipAddress != null)
            {
                entity.ShipAddrLine1 = GetStringValue(customerRet.ShipAddress.Addr1);
                entity.ShipAddrLine2 = GetStringValue(customerRet.ShipAddress.Addr2);
                entity.ShipAddrLine3 = GetStringValue(customerRet.ShipAddress.Addr3);
                entity.ShipAddrLine4 = GetStringValue(customerRet.ShipAddress.Addr4);
                entity.ShipAddrLine5 = GetStringValue(customerRet.ShipAddress.Addr5);
                entity.ShipAddrCity = GetStringValue(customerRet.ShipAddress.City);
                entity.ShipAddrCountry = GetStringValue(customerRet.ShipAddress.Country);
                entity.ShipAddrCountrySubDivisionCode = GetStringValue(customerRet.ShipAddress.State);
                entity.ShipAddrPostalCode = GetStringValue(customerRet.ShipAddress.PostalCode);
                entity.ShipAddrNote = GetStringValue(customerRet.ShipAddress.Note);
            }

            return entity;
        }

        /// <summary>
        /// Fills a CustomerAdd from the agent. IsActive is always set to true, FullName goes into
        /// Name, and both addresses are always filled whatever their values.
        /// </summary>
        private void SetValue_CustomerAdd(QBFC13Lib.ICustomerAdd customerAdd, QuickBooksCustomerAgent from)
        {
            customerAdd.IsActive.SetValue(true);
            customerAdd.FirstName.SetValue(from.FirstName);
            customerAdd.MiddleName.SetValue(from.MiddleName);
            customerAdd.LastName.SetValue(from.LastName);
            customerAdd.Suffix.SetValue(from.Suffix);
            customerAdd.Name.SetValue(from.FullName);
            customerAdd.JobTitle.SetValue(from.JobTitle);
            customerAdd.Notes.SetValue(from.Notes);
            customerAdd.CompanyName.SetValue(from.CompanyName);
            customerAdd.Salutation.SetValue(from.Title);
            customerAdd.Phone.SetValue(from.Phone);
            customerAdd.Email.SetValue(from.Email);
            customerAdd.AltPhone.SetValue(from.AltPhone);
            customerAdd.Fax.SetValue(from.Fax);
            customerAdd.Mobile.SetValue(from.Mobile);
            customerAdd.Contact.SetValue(from.Contact);
            customerAdd.AltContact.SetValue(from.AltContact);

            // Both address blocks are written line by line in the same order
            // ConvertCustomerRetItembase reads them, so a round trip keeps each field in place.
            customerAdd.BillAddress.Addr1.SetValue(from.BillAddrLine1);
            customerAdd.BillAddress.Addr2.SetValue(from.BillAddrLine2);
            customerAdd.BillAddress.Addr3.SetValue(from.BillAddrLine3);
            customerAdd.BillAddress.Addr4.SetValue(from.BillAddrLine4);
            customerAdd.BillAddress.Addr5.SetValue(from.BillAddrLine5);
            customerAdd.BillAddress.City.SetValue(from.BillAddrCity);
            customerAdd.BillAddress.Country.SetValue(from.BillAddrCountry);
            customerAdd.BillAddress.State.SetValue(from.BillAddrCountrySubDivisionCode);
            customerAdd.BillAddress.PostalCode.SetValue(from.BillAddrPostalCode);
            customerAdd.BillAddress.Note.SetValue(from.BillAddrNote);

            customerAdd.ShipAddress.Addr1.SetValue(from.ShipAddrLine1);
            customerAdd.ShipAddress.Addr2.SetValue(from.ShipAddrLine2);
            customerAdd.ShipAddress.Addr3.SetValue(from.ShipAddrLine3);
            customerAdd.ShipAddress.Addr4.SetValue(from.ShipAddrLine4);
            customerAdd.ShipAddress.Addr5.SetValue(from.ShipAddrLine5);
            customerAdd.ShipAddress.City.SetValue(from.ShipAddrCity);
            customerAdd.ShipAddress.Country.SetValue(from.ShipAddrCountry);
            customerAdd.ShipAddress.State.SetValue(from.ShipAddrCountrySubDivisionCode);
            customerAdd.ShipAddress.PostalCode.SetValue(from.ShipAddrPostalCode);
            customerAdd.ShipAddress.Note.SetValue(from.ShipAddrNote);
        }
        
        
        /// <summary>
        /// Mirrors SetValue_CustomerAdd for a modify. Every update also sets IsActive to true, so
        /// updating a customer marks it active.
        /// </summary>
        private void SetValue_CustomerModRq(QBFC13Lib.ICustomerMod customerMod, QuickBooksCustomerAgent from)
        {
            customerMod.IsActive.SetValue(true);
            customerMod.FirstName.SetValue(from.FirstName);
            customerMod.MiddleName.SetValue(from.MiddleName);
            customerMod.LastName.SetValue(from.LastName);
            customerMod.Suffix.SetValue(from.Suffix);
            customerMod.Name.SetValue(from.FullName);
            customerMod.JobTitle.SetValue(from.JobTitle);
            customerMod.Notes.SetValue(from.Notes);
            customerMod.CompanyName.SetValue(from.CompanyName);
            customerMod.Salutation.SetValue(from.Title);
            customerMod.Phone.SetValue(from.Phone);
            customerMod.Email.SetValue(from.Email);
            customerMod.AltPhone.SetValue(from.AltPhone);
            customerMod.Fax.SetValue(from.Fax);
            customerMod.Mobile.SetValue(from.Mobile);
            customerMod.Contact.SetValue(from.Contact);
            customerMod.AltContact.SetValue(from.AltContact);

            // Bill and ship address fields are always sent with a modify, so the stored addresses
            // are replaced by whatever the agent holds.
            customerMod.BillAddress.Addr1.SetValue(from.BillAddrLine1);
            customerMod.BillAddress.Addr2.SetValue(from.BillAddrLine2);
            customerMod.BillAddress.Addr3.SetValue(from.BillAddrLine3);
            customerMod.BillAddress.Addr4.SetValue(from.BillAddrLine4);
            customerMod.BillAddress.Addr5.SetValue(from.BillAddrLine5);
            customerMod.BillAddress.City.SetValue(from.BillAddrCity);
            customerMod.BillAddress.Country.SetValue(from.BillAddrCountry);
            customerMod.BillAddress.State.SetValue(from.BillAddrCountrySubDivisionCode);
            customerMod.BillAddress.PostalCode.SetValue(from.BillAddrPostalCode);
            customerMod.BillAddress.Note.SetValue(from.BillAddrNote);

            customerMod.ShipAddress.Addr1.SetValue(from.ShipAddrLine1);
            customerMod.ShipAddress.Addr2.SetValue(from.ShipAddrLine2);
            customerMod.ShipAddress.Addr3.SetValue(from.ShipAddrLine3);
            customerMod.ShipAddress.Addr4.SetValue(from.ShipAddrLine4);
            customerMod.ShipAddress.Addr5.SetValue(from.ShipAddrLine5);
            customerMod.ShipAddress.City.SetValue(from.ShipAddrCity);
            customerMod.ShipAddress.Country.SetValue(from.ShipAddrCountry);
            customerMod.ShipAddress.State.SetValue(from.ShipAddrCountrySubDivisionCode);
            customerMod.ShipAddress.PostalCode.SetValue(from.ShipAddrPostalCode);
            customerMod.ShipAddress.Note.SetValue(from.ShipAddrNote);
        }
        #endregion
    }

}
