/*
 * Extends the long-id sync header with a custom field's Name and Type strings, both data members.
 * Unlike the other headers here, it defines no equality members of its own.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressContactCustomFieldSyncHeader : LongIdSyncHeader
    {
        private string _name;
        private string _type;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [DataMember]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
