using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A status an invoice can be in.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("InvoiceStatus")]
    public class InvoiceStatus : ObjectBase, IDefault, IOrderIndex, IName
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("IconIndex")]
        public int IconIndex { get; set; }

        [DataMember][Field("IsDefault")]
        public bool IsDefault { get; set; }

        [DataMember][Field("OrderIndex")]
        public int OrderIndex { get; set; }

        /// <summary>The kind of document the status belongs to (the screens offer an invoice only invoice statuses).</summary>
        [DataMember][Field("Type")]
        public InvoiceType Type { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// History row of a InvoiceStatus: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvoiceStatusHistory : InvoiceStatus, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a InvoiceTax: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvoiceTaxHistory : InvoiceTax, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// A template that invoices are laid out from.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("InvoiceTemplate")]
    public class InvoiceTemplate : ObjectBase, IDefault, IOrderIndex, IName
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("Layout")]
        public string Layout { get; set; }

        [DataMember][Field("IsDefault")]
        public bool IsDefault { get; set; }

        [DataMember][Field("OrderIndex")]
        public int OrderIndex { get; set; }

        /// <summary>The stored file (HTML) that the invoice preview lays a document out from.</summary>
        [DataMember][Field("BinaryId")]
        public Guid BinaryId { get; set; }
    }

    /// <summary>
    /// A tax applied to an invoice as a whole: the tax's name and rate as they were when it was applied (as
    /// InvoiceItemTax for a line).
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("InvoiceTax")]
    public class InvoiceTax : ObjectBase
    {
        [DataMember]
        public PELDEBEX.ServerCluster.Property.Tax Tax { get; set; }
    }

    /// <summary>
    /// What a sync compares of an invoice.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InvoiceSyncHeader : GuidIdSyncHeader
    {
        [DataMember]
        public string InvoiceNumber { get; set; }

        [DataMember]
        public InvoiceType InvoiceType { get; set; }
    }
}
