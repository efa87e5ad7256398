/*
 * Plain serializable record for a task template list entry, carrying its Guid, display name and
 * OrderIndex with no logic.
 */
using System;
using System.Runtime.Serialization;

#pragma warning disable 1591


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TaskTemplateListListView
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int OrderIndex { get; set; }
    }
}
