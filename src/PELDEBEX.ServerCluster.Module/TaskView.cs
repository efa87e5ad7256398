/*
 * Entity view for tasks whose Type always reports EntityType.Task; assignments to Type are
 * discarded, so it cannot be changed.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

#pragma warning disable 1591


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TaskView : EntityView
    {
        public override EntityType Type
        {
            get => EntityType.Task;
            set
            {
            }
        }
    }
}
