/*
 * Maps QuickBooks Desktop customer-list records to and from QuickBooksJobAgent objects through
 * QBFC message sets, treating a job as a customer record with a parent reference. The base service
 * drives each operation and calls the overrides here to build query, add, modify and delete
 * requests and to turn the responses into agents, headers or raw QBFC records. Get, Save and
 * Update wrap the matching base call and then read or write the job's custom fields through the
 * injected custom-field service. The base call always runs first, because the custom fields are
 * keyed by the ListID that QuickBooks returns for the job.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;
using QBFC13Lib;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Fills in the request-building and response-conversion hooks of the generic base service,
    /// using the full job agent for single records and the lighter header type for list scans.
    /// </summary>
    public class JobService : BaseItemService<QuickBooksJobAgent, QuickBooksJobtHeader>, IJobService
    {
        /// <summary>
        /// The logger is created for the declaring type through reflection, and it is used only to
        /// log each job's full name during header conversion.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Custom fields are not part of the QBFC customer request, so this service reads and
        /// writes them in a separate step after the QuickBooks call.
        /// </summary>
        private readonly ICustomFieldService _customFieldService;

        public JobService(ICustomFieldService customFieldService) : base()
        {
            _customFieldService = customFieldService;
        }

        protected override string FindIdByEntity(QuickBooksJobAgent entity)
        {
            return entity.Id;
        }

        /// <summary>
        /// Narrows the CustomerQuery to one ListID, so the response is an rtCustomerQueryRs with
        /// zero or one record for ConvertResponse to handle.
        /// </summary>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            //Build the CustomerQuery request
            var customerQueryRq = msgSetRequest.AppendCustomerQueryRq();
            customerQueryRq.ORCustomerListQuery.ListIDList.Add(id);
        }

        /// <summary>
        /// With no modifiedAfter, the query has no filter and returns every customer record, both
        /// top-level customers and jobs.
        /// </summary>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            //Build the CustomerQuery request
            ICustomerQuery customerQueryRq = msgSetRequest.AppendCustomerQueryRq();
            // The modified-date filter is added only when a cutoff is given, so a null value means
            // a full scan rather than an empty result.
            if (modifiedAfter.HasValue)
                customerQueryRq.ORCustomerListQuery.CustomerListFilter.FromModifiedDate.SetValue(
                    modifiedAfter.Value, false);
        }

        /// <summary>
        /// Builds a CustomerAdd request from the agent, copying its name, contact, both address
        /// blocks, parent and job details field by field.
        /// </summary>
        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksJobAgent entity)
        {
            //Create the Add Request for QBFC
            ICustomerAdd customerAddRq = msgsetRequest.AppendCustomerAddRq();

            // A new job is always created active, whatever the agent holds.
            customerAddRq.IsActive.SetValue(true);
            customerAddRq.Name.SetValue(entity.JobName);
            customerAddRq.CompanyName.SetValue(entity.CompanyName);
            customerAddRq.Phone.SetValue(entity.Phone);
            customerAddRq.Email.SetValue(entity.Email);

            //Address
            customerAddRq.BillAddress.Addr1.SetValue(entity.BillAddrLine1);
            customerAddRq.BillAddress.Addr2.SetValue(entity.BillAddrLine2);
            customerAddRq.BillAddress.Addr3.SetValue(entity.BillAddrLine3);
            customerAddRq.BillAddress.Addr4.SetValue(entity.BillAddrLine4);
            customerAddRq.BillAddress.Addr5.SetValue(entity.BillAddrLine5);
            customerAddRq.BillAddress.City.SetValue(entity.BillAddrCity);
            customerAddRq.BillAddress.Country.SetValue(entity.BillAddrCountry);
            customerAddRq.BillAddress.State.SetValue(entity.BillAddrCountrySubDivisionCode);
            customerAddRq.BillAddress.PostalCode.SetValue(entity.BillAddrPostalCode);
            customerAddRq.BillAddress.Note.SetValue(entity.BillAddrNote);

            //ShipAddress
            customerAddRq.ShipAddress.Addr1.SetValue(entity.ShipAddrLine1);
            customerAddRq.ShipAddress.Addr2.SetValue(entity.ShipAddrLine2);
            customerAddRq.ShipAddress.Addr3.SetValue(entity.ShipAddrLine3);
            customerAddRq.ShipAddress.Addr4.SetValue(entity.ShipAddrLine4);
            customerAddRq.ShipAddress.Addr5.SetValue(entity.ShipAddrLine5);
            customerAddRq.ShipAddress.City.SetValue(entity.ShipAddrCity);
            customerAddRq.ShipAddress.Country.SetValue(entity.ShipAddrCountry);
            customerAddRq.ShipAddress.State.SetValue(entity.ShipAddrCountrySubDivisionCode);
            customerAddRq.ShipAddress.PostalCode.SetValue(entity.ShipAddrPostalCode);
            customerAddRq.ShipAddress.Note.SetValue(entity.ShipAddrNote);

            //Customer
            customerAddRq.ParentRef.FullName.SetValue(entity.CustomerFullName);
            customerAddRq.ParentRef.ListID.SetValue(entity.CustomerId);

            //details
            customerAddRq.JobDesc.SetValue(entity.JobDescription);
            // Each optional date is set only when the agent has a value, so a missing date is
            // simply left out of the request.
            if (entity.StartDate != null)
                customerAddRq.JobStartDate.SetValue(entity.StartDate.Value);
            if (entity.EndDate != null)
                customerAddRq.JobEndDate.SetValue(entity.EndDate.Value);
            if (entity.ProjectedEndDate != null)
                customerAddRq.JobProjectedEndDate.SetValue(entity.ProjectedEndDate.Value);
        }

        /// <summary>
        /// existItem has to be the ICustomerRet fetched for this job, because the ListID and
        /// EditSequence come from that record and not from the agent.
        /// </summary>
        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksJobAgent entity)
        {
            var item = existItem as ICustomerRet;
            // Anything other than a customer record, including null, stops the update before a
            // request is appended.
            if (item == null)
                throw new Exception("Item not found");

            //Create Mod Request for QBFC
            ICustomerMod customerMod = msgsetRequest.AppendCustomerModRq();
            customerMod.ListID.SetValue(item.ListID.GetValue());
            // QuickBooks rejects a modify whose EditSequence no longer matches the stored record,
            // so a change made between the read and this request makes the update fail rather than
            // overwrite it.
            customerMod.EditSequence.SetValue(item.EditSequence.GetValue());            
            // Every update marks the job active, so an inactive job that is updated here becomes
            // active again.
            customerMod.IsActive.SetValue(true);
            customerMod.Name.SetValue(entity.JobName);
            customerMod.CompanyName.SetValue(entity.CompanyName);
            customerMod.Phone.SetValue(entity.Phone);
            customerMod.Email.SetValue(entity.Email);

            //Address
            customerMod.BillAddress.Addr1.SetValue(entity.BillAddrLine1);
            customerMod.BillAddress.Addr2.SetValue(entity.BillAddrLine2);
            customerMod.BillAddress.Addr3.SetValue(entity.BillAddrLine3);
            customerMod.BillAddress.Addr4.SetValue(entity.BillAddrLine4);
            customerMod.BillAddress.Addr5.SetValue(entity.BillAddrLine5);
            customerMod.BillAddress.City.SetValue(entity.BillAddrCity);
            customerMod.BillAddress.Country.SetValue(entity.BillAddrCountry);
            customerMod.BillAddress.State.SetValue(entity.BillAddrCountrySubDivisionCode);
            customerMod.BillAddress.PostalCode.SetValue(entity.BillAddrPostalCode);
            customerMod.BillAddress.Note.SetValue(entity.BillAddrNote);

            //ShipAddress
            customerMod.ShipAddress.Addr1.SetValue(entity.ShipAddrLine1);
            customerMod.ShipAddress.Addr2.SetValue(entity.ShipAddrLine2);
            customerMod.ShipAddress.Addr3.SetValue(entity.ShipAddrLine3);
            customerMod.ShipAddress.Addr4.SetValue(entity.ShipAddrLine4);
            customerMod.ShipAddress.Addr5.SetValue(entity.ShipAddrLine5);
            customerMod.ShipAddress.City.SetValue(entity.ShipAddrCity);
            customerMod.ShipAddress.Country.SetValue(entity.ShipAddrCountry);
            customerMod.ShipAddress.State.SetValue(entity.ShipAddrCountrySubDivisionCode);
            customerMod.ShipAddress.PostalCode.SetValue(entity.ShipAddrPostalCode);
            customerMod.ShipAddress.Note.SetValue(entity.ShipAddrNote);

            //parent
            customerMod.ParentRef.FullName.SetValue(entity.CustomerFullName);
            customerMod.ParentRef.ListID.SetValue(entity.CustomerId);

            //details
            customerMod.JobDesc.SetValue(entity.JobDescription);
            // A null date is left out of the modify request, so QuickBooks keeps the stored date
            // rather than clearing it.
            if (entity.StartDate != null)
                customerMod.JobStartDate.SetValue(entity.StartDate.Value);
            if (entity.EndDate != null)
                customerMod.JobEndDate.SetValue(entity.EndDate.Value);
            if (entity.ProjectedEndDate != null)
                customerMod.JobProjectedEndDate.SetValue(entity.ProjectedEndDate.Value);
        }

        /// <summary>
        /// Jobs live in the customer list, so deletion uses a generic ListDel with the customer
        /// list type and the job's ListID.
        /// </summary>
        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            IListDel objListDelRq = msgSetRequest.AppendListDelRq();
            objListDelRq.ListDelType.SetValue(ENListDelType.ldtCustomer);
            objListDelRq.ListID.SetValue(id);
        }

        /// <summary>
        /// Handles three response kinds: a query gives a list of records, an add or modify gives a
        /// single record wrapped in a list of zero or one, and any other type throws
        /// NotSupportedException.
        /// </summary>
        protected override IList<QuickBooksJobAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksJobAgent original = null)
        {
            if (responseType == ENResponseType.rtCustomerQueryRs)
            {
                //Convert response to list
                var list = new List<QuickBooksJobAgent>();
                // Unlike the header path, this conversion does not check Sublevel, so a query can
                // return top-level customers as job agents.
                var customerRetList = (ICustomerRetList)response.Detail;
                for (var i = 0; i < customerRetList.Count; i++)
                {
                    var item = customerRetList.GetAt(i);
                    if (item != null)
                    {
                        var entity = ConvertToEntity(item);
                        list.Add(entity);
                    }
                }
                return list;
            }
            else if (responseType == ENResponseType.rtCustomerModRs || responseType == ENResponseType.rtCustomerAddRs)
            {
                //Convert response to list                
                var list = new List<QuickBooksJobAgent>();
                // Add and modify responses carry one ICustomerRet in Detail rather than a list.
                var item = (ICustomerRet)response.Detail;
                if (item != null)
                {
                    var entity = ConvertToEntity(item);
                    if (entity != null)
                        list.Add(entity);
                }
                return list;
            }
            else
                throw new NotSupportedException();
        }

        /// <summary>
        /// Builds lightweight headers for a list scan, keeping only records whose Sublevel is
        /// exactly 1.
        /// </summary>
        protected override IList<QuickBooksJobtHeader> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtCustomerQueryRs)
            {
                var list = new List<QuickBooksJobtHeader>();
                var customerRetList = (ICustomerRetList)response.Detail;
                for (var i = 0; i < customerRetList.Count; i++)
                {
                    var item = customerRetList.GetAt(i);
                    if (item != null)
                    {
                        // For example, a customer at sublevel 0 is skipped, its job at sublevel 1
                        // is kept, and a sub-job at sublevel 2 is skipped.
                        if (item.Sublevel.GetValue() != 1)//search only job
                            continue;
                        Logger.LogInformation(item.FullName.GetValue());
                        // LastUpdate is converted to UTC, and IsRemoved is the inverse of
                        // IsActive, so deactivated jobs still show up as headers marked removed.
                        var entity = new QuickBooksJobtHeader
                        {
                            Id = item.ListID.GetValue(),
                            JobName = GetStringValue(item.Name),
                            ParentId = item.ParentRef.ListID.GetValue(),
                            LastUpdate = item.TimeModified.GetValue().ToUniversalTime(),
                            IsRemoved = !item.IsActive.GetValue()
                        };
                        list.Add(entity);
                    }
                }
                return list;
            }
            else
                throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the QBFC records unconverted, which gives InitRequestUpdateMsgSet the
        /// ICustomerRet it casts existItem to.
        /// </summary>
        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtCustomerQueryRs)
            {
                //Convert response to list
                var list = new List<IQBBase>();
                var customerRetList = (ICustomerRetList)response.Detail;
                for (var i = 0; i < customerRetList.Count; i++)
                {
                    var item = customerRetList.GetAt(i);
                    if (item != null)
                    {
                        list.Add(item);
                    }
                }
                return list;
            }
            else
                throw new NotSupportedException();
        }

        #region Private Functions

        /// <summary>
        /// Loads the job from QuickBooks, then loads its custom fields under the same id with the
        /// Job reference type and attaches them to the agent.
        /// </summary>
        public override async Task<QuickBooksJobAgent> Get(string id)
        {
            var entity = await base.Get(id);
            var rechargeRateDic = await _customFieldService.GetAllCustomField(id, CustomFieldRefType.Job);
            entity.CustomFieldAgent = QuickBooksCustomFieldAgentHelper.InitByDictionary(rechargeRateDic.CustomFieldDictionary);
            return entity;
        }

        /// <summary>
        /// Saves the job first so that the id QuickBooks assigned (retObj.Id) can key the custom
        /// fields, which are then stored under that id.
        /// </summary>
        public override async Task<QuickBooksJobAgent> Save(QuickBooksJobAgent entity)
        {
            var retObj = await base.Save(entity);
            var dictionary = QuickBooksCustomFieldAgentHelper.ConvertToDictionary(entity.CustomFieldAgent);
            QuickBooksCustomFieldDictionaryAgent agent =
                new QuickBooksCustomFieldDictionaryAgent()
                {
                    OwnerId = retObj.Id,
                    CustomFieldDictionary = dictionary
                };
            // Null when no field was saved (a job posted without custom fields).
            var dic = await _customFieldService.SaveAllCustomField(retObj.Id, agent);
            // The returned agent's custom fields are rebuilt from the service's result, not copied
            // from the input agent.
            retObj.CustomFieldAgent = QuickBooksCustomFieldAgentHelper.InitByDictionary(dic?.CustomFieldDictionary);
            return retObj;
        }

        /// <summary>
        /// Follows the same two steps as Save: update the QuickBooks record first, then replace the
        /// job's custom fields under the returned id and rebuild them from the service's result.
        /// </summary>
        public override async Task<QuickBooksJobAgent> Update(QuickBooksJobAgent entity)
        {
            var retObj = await base.Update(entity);
            var dictionary = QuickBooksCustomFieldAgentHelper.ConvertToDictionary(entity.CustomFieldAgent);
            QuickBooksCustomFieldDictionaryAgent agent =
                new QuickBooksCustomFieldDictionaryAgent()
                {
                    OwnerId = retObj.Id,
                    CustomFieldDictionary = dictionary
                };
            var dic = await _customFieldService.UpdateAllCustomField(retObj.Id, agent);
            retObj.CustomFieldAgent = QuickBooksCustomFieldAgentHelper.InitByDictionary(dic.CustomFieldDictionary);
            return retObj;
        }

        /// <summary>
        /// Converts one QBFC customer record into a job agent, with times in UTC to match the
        /// headers.
        /// </summary>
        private QuickBooksJobAgent ConvertToEntity(ICustomerRet customerRet)
        {
            QuickBooksJobAgent entity = new QuickBooksJobAgent();
            entity.Id = customerRet.ListID.GetValue();
            entity.ModifiedOn = customerRet.TimeModified.GetValue().ToUniversalTime();
            entity.CreatedOn = customerRet.TimeCreated.GetValue().ToUniversalTime();
            entity.JobName = GetStringValue(customerRet.Name);
            entity.CompanyName = GetStringValue(customerRet.CompanyName);
            entity.Phone = GetStringValue(customerRet.Phone);
            entity.Email = GetStringValue(customerRet.Email);
            //job specific
            entity.JobDescription = GetStringValue(customerRet.JobDesc);
            // The null-conditional reads give a null date when QuickBooks leaves the field out,
            // which matches the null checks used when building add and modify requests.
            entity.StartDate = customerRet.JobStartDate?.GetValue();
            entity.EndDate = customerRet.JobEndDate?.GetValue();
            entity.ProjectedEndDate = customerRet.JobProjectedEndDate?.GetValue();
            //addresses
            if (customerRet.BillAddress != null)
            {
                entity.BillAddrLine1 = GetStringValue(customerRet.BillAddress.Addr1);
                entity.BillAddrLine2 = GetStringValue(customerRet.BillAddress.Addr2);
                entity.BillAddrLine3 = GetStringValue(customerRet.BillAddress.Addr3);
                entity.BillAddrLine4 = GetStringValue(customerRet.BillAddress.Addr4);
                entity.BillAddrLine5 = GetStringValue(customerRet.BillAddress.Addr5);
                entity.BillAddrCity = GetStringValue(customerRet.BillAddress.City);
                entity.BillAddrCountry = GetStringValue(customerRet.BillAddress.Country);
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
            // Without a parent reference, CustomerFullName and CustomerId stay unset. The parent
            // is only present for records below the top level.
            if (customerRet.ParentRef != null)
            {
                entity.CustomerFullName = GetStringValue(customerRet.ParentRef.FullName);
                entity.CustomerId = customerRet.ParentRef.ListID.GetValue();
            }
            return entity;
        }
        #endregion
    }
}
