/*
 * Holds the audit, ownership, display-name and access-right data shared by entity types, as a
 * self-referencing generic base over ObjectBase<T>. Values come either from the parameterless
 * constructor or from a copy of an IEntityListView. Every property setter except AccessRight goes
 * through the inherited SetValue. Equality and hashing add these fields on top of whatever
 * ObjectBase<T> compares, so when a field is added both methods must be updated together.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    ///     Base class for entities.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EntityBase<T> : ObjectBase<T>, IEntityBase
        where T : EntityBase<T>
    {
        /// <summary>
        /// Backing fields for the audited properties below; in this class they are written only
        /// through SetValue in the property setters.
        /// </summary>
        private Guid m_createdBy;
        private DateTime m_createdOn;
        private DateTime m_modifiedOn;
        private Guid m_modifiedBy;
        private Guid m_ownerId;
        private string m_displayName;

        /// <summary>
        ///     Constructor
        /// </summary>
        protected EntityBase() {}

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="entityListView">Source object</param>
        protected EntityBase(IEntityListView entityListView)
        {
            // Copies the list view's values through the public setters, so each assignment except
            // AccessRight runs SetValue; DisplayName is not copied and stays null. A null
            // entityListView throws NullReferenceException at this first access.
            AccessRight = entityListView.AccessRight;
            Id = entityListView.Id;
            OwnerId = entityListView.OwnerId;
            Version = entityListView.Version;
            Timestamp = entityListView.Timestamp;
            CreatedBy = entityListView.CreatedBy;
            CreatedOn = entityListView.CreatedOn;
            ModifiedBy = entityListView.ModifiedBy;
            ModifiedOn = entityListView.ModifiedOn;
        }

        #region Property - CreatedBy

        /// <summary>
        ///     The id of the user that created the entity
        /// </summary>
        [DataMember]
        [Field("CreatedBy")]
        public Guid CreatedBy
        {
            get { return m_createdBy; }
            set { SetValue(ref m_createdBy, value); }
        }

        #endregion

        #region Property - CreatedOn

        /// <summary>
        ///     UTC DateTime when the entity was created.
        /// </summary>
        [DataMember]
        [Field("CreatedOn")]
        public DateTime CreatedOn
        {
            get { return m_createdOn; }
            set { SetValue(ref m_createdOn, value); }
        }

        #endregion

        #region Property - ModifiedOn

        /// <summary>
        ///     UTC DateTime when the entity was last modified.
        /// </summary>
        [DataMember]
        [Field("ModifiedOn")]
        public DateTime ModifiedOn
        {
            get { return m_modifiedOn; }
            set { SetValue(ref m_modifiedOn, value); }
        }

        #endregion

        #region Property - ModifiedBy

        /// <summary>
        ///     The id of the user that last modified the entity.
        /// </summary>
        [DataMember]
        [Field("ModifiedBy")]
        public Guid ModifiedBy
        {
            get { return m_modifiedBy; }
            set { SetValue(ref m_modifiedBy, value); }
        }
        #endregion

        #region Property - OwnerId
        /// <summary>
        ///     The ID of the owner of this entity (an organization, location, division, territory or sales unit)
        /// </summary>
        [DataMember]
        [Field("OwnerId")]
        public Guid OwnerId
        {
            get { return m_ownerId; }
            set { SetValue(ref m_ownerId, value); }
        }
        #endregion

        #region Property - DisplayName
        /// <summary>
        ///     The display name of this entity
        /// </summary>
        [DataMember]
        public virtual string DisplayName
        {
            get { return m_displayName; }
            set { SetValue(ref m_displayName, value); }
        }
        #endregion

        #region Property - AccessRight

        /// <summary>
        /// Hidden from debugger variable windows; the AccessRight property below still shows its
        /// value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccessRight m_accessRight;

        /// <summary>
        ///     Gets or sets the access right on this entity
        /// </summary>
        [DataMember]
        public AccessRight AccessRight
        {
            get { return m_accessRight; }
            // Unlike the other setters, this assigns the field directly and does not call
            // SetValue.
            set { m_accessRight = value; }
        }

        #endregion

        #region Equals Methods

        /// <summary>
        /// Compares the inherited state first, then the audit, owner and access-right fields;
        /// DisplayName takes no part, so two entities that differ only in display name are equal.
        /// </summary>
        public bool Equals(EntityBase<T> other)
        {
            var baseEquals = base.Equals(other);

            if (!baseEquals) return false;
            return CreatedBy == other.CreatedBy && CreatedOn == other.CreatedOn && ModifiedOn == other.ModifiedOn && ModifiedBy == other.ModifiedBy && OwnerId == other.OwnerId && AccessRight == other.AccessRight;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (ReferenceEquals(obj, null))
                return false;
            // Requires the exact same runtime type, so instances of two different derived entity
            // types are never equal, even when every compared field matches.
            if (obj.GetType() != GetType())
                return false;

            var other = (EntityBase<T>)obj;
            return Equals(other);
        }

        public override int GetHashCode()
        {
            // Folds in the same six fields that Equals compares, so equal objects keep equal
            // hashes; each step multiplies by 397 and XORs, e.g. a running value of 1 and a
            // CreatedBy hash of 5 give 397 ^ 5 = 392.
            var result = base.GetHashCode();
            result = (result * 397) ^ CreatedBy.GetHashCode();
            result = (result * 397) ^ CreatedOn.GetHashCode();
            result = (result * 397) ^ ModifiedOn.GetHashCode();
            result = (result * 397) ^ ModifiedBy.GetHashCode();
            result = (result * 397) ^ OwnerId.GetHashCode();
            result = (result * 397) ^ AccessRight.GetHashCode();
            return result;
        }

        #endregion
    }
}
