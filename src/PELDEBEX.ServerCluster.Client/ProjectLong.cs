/*
 * Bundles a Project with its business and member entities, owner, keyed properties, metadata list,
 * extension and the ids of users it is shared with into one serializable, cloneable object.
 * Identity, version, timestamp and removal state are not stored here; the IObjectBase members read
 * them from the wrapped Project and ignore writes. Equality and hashing compare the members one by
 * one through EquatableUtils helpers. The constructor fills only some collections, so callers must
 * assign the rest before relying on them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Client
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    [Serializable()]
    public class ProjectLong : CloneableObject<ProjectLong>,
        IEquatable<ProjectLong>, IObjectBase, IObjectBase<Guid>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Project _Project;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IList<Entity> _BusinessEntities;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IList<Entity> _MemberEntities;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Entity _OwnerEntity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IDictionary<Guid, ProjectProperty> _Properties;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IList<ProjectMeta> _ProjectMetas;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ProjectExtension _ProjectExtension;

        /// <summary>
        /// Public field rather than a property; the constructor sets it to true, so every new
        /// instance starts with notifications enabled until a caller clears it.
        /// </summary>
        public bool SendNotification;

        /// <summary>
        /// Only SharedToUsers, BusinessEntities and MemberEntities get empty lists here. Project,
        /// OwnerEntity, Properties, ProjectMetas and Extension stay null until assigned, so code
        /// using them must check for null first.
        /// </summary>
        public ProjectLong()
        {
            SendNotification = true;
            m_sharedToUsers = new List<Guid>();

            BusinessEntities = new List<Entity>();
            MemberEntities = new List<Entity>();            
        } 

        public Project Project
        {
            get { return _Project; }
            set { _Project = value; }
        }

        public IList<Entity> BusinessEntities
        {
            get { return _BusinessEntities; }
            set { _BusinessEntities = value; }
        }

        public IList<Entity> MemberEntities
        {
            get { return _MemberEntities; }
            set { _MemberEntities = value; }
        }

        public Entity OwnerEntity
        {
            get { return _OwnerEntity; }
            set { _OwnerEntity = value; }
        }

        public IDictionary<Guid, ProjectProperty> Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        public IList<ProjectMeta> ProjectMetas
        {
            get { return _ProjectMetas; }
            set { _ProjectMetas = value; }
        }

        public ProjectExtension Extension
        {
            get { return _ProjectExtension; }
            set { _ProjectExtension = value; }
        }


        IList<Guid> m_sharedToUsers;
        public IList<Guid> SharedToUsers
        {
            get
            {
                return this.m_sharedToUsers;
            }
            set
            {
                this.m_sharedToUsers = value;
            }
        }



        #region == Implementation IObjectBase<Guid> ==

        /// <summary>
        /// Reachable only through an IObjectBase&lt;Guid&gt; cast. With no Project it reports
        /// Guid.Empty. The setter discards the value, so identity can only change by assigning or
        /// editing Project.
        /// </summary>
        Guid IObjectBase<Guid>.Id
        {
            get
            {
                return this.Project?.Id ?? Guid.Empty;
            }
            set
            {
                //Do nothing!
            }
        }

        /// <summary>
        /// Same read-through pattern as Id: a fresh ProjectLong with no Project reports Version 0,
        /// Timestamp DateTime.MinValue and IsRemoved false, and writes to any of these are silently
        /// dropped.
        /// </summary>
        public int Version
        {
            get
            {
                return this.Project?.Version ?? 0;
            }
            set
            {
                //Do nothing!
            }
        }

        public DateTime Timestamp
        {
            get
            {
                return this.Project?.Timestamp ?? DateTime.MinValue;
            }
            set
            {
                //Do nothing!
            }
        }

        public bool IsRemoved
        {
            get
            {
                return this.Project?.IsRemoved ?? false;
            }
            set
            {
                //Do nothing!
            }
        }

        #endregion


        #region Override

        /// <summary>
        /// Checks reference identity first, then compares member by member; the &amp;&amp; chain
        /// stops at the first member that differs, so the later comparisons never run.
        /// </summary>
        public bool Equals(ProjectLong other)
        {
            if ((object)other == (object)this) return true;
            if (other == null) return false;

            return
                EquatableUtils.IsObjectEqual(this.Project, other.Project) &&
                EquatableUtils.IsObjectEqual(this.OwnerEntity, other.OwnerEntity)&&
                EquatableUtils.IsListEqual(this.BusinessEntities, other.BusinessEntities) &&
                EquatableUtils.IsListEqual(this.MemberEntities, other.MemberEntities) &&
                EquatableUtils.IsObjectEqual(this.OwnerEntity, other.OwnerEntity) &&
                EquatableUtils.IsDictionaryEqual(this.Properties, other.Properties) &&
                EquatableUtils.IsListEqual(this.ProjectMetas, other.ProjectMetas) &&
                EquatableUtils.IsObjectEqual(this.Extension, other.Extension) &&
                EquatableUtils.IsListEqual(this.SharedToUsers, other.SharedToUsers);
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;
            if (obj == null) return false;
            // Requires the exact same runtime type, so an instance of a derived class never equals
            // a plain ProjectLong here, even when every member matches.
            if (obj.GetType() != this.GetType()) return false;
            var o = (ProjectLong)obj;
            return this.Equals(o);
        }

        /// <summary>
        /// The casts to object force reference comparison; using == on ProjectLong operands here
        /// would call this same operator again and recurse.
        /// </summary>
        public static bool operator ==(ProjectLong obj1, ProjectLong obj2)
        {
            if ((object)obj1 == (object)obj2) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(ProjectLong obj1, ProjectLong obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// These mixed overloads let a ProjectLong be compared with an object-typed value; the work
        /// goes to Equals(object), which applies the exact-type check.
        /// </summary>
        public static bool operator ==(ProjectLong obj1, object obj2)
        {
            if ((object)obj1 == obj2) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(ProjectLong obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ProjectLong obj2)
        {
            if (obj1 == (object)obj2) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, ProjectLong obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Each step multiplies the running value by 397 and XORs in the next member's hash, so
        /// member order affects the result. The hash covers the same members as Equals, so it
        /// changes whenever any of them changes; an instance should not be modified while it is a
        /// key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            int retVal = 0;
            retVal = EquatableUtils.GetObjectHashCode(Project);
            retVal = retVal * 397 ^ EquatableUtils.GetListHashCode(BusinessEntities);
            retVal = retVal * 397 ^ EquatableUtils.GetListHashCode(MemberEntities);
            retVal = retVal * 397 ^ EquatableUtils.GetObjectHashCode(OwnerEntity);
            retVal = retVal * 397 ^ EquatableUtils.GetDictionaryHashCode(Properties);
            retVal = retVal * 397 ^ EquatableUtils.GetListHashCode(ProjectMetas);
            retVal = retVal * 397 ^ EquatableUtils.GetObjectHashCode(this.Extension);
            retVal = retVal * 397 ^ EquatableUtils.GetListHashCode(this.SharedToUsers);

            return retVal;
        }
        #endregion
    }
}
