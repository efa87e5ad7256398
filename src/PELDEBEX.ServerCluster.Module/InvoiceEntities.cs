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
    }

    /// <summary>
    /// A tax applied to invoices.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("InvoiceTax")]
    public class InvoiceTax : ObjectBase
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("Rate")]
        public decimal Rate { get; set; }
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
