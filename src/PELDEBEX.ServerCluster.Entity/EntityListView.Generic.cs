/*
 * Holds a list-oriented copy of an entity's identity, ownership, version, audit and access-right
 * values. A derived view passes itself as T, so the CloneableObject<T> base works with the
 * concrete type. The constructor that takes an IEntityBase copies that entity's values into
 * private fields once. After that, each public setter sends the new value to the base class's
 * SetValue, passing the field by reference and the property name, so every later change goes
 * through that one base method.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;


namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    public class EntityListView<T> : CloneableObject<T>, IEntityListView where T : EntityListView<T>
    {
        #region Dirty Members

        /// <summary>
        /// These backing fields are written directly by the constructor, which skips SetValue, and
        /// through SetValue by the setters.
        /// </summary>
        private AccessRight m_accessRight;
        private Guid m_id;
        private Guid m_ownerId;
        private int m_version;
        private DateTime m_timestamp;
        private Guid m_createdBy;
        private DateTime m_createdOn;
        private Guid m_modifiedBy;
        private DateTime m_modifiedOn;
        private bool m_isRemoved;

        #endregion Dirty Members

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected EntityListView() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected EntityListView(IEntityBase entityBase)
        {
            this.m_accessRight = entityBase.AccessRight;
            this.m_id = entityBase.Id;
            this.m_ownerId = entityBase.OwnerId;
            this.m_version = entityBase.Version;
            this.m_timestamp = entityBase.Timestamp;
            this.m_createdBy = entityBase.CreatedBy;
            this.m_createdOn = entityBase.CreatedOn;
            this.m_modifiedBy = entityBase.ModifiedBy;
            this.m_modifiedOn = entityBase.ModifiedOn;
        }

        #endregion Constructor

        #region Properties

        [DataMember]
        public Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_id, value, "Id"); }
        }

        [DataMember]
        public Guid OwnerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_ownerId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_ownerId, value, "OwnerId"); }
        }

        [DataMember]
        public int Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_version; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_version, value, "Version"); }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IObjectBase&lt;Guid&gt; reference. Unlike the other properties, it has no DataMember
        /// attribute.
        /// </summary>
        DateTime IObjectBase<Guid>.Timestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_timestamp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_timestamp, value, "Timestamp"); }
        }

        [DataMember]
        public Guid CreatedBy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_createdBy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_createdBy, value, "CreatedBy"); }
        }

        [DataMember]
        public DateTime CreatedOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_createdOn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_createdOn, value, "CreatedOn"); }
        }

        [DataMember]
        public Guid ModifiedBy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_modifiedBy; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_modifiedBy, value, "ModifiedBy"); }
        }

        [DataMember]
        public DateTime ModifiedOn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_modifiedOn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_modifiedOn, value, "ModifiedOn"); }
        }

        [DataMember]
        public bool IsRemoved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_isRemoved; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_isRemoved, value, "IsRemoved"); }
        }

        [DataMember]
        public AccessRight AccessRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_accessRight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.SetValue(ref this.m_accessRight, value, "AccessRight"); }
        }

        #endregion Properties
    }
}
