/*
 * An EntityView whose Type is fixed to EntityType.Email.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module 
{
    [Serializable]
	[DataContract]
    public class EmailView : EntityView 
    {
        #region overrided properties
        public override EntityType Type
        {
            get { return EntityType.Email; }
            // The setter ignores any value assigned, so Type stays EntityType.Email.
            set { return; }
        }
        #endregion

        #region constructors

        public EmailView()
        {
        }
        #endregion
    }
}
