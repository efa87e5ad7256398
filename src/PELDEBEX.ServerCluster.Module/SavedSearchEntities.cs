using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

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
        public IList<Condition> Conditions { get; set; }

        [DataMember][Field("Options")]
        public SearchOption Options { get; set; }

        [DataMember][Field("Layout")]
        public SearchLayout Layout { get; set; }

        [DataMember]
        public IList<Guid> SharedToUsers { get; set; } = new List<Guid>();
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
        public IList<Condition> Conditions { get; set; }

        [DataMember]
        public SearchOption Options { get; set; }

        [DataMember]
        public SearchLayout Layout { get; set; }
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

    /// <summary>
    /// A saved search's options: the search options it runs with.
    /// </summary>
    [Serializable]
    public class SearchOption : SearchOptions
    {
    }

    /// <summary>
    /// A saved search's result layout: the column widths of each category's results.
    /// </summary>
    [Serializable]
    public class SearchLayout
    {
        public SerializableDictionary<ResultType, SerializableDictionary<string, int>> FieldWidths { get; set; } = new SerializableDictionary<ResultType, SerializableDictionary<string, int>>();
    }
}
