/*
 * Lists four sync entity kinds, Contact, Calendar, Email and Category, with implicit values 0 to
 * 3.
 */
namespace PELDEBEX.Client.Outlook.Sync
{
    public enum OutlookSyncEntityType
    {
        Contact, Calendar, Email, Category
    }
}
