/*
 * Exposes a settable name-to-object dictionary that is serialized as a data member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object;

public interface IExtensible
{
    [DataMember]
    Dictionary<string, object> Extension { get; set; }
}
