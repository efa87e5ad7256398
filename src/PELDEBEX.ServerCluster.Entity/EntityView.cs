using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// An entity as lists of related entities show it: its type, id and name. Views of one type
    /// fix Type; two views are equal when they stand for the same entity.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityView : IEquatable<EntityView>
    {
        [DataMember]
        public virtual EntityType Type { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public virtual string Name { get; set; }

        public bool Equals(EntityView other)
        {
            return other != null && Id == other.Id && Type == other.Type;
        }

        public override bool Equals(object obj) => obj is EntityView other && obj.GetType() == GetType() && Equals(other);

        public override int GetHashCode() => Id.GetHashCode() * 397 ^ Type.GetHashCode();

        public override string ToString() => Name;

        public Object.Entity ToEntity() => new Object.Entity(Type, Id);
    }
}
