namespace PELDEBEX.ServerCluster.Module
{
    public enum SyncMode
    {
        None,
        /// <summary>
        /// Sync directions are named from the JalneLix side.
        /// </summary>
        ExternalToJalneLix,
        JalneLixToExternal,
        TwoWay,
        Customized
    }
}
