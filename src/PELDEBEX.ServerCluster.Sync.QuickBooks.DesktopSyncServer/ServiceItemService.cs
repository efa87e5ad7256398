/*
 * Synchronises QuickBooks Desktop service items with QuickBooksInvoiceProductAgent records through
 * QBFC by overriding the request and response hooks of BaseItemService. Queries fetch one item by
 * ListID, or all items modified from a given time, and the responses become sync headers or raw
 * IItemServiceRet objects. Updates reuse one such raw object for its ListID and EditSequence.
 * Adding is the involved path: InitItemAdd resolves a sales tax code and an account by name
 * through the injected services, creating either one when no active match exists, before the add
 * request refers to it.
 */
using QBFC13Lib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class ServiceItemService : BaseItemService<QuickBooksInvoiceProductAgent, QuickBooksInvoiceProductSyncHeader>, IServiceItemService
    {
        /// <summary>
        /// Used only by GetAccountCodeId, to find or create the account that a new service item
        /// references.
        /// </summary>
        private readonly IAccountService _accountService;
        /// <summary>
        /// Used only by GetTaxCodeId, to find or create the sales tax code that a new service item
        /// references.
        /// </summary>
        private readonly ISalesTaxCodeService _salesTaxCodeService;

        public ServiceItemService(IAccountService accountService, ISalesTaxCodeService salesTaxCodeService)
        {
            _accountService = accountService;
            _salesTaxCodeService = salesTaxCodeService;
        }
        /// <summary>
        /// Returns the agent's Id, which GetObjectFromXmlItem fills from the item's ListID.
        /// </summary>
        protected override string FindIdByEntity(QuickBooksInvoiceProductAgent entity)
        {
            return entity.Id;
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            var query = msgSetRequest.AppendItemServiceQueryRq();
            // Restricts the query to the one service item whose ListID is id.
            query.ORListQueryWithOwnerIDAndClass.ListIDList.Add(id);
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            var query = msgSetRequest.AppendItemServiceQueryRq();
            // Without modifiedAfter every service item is returned; with it, only items modified
            // from that time on.
            if (modifiedAfter.HasValue) query.ORListQueryWithOwnerIDAndClass.ListWithClassFilter.FromModifiedDate
                .SetValue(modifiedAfter.Value, false);
        }

        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksInvoiceProductAgent entity)
        {
            var add = msgsetRequest.AppendItemServiceAddRq();
            // InitItemAdd may save a new tax code or account through the other services while this
            // request is being filled.
            InitItemAdd(add, entity);
        }

        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksInvoiceProductAgent entity)
        {
            // existItem must be an IItemServiceRet like those returned by ConvertResponseToQbBase.
            // Any other type, or null, throws before anything is appended.
            var curServiceItem = existItem as IItemServiceRet;
            if (curServiceItem == null) throw new Exception("?");
            var t = msgsetRequest.AppendItemServiceModRq();
            // QuickBooks rejects a modify whose EditSequence no longer matches the stored record,
            // so existItem has to be fresh from a query.
            t.ListID.SetValue(curServiceItem.ListID.GetValue());
            t.EditSequence.SetValue(curServiceItem.EditSequence.GetValue());
            t.Name.SetValue(entity.Name);
            // The decimal UnitPrice is sent as a double and may round, e.g. 0.1m becomes the
            // nearest double.
            t.ORSalesPurchaseMod.SalesOrPurchaseMod.ORPrice.Price.SetValue((double)entity.UnitPrice);
            t.ORSalesPurchaseMod.SalesOrPurchaseMod.Desc.SetValue(entity.Description);
        }

        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotImplementedException();
        }

        protected override IList<QuickBooksInvoiceProductAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksInvoiceProductAgent original = null)
        {
            // Add and modify responses each carry one IItemServiceRet in Detail; a null Detail
            // yields an empty list.
            if (responseType == ENResponseType.rtItemServiceAddRs || responseType == ENResponseType.rtItemServiceModRs)
            {
                IList<QuickBooksInvoiceProductAgent> list = new List<QuickBooksInvoiceProductAgent>();
                var itemRes = (IItemServiceRet)response.Detail;
                if (itemRes != null)
                {
                    var entity = GetObjectFromXmlItem(itemRes);
                    list.Add(entity);
                }
                return list;
            }
            throw new NotImplementedException();
        }

        protected override IList<QuickBooksInvoiceProductSyncHeader> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtItemServiceQueryRs)
            {
                List<QuickBooksInvoiceProductSyncHeader> list = new List<QuickBooksInvoiceProductSyncHeader>();
                var itemListRet = (IItemServiceRetList)response.Detail;
                // A query response without a list is treated as an error here rather than as an
                // empty result.
                if (itemListRet == null) throw new ArgumentNullException("?");
                for (int i = 0; i < itemListRet.Count; i++)
                {
                    var itemRet = itemListRet.GetAt(i);
                    if (itemRet != null)
                    {
                        var header = new QuickBooksInvoiceProductSyncHeader();
                        header.Id = itemRet.ListID.GetValue();
                        header.LastUpdate = itemRet.TimeModified
                            .GetValue()
                            .ToUniversalTime();
                        header.Name = itemRet.Name.GetValue();
                        // If any link of the price path is missing, price stays 0 and UnitPrice
                        // becomes 0m.
                        var price = 0d;
                        if (itemRet.ORSalesPurchase?.SalesOrPurchase?.ORPrice?.Price != null)
                        {
                            price = itemRet.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.GetValue();
                        }
                        header.UnitPrice = (decimal)price;
                        header.Type = Intuit.Ipp.Data.ItemTypeEnum.NonInventory;
                        list.Add(header);
                    }
                }

                return list;
            }
            throw new NotImplementedException();
        }

        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtItemServiceQueryRs)
            {
                // Returns the raw Ret objects, which is the type InitRequestUpdateMsgSet casts
                // existItem to, so their ListID and EditSequence can seed a modify.
                IList<IQBBase> list = new List<IQBBase>();
                var itemListRet = (IItemServiceRetList)response.Detail;

                for (int i = 0; i < itemListRet.Count; i++)
                {
                    var itemRet = itemListRet.GetAt(i);
                    if (itemRet != null)
                    {
                        list.Add(itemRet);
                    }
                }
                return list;
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the Id of the first active tax code named jalneLixTaxCodeName, loading every
        /// code on each call and blocking until the load finishes. When nothing matches, including
        /// when only inactive codes share the name, it saves a new active, non-taxable code that
        /// uses the name as its description, and returns the Id of the saved result. Example: if
        /// there is an active code named Tax with Id A, GetTaxCodeId("Tax") returns A without
        /// saving anything.
        /// </summary>
        protected virtual string GetTaxCodeId(string jalneLixTaxCodeName)
        {
            var allTaxCodes = _salesTaxCodeService.LoadAll().GetAwaiter().GetResult();
            // The string comparison is exact and case-sensitive, so a code named tax does not
            // match Tax.
            var currencyCode = allTaxCodes.FirstOrDefault(m => m.IsActive && m.SaleTaxCode == jalneLixTaxCodeName);
            if (currencyCode == null)
            {
                currencyCode = new QuickBooksSaleTaxCodeAgent();
                currencyCode.SaleTaxCode = jalneLixTaxCodeName;
                currencyCode.IsTaxable = false;
                currencyCode.IsActive = true;
                currencyCode.Desc = jalneLixTaxCodeName;
                currencyCode = _salesTaxCodeService.Save(currencyCode)
                    .GetAwaiter().GetResult();
            }
            return currencyCode.Id;
        }

        /// <summary>
        /// Works like GetTaxCodeId for accounts. It loads all accounts, returns the first active
        /// one named jalneLixAccountName, and otherwise saves a new active account with that name
        /// as its description and returns the saved Id. The name comparison is exact and
        /// case-sensitive.
        /// </summary>
        protected virtual string GetAccountCodeId(string jalneLixAccountName)
        {
            var allAccounts = _accountService.LoadAll().GetAwaiter().GetResult();
            var account = allAccounts.FirstOrDefault(m => m.IsActive && m.Name == jalneLixAccountName);
            if (account == null)
            {
                account = new QuickBooksAccountAgent();
                account.Name = jalneLixAccountName;
                account.IsActive = true;
                account.Desc = jalneLixAccountName;
                account = _accountService.Save(account)
                    .GetAwaiter().GetResult();
            }
            return account.Id;
        }

        private QuickBooksInvoiceProductAgent GetObjectFromXmlItem(IItemServiceRet itemRes)
        {
            // Only the ListID and the UTC modified and created times are copied; every other agent
            // field keeps its default.
            var entity = new QuickBooksInvoiceProductAgent();
            entity.Id = itemRes.ListID.GetValue();
            entity.ModifiedOn = itemRes.TimeModified.GetValue().ToUniversalTime();
            entity.CreatedOn = itemRes.TimeCreated.GetValue().ToUniversalTime();
            return entity;
        }

        private void InitItemAdd(IItemServiceAdd itemAdd, QuickBooksInvoiceProductAgent entity)
        {
            // New service items are always created active.
            itemAdd.IsActive.SetValue(true);
            itemAdd.Name.SetValue(entity.Name);
            itemAdd.ORSalesPurchase.SalesOrPurchase.Desc.SetValue(entity.Description);
            itemAdd.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.SetValue((double)entity.UnitPrice);
            // Every added item is tied to the tax code named Tax. Both the ListID and the FullName
            // of the reference are set, so the name given here and the one looked up must stay the
            // same.
            var taxCodeName = "Tax";
            // Each add calls LoadAll on both services, and blocks on any Save, so a missing tax
            // code or account is created before this method returns.
            var taxCodeId = GetTaxCodeId(taxCodeName);
            itemAdd.SalesTaxCodeRef.ListID.SetValue(taxCodeId);
            itemAdd.SalesTaxCodeRef.FullName.SetValue(taxCodeName);
            // Every added item also references the account with this fixed name, resolved or
            // created by GetAccountCodeId in the same way.
            var accountName = "MIGS";
            var accountId = GetAccountCodeId(accountName);
            itemAdd.ORSalesPurchase.SalesOrPurchase.AccountRef.ListID.SetValue(accountId);
            itemAdd.ORSalesPurchase.SalesOrPurchase.AccountRef.FullName.SetValue(accountName);
        }

    }
}
