/*
 * Entry status written to JSON as "active" or "trash" through StringEnumConverter; no member is 0,
 * so default(WordPressStatus) matches neither.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum WordPressStatus
    {
        [EnumMember(Value = "active")]
        Active = 1,

        [EnumMember(Value = "trash")]
        Trash = 2
    }
}
