/*
 * The kinds of item and the kinds of change that a MicrosoftHubMessage carries.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{

    public enum MessageType
    {
        Contact,
        Email,
        Calendar
    }

    public enum ChangeType
    {
        Add,
        Update,
        Delete
    }


}
