/*
 * Stores a named role as four AccessRight values and two flags on top of the ObjectBase<Role>
 * base, each mapped by a Field attribute on its property. The rights split two ways, owned versus
 * shared and entity versus item, giving one value per combination. RunAs and SystemConfig are
 * plain true/false switches. Nothing here checks or combines the values; the class only carries
 * them.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [Item("Role", true, new string[] { })]
    public class Role : ObjectBase<Role>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String m_name;
        // One AccessRight per pairing of owned or shared with entity or item; what each grants is
        // defined by AccessRight, not here.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccessRight m_ownedEntity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccessRight m_ownedItem;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccessRight m_sharedEntity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccessRight m_sharedItem;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean m_runAs;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean m_systemConfig;
        [Field("Name")]
        public String Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_name = value;
        }

        [Field("OwnedEntity")]
        public AccessRight OwnedEntity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_ownedEntity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_ownedEntity = value;
        }

        [Field("OwnedItem")]
        public AccessRight OwnedItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_ownedItem;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_ownedItem = value;
        }

        [Field("SharedEntity")]
        public AccessRight SharedEntity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_sharedEntity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_sharedEntity = value;
        }

        [Field("SharedItem")]
        public AccessRight SharedItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_sharedItem;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_sharedItem = value;
        }

        // RunAs and SystemConfig are false on a new role until set.
        [Field("RunAs")]
        public Boolean RunAs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_runAs;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_runAs = value;
        }

        [Field("SystemConfig")]
        public Boolean SystemConfig
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => m_systemConfig;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => m_systemConfig = value;
        }

        // Returns Name unchanged, so a role whose name was never set gives null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Role()
        {
        }
    }
}
