
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Fixed host and port values; changing them requires a rebuild.
    /// </summary>
    public class Microsoft365JalneLixInfoService : IMicrosoft365JalneLixInfoService
    {
        public string JalneLixAddress => "api.service.example:58080";
        public string NotificationUrl => "http://api.service.example:58090/BILLING_API_NEW/GraphSubscription/Notification";
    }
}
