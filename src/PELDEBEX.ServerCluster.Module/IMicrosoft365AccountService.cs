/*
 * Declares finding a Microsoft 365 account by its email address.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public interface IMicrosoft365AccountService
    {
        Microsoft365Account FindByEmailAddress(string emailAddress);
    }
}
