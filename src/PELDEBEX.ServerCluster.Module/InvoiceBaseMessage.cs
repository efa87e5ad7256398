/*
 * Wraps an InvoiceBaseListView and an EntityMessageType in BaseMessage; the parameterless
 * constructor lets serializers build empty instances.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [DataContract, Serializable]
    public class InvoiceBaseMessage : BaseMessage<InvoiceBaseListView>
    {
        public InvoiceBaseMessage() { }
        public InvoiceBaseMessage(InvoiceBaseListView invoiceBaseListView, EntityMessageType messageType) : base(invoiceBaseListView, messageType)
        { }
    }
}
