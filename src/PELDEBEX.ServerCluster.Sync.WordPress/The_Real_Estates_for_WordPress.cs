/*
 * Declares two enums that Newtonsoft.Json writes and reads as the lowercase strings given in their
 * EnumMember attributes, instead of as numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress;
[JsonConverter(typeof(StringEnumConverter))]
public enum Operator
{
	[EnumMember(Value = "is")]Is,
	[EnumMember(Value = "isnot")]IsNot,
	[EnumMember(Value = "contains")]Contains,
}
[JsonConverter(typeof(StringEnumConverter))]
public enum Mode
{
	[EnumMember(Value = "all")]All,
	[EnumMember(Value = "any")]Any
}
