/*
 * Describes a named type by Guid and name, with value equality over both fields. The typed Equals
 * compares Id and Name, and Equals(object) first insists on the exact same runtime type. The
 * operators settle the null and same-reference cases before calling Equals, and GetHashCode
 * combines the same two fields so equal instances hash alike. Both properties can be set publicly,
 * so changing either after an instance is placed in a hash-based collection changes its hash.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.Utils.Common;

    [Serializable, DataContract]
    public class MetaType : IEquatable<MetaType>
    {
        [DataMember]
        public Guid Id { get; set; }
        
        [DataMember]
        public string Name { get; set; }
        
        #region override default object method to support toString method
        public override string ToString()
        {
            // Returns Name as is, so an instance whose Name was never set gives null.
            return Name;
        }
        
        #endregion
       
        #region Implementation of IEquatable<MetaType>

        public bool Equals(MetaType other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // String == compares ordinally and is case-sensitive, so Id X with Name "Disk" does
            // not equal Id X with Name "disk".
            return Id == other.Id && Name == other.Name;
        }

        #region override object equality method to support equality comparison for MetaType object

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

            // Because of this exact-type check, an instance of a type derived from MetaType never
            // equals a plain MetaType.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var data = (MetaType)obj;

            return Equals(data);
        }

        #region override operator equality method to support equality comparison for MetaType object

        public static bool operator == (MetaType obj1, MetaType obj2)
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

        public static bool operator !=(MetaType obj1, MetaType obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(MetaType obj1, object obj2)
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

            // With obj2 typed object, this call goes through Equals(object), so its type check
            // applies.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(MetaType obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, MetaType obj2)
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

        public static bool operator !=(object obj1, MetaType obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
        
        public override int GetHashCode()
        {
            // Example: an Id hash g and a Name hash n give (g*397)^n, which mixes exactly the
            // fields Equals compares.
            return (Id.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(Name);
        }
        #endregion
        #endregion
    }
}
