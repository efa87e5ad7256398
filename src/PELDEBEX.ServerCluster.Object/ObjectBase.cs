/*
 * Supplies the shared identity of stored records: a Guid Id, a Version and a Timestamp that raise
 * change notifications through SetValue, plus an IsRemoved flag and a deep clone made by a binary
 * round-trip. The generic class compares records on Id, Version and Timestamp. The non-generic
 * ObjectBase fixes the type argument to Guid and adds IsRemoved to both equality and hashing as a
 * data-contract member. Both Equals(object) overrides require the exact same runtime type, so
 * records of different concrete classes never compare equal.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.Utils.Common;

    [Serializable, DataContract]
    public abstract class ObjectBase<TId> : NotifiableObject, ICloneable, IObjectBase
    {
        private Guid m_id;
        private int m_version;
        private DateTime m_timestamp;

        /// <summary>
        /// Id is a Guid whatever TId is; the type argument only sets the return type of the typed
        /// Clone.
        /// </summary>
        [DataMember, Field("Id", IsPrimary = true, IsIdentity = true)]
        public Guid Id
        {
            get => m_id;
            set => SetValue(ref m_id, value);
        }

        [DataMember, Field("Version")]
        public int Version
        {
            get => m_version;
            set => SetValue(ref m_version, value);
        }

        /// <summary>
        /// Timestamp has no DataMember attribute, so data-contract serialization leaves it out,
        /// while binary serialization still copies its backing field.
        /// </summary>
        [Field("Timestamp")]
        public virtual DateTime Timestamp
        {
            get => m_timestamp;
            set => SetValue(ref m_timestamp, value);
        }

        /// <summary>
        /// In this class IsRemoved is an auto-property with no change notification and no
        /// DataMember; the non-generic ObjectBase overrides it as a data-contract member.
        /// </summary>
        [Field("IsRemoved")]
        public virtual bool IsRemoved { get; set; }

        /// <summary>Sets the record's own members to a new record's values; safe to repeat.</summary>
        protected virtual void InitialMembers()
        {
            // These assignments go through the setters, so each of Id, Version and Timestamp
            // raises PropertyChanged only if it held a different value, and IsRemoved raises
            // nothing.
            Id = Guid.Empty;
            Version = 0;
            Timestamp = default(DateTime);
            IsRemoved = false;
        }

        /// <summary>A deep copy, typed as the record's own type (the type argument of self-typed records).</summary>
        public TId Clone() => (TId)((ICloneable)this).Clone();

        /// <summary>A deep copy through BinaryFormatter, as CloneableObject makes it.</summary>
        object ICloneable.Clone()
        {
            using (var stream = new System.IO.MemoryStream())
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, this);
                // The stream must be rewound so that Deserialize reads what Serialize just wrote
                // instead of starting at the end of the stream.
                stream.Position = 0;
                // Every field reachable from this record is copied except NonSerialized ones, so
                // the clone has no PropertyChanged subscribers, and a non-serializable object
                // anywhere in the graph makes Serialize throw.
                return formatter.Deserialize(stream);
            }
        }
        
        #region override object equality method to support equality comparison for ObjectBase object

        public bool Equals(ObjectBase<TId> other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // IsRemoved is not compared here, so two records with equal Id, Version and Timestamp
            // match even if only one of them is marked removed.
            return Id.Equals(other.Id) && Version == other.Version && Timestamp == other.Timestamp;
        }
        
        #region override object equality method to support equality comparison for ObjectBase object

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj is null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var data = (ObjectBase<TId>)obj;

            return Equals(data);
        }
        
        public override int GetHashCode()
        {
            // Hashes exactly the three fields the typed Equals compares, passing each result into
            // the next through EquatableUtils.
            var hash = EquatableUtils.GetObjectHashCode(Id);
            hash = EquatableUtils.GetObjectHashCode(Version, hash);
            hash = EquatableUtils.GetObjectHashCode(Timestamp, hash);
            return hash;
        }

        #endregion
        #endregion
    }
    
    [Serializable, DataContract, Item]
    public class ObjectBase : ObjectBase<Guid>, IObjectBase
    {
        private bool m_isRemoved;

        [DataMember, Field("IsRemoved")]
        public override bool IsRemoved
        {
            get => m_isRemoved;
            set => m_isRemoved = value;
        }

        #region override object equality method to support equality comparison for ObjectBase object

        public bool Equals(ObjectBase other)
        {
            // The base comparison also covers the null and same-reference cases, so other is known
            // to be non-null before IsRemoved is read.
            if (!base.Equals(other))
            {
                return false;
            }

            // Example: the same Id, Version 2 and equal Timestamps on both sides, but IsRemoved
            // true on only one side, gives false.
            return IsRemoved == other.IsRemoved;
        }
        
        #region override object equality method to support equality comparison for ObjectBase object

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj is null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var data = (ObjectBase)obj;

            return Equals(data);
        }
        
        #region override operator equality method to support equality comparison for ObjectBase object

        public static bool operator == (ObjectBase obj1, ObjectBase obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            // If one is null, but not both, return false 
            if (obj1 is null || obj2 is null)
            {
                return false;
            }
            
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ObjectBase obj1, ObjectBase obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(ObjectBase obj1, object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            // If one is null, but not both, return false 
            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            // obj2 is typed object, so this call reaches Equals(object) with its exact-type check.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ObjectBase obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ObjectBase obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            
            // If one is null, but not both, return false 
            if (obj1 is null || obj2 is null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ObjectBase obj2)
        {
            return !(obj1 == obj2);
        }
        
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            // A bool hashes to 1 for true and 0 for false, so a removed record with base hash h
            // hashes to (h*397)^1 and an active one to h*397.
            hash = (hash * 397) ^ IsRemoved.GetHashCode();
            return hash;
        }

        #endregion
        #endregion
        #endregion
    }
}
