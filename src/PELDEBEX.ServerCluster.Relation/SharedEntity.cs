/*
 * Holds one sharing record on top of ObjectBase: a category id, the shared entity's type and id,
 * and a user id. It is [Serializable] but declares no DataContract. It adds no equality or hashing
 * of its own, so whatever ObjectBase defines applies.
 */
using System;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    [Serializable]
    public class SharedEntity : ObjectBase
    {
        /// <summary>
        /// Backs the CategoryId property.
        /// </summary>
        private Guid _idCategory;
        private EntityType _entityType;
        private Guid _entityId;
        private Guid _userId;

        public Guid CategoryId
        {
            get { return _idCategory; }
            set { _idCategory = value; }
        }

        public EntityType EntityType
        {
            get { return _entityType; }
            set { _entityType = value; }
        }

        public Guid EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        public Guid UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
    }
}
