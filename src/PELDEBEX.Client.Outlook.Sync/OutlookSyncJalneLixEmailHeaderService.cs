/*
 * Reads the server-side sync headers of the configured user's emails, either those changed since a
 * given time or those with given ids, and keys them by email id. Initialize must supply an
 * OutlookSyncConfig first.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixEmailHeaderService : IOutlookSyncJalneLixEmailHeaderService
    {
        private OutlookSyncConfig m_syncConfig;

        public void Initialize(SyncConfig syncConfig)
        {
            m_syncConfig = syncConfig as OutlookSyncConfig;
        }

        public IDictionary<Guid, EmailSyncHeader> LoadAllHeaders(DateTime lastSyncedDateTime)
        {
            var headers = ServerProvider.Server.EmailDB.LoadAllEmailSyncHeaders(m_syncConfig.UserId, lastSyncedDateTime);

            var dict = new Dictionary<Guid, EmailSyncHeader>();

            foreach (var header in headers)
            {
                // Dictionary.Add throws ArgumentException if the server returns two headers with
                // the same id.
                dict.Add(header.Id, header);
            }

            return dict;
        }

        public IDictionary<Guid, EmailSyncHeader> LoadAllHeaders(IList<Guid> idList)
        {
            var headers = ServerProvider.Server.EmailDB.LoadAllEmailSyncHeaders(m_syncConfig.UserId, idList);
            var dict = new Dictionary<Guid, EmailSyncHeader>();

            foreach (var header in headers)
            {
                dict.Add(header.Id, header);
            }

            return dict;
        }

        /// <summary>
        /// The message id is the only matching key. An email with a blank message id yields an
        /// empty list and so has nothing to match on.
        /// </summary>
        public IList<string> GetDistinctions(EmailSyncHeader entityHeader)
        {
            var messageId = entityHeader.MessageId;
            if (string.IsNullOrWhiteSpace(messageId))
            {
                return new List<string>();
            }

            return new List<string>
            {
                messageId
            };
        }
    }
}
