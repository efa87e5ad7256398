/*
 * Data holder on the ObjectBase<SharedEntity> base that pairs a category id, an entity type, an
 * entity id and a user id, each mapped through a Field attribute on its property. The Guid values
 * start as Guid.Empty and the type at its enum default until set.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [Item("SharedEntity", true, new string[] { })]
    public class SharedEntity : ObjectBase<SharedEntity>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid m_categoryId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EntityType m_entityType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid m_entityId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid m_userId;
        [Field("CategoryId")]
        public Guid CategoryId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_categoryId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_categoryId = value;
        }

        // Only this Field attribute names its type explicitly, with typeof(EntityType), for the
        // enum value.
        [Field("EntityType", Type = typeof(EntityType))]
        public EntityType EntityType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_entityType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_entityType = value;
        }

        [Field("EntityId")]
        public Guid EntityId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_entityId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_entityId = value;
        }

        [Field("UserId")]
        public Guid UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_userId;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_userId = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SharedEntity()
        {
        }
    }
}
