/*
 * Entity message kinds from Saved = 0 to PopupReminder = 3.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum EntityMessageType
{
    Saved,
    Updated,
    Deleted,
    PopupReminder
}
