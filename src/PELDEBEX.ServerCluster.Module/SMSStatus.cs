/*
 * Delivery outcome values with explicit codes: Delivered 0, Failed 1.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum SMSStatus
    {
        Delivered = 0,
        Failed = 1
    }
}
