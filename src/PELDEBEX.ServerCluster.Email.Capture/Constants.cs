/*
 * Holds a compile-time folder-name constant, "pop", which is inlined into each calling assembly.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public static class Constants
    {
        public const string DefaultPopFolderName = "pop";
    }
}
