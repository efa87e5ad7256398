/*
 * Provides an entity view whose Type always reports Document; the setter discards every assigned
 * value.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class DocumentView : EntityView
    {
        public override EntityType Type
        {
            get
            {
                return EntityType.Document;
            }
            set
            {
            }
        }
    }
}
