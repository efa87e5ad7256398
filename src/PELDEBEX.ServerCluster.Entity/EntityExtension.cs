/*
 * Describes an entity's extension data, passing the entity type and an optional dictionary to the
 * ObjectExtension base. The audit values (creator, modifier, owner and the two times) live in the
 * inherited Extension dictionary under fixed string keys, while AccessRight, Name and DisplayName
 * live in plain fields.
 */
using System;
using System.Collections;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    public class EntityExtension : ObjectExtension, IEntityExtension
    {
        private AccessRight _accessRight;
        private string _name;
        private string _displayName;

        public EntityExtension(string entityType, IDictionary extension = null)
            : base(entityType, extension)
        {
        }

        public AccessRight AccessRight { get { return (_accessRight); } set { _accessRight = value; } }

        /// <summary>
        /// A missing key reads as Guid.Empty; a stored value of another type makes the unboxing
        /// cast throw InvalidCastException. Setting adds the key or replaces its value.
        /// </summary>
        public Guid CreatedBy { get { object retValue; return (Extension.TryGetValue("CreatedBy", out retValue) ? (Guid)retValue : Guid.Empty); } set { Extension["CreatedBy"] = value; } }

        public string Name { get { return (_name); } set { _name = value; } }

        /// <summary>
        /// Same lookup as CreatedBy, but a missing key reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get { object retValue; return (Extension.TryGetValue("CreatedOn", out retValue) ? (DateTime)retValue : DateTime.MinValue); } set { Extension["CreatedOn"] = value; } }

        public Guid ModifiedBy { get { object retValue; return (Extension.TryGetValue("ModifiedBy", out retValue) ? (Guid)retValue : Guid.Empty); } set { Extension["ModifiedBy"] = value; } }

        public DateTime ModifiedOn { get { object retValue; return (Extension.TryGetValue("ModifiedOn", out retValue) ? (DateTime)retValue : DateTime.MinValue); } set { Extension["ModifiedOn"] = value; } }

        public Guid OwnerId { get { object retValue; return (Extension.TryGetValue("OwnerId", out retValue) ? (Guid)retValue : Guid.Empty); } set { Extension["OwnerId"] = value; } }

        /// <summary>
        /// Returns the inherited EntityType; it is virtual so a subclass can report a different
        /// type.
        /// </summary>
        public virtual string GetEntityType()
        {
            return (EntityType);
        }

        public string DisplayName
        {
            get
            {
                return (_displayName);
            }

            set
            {
                _displayName = value;
            }
        }
    }
}
