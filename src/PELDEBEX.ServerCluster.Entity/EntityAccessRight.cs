/*
 * Plain data holder that pairs a Guid Id with an AccessRight from the Permission namespace; both
 * properties are unchecked get/set wrappers over private fields.
 */
using System;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    public class EntityAccessRight
    {
        private Guid id;
        private AccessRight accessRight;

        #region Public Properties

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public AccessRight AccessRight
        {
            get { return accessRight; }
            set { accessRight = value; }
        }

        #endregion
    }
}
