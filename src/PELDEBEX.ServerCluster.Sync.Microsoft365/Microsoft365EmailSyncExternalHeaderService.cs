/*
 * Builds the set of mail headers currently on the Microsoft 365 side, keyed by message id, across
 * every folder configured for sync. For each folder it either follows the stored delta link to
 * fetch only changes or loads all headers sent after the SyncAfter date. It then records the new
 * delta link for each folder in updatingSyncHeaderInfo for the next run. The original header info
 * supplies the previous SyncAfter and delta links, and its link dictionary is cleared when a delta
 * request fails.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSyncExternalHeaderService : DefaultSyncExternalHeaderService<string, Microsoft365EmailHeader, Microsoft365EmailSyncHeaderInfo>,
        IMicrosoft365EmailSyncExternalHeaderService
    {
        private IMicrosoft365EmailApiService _microsoft365EmailApiService;

        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public Microsoft365EmailSyncExternalHeaderService(IMicrosoft365EmailApiService microsoft365EmailApiService, IDateTime dateTime) : base(dateTime)
        {
            _microsoft365EmailApiService = microsoft365EmailApiService;
        }

        public override async Task<IDictionary<string, Microsoft365EmailHeader>> LoadAllExternalHeaders(AccountBase account,
            Microsoft365EmailSyncHeaderInfo originalSyncHeaderInfo, Microsoft365EmailSyncHeaderInfo updatingSyncHeaderInfo)
        {
            var microsoft365Account = (Microsoft365Account) account;
            var syncAfter = microsoft365Account.Config.EmailSyncConfig.SyncAfter;
            // Changing the configured SyncAfter, for example to an earlier cutoff date, makes
            // every folder do a full load and ignore its stored delta link.
            var forceFullSync = syncAfter != originalSyncHeaderInfo.SyncAfter;
            var syncFolders = microsoft365Account.Config.EmailSyncFolders;

            var originalDeltaLinkByFolderIdDictionary = originalSyncHeaderInfo.DeltaLinkByFolderIdDictionary;
            var externalHeaderByIdDictionary = new Dictionary<string, Microsoft365EmailHeader>();
            var updatingDeltaByFolderIdDictionary = new Dictionary<string, string>();

            foreach (var folder in syncFolders)
            {
                var folderId = folder.Id;

                if (forceFullSync == false && originalDeltaLinkByFolderIdDictionary.TryGetValue(folderId, out var deltaLink))
                {
                    Microsoft365SyncApiResult<Microsoft.Graph.Models.Message> apiResult;
                    try
                    {
                        apiResult =
                            await _microsoft365EmailApiService.LoadAllChangedHeaders(microsoft365Account.Token.Id, deltaLink);
                    }
                    catch (Exception exception)
                    {
                        // Any exception from the delta call lands here, not only an expired link,
                        // and if the full reload also throws, the error propagates out of this
                        // method.
                        _logger.LogError(exception, "[{0}] [{1}] Delta link is expired. So clean and reload all headers",
                            microsoft365Account.Token.Id, folderId);

                        apiResult = await _microsoft365EmailApiService.LoadAllHeaders(microsoft365Account.Token.Id, folderId, syncAfter);
                        // This is the same dictionary read above, so every later folder in this
                        // loop also misses its delta link and takes the full-load branch.
                        originalSyncHeaderInfo.DeltaLinkByFolderIdDictionary.Clear();
                    }

                    updatingDeltaByFolderIdDictionary[folderId] = apiResult.DeltaLink;
                    foreach (var emailData in apiResult.Data)
                    {
                        var externalHeader = emailData.ToEmailHeader();
                        // Because this uses indexing rather than Add, a message id seen in two
                        // folders keeps the header from the folder processed last.
                        externalHeaderByIdDictionary[externalHeader.Id] = externalHeader;
                    }
                }
                else
                {
                    var apiResult = await _microsoft365EmailApiService.LoadAllHeaders(microsoft365Account.Token.Id, folderId, syncAfter);
                    updatingDeltaByFolderIdDictionary[folderId] = apiResult.DeltaLink;
                    foreach (var emailData in apiResult.Data)
                    {
                        var externalHeader = emailData.ToEmailHeader();
                        externalHeaderByIdDictionary[externalHeader.Id] = externalHeader;
                    }
                }
            }

            // The dictionary is rebuilt from scratch, so delta links for folders no longer
            // configured are dropped.
            updatingSyncHeaderInfo.DeltaLinkByFolderIdDictionary = updatingDeltaByFolderIdDictionary;
            updatingSyncHeaderInfo.SyncAfter = syncAfter;

            return externalHeaderByIdDictionary;
        }
    }
}
