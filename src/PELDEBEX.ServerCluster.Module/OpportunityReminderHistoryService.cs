/*
 * Exposes opportunity reminders and their history through generic service bases. Each is built
 * from the matching DAO interface passed to its constructor, and neither class adds behaviour of
 * its own.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityReminderHistoryService : ObjectHistoryService<OpportunityReminderHistory>, IOpportunityReminderHistoryService
    {
        public OpportunityReminderHistoryService(IOpportunityReminderHistoryDao opportunityReminderHistoryDao) :
            base(opportunityReminderHistoryDao)
        {
        }
    }

    /// <summary>
    /// Current reminders use ObjectService, while their history uses ObjectHistoryService.
    /// </summary>
    public class OpportunityReminderService : ObjectService<OpportunityReminder>, IOpportunityReminderService
    {
        public OpportunityReminderService(IOpportunityReminderDao opportunityReminderDao) :
            base(opportunityReminderDao)
        {
        }
    }
}
