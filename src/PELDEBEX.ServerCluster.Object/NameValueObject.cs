/*
 * Holds one settable name and one settable value of any type, both exposed as data members for
 * serialization.
 */
namespace PELDEBEX.ServerCluster.Object
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.Utils.Common;

    [Serializable, DataContract]
    public class NameValueObject
    {
        private string _name;
        private object _value;

        public NameValueObject(string name, object value)
        {
            Name = name;
            Value = value;
        }

        [DataMember]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [DataMember]
        public object Value
        {
            get => _value;
            set => _value = value;
        }
    }
}
