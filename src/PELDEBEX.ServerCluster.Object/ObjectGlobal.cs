/*
 * Two process-wide public fields that any code can read or reassign.
 */
namespace PELDEBEX.ServerCluster.Object
{
    public static class ObjectGlobal
    {
        public static int DefaultPageSize = 10000;

        public static int OpenItemWarningThreshold = 5;
    }
}
