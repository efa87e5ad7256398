/*
 * Presents QuickBooks service items and non-inventory items as a single kind of invoice product.
 * Each call is routed to whichever item service matches the item's type. Loading merges the
 * headers returned by both typed services. Get, Update and Delete first fetch the raw item through
 * the generic item service and branch on its ortype, while Save always goes to the service-item
 * service. Items of any other type make Get and Update return null and are left alone by Delete.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class InvoiceProductService : IInvoiceProductService
    {
        #region Members

        private readonly IItemService _itemService;
        private readonly IServiceItemService _serviceItemService;
        private readonly INonInventoryItemService _nonInventoryItemService;

        #endregion Members

        #region Constructor

        public InvoiceProductService(INonInventoryItemService nonInventoryItemService,
        IServiceItemService serviceItemService,
        IItemService itemService)
        {
            _nonInventoryItemService = nonInventoryItemService;
            _serviceItemService = serviceItemService;
            _itemService = itemService;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Service headers come first, then non-inventory headers. The two loads run one after the
        /// other, and the merged list is neither deduplicated nor sorted.
        /// </summary>
        public async Task<IList<QuickBooksInvoiceProductSyncHeader>> LoadAll(DateTime modifiedAfter)
        {
            IList<QuickBooksInvoiceProductSyncHeader> serviceitems = await _serviceItemService.LoadAllHeader(modifiedAfter);
            IList<QuickBooksInvoiceProductSyncHeader> nonInventoryitems = await _nonInventoryItemService.LoadAllHeader(modifiedAfter);
            var invoiceItems = new List<QuickBooksInvoiceProductSyncHeader>(serviceitems);
            invoiceItems.AddRange(nonInventoryitems);
            return invoiceItems;
        }

        /// <summary>
        /// Returns null in two cases: when the lookup yields nothing that casts to IORItemRet, or
        /// when ConvertToAgent rejects an item that is neither a service item nor a non-inventory
        /// item.
        /// </summary>
        public async Task<QuickBooksInvoiceProductAgent> Get(string id)
        {
            QBFC13Lib.IORItemRet oRItemRet = await _itemService.GetQbBase(id) as QBFC13Lib.IORItemRet;
            if (oRItemRet != null)
            {
                return ConvertToAgent(oRItemRet);
            }
            return null;
        }

        public async Task<QuickBooksInvoiceProductAgent> Save(QuickBooksInvoiceProductAgent entity)
        {
            var product = await _serviceItemService.Save(entity);
            return product;
        }

        public async Task<QuickBooksInvoiceProductAgent> Update(QuickBooksInvoiceProductAgent entity)
        {
            // The fetched item decides which typed service performs the update. Because of the
            // null-conditional, a missing item fails both type checks and falls through to return
            // null.
            QBFC13Lib.IORItemRet oRItemRet = await _itemService.GetQbBase(entity.Id) as QBFC13Lib.IORItemRet;
            if (oRItemRet?.ortype == QBFC13Lib.ENORItemRet.orirItemServiceRet)
            {
                var product = await _serviceItemService.Update(entity);
                return product;
            }
            if (oRItemRet?.ortype == QBFC13Lib.ENORItemRet.orirItemNonInventoryRet)
            {
                var product = await _nonInventoryItemService.Update(entity);
                return product;
            }
            return null;
        }

        public async Task Delete(string id)
        {
            // The delete type passed to the item service must match the item's kind. An item that
            // is missing or of another type is skipped without any error.
            QBFC13Lib.IORItemRet oRItemRet = await _itemService.GetQbBase(id) as QBFC13Lib.IORItemRet;
            if (oRItemRet?.ortype == QBFC13Lib.ENORItemRet.orirItemServiceRet)
            {
                await _itemService.Delete(id, QBFC13Lib.ENListDelType.ldtItemService);
            }
            else if (oRItemRet?.ortype == QBFC13Lib.ENORItemRet.orirItemNonInventoryRet)
            {
                await _itemService.Delete(id, QBFC13Lib.ENListDelType.ldtItemNonInventory);
            }
        }

        public string FindOrSaveEmptyItem()
        {
            // Blocks the calling thread until the asynchronous lookup finishes, because this
            // member is synchronous.
            return _itemService.FindOrSaveEmptyItem().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Both branches copy the same fields from their own typed record and convert both
        /// timestamps to UTC. Description is read only inside the price check. So an item with a
        /// description but no sales-or-purchase price ends up with UnitPrice 0 and no Description.
        /// </summary>
        private QuickBooksInvoiceProductAgent ConvertToAgent(QBFC13Lib.IORItemRet oRItemRet)
        {
            var result = new QuickBooksInvoiceProductAgent();
            if (oRItemRet.ortype == QBFC13Lib.ENORItemRet.orirItemServiceRet)
            {
                result.Id = oRItemRet.ItemServiceRet.ListID.GetValue();
                result.ModifiedOn = oRItemRet.ItemServiceRet.TimeModified.GetValue().ToUniversalTime();
                result.CreatedOn = oRItemRet.ItemServiceRet.TimeCreated.GetValue().ToUniversalTime();
                result.Name = oRItemRet.ItemServiceRet.Name.GetValue();
                decimal unitPrice = 0;
                // Each link in the optional sales-or-purchase chain may be absent. The
                // null-conditionals let any gap leave the price at its default of 0 instead of
                // throwing.
                if (oRItemRet.ItemServiceRet.ORSalesPurchase?.SalesOrPurchase?.ORPrice?.Price != null)
                {
                    unitPrice = (decimal)oRItemRet.ItemServiceRet.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.GetValue();
                    result.Description = GetStringValue(oRItemRet.ItemServiceRet.ORSalesPurchase.SalesOrPurchase.Desc);
                }
                result.UnitPrice = unitPrice;
            }
            else if (oRItemRet.ortype == QBFC13Lib.ENORItemRet.orirItemNonInventoryRet)
            {
                result.Id = oRItemRet.ItemNonInventoryRet.ListID.GetValue();
                result.ModifiedOn = oRItemRet.ItemNonInventoryRet.TimeModified.GetValue().ToUniversalTime();
                result.CreatedOn = oRItemRet.ItemNonInventoryRet.TimeCreated.GetValue().ToUniversalTime();
                result.Name = oRItemRet.ItemNonInventoryRet.Name.GetValue();
                decimal unitPrice = 0;
                if (oRItemRet.ItemNonInventoryRet.ORSalesPurchase?.SalesOrPurchase?.ORPrice?.Price != null)
                {
                    unitPrice = (decimal)oRItemRet.ItemNonInventoryRet.ORSalesPurchase.SalesOrPurchase.ORPrice.Price.GetValue();
                    result.Description = GetStringValue(oRItemRet.ItemNonInventoryRet.ORSalesPurchase.SalesOrPurchase.Desc);
                }
                result.UnitPrice = unitPrice;
            }
            else
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Turns a missing optional QuickBooks string into an empty string rather than null, so
        /// callers never see a null description.
        /// </summary>
        protected string GetStringValue(QBFC13Lib.IQBStringType stringType)
        {
            if(stringType != null)
            {
                return stringType.GetValue();
            }
            return string.Empty;
        }

        #endregion Methods
    }
}
