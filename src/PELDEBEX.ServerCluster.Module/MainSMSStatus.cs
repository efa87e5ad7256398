/*
 * Main record statuses with explicit integer codes: Sent 0, Received 1, Undelivered 2.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum MainSMSStatus
    {
        Sent = 0,
        Received = 1,
        Undelivered = 2
    }
}
