namespace PELDEBEX.ServerCluster.Library.ChannelLibrary
{
    /// <summary>
    /// Stands in for the remoting channel library's hand-off of oversized results (not in the first
    /// commit). This server runs no remoting channel, so a result always goes back whole.
    /// </summary>
    public static class LargeQuery
    {
        public static void HandleObject(object result)
        {
        }
    }
}
