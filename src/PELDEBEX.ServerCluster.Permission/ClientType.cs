/*
 * Kinds of client application that connect, numbered from zero upward.
 */
namespace PELDEBEX.ServerCluster.Permission
{
    public enum ClientType
    {
        WindowsClient = 0,
        WebClient = 1,
        TouchClient = 2,
    }
}
