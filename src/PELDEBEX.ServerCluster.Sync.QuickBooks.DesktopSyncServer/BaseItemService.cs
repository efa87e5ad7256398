/*
 * Wraps one QuickBooks Desktop request/response round trip for a generic item type, with
 * subclasses supplying how each request is built and how each response is converted. A public
 * operation passes a lambda that fills a fresh message set. HandleRequestAndResponse then runs the
 * session on a pool thread, sends the set and returns the responses that have detail. The caller
 * picks the first converted result or flattens them all. Update makes two round trips: it fetches
 * the existing record through GetQbBase, then builds the update from it. The only shared state is
 * the logger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using QBFC13Lib;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public abstract class BaseItemService<TItem, TTheader> : IEntityService<TItem, TTheader>
    {
        protected readonly ILogger m_logger;
        #region abstract

        /// <summary>
        /// Supplies the id that Update uses to fetch the current record before modifying it.
        /// </summary>
        protected abstract string FindIdByEntity(TItem entity);

        protected abstract void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id);
        /// <summary>
        /// List query used by both LoadAll and LoadAllHeader; a null modifiedAfter is passed
        /// straight through to the subclass.
        /// </summary>
        protected abstract void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null);

        protected abstract void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, TItem entity);
        /// <summary>
        /// existItem is the record Update has just fetched, so the update request can be built from
        /// current data.
        /// </summary>
        protected abstract void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, TItem entity);
        protected abstract void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id);

        /// <summary>
        /// original is supplied only by Update, which passes the entity being saved; the other
        /// callers leave it at default.
        /// </summary>
        protected abstract IList<TItem> ConvertResponse(ENResponseType responseType, IResponse response, TItem original = default);
        protected abstract IList<TTheader> ConvertResponseToHeader(ENResponseType responseType, IResponse response);
        protected abstract IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response);

        #endregion

        #region base method

        /// <summary>
        /// Requests are built for the US locale at message-set version 13.0. With roeContinue,
        /// later requests in the set still run after one fails, so the response list can mix errors
        /// and successes.
        /// </summary>
        protected virtual IMsgSetRequest CreateMsgSetReqeust(IQBSessionManager sessionManager)
        {
            var msgSetRequest = sessionManager.CreateMsgSetRequest("US", 13, 0);
            msgSetRequest.Attributes.OnError = ENRqOnError.roeContinue;
            return msgSetRequest;
        }

        /// <summary>
        /// omDontCare opens the session in whatever mode the company file is already in. Only the
        /// ResponseList is returned, not the outer response.
        /// </summary>
        protected virtual IResponseList HandleRequest(IQBSessionManager sessionManager, IMsgSetRequest msgSetRequest)
        {
            sessionManager.OpenConnection("", "PELDEBEX Sync Service");
            sessionManager.BeginSession("", ENOpenMode.omDontCare);

            m_logger.LogInformation("CALL handle request");
            var response = sessionManager.DoRequests(msgSetRequest);
            sessionManager.EndSession();
            sessionManager.CloseConnection();
            m_logger.LogInformation("DONE handle request");

            return response.ResponseList;
        }

        /// <summary>
        /// This is an iterator, so the loop and its logging run only when a caller enumerates the
        /// result. Public methods do that in their Select after HandleRequestAndResponse has
        /// returned. Every non-zero status is logged. A negative status is then skipped, while a
        /// positive one is still yielded if it has Detail. A response with no Detail is dropped
        /// whatever its status.
        /// </summary>
        protected virtual IEnumerable<(ENResponseType, IResponse)> ConvertResponseToResult(IResponseList responseList)
        {
            for (var index = 0; index < responseList.Count; index++)
            {
                var response = responseList.GetAt(index);
                if (response.StatusCode != 0)
                {
                    m_logger.LogError($"Status Code {response.StatusCode}" +
                        $"- Severity {response.StatusSeverity}" +
                        Environment.NewLine +
                        $"- Message {response.StatusMessage}");

                }
                if (response.StatusCode < 0) continue;
                if (response.Detail == null) continue;

                var responseType = response.Type.GetValue();

                yield return (responseType, response);
            }
        }

        /// <summary>
        /// Returns the first element of the first non-null, non-empty list: [null, [], [a, b], [c]]
        /// gives a. With no such list it returns default, which is null for reference types.
        /// </summary>
        protected virtual TResult GetFirst<TResult>(IEnumerable<IList<TResult>> resultEnumble)
        {
            foreach (var result in resultEnumble)
            {
                if (result == null) continue;
                if (result.Count == 0) continue;
                return result[0];
            }

            return default(TResult);
        }

        /// <summary>
        /// Flattens the lists, skipping null lists and null items, so [null, [a, null], [b]] gives
        /// [a, b]. The result is never null, only possibly empty.
        /// </summary>
        protected virtual IList<TResult> GetAll<TResult>(IEnumerable<IList<TResult>> resultEnumble)
        {
            IList<TResult> results = new List<TResult>();

            foreach (var result in resultEnumble)
            {
                if (result == null) continue;
                foreach (var item in result)
                {
                    if (item == null) continue;
                    results.Add(item);
                }
            }

            return results;
        }

        protected virtual async Task<IEnumerable<(ENResponseType, IResponse)>> HandleRequestAndResponse(Action<IMsgSetRequest> createRequestAction)
        {
            // Task.Run keeps the blocking QBFC calls off the awaiting thread.
            return await Task.Run(() =>
            {
                IQBSessionManager sessionManager = null;
                try
                {
                    sessionManager = new QBSessionManager();
                    var request = CreateMsgSetReqeust(sessionManager);
                    createRequestAction(request);
                    var responseList = HandleRequest(sessionManager, request);
                    var result = ConvertResponseToResult(responseList);
                    return result;
                }
                catch (Exception e)
                {
                    m_logger.LogError(e, "fail to HandleRequestAndResponse");
                    // The exception is logged and rethrown, so the awaiting caller still sees it.
                    throw;
                }
                finally
                {
                    // This ends the session and connection whether or not HandleRequest reached
                    // its own EndSession and CloseConnection.
                    if (sessionManager != null)
                        sessionManager.EndSession();
                    if (sessionManager != null)
                        sessionManager.CloseConnection();
                }
            });
        }

        #endregion

        #region IEntityService implementtation

        public virtual async Task<TItem> Get(string id)
        {
            var responses = await HandleRequestAndResponse(request => InitRequestQueryMsgSet(request, id));
            // Conversion gets no original entity here.
            return GetFirst(responses.Select(t => ConvertResponse(t.Item1, t.Item2)));
        }

        public virtual async Task<IQBBase> GetQbBase(string id)
        {
            var responses = await HandleRequestAndResponse(request => InitRequestQueryMsgSet(request, id));
            return GetFirst(responses.Select(t => ConvertResponseToQbBase(t.Item1, t.Item2)));
        }

        public virtual async Task<TItem> Save(TItem entity)
        {
            var responses = await HandleRequestAndResponse(request => InitRequestSaveMsgSet(request, entity));
            return GetFirst(responses.Select(t => ConvertResponse(t.Item1, t.Item2)));
        }

        public virtual async Task<TItem> Update(TItem entity)
        {
            // If the lookup returns nothing, the method returns default without sending any update
            // request.
            var qbBase = await GetQbBase(FindIdByEntity(entity));
            if (qbBase == null)
                return default(TItem);

            var responses = await HandleRequestAndResponse(request => InitRequestUpdateMsgSet(request, qbBase, entity));
            // The caller's entity is passed as original so the conversion can draw on it.
            return GetFirst(responses.Select(t => ConvertResponse(t.Item1, t.Item2, entity)));
        }

        public virtual async Task Delete(string id)
        {
            // The responses are not read or converted.
            await HandleRequestAndResponse(request => InitRequestDeleteMsgSet(request, id));
        }

        public virtual async Task<IList<TTheader>> LoadAllHeader(DateTime? modifiedAfter = null)
        {
            var responses = await HandleRequestAndResponse(request => InitRequestQueryMsgSet(request, modifiedAfter));
            // Same query as LoadAll, but each response is converted to lightweight headers.
            return GetAll(responses.Select(t => ConvertResponseToHeader(t.Item1, t.Item2)));
        }

        public async Task<IList<TItem>> LoadAll(DateTime? modifiedAfter = null)
        {
            var responses = await HandleRequestAndResponse(request => InitRequestQueryMsgSet(request, modifiedAfter));
            return GetAll(responses.Select(t => ConvertResponse(t.Item1, t.Item2)));
        }

        #endregion

        #region helper method

        protected string GetStringValue(IQBStringType stringType)
        {
            // A missing field yields an empty string rather than null.
            return stringType != null ? stringType.GetValue() : string.Empty;
        }

        #endregion

        protected BaseItemService()
        {
            // The logger is created once, here, and all request paths share it.
            m_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        }
    }
}
