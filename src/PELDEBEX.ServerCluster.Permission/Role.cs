/*
 * Holds a named role with a list of RolePrivilege entries and gives it value equality on top of
 * ObjectBase. Equals(object) accepts only objects of exactly the same runtime type and then defers
 * to Equals(Role), which runs the base comparison before checking Name, Privileges and IsRemoved.
 * The operators settle identity and nulls themselves and otherwise call Equals. GetHashCode folds
 * the same fields, so a Role whose Name or Privileges change while it sits in a hash-based
 * collection can no longer be found there.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Information of ROLE
    /// </summary>
    [Serializable]
    [DataContract]
    public class Role : ObjectBase, IEquatable<Role>
    {
        private string m_name;
        private IList<RolePrivilege> m_privileges;

        public Role()
        {
            // Every constructed Role starts with an empty, non-null list. The data-contract
            // serializer does not run constructors, so a deserialized Role gets its list only from
            // the Privileges data member.
            Privileges = new List<RolePrivilege>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the Privileges list exists before Name is
        /// set.
        /// </summary>
        public Role(string name) : this()
        {
            Name = name;
        }

        #region IEquatable<Role> Members
        [DataMember]
        public string Name
        {
            get { return m_name; }
            set{ m_name = value;}
        }

        [DataMember]
        public IList<RolePrivilege> Privileges
        {
            get { return m_privileges; }
            set { m_privileges = value;}
        }

        public bool Equals(Role other)
        {
            // Any mismatch in the base comparison ends the check before the Role fields are read.
            if (!base.Equals(other))
            {
                return false;
            }
            return Name == other.Name
                    && Privileges.IsListEqual(other.Privileges)
                    && IsRemoved == other.IsRemoved;
        }

        #endregion

        #region Object Overriden Methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var orderItem = (Role)obj;
            return Equals(orderItem);
        }

        public static bool operator ==(Role obj1, Role obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Two nulls already returned true above, so reaching here with one null side means
            // unequal. Casting to object keeps the check from calling this operator again.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Role obj1, Role obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(Role obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Role obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Role obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Role obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running value by 397 and XORs in the next field. Int
            // overflow wraps in the default unchecked context rather than throwing.
            return ((((base.GetHashCode() * 397) ^ Name.GetObjectHashCode())
                    * 397) ^ Privileges.GetListHashCode()) * 397 ^ IsRemoved.GetHashCode();
        }

        #endregion
    }
}
