/*
 * Data access for opportunity reminders, using the object DAO base as is.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityReminderDao: ObjectDao<OpportunityReminder>, IOpportunityReminderDao
    {
    }
}
