/*
 * A BaseMessage specialised to PhoneListView; both constructors pass straight to the base and this
 * class adds no fields of its own.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class PhoneMessage : BaseMessage<PhoneListView>
    {
        public PhoneMessage()
        {
        }

        public PhoneMessage(PhoneListView phoneListView, EntityMessageType messageType) : base(phoneListView, messageType)
        {
        }
    }
}
