using System;
using System.Collections.Generic;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Only members marked OperationContract are exposed over WCF; ScanAndAdd methods take
    /// smsOwnerId first, which the summaries omit.
    /// </summary>
    [ServiceContract]
    public interface ISMSMainRelationService
    {
        /// <summary>
        /// 在修改联系人时,修改关联的短信记录
        /// </summary>
        /// <param name="contactLong"></param>
        /// <returns></returns>
        [OperationContract]
        IList<SMSMain> OnContactUpdated(ContactLong contactLong);
        /// <summary>
        /// 在修改公司时,修改关联的短信记录
        /// </summary>
        /// <param name="companyLong"></param>
        /// <returns></returns>
        [OperationContract]
        IList<SMSMain> OnCompanyUpdated(CompanyLong companyLong);
        /// <summary>
        /// 扫描并创建联系人相关短信
        /// </summary>
        /// <param name="contactId"></param>
        /// <param name="contactName"></param>
        /// <param name="phoneNumbers"></param>
        /// <returns></returns>
        [OperationContract]
        IList<SMSMain> ScanAndAddRelatedSMSToContact(Guid smsOwnerId, Guid contactId, String contactName, IList<PhoneNumber> phoneNumbers);
        /// <summary>
        /// 扫描并创建公司相关短信
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="companyName"></param>
        /// <param name="phoneNumbers"></param>
        /// <returns></returns>
        [OperationContract]
        IList<SMSMain> ScanAndAddRelatedSMSToCompany(Guid smsOwnerId, Guid companyId, String companyName, IList<PhoneNumber> phoneNumbers);

    }
}
