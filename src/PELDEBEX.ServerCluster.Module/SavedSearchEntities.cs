using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// History row of a SavedSearch: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SavedSearchHistory : SavedSearch, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// A search saved under a name, with its conditions, options and result layout.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("SavedSearch")]
    public class SavedSearch : EntityBase, ISharedToUsers
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("Conditions")]
        public string Conditions { get; set; }

        [DataMember][Field("Options")]
        public string Options { get; set; }

        [DataMember][Field("Layout")]
        public string Layout { get; set; }

        [DataMember]
        public IList<Guid> SharedToUsers { get; set; }
    }

    /// <summary>
    /// The list row of a saved search.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SavedSearchListView : EntityListView
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Conditions { get; set; }

        [DataMember]
        public string Options { get; set; }

        [DataMember]
        public string Layout { get; set; }
    }

    public class SavedSearchIndex : Index
    {
    }

    [Serializable]
    [DataContract]
    public class SavedSearchMessage : BaseMessage<SavedSearchListView>
    {
        public SavedSearchMessage()
        {
        }

        public SavedSearchMessage(SavedSearchListView listView, EntityMessageType messageType) : base(listView, messageType)
        {
        }
    }
}
