/*
 * Adds no members; its distinct type lets the exact-type check in equality keep headers apart from
 * other records.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Runtime.Serialization;

    [Serializable, DataContract]
    public class ObjectHeader : ObjectBase
    {
    }
}
