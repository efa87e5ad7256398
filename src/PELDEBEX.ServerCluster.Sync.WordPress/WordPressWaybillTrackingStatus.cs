/*
 * Waybill tracking states written to JSON as "pickup", "dropOff" and "touch" through
 * StringEnumConverter.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum WordPressWaybillTrackingStatus
    {
        /// <summary>
        /// Pickup is 0, so it is also the default value of this enum.
        /// </summary>
        [EnumMember(Value = "pickup")]
        Pickup = 0,

        [EnumMember(Value = "dropOff")]
        DropOff = 1,

        [EnumMember(Value = "touch")]
        Touch = 2
    }
}
