/*
 * Linked item kinds numbered from 0, starting with Calendar.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum LinkedItemType
{
    Calendar,
    Email,
    Note,
    Task,
    Estimate,
    Invoice,
    Opportunity,
    Appointment
}
