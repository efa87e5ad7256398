/*
 * Reads and creates QuickBooks Desktop sales tax codes through QBFC, converting them to and from
 * QuickBooksSaleTaxCodeAgent by overriding BaseItemService hooks. A query request, optionally
 * limited to codes modified from a given time, yields a list response, and GetObjectFromXmlItem
 * turns each entry into an agent. An add request built by InitItemAdd yields the single created
 * code, which goes through the same conversion. ServiceItemService finds and creates tax codes
 * through ISalesTaxCodeService, which this class implements.
 */
using QBFC13Lib;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class SalesTaxCodeService : BaseItemService<QuickBooksSaleTaxCodeAgent, object>, ISalesTaxCodeService
    {
        /// <summary>
        /// Returns the agent's Id, which GetObjectFromXmlItem fills from the code's ListID.
        /// </summary>
        protected override string FindIdByEntity(QuickBooksSaleTaxCodeAgent entity)
        {
            return entity.Id;
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotImplementedException();
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            var query = msgSetRequest.AppendSalesTaxCodeQueryRq();
            // Tax codes use the plain ListFilter rather than the class-aware filter of the item
            // queries. Without modifiedAfter every tax code is returned.
            if (modifiedAfter.HasValue) query.ORListQuery.ListFilter.FromModifiedDate.SetValue(modifiedAfter.Value, false);
        }

        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksSaleTaxCodeAgent entity)
        {
            var add = msgsetRequest.AppendSalesTaxCodeAddRq();
            InitItemAdd(add, entity);
        }

        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksSaleTaxCodeAgent entity)
        {
            throw new NotImplementedException();
        }

        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotImplementedException();
        }

        protected override IList<QuickBooksSaleTaxCodeAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksSaleTaxCodeAgent original = null)
        {
            if (responseType == ENResponseType.rtSalesTaxCodeQueryRs)
            {
                IList<QuickBooksSaleTaxCodeAgent> list = new List<QuickBooksSaleTaxCodeAgent>();
                var itemRet = (ISalesTaxCodeRetList)response.Detail;
                // A query that found nothing may carry no list; that gives an empty result rather
                // than an error.
                if (itemRet == null) return list;
                for (int i = 0; i < itemRet.Count; i++)
                {
                    var taxCode = itemRet.GetAt(i);
                    if (taxCode != null)
                    {
                        var customer = GetObjectFromXmlItem(taxCode);

                        // GetObjectFromXmlItem returns null only for a null Ret, which the check
                        // above already excludes.
                        if (customer != null) list.Add(customer);
                    }
                }

                return list;
            }
            if(responseType == ENResponseType.rtSalesTaxCodeAddRs)
            {
                IList<QuickBooksSaleTaxCodeAgent> list = new List<QuickBooksSaleTaxCodeAgent>();
                // An add response carries just the created code, so the result list holds zero or
                // one agent.
                var itemRet = (ISalesTaxCodeRet)response.Detail;
                if(itemRet != null)
                {
                    var customer = GetObjectFromXmlItem(itemRet);

                    list.Add(customer);
                }

                return list;
            }
            throw new NotImplementedException();
        }

        private QuickBooksSaleTaxCodeAgent GetObjectFromXmlItem(ISalesTaxCodeRet customerRet)
        {
            if (customerRet == null) return null;
            var entity = new QuickBooksSaleTaxCodeAgent();
            // ListID and both times are read unconditionally and converted to UTC.
            entity.Id = customerRet.ListID.GetValue();
            entity.CreatedOn = customerRet.TimeCreated.GetValue().ToUniversalTime();
            entity.ModifiedOn = customerRet.TimeModified.GetValue().ToUniversalTime();
            // Optional fields that the response omits become false, or null for Name and Desc.
            entity.IsActive = customerRet.IsActive?.GetValue() ?? false;
            entity.IsTaxable = customerRet.IsTaxable?.GetValue() ?? false;
            // The QuickBooks Name is stored as SaleTaxCode, the same field InitItemAdd sends back
            // as Name.
            entity.SaleTaxCode = customerRet.Name?.GetValue();
            entity.Desc = customerRet.Desc?.GetValue();
            return entity;
        }


        protected override IList<object> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            throw new NotImplementedException();
        }

        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            throw new NotImplementedException();
        }

        private void InitItemAdd(ISalesTaxCodeAdd itemAdd, QuickBooksSaleTaxCodeAgent entity)
        {
            // Only the name, the active flag and the taxable flag are set on the add request.
            itemAdd.Name.SetValue(entity.SaleTaxCode);
            itemAdd.IsActive.SetValue(entity.IsActive);
            itemAdd.IsTaxable.SetValue(entity.IsTaxable);
        }
    }
}
