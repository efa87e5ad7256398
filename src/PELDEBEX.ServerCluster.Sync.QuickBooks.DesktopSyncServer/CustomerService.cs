/*
 * Translates customer requests and responses between the generic BaseItemService pipeline and the
 * QuickBooks Desktop QBFC 13 SDK. Only two request kinds are built: a customer query, optionally
 * filtered by modification date, and a customer add. The id-based query, update, delete and QbBase
 * conversion overrides throw NotSupportedException. Add and mod responses become
 * QuickBooksCommonCustomerAgent objects and query responses become QuickBooksCustomerHeader
 * objects, both filled by the same field mapping with UTC timestamps and IsRemoved set to false.
 */
using Microsoft.Extensions.Logging;
using QBFC13Lib;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Класс, представляющий собой сервис обработки запросов заказчиков.
    /// </summary>
    public class CustomerService : BaseItemService<QuickBooksCommonCustomerAgent, QuickBooksCustomerHeader>,
        ICustomerService
    {
        /// <summary>
        /// One logger shared by every instance, created once in the static constructor.
        /// </summary>
        private static readonly ILogger _logger;

        static CustomerService()
        {
            // GetCurrentMethod here is the static constructor, so DeclaringType resolves to
            // CustomerService and names the logger category.
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override string FindIdByEntity(QuickBooksCommonCustomerAgent entity)
        {
            // The QuickBooks ListID stored on the entity serves as its identifier.
            return entity.Id;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            // Customers cannot be queried by a single id; any call ends in NotSupportedException.
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            var queryRq = msgSetRequest.AppendCustomerQueryRq();
            // With no date the query has no filter and returns every customer; with a date only
            // customers modified from that moment on are returned.
            if (modifiedAfter != null)
                queryRq.ORCustomerListQuery.CustomerListFilter.FromModifiedDate.SetValue(modifiedAfter.Value, false);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksCommonCustomerAgent entity)
        {
            var customerAddRq = msgsetRequest.AppendCustomerAddRq();
            // The add request is appended to the message set first and then filled from the
            // entity.
            InitCustomerSave(customerAddRq, entity);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksCommonCustomerAgent entity)
        {
             ///<remarks>
             ///This method will never be called
             ///(Customer should never be updated)
             ///</remarks>
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            // Customers cannot be deleted through this service.
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override IList<QuickBooksCommonCustomerAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksCommonCustomerAgent original = null)
        {
            // Add and mod responses both carry one ICustomerRet in Detail; any other response type
            // throws NotSupportedException.
            if (responseType == ENResponseType.rtCustomerModRs || responseType == ENResponseType.rtCustomerAddRs)
            {
                IList<QuickBooksCommonCustomerAgent> result = new List<QuickBooksCommonCustomerAgent>();
                var responseDetails = (ICustomerRet)response.Detail;
                // A response without detail yields an empty list instead of an error.
                if (responseDetails != null)
                {
                    var customer = ConvertCommonCustomerToEntity(responseDetails);
                    if (customer != null)
                        result.Add(customer);
                }

                return result;
            }

            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override IList<QuickBooksCustomerHeader> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtCustomerQueryRs)
            {
                IList<QuickBooksCustomerHeader> result = new List<QuickBooksCustomerHeader>();
                // A query response carries a list; each non-null item becomes one header, so a
                // list of three with one null entry gives two headers.
                var responseList = (ICustomerRetList)response.Detail;
                for (var j = 0; j < responseList.Count; j++)
                {
                    var customer = responseList.GetAt(j);
                    if (customer != null)
                    {
                        // Writes each customer's full name to the debug log as it is converted.
                        _logger.LogDebug(customer.FullName.GetValue());
                        var header = ConvertCommonCustomerToHeader(customer);
                        result.Add(header);
                    }
                }

                return result;
            }
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private QuickBooksCommonCustomerAgent ConvertCommonCustomerToEntity(ICustomerRet customer)
        {
            var result = new QuickBooksCommonCustomerAgent();

            result.Id = customer.ListID.GetValue();
            // ToUniversalTime keeps stored modification times in UTC.
            result.ModifiedOn = customer.TimeModified.GetValue().ToUniversalTime();
            result.IsRemoved = false;
            result.FullName =  GetStringValue(customer.FullName);
            result.Level = customer.Sublevel.GetValue();
            // Top-level customers have no ParentRef, so ParentId stays null for them.
            if (customer.ParentRef != null)
            {
                result.ParentId = customer.ParentRef.ListID.GetValue();
                
            }
            else
            {
                result.ParentId = null;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private QuickBooksCustomerHeader ConvertCommonCustomerToHeader(ICustomerRet customer)
        {
            var result = new QuickBooksCustomerHeader();

            result.Id = customer.ListID.GetValue();
            // Same mapping as ConvertCommonCustomerToEntity, except the modification time goes to
            // LastUpdate.
            result.LastUpdate = customer.TimeModified.GetValue().ToUniversalTime();
            result.IsRemoved = false;
            result.FullName =  GetStringValue(customer.FullName);
            result.Level = customer.Sublevel.GetValue();
            if (customer.ParentRef != null)
            {
                result.ParentId = customer.ParentRef.ListID.GetValue();
                
            }
            else
            {
                result.ParentId = null;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void InitCustomerSave(ICustomerAdd addEntity, QuickBooksCommonCustomerAgent entity)
        {
            // A newly added customer is always created active.
            addEntity.IsActive.SetValue(true);
            // The entity's FullName is sent as the customer's Name.
            addEntity.Name.SetValue(entity.FullName);
            // The parent is linked by its ListID taken from ParentId.
            addEntity.ParentRef.ListID.SetValue(entity.ParentId);
        }
    }
}
