/*
 * Loads contact sync headers for the configured user from the server's contact DB, either changed
 * since a given time or by id list. It returns them as dictionaries keyed by contact id.
 * Initialize must be called first with an OutlookSyncConfig, since both loads read the user id
 * from it. Email addresses serve as the distinguishing values, as on the Outlook side.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixContactHeaderService : IOutlookSyncJalneLixContactHeaderService
    {
        private OutlookSyncConfig m_config;

        public void Initialize(SyncConfig syncConfig)
        {
            // The `as` cast leaves m_config null for any other SyncConfig type, and the loads then
            // fail when they read the user id.
            m_config = syncConfig as OutlookSyncConfig;
        }

        public IDictionary<Guid, ServerCluster.Module.ContactSyncHeader> LoadAllHeaders(DateTime lastSyncedDateTime)
        {
            // The server returns only headers for this user that were changed after
            // lastSyncedDateTime.
            var dbContactHeaderList = ServerProvider.Server.ContactDB.LoadAllContactHeaders(m_config.UserId, lastSyncedDateTime);
            var contactHeaderDict = new Dictionary<Guid, ServerCluster.Module.ContactSyncHeader>();
            foreach (var contactHeader in dbContactHeaderList)
            {
                // Dictionary.Add throws an ArgumentException if the DB returns two headers with
                // the same id.
                contactHeaderDict.Add(contactHeader.Id, contactHeader);
            }
            return contactHeaderDict;
        }

        public IDictionary<Guid, ServerCluster.Module.ContactSyncHeader> LoadAllHeaders(IList<Guid> idList)
        {
            // The list of ids limits the result to those contacts of the configured user. Ids that
            // are not found simply do not appear in the dictionary.
            var dbContactHeaderList = ServerProvider.Server.ContactDB.LoadAllContactHeaders(m_config.UserId, idList);
            var contactHeaderDict = new Dictionary<Guid, ServerCluster.Module.ContactSyncHeader>();
            foreach (var contactHeader in dbContactHeaderList)
            {
                contactHeaderDict.Add(contactHeader.Id, contactHeader);
            }
            return contactHeaderDict;
        }

        public IList<string> GetDistinctions(ServerCluster.Module.ContactSyncHeader entityHeader)
        {
            var distinction = new List<string>();
            // A null header or address list gives an empty list. Addresses are copied as they are,
            // duplicates included.
            var mailAdderList = entityHeader?.EmailAddresses ?? new List<string>();
            foreach (var mailAdder in mailAdderList)
            {
                distinction.Add(mailAdder);
            }

            return distinction;
        }
    }
}
