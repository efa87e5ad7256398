/*
 * Holds one search pair, serialized to JSON under the names key and value.
 */
using Newtonsoft.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class Search
    {
        [JsonProperty("key")]
        public string FieldId { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; } 
    }
}
