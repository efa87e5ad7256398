/*
 * Declares finding a Google account by its email address.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public interface IGoogleAccountService
    {
        GoogleAccount FindByEmailAddress(string emailAddress);
    }
}
