/*
 * Declares a panel command contract for SMS main list views that adds pasting a list of item ids
 * onto a target contact or company, plus an enum naming bulk SMS target kinds.
 */
namespace PELDEBEX.Client.Panel
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;

    public interface ISMSMainPanelCommandService : IBasePanelCommandService<SMSMainListView>
    {
        void PasteSMSMainToContact(WaitingViewModel waitingViewModel, IList<Guid> itemIds, Guid targetEntityId);

        void PasteSMSMainToCompany(WaitingViewModel waitingViewModel, IList<Guid> itemIds, Guid targetEntityId);
    }

    public enum BulkSMSType
    {
        Contact = 0,
        Company = 1,
        /// <summary>
        /// Member shares the value 0 with Contact, so the two compare equal and cannot be told
        /// apart.
        /// </summary>
        Member = Contact
    }
}
