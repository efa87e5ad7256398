namespace PELDEBEX.ServerCluster.License
{
    /// <summary>
    /// A user's own licence (Microsoft365AccountSyncServiceFactory reads its client features before
    /// it syncs an account of that user).
    /// </summary>
    public interface IUserLicenseService
    {
        ILicense LoadByUserId(System.Guid userId);
    }
}
