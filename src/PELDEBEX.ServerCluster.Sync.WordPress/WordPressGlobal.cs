/*
 * Holds one shared WordPressConfig, null until some code assigns it.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public static class WordPressGlobal
    {
        public static WordPressConfig WordPressConfig { get; set; }
    }
}
