/*
 * Field types for WordPress custom fields. Newtonsoft's StringEnumConverter writes and reads each
 * member as its EnumMember string, and every value is a distinct power of two under Flags, so
 * types can be combined and tested bitwise.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Combining Date (4) and Time (16) gives 20, which the converter writes as "date, time";
    /// changing a Value string changes the JSON, while renaming a member does not.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    [Flags]
    public enum WordPressCustomFieldType
    {
        /// <summary>
        /// String
        /// </summary>
        [EnumMember(Value = "text")]
        Text = 1,

        /// <summary>
        /// Int
        /// </summary>
        [EnumMember(Value = "number")]
        Number = 2,

        /// <summary>
        /// MM/dd/yy
        /// </summary>
        [EnumMember(Value = "date")]
        Date = 4,

        /// <summary>
        /// Select
        /// </summary>
        [EnumMember(Value = "select")]
        Select = 8,

        /// <summary>
        /// h:mm am/pm
        /// </summary>
        [EnumMember(Value = "time")]
        Time = 16,

        /// <summary>
        /// MM/dd/yy h:mm am/pm
        /// </summary>
        [EnumMember(Value = "datetime")]
        DateTime = 32,

        /// <summary>
        /// Decimal
        /// </summary>
        [EnumMember(Value = "decimal")]
        Decimal = 64,

        /// <summary>
        /// Boolean
        /// </summary>
        [EnumMember(Value = "boolean")]
        Boolean = 128,

        /// <summary>
        /// Guid
        /// </summary>
        [EnumMember(Value = "guid")]
        Guid = 256,

        [EnumMember(Value = "file")]
        File = 512,

        [EnumMember(Value = "textbox")]
        Textbox = 1024,

        /// <summary>
        /// Underscored member names do not reach JSON; only the EnumMember strings do.
        /// </summary>
        [EnumMember(Value = "multiselect")]
        Multi_Select = 2048,

        [EnumMember(Value = "numberdecimal")]
        Number_Decimal = 4096,

        /// <summary>
        /// The JSON string "checkbox" reads into and writes from this member.
        /// </summary>
        [EnumMember(Value = "checkbox")]
        Hidden = 8192,

        [EnumMember(Value = "currency")]
        Currency = 16384,

        /// <summary>
        /// The three date-order variants take consecutive bits: 32768, 65536 and 131072.
        /// </summary>
        [EnumMember(Value = "datetime_mdy")]
        DateTimeMonthDayYear = 32768,

        [EnumMember(Value = "datetime_dmy")]
        DateTimeDayMonthYear = 65536,

        [EnumMember(Value = "datetime_ymd")]
        DateTimeYearMonthDay = 131072,

        /// <summary>
        /// Highest flag is 2^18 = 262144; a new member would take 524288 to stay a distinct bit.
        /// </summary>
        [EnumMember(Value = "textlist")]
        TextList = 262144
    }
}
