/*
 * Specializes the Outlook entity service for full contacts. It uses the contact's email addresses
 * as its distinguishing values, which matches the header service's use of email addresses.
 */
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncContactService : OutlookSyncEntityService<OutlookContact, OutlookContactHeader, OutlookSyncContact, OutlookSyncContactHeader>, IOutlookSyncContactService
    {
        public OutlookSyncContactService(IOutlookContactService outlookContactService, IOutlookSyncContactHeaderService outlookSyncContactHeaderService) 
            : base(outlookContactService, outlookSyncContactHeaderService)
        {
        }

        public override IList<string> GetDistinction(OutlookSyncContact entity)
        {
            // The address strings come from each EmailAddr entry. A null at any step of the chain
            // yields an empty list instead of null.
            return entity?.OutlookContact?.EmailAddresses?.Select(m => m.EmailAddr)?.ToList() ?? new List<string>();
        }
    }
}
