/*
 * Reads and deletes failed received-message records through the JalneLixSMS REST API, both under
 * the "/failedReceivedMessages/multiple" path. LoadAll gathers every page into one list, and
 * DeleteAll removes a batch of records by id in one request.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    public class JalneLixSMSFailedReceivedMessageService : IJalneLixSMSFailedReceivedMessageService
    {
        private readonly IJalneLixSMSRestApiService _jalneLixSMSRestApiService;

        public JalneLixSMSFailedReceivedMessageService(IJalneLixSMSRestApiService jalneLixSMSRestApiService)
        {
            _jalneLixSMSRestApiService = jalneLixSMSRestApiService;
        }

		/// <summary>
		/// Requests pages of 500 starting at page 1 and stops at the first page holding fewer than
		/// 500 records. For 1200 records that means pages of 500, 500 and 200, so three requests.
		/// </summary>
		public async Task<IList<FailedHandledReceivedMessage>> LoadAll()
		{
			int pageSize = 500;
			int pageNumber = 1;
			IList<FailedHandledReceivedMessage> results = new List<FailedHandledReceivedMessage>();
			while (true)
			{
				ListResponse<FailedHandledReceivedMessage> response = await _jalneLixSMSRestApiService.Get<ListResponse<FailedHandledReceivedMessage>>(string.Format(@"/failedReceivedMessages/{0}?pageSize={1}&pageNumber={2}", "multiple", pageSize, pageNumber));
				foreach (FailedHandledReceivedMessage entity in response.Data)
				{
					results.Add(entity);
				}

				if (response.Data.Count >= pageSize)
				{
					pageNumber++;
					continue;
				}
				break;
			}

			return results;
		}

		public async System.Threading.Tasks.Task DeleteAll(IList<long> failedPublishedReceivedMessageIds)
        {
            QueryBuilder queryString = new QueryBuilder();
            // The whole id list goes into one query parameter as JSON, URL-encoded by
            // ToQueryString, so large batches make long URLs.
            queryString.Add("failedPublishedReceivedMessageIds", failedPublishedReceivedMessageIds.ToJson());
            await _jalneLixSMSRestApiService.Delete(string.Format(@"/failedReceivedMessages/{0}{1}", "multiple", queryString.ToQueryString()));
        }
    }
}
