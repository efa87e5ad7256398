using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    /// <summary>
    /// Copies of the headers and header infos that the engine keeps apart from the originals.
    /// </summary>
    public static class CloneExtensions
    {
        /// <summary>A deep copy through a JSON round trip, as SyncEngineEntityStateService.Clone makes it.</summary>
        public static T Clone<T>(this T value)
        {
            return JsonUtils.FromJson<T>(JsonUtils.ToJson(value, null), null);
        }
    }
}
