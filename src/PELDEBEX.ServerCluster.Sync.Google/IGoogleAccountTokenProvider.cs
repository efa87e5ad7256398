namespace PELDEBEX.ServerCluster.Sync.Google
{
    /// <summary>
    /// The credential of one Google account, made by <see cref="IGoogleAccountTokenProviderFactory"/>.
    /// </summary>
    public interface IGoogleAccountTokenProvider : IGoogleTokenProvider
    {
    }
}
