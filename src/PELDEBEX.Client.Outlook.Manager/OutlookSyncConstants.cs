/*
 * Keeps the host name "localhost" as a shared constant.
 */
namespace PELDEBEX.Client.Outlook.Manager
{
    public static class OutlookSyncConstants
    {
        public const string Host = "localhost";
    }
}
