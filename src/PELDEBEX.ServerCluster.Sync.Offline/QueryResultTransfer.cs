/*
 * Fetches a query's result file through a remote file-transfer service and turns its bytes into a
 * list of sync headers; the constructor binds the client once, and each GetCustomList call
 * downloads and deserializes one file.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync.Offline;
using PELDEBEX.ServerCluster.BinaryFile.Delegate;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Library.ChannelLibrary;
using PELDEBEX.Utils.Common;
using ChannelLibrary = PELDEBEX.Library.ChannelLibrary.LargeQuery;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class QueryResultTransfer : IQueryResultTransfer
    {
        static readonly ILogger logger = AppLogger.CreateLogger((System.Reflection.MethodBase.GetCurrentMethod())?.DeclaringType);
        private readonly FileTransferClient Client;
        public QueryResultTransfer(string baseUrl)
        {
            try
            {
                // The endpoint name is appended with no separator, so baseUrl must already end
                // with one to form a path ending in "/ServerFileTransfer".
                string url = baseUrl + "ServerFileTransfer";
                var qu = (IFileTransferServer)Activator.GetObject(typeof(IFileTransferServer), url);
                this.Client = new FileTransferClient(qu, "Sync.SenderKey");
            }
            catch (Exception ex)
            {
                // Any failure is logged, then rethrown as ApplicationException with the cause kept
                // as its inner exception.
                logger.LogError(ex, "Can not connect to baseUrl = {0}", baseUrl);
                throw new ApplicationException($"Can not create file sync tranfer : {baseUrl}.", ex);
            }
        }

        public IList<ObjectSyncHeader> GetCustomList(string resultFile)
        {
            // Only the file name is set on this parameter object.
            LargeQueryParam param = new LargeQueryParam {
                ResultFile = resultFile
            };
            var buffer = this.Client.DownloadFile(param.ResultFile, true);
            // The downloaded bytes go unchanged to the LargeQuery deserializer, which yields the
            // ObjectSyncHeader items.
            return ChannelLibrary.CustomDeserializeList<ObjectSyncHeader>(buffer);
        }
    }
}
