/*
 * Entity view for invoices that adds no state of its own, only a settable Type override.
 */
using System;

using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class InvoiceView : EntityView
    {
        public override EntityType Type { get; set; }
    }
}
