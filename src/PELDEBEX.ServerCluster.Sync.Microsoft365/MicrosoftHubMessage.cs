/*
 * Says which item changed, what kind of item it is and how it changed, using the enums declared
 * beside it.
 */
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class MicrosoftHubMessage
    {
        public MessageType MessageType { get; set; }

        public ChangeType ChangeType { get; set; }

        public string ResourceId { get; set; }

    }
}
