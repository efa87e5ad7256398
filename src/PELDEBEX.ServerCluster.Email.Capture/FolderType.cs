/*
 * Folder content kinds numbered 0 to 3; EmailIncoming at 0 is the default.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum FolderType
    {
        EmailIncoming = 0,
        EmailOutgoing = 1,
        Contact = 2,
        Calendar = 3
    }
}
