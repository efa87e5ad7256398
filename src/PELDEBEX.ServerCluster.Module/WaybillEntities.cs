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
}
