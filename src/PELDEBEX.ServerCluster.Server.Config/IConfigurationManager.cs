namespace PELDEBEX.ServerCluster.Server.Config
{
    /// <summary>
    /// The server's settings, as handed to the licence (License(IConfigurationManager)); no
    /// caller reads a member of it yet.
    /// </summary>
    public interface IConfigurationManager
    {
    }
}
