/*
 * Maps QuickBooks Desktop non-inventory items to QuickBooksInvoiceProductAgent records through the
 * QBFC SDK by overriding the request-building and response-converting hooks of BaseItemService. A
 * query request is appended either for one ListID or for every item modified from a given time.
 * Query responses become lightweight sync headers or the raw IItemNonInventoryRet objects. An
 * update takes one of those raw objects as existItem and copies its ListID and EditSequence into a
 * modify request, and GetObjectFromXmlItem turns the modify response back into an agent. Times
 * read from QuickBooks are converted to UTC.
 */
using QBFC13Lib;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class NonInventoryItemService : BaseItemService<QuickBooksInvoiceProductAgent, QuickBooksInvoiceProductSyncHeader>, INonInventoryItemService
    {
        /// <summary>
        /// Returns the agent's Id, which GetObjectFromXmlItem fills from the item's QuickBooks
        /// ListID.
        /// </summary>
        protected override string FindIdByEntity(QuickBooksInvoiceProductAgent entity)
        {
            return entity.Id;
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            var query = msgSetRequest.AppendItemNonInventoryQueryRq();
            // Narrows the non-inventory query to the single item whose ListID equals id.
            query.ORListQueryWithOwnerIDAndClass.ListIDList.Add(id);
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            var query = msgSetRequest.AppendItemNonInventoryQueryRq();
            // Without modifiedAfter the query carries no filter and returns every non-inventory
            // item. With it, only items modified from that moment on are returned, and false sends
            // the full timestamp rather than just the date.
            if (modifiedAfter.HasValue) query.ORListQueryWithOwnerIDAndClass.ListWithClassFilter.FromModifiedDate
                .SetValue(modifiedAfter.Value, false);
        }

        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksInvoiceProductAgent entity)
        {
            throw new NotImplementedException();
        }

        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksInvoiceProductAgent entity)
        {
            // existItem must be the IItemNonInventoryRet read back from a query. Any other type,
            // or null, makes the as-cast yield null and the method throws before appending a
            // request.
            var curNonInventoryItem = existItem as IItemNonInventoryRet;
            if (curNonInventoryItem == null) throw new Exception("?");
            var t = msgsetRequest.AppendItemNonInventoryModRq();
            // ListID selects the record. EditSequence must be the value QuickBooks last returned
            // for it, because QuickBooks rejects a modify carrying a stale EditSequence, so the
            // item has to be re-queried after any other change to it.
            t.ListID.SetValue(curNonInventoryItem.ListID.GetValue());
            t.EditSequence.SetValue(curNonInventoryItem.EditSequence.GetValue());
            t.Name.SetValue(entity.Name);
            // UnitPrice is a decimal and the SDK price field takes a double, so the value may
            // round, e.g. 0.1m is sent as the nearest double.
            t.ORSalesPurchaseMod.SalesOrPurchaseMod.ORPrice.Price.SetValue((double)entity.UnitPrice);
            t.ORSalesPurchaseMod.SalesOrPurchaseMod.Desc.SetValue(entity.Description);
        }

        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotImplementedException();
        }

        protected override IList<QuickBooksInvoiceProductAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksInvoiceProductAgent original = null)
        {
            // Only the modify response is converted here; its Detail holds a single
            // IItemNonInventoryRet, and a null Detail yields an empty list.
            if (responseType == ENResponseType.rtItemNonInventoryModRs)
            {
                IList<QuickBooksInvoiceProductAgent> list = new List<QuickBooksInvoiceProductAgent>();
                var itemRes = (IItemNonInventoryRet)response.Detail;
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
            if (responseType == ENResponseType.rtItemNonInventoryQueryRs)
            {
                IList<QuickBooksInvoiceProductSyncHeader> list = new List<QuickBooksInvoiceProductSyncHeader>();
                var itemListRet = (IItemNonInventoryRetList)response.Detail;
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
                        // Any link of the sales-or-purchase price path may be absent; if one is,
                        // price stays 0 and the header's UnitPrice is 0m.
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
            if (responseType == ENResponseType.rtItemNonInventoryQueryRs)
            {
                // The raw Ret objects are returned so an update can read their ListID and
                // EditSequence; InitRequestUpdateMsgSet casts existItem back to
                // IItemNonInventoryRet.
                IList<IQBBase> list = new List<IQBBase>();
                var itemListRet = (IItemNonInventoryRetList)response.Detail;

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
        /// Builds an agent from one non-inventory Ret. It converts the created and modified times
        /// to UTC, and converts the price to decimal, using 0 when the price path is absent.
        /// </summary>
        private QuickBooksInvoiceProductAgent GetObjectFromXmlItem(IItemNonInventoryRet itemRes)
        {
            var entity = new QuickBooksInvoiceProductAgent();
            entity.Id = itemRes.ListID.GetValue();
            entity.CreatedOn = itemRes.TimeCreated.GetValue().ToUniversalTime();
            entity.ModifiedOn = itemRes.TimeModified.GetValue().ToUniversalTime();
            entity.Name = itemRes.Name.GetValue();
            var price = 0d;
            if (itemRes.ORSalesPurchase?.SalesOrPurchase?.ORPrice?.Price != null)
            {
                price = itemRes.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.GetValue();
                entity.Description = GetStringValue(itemRes.ORSalesPurchase.SalesOrPurchase.Desc);
            }
            entity.UnitPrice = (decimal)price;
            entity.Description = itemRes.ListID.GetValue();
            entity.ModifiedOn = itemRes.TimeModified.GetValue().ToUniversalTime();
            entity.CreatedOn = itemRes.TimeCreated.GetValue().ToUniversalTime();
            return entity;
        }
    }
}
