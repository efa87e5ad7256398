/*
 * Pairs a result value with a success flag: Data is fixed at construction while Success can still
 * be changed, and Success is serialized under the lower-case member name "success".
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.Utils.Common;

    [Serializable, DataContract]
    public class MethodResponse<T>
    {
        private T _data;
        private bool _success;

        public MethodResponse(T data, bool success)
        {
            Data = data;
            Success = success;
        }

        [DataMember]
        public T Data
        {
            get => _data;
            private set => _data = value;
        }

        [DataMember(Name = "success")]
        public bool Success
        {
            get => _success;
            set => _success = value;
        }
    }
}
