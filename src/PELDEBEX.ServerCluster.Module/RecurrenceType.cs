/*
 * Five recurrence kinds, numbered 0 to 4 implicitly by declaration order.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum RecurrenceType
    {
        Normal,
        Pattern,
        Occurrence,
        ChangedOccurrence,
        DeletedOccurrence
    }
}
