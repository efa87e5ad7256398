/*
 * Pairs a privilege id with either a system user id or an entity, depending on the constructor
 * used; the other stays at its default, Guid.Empty or null.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity
{
    public class EntityPrivilege
    {
        #region Constructor

        public EntityPrivilege()
        {
        }

        public EntityPrivilege(Guid privilegeId, Guid systemUserId)
        {
            PrivilegeId = privilegeId;
            SystemUserId = systemUserId;
        }

        /// <summary>
        /// The entity may be left out, giving a null Entity.
        /// </summary>
        public EntityPrivilege(Guid privilegeId, IEntityBase entity = null)
        {
            PrivilegeId = privilegeId;
            Entity = entity;
        }

        #endregion

        #region Properties

        public Guid PrivilegeId { get; set; }

        public IEntityBase Entity { get; set; }

        public Guid SystemUserId { get; set; }

        #endregion
    }
}
