/*
 * Specializes the Outlook entity header service for contacts. It uses a contact's email addresses
 * as its distinguishing values, which the generic sync logic uses to match contacts.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncContactHeaderService : OutlookSyncEntityHeaderService<OutlookContact, OutlookContactHeader, OutlookSyncContactHeader>, IOutlookSyncContactHeaderService
    {
        public OutlookSyncContactHeaderService(IOutlookContactService outlookContactService, IOutlookFolderService outlookFolderService) 
            : base(outlookContactService, outlookFolderService)
        {
        }

        /// <summary>
        /// A null header or a null address list yields an empty list. The addresses are copied in
        /// order, and duplicates are kept.
        /// </summary>
        public override IList<string> GetDistinctions(OutlookSyncContactHeader entityHeader)
        {
            var distinction = new List<string>();
            var mailAdderList = entityHeader?.OutlookContactHeader?.EmailAddresses ?? new List<string>();
            foreach (var mailAdder in mailAdderList)
            {
                distinction.Add(mailAdder);
            }

            return distinction;
        }
    }
}
