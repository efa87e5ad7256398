/*
 * Declares a read-write flag for whether appointments default to private.
 */
namespace PELDEBEX.Client.Outlook.Sync
{
    public interface ICalendarService
    {
        bool AppointmentsPrivateByDefault { get; set; }
    }
}
