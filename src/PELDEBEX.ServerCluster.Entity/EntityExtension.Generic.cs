/*
 * Adds a string-keyed bag of extra values to an entity, serialized as a data member alongside the
 * inherited fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [DataContract]
    public class EntityExtension<T> : EntityBase<T>, IExtensible where T : EntityExtension<T>
    {
        [DataMember]
        public Dictionary<string, object> Extension { get; set; }
    }
}
