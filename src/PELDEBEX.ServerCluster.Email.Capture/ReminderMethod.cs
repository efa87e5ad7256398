/*
 * Reminder delivery channels; Popup at 0 is the default for unset values.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum ReminderMethod
    {
        Popup = 0,
        Email = 1,
        SMS = 2
    }
}
