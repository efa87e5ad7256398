/*
 * Numbered kinds of origin a reminder can have, starting at one.
 */
namespace PELDEBEX.ServerCluster.Object
{
    public enum ReminderSourceType
    {
        Calendar = 1,
        Task = 2,
        Opportunity = 3
    }
}
