using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Role List View
    /// </summary>
    [Serializable]
    [DataContract]
    public class RoleListView : ObjectBase
    {
        private string m_name;

        public RoleListView()
        {
        }

        /// <summary>
        /// Only the name and the identity fields Id, Version and Timestamp are copied. The
        /// privileges are not carried over, so the view cannot be turned back into a full Role.
        /// </summary>
        public RoleListView(Role role)
        {
            Name = role.Name;
            Id = role.Id;
            Version = role.Version;
            Timestamp = role.Timestamp;
        }


        /// <summary>
        /// Role Name
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return m_name; }
            set {m_name = value;}
        }

        /// <summary>
        /// Equality is built from Id, Version, Timestamp and Name directly rather than from
        /// base.Equals. If these four values match, two views are equal.
        /// </summary>
        public bool Equals(RoleListView other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // This cast makes the call resolve to the RoleListView operator, which checks
            // ReferenceEquals before it calls Equals, so the null check does not loop back into
            // this method.
            if (other == (RoleListView)null)
            {
                return false;
            }

            return (Id == other.Id)
                   && Version == other.Version
                   && Timestamp == other.Timestamp
                   && Name == other.Name;
        }

        #region Object Overridden Methods

        /// <summary>
        /// Checks whether the role view is equal to another object
        /// </summary>
        /// <param name="obj">The object</param>
        /// <returns>True if equals</returns>
        public override bool Equals(object obj)
        {
            // The exact type is required, so a subclass instance never equals a plain view even
            // when the fields agree.
            if (ReferenceEquals(obj, this))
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
            var listViewObject = (RoleListView)obj;
            return Equals(listViewObject);
        }

        /// <summary>
        /// Returns HashCode of the role view
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A null Name contributes 0, so the hash can be taken before Name is set. The fields
            // used here are the same four that Equals compares.
            return ((((((Name != null ? Name.GetHashCode() : 0) * 397) ^ Id.GetHashCode())
                                           * 397) ^ Version.GetHashCode()) * 397) ^ Timestamp.GetHashCode();
        }

        /// <summary>
        /// Checks whether the role views have the same value
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if the role views have the same value</returns>
        public static bool operator ==(RoleListView obj1, RoleListView obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // ReferenceEquals is used here instead of == so the null test never re-enters these
            // overloaded operators.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if two role views have different value
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if the role views have different value</returns>
        public static bool operator !=(RoleListView obj1, RoleListView obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if a role view equals to another object
        /// </summary>
        /// <param name="obj1">The first role view</param>
        /// <param name="obj2">The other object</param>
        /// <returns>True if they are equal</returns>
        public static bool operator ==(RoleListView obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Checks if a role view differs from another object
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The other object</param>
        /// <returns>True if they are not equal</returns>
        public static bool operator !=(RoleListView obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Checks if a role view equals to another object
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if they are equal</returns>
        public static bool operator ==(object obj1, RoleListView obj2)
        {
            // When the right-hand value is a view, the comparison is delegated to that view's
            // Equals, so the result matches the left-hand form.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Checks if a role view differs from another object
        /// </summary>
        /// <param name="obj1">The first object</param>
        /// <param name="obj2">The second object</param>
        /// <returns>True if they are not equal</returns>
        public static bool operator !=(object obj1, RoleListView obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

    }
}
