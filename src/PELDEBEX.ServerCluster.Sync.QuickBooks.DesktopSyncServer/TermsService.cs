/*
 * Reads QuickBooks payment terms by ListID through the request and response hooks of
 * BaseItemService. Only the query by id and the conversion of its reply into raw SDK objects are
 * implemented. Every other hook throws NotSupportedException, so any base-class path that saves,
 * updates, deletes, lists by date or converts to an agent fails for terms.
 */
using System;
using System.Collections.Generic;
using QBFC13Lib;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Reads payment terms by ListID; invoices and estimates take their due days from them.
    /// </summary>
    public class TermsService : BaseItemService<QuickBooksTerms, object>, ITermsService
    {
        /// <summary>
        /// Terms cannot be matched to an existing record from an entity.
        /// </summary>
        protected override string FindIdByEntity(QuickBooksTerms entity) => throw new NotSupportedException();

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            // The query is filtered to the single given ListID, so the reply holds at most that
            // term.
            msgSetRequest.AppendTermsQueryRq().ORListQuery.ListIDList.Add(id);
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null) => throw new NotSupportedException();

        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksTerms entity) => throw new NotSupportedException();

        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksTerms entity) => throw new NotSupportedException();

        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id) => throw new NotSupportedException();

        protected override IList<QuickBooksTerms> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksTerms original = null) => throw new NotSupportedException();

        protected override IList<object> ConvertResponseToHeader(ENResponseType responseType, IResponse response) => throw new NotSupportedException();

        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            // Any reply that is not a terms query throws here, before the cast below could misread
            // it.
            if (responseType != ENResponseType.rtTermsQueryRs) throw new NotSupportedException();
            var result = new List<IQBBase>();
            var retList = (IORTermsRetList)response.Detail;
            for (var i = 0; i < retList.Count; i++)
            {
                var terms = retList.GetAt(i);
                // Null entries are skipped, so the result can be shorter than retList.Count, and
                // an empty reply gives an empty list.
                if (terms != null) result.Add(terms);
            }
            return result;
        }
    }
}
