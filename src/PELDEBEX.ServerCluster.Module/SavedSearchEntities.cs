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
}
