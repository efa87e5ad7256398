using QBFC13Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Wrapper for QuickBooks entity <c>Item</c>.
    /// </summary>
    /// <seealso cref="BaseItemService{TAgent, THeader}" />
    /// <seealso cref="IItemService" />
    public class ItemService : BaseItemService<QuickBooksInvoiceProductAgent, QuickBooksInvoiceProductSyncHeader>, IItemService
    {
        private readonly IServiceItemService serviceItemService;

        /// <summary>
        /// Set by Delete(string, ENListDelType) just before the delete request is built.
        /// </summary>
        private ENListDelType listDelType;

        /// <summary>
        /// When true, InitRequestQueryMsgSet queries by the name "EmptyItem" and ignores the id; it
        /// is only set inside FindEmptyItemId.
        /// </summary>
        private bool queryEmptyItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemService" /> class.
        /// </summary>
        /// <param name="serviceItemService">The service item service.</param>
        public ItemService(IServiceItemService serviceItemService) : base()
        {
            this.serviceItemService = serviceItemService;
        }

        /// <summary>
        /// Finds the identifier by entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        protected override string FindIdByEntity(QuickBooksInvoiceProductAgent entity) => throw new NotImplementedException();

        /// <summary>
        /// Initializes a request query msg set
        /// </summary>
        /// <param name="msgSetRequest">The message set request.</param>
        /// <param name="id">The identifier.</param>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            IItemQuery itemQuery = msgSetRequest.AppendItemQueryRq();
            // The query uses exactly one filter, the full name or the list id, never both.
            if (this.queryEmptyItem)
                itemQuery.ORListQuery.FullNameList.Add("EmptyItem");
            else
                itemQuery.ORListQuery.ListIDList.Add(id);
        }

        /// <summary>
        /// Initializes a request query msg set
        /// </summary>
        /// <param name="msgSetRequest">The message set request.</param>
        /// <param name="modifiedAfter">The modified after.</param>
        /// <exception cref="NotImplementedException"></exception>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null) => throw new NotImplementedException();

        /// <summary>
        /// Initializes a request save msg set
        /// </summary>
        /// <param name="msgsetRequest">The message set request.</param>
        /// <param name="entity">The entity.</param>
        /// <exception cref="NotImplementedException"></exception>
        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksInvoiceProductAgent entity) => throw new NotImplementedException();

        /// <summary>
        /// Initializes a request update msg set
        /// </summary>
        /// <param name="msgsetRequest">The message set request.</param>
        /// <param name="existItem">The exist item.</param>
        /// <param name="entity">The item.</param>
        /// <exception cref="NotImplementedException"></exception>
        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksInvoiceProductAgent entity) => throw new NotImplementedException();

        /// <summary>
        /// Initializes a request delete msg set
        /// </summary>
        /// <param name="msgSetRequest">The message set request.</param>
        /// <param name="id">The identifier.</param>
        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            IListDel listDel = msgSetRequest.AppendListDelRq();
            // The deletion type must match the kind of list entry being deleted, otherwise the
            // request names the wrong list.
            listDel.ListDelType.SetValue(this.listDelType);
            listDel.ListID.SetValue(id);
        }

        /// <summary>
        /// Converts the response.
        /// </summary>
        /// <param name="responseType">Type of the response.</param>
        /// <param name="response">The response.</param>
        /// <param name="original">The original.</param>
        /// <returns>
        /// Converted Items
        /// </returns>
        /// <exception cref="System.NotImplementedException"></exception>
        protected override IList<QuickBooksInvoiceProductAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksInvoiceProductAgent original = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Converts the response to header.
        /// </summary>
        /// <param name="responseType">Type of the response.</param>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        /// <exception cref="NotImplementedException"></exception>
        protected override IList<QuickBooksInvoiceProductSyncHeader> ConvertResponseToHeader(ENResponseType responseType, IResponse response) => throw new NotImplementedException();

        /// <summary>
        /// Converts the response to qb base.
        /// </summary>
        /// <param name="responseType">Type of the response.</param>
        /// <param name="response">The response.</param>
        /// <returns>
        /// QuickBooks base
        /// </returns>
        /// <exception cref="NotImplementedException"></exception>
        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            if (responseType == ENResponseType.rtItemQueryRs)
            {
                IList<IQBBase> qbBases = new List<IQBBase>();
                // An item query response carries a list of OR item wrappers, one for each matched
                // item of any item type.
                IORItemRetList orItemRetList = (IORItemRetList)response.Detail;
                for (int i = 0; i < orItemRetList.Count; i++)
                {
                    IORItemRet orItemRet = orItemRetList.GetAt(i);
                    // Null entries are skipped, so the list can be shorter than Count, and it is
                    // empty when nothing matched.
                    if (orItemRet != null)
                    {
                        qbBases.Add(orItemRet);
                    }
                }

                return qbBases;
            }

            // Only item query responses are handled here; any other response type throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletes the specified identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="delType">Type of the deletion.</param>
        public async Task Delete(string id, ENListDelType delType)
        {
            // The deletion type is held in a field because the base Delete(id) takes no type;
            // InitRequestDeleteMsgSet reads it when it builds the request. Calls that overlap on
            // the same instance can overwrite each other's type. A refused delete (an item in use)
            // gives no reply to convert and is raised, as a missing item is elsewhere.
            this.listDelType = delType;
            if (!(await HandleRequestAndResponse(request => InitRequestDeleteMsgSet(request, id))).Any())
                throw new Exception("Item not deleted");
        }

        /// <summary>
        /// Gets the identifier of the empty item by name.
        /// </summary>
        /// <returns>QuickBooks identifier</returns>
        private async Task<string> FindEmptyItemId()
        {
            try
            {
                // The flag makes the next query look up the item by full name "EmptyItem" instead
                // of by id; it is cleared in the finally block so later id lookups are not
                // affected, even when the query throws.
                this.queryEmptyItem = true;
                var qbBase = await this.GetQbBase(null);
                IORItemRet orItemRet = qbBase as IORItemRet;
                // Only the service-item branch of the returned item is read, so an item named
                // "EmptyItem" of another item type gives null, and the caller then creates a new
                // one.
                return orItemRet?.ItemServiceRet?.ListID.GetValue();
            }
            finally
            {
                this.queryEmptyItem = false;
            }
        }

        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <returns>QuickBooks identifier</returns>
        private async Task<string> SaveEmptyItem()
        {
            QuickBooksInvoiceProductAgent qbInvoiceItem = new QuickBooksInvoiceProductAgent();
            qbInvoiceItem.Name = "EmptyItem";
            qbInvoiceItem.Description = "EmptyItem";
            // The placeholder has a zero unit price, so using its id on a line adds no amount.
            qbInvoiceItem.UnitPrice = decimal.Zero;
            // Creation goes through the separate service item service, because this class does not
            // implement saving.
            var qbProduct = await this.serviceItemService.Save(qbInvoiceItem);
            return qbProduct?.Id;
        }

        /// <summary>
        /// Finds the or save (insert) empty item.
        /// </summary>
        /// <returns>QuickBooks identifier</returns>
        public async Task<string> FindOrSaveEmptyItem()
        {
            // The lookup comes first so that repeated calls reuse one placeholder and do not add
            // another item each time.
            string qbProductId = await this.FindEmptyItemId();
            // Null, empty or whitespace all count as not found, and the item is then created.
            if (string.IsNullOrWhiteSpace(qbProductId))
                qbProductId = await this.SaveEmptyItem();

            return qbProductId;
        }
    }
}
