/*
 * Wraps a list of results together with a separate Total count; the parameterless and single-item
 * constructors supply an empty list with 0 or a one-item list with 1.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Runtime.Serialization;
    
    [Serializable, DataContract]
    public class ListResponse<T> : IBinaryObjectCount
    {
        private IList<T> _data;

        public ListResponse() : this(new List<T>(), 0)
        {
        }

        public ListResponse(T item) : this(new List<T> { item }, 1)
        {
        }

        public ListResponse(IList<T> data, int length)
        {
            Data = data;
            Total = length;
        }
        
        [DataMember]
        public IList<T> Data
        {
            get => _data;
            private set => _data = value;
        }

        [DataMember]
        public int Total { get; set; }

        /// <summary>
        /// Count returns Total, not Data.Count, and Total is stored as given, so it can differ from
        /// the number of elements in Data.
        /// </summary>
        public int Count => Total;
    }
}
