/*
 * Incoming is 0 and Outgoing 1; Inbound and Outbound alias those values.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum ItemDirection
{
    Incoming,
    Outgoing,
    Both,
    Surface,
    Inbound = Incoming,
    Outbound = Outgoing
}
