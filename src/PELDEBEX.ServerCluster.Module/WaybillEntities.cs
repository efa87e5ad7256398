using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Link of a waybill to a company.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WaybillToCompany", false)]
    public class WaybillToCompany : ObjectBase
    {
        [DataMember][Field("WaybillId")]
        public Guid WaybillId { get; set; }

        [DataMember][Field("CompanyId")]
        public Guid CompanyId { get; set; }
    }

    /// <summary>
    /// Link of a waybill to a contact.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WaybillToContact", false)]
    public class WaybillToContact : ObjectBase
    {
        [DataMember][Field("WaybillId")]
        public Guid WaybillId { get; set; }

        [DataMember][Field("ContactId")]
        public Guid ContactId { get; set; }
    }

    /// <summary>
    /// History row of a WaybillDiscount: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WaybillDiscountHistory : WaybillDiscount, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a Waybill: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WaybillHistory : Waybill, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a WaybillToCompany: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WaybillToCompanyHistory : WaybillToCompany, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a WaybillToContact: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WaybillToContactHistory : WaybillToContact, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// History row of a WaybillTracking: the original id and the operation that made it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WaybillTrackingHistory : WaybillTracking, IHistoryBase
    {
        [DataMember]
        public Guid OriginalId { get; set; }

        [DataMember]
        public AccessOperation Operation { get; set; }
    }

    /// <summary>
    /// A discount that can be given on a waybill.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WaybillDiscount")]
    public class WaybillDiscount : ObjectBase, IDefault, IOrderIndex, IName
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("Type")]
        public WaybillDiscountType Type { get; set; }

        [DataMember][Field("Value")]
        public decimal Value { get; set; }

        [DataMember][Field("IsDefault")]
        public bool IsDefault { get; set; }

        [DataMember][Field("OrderIndex")]
        public int OrderIndex { get; set; }
    }

    /// <summary>
    /// A print layout of waybills.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WaybillLayout")]
    public class WaybillLayout : ObjectBase
    {
        [DataMember][Field("Name")]
        public string Name { get; set; }

        [DataMember][Field("Layout")]
        public string Layout { get; set; }
    }

    /// <summary>
    /// A step in the delivery of a waybill.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("WaybillTracking")]
    public class WaybillTracking : ObjectBase
    {
        [DataMember][Field("Status")]
        public WaybillTrackingStatus Status { get; set; }

        [DataMember][Field("Comment")]
        public string Comment { get; set; }

        [DataMember][Field("UserId")]
        public Guid UserId { get; set; }

        [DataMember][Field("ModifiedOn")]
        public DateTime ModifiedOn { get; set; }

        [DataMember][Field("TrackingTime")]
        public DateTime TrackingTime { get; set; }

        [DataMember][Field("Location")]
        public string Location { get; set; }

        [DataMember][Field("Note")]
        public string Note { get; set; }
    }

    /// <summary>
    /// The list row of a waybill.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WaybillListView : EntityListView
    {
        [DataMember]
        public int WaybillNumber { get; set; }

        [DataMember]
        public WaybillStatus Status { get; set; }

        [DataMember]
        public DateTime DeliverToTime { get; set; }

        [DataMember]
        public string PickupAtStreet { get; set; }

        [DataMember]
        public string DeliverToStreet { get; set; }
    }

    public class WaybillIndex : Index
    {
    }

    public class WaybillIndexHistory : Index
    {
    }
}
