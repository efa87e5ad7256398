/*
 * Wraps a Category together with its owning entity, related business entities and the users it is
 * shared to. It exposes the category's id, version, timestamp and removal flag through
 * IObjectBase<Guid>. Those interface properties read through to Category, fall back to fixed
 * values when it is null, and discard anything written to them. Equality and hashing cover all
 * four stored properties, with the same operator routing as CategoryClientRecord.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Client
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [Serializable]
    public class CategoryLong : CloneableObject<CategoryLong>, IEquatable<CategoryLong>, IObjectBase, IObjectBase<Guid>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Category m_category;

        /// <summary>
        /// The full name is needed because, inside this namespace, Entity alone resolves to the
        /// PELDEBEX.ServerCluster.Entity namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private PELDEBEX.ServerCluster.Object.Entity m_ownerEntity;

        private List<PELDEBEX.ServerCluster.Object.Entity> m_businessEntities;

        private List<Guid> m_sharedToUsers;

        [System.Runtime.Serialization.DataMember]
        public Category Category
        {
            get { return m_category; }
            set { m_category = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public PELDEBEX.ServerCluster.Object.Entity OwnerEntity
        {
            get { return m_ownerEntity; }
            set { m_ownerEntity = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public List<PELDEBEX.ServerCluster.Object.Entity> BusinessEntities
        {
            get { return m_businessEntities; }
            set { m_businessEntities = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public List<Guid> SharedToUsers
        {
            get { return m_sharedToUsers; }
            set { m_sharedToUsers = value; }
        }

        /// <summary>
        /// Explicit implementation, so it is reachable only through an IObjectBase&lt;Guid&gt;
        /// reference; it yields Guid.Empty when Category is null and ignores writes.
        /// </summary>
        Guid IObjectBase<Guid>.Id
        {
            get { return Category?.Id ?? Guid.Empty; }
            set { }
        }

        /// <summary>
        /// Writes to Version, Timestamp and IsRemoved are discarded, so these values can only
        /// change through Category itself. A null Category reads as version 0, DateTime.MinValue
        /// and not removed.
        /// </summary>
        public int Version
        {
            get { return Category?.Version ?? 0; }
            set { }
        }

        public DateTime Timestamp
        {
            get { return Category?.Timestamp ?? DateTime.MinValue; }
            set { }
        }

        public bool IsRemoved
        {
            get { return Category?.IsRemoved ?? false; }
            set { }
        }

        /// <summary>
        /// Unlike CategoryClientRecord, the object properties here are compared through
        /// EquatableUtils.IsObjectEqual rather than through their == operators.
        /// </summary>
        public bool Equals(CategoryLong other)
        {
            if (ReferenceEquals(other, this)) return true;
            // Binds to operator ==(CategoryLong, CategoryLong), which returns false for null
            // without calling back into Equals.
            if (other == null) return false;

            return EquatableUtils.IsObjectEqual(Category, other.Category) && EquatableUtils.IsObjectEqual(OwnerEntity, other.OwnerEntity)
                && EquatableUtils.IsListEqual(BusinessEntities, other.BusinessEntities) && EquatableUtils.IsListEqual(SharedToUsers, other.SharedToUsers);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            if (obj.GetType() != GetType()) return false;

            var o = (CategoryLong)obj;
            return Equals(o);
        }

        public static bool operator ==(CategoryLong obj1, CategoryLong obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(CategoryLong obj1, CategoryLong obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(CategoryLong obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(CategoryLong obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, CategoryLong obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null) || (object)obj2 == null) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, CategoryLong obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Uses the same multiply-by-397-and-XOR scheme as the other records, starting from
        /// Category, so all four compared properties feed the hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int h = EquatableUtils.GetObjectHashCode(Category);
                h = h * 397 ^ EquatableUtils.GetObjectHashCode(OwnerEntity);
                h = h * 397 ^ EquatableUtils.GetListHashCode(BusinessEntities);
                h = h * 397 ^ EquatableUtils.GetListHashCode(SharedToUsers);
                return h;
            }
        }

        /// <summary>
        /// Both lists start empty rather than null; only Category and OwnerEntity begin as null.
        /// </summary>
        public CategoryLong()
        {
            m_businessEntities = new List<PELDEBEX.ServerCluster.Object.Entity>();
            m_sharedToUsers = new List<Guid>();
        }
    }
}
