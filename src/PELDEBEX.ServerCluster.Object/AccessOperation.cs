/*
 * Data-contract enum of access operations; Insert is an alias holding Save's value 1, so the two
 * compare equal and cannot both be switch case labels.
 */
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object;

[DataContract(Name="AccessOperation")]
public enum AccessOperation
{
    [EnumMember]
    None,
    [EnumMember]
    Save,
    [EnumMember]
    Update,
    [EnumMember]
    Delete,
    [EnumMember]
    Insert = Save
}
