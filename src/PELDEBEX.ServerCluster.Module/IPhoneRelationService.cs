/*
 * Exposes four WCF operations that each return a list of Phone: two take an updated ContactLong or
 * CompanyLong, and two take an owner id, a contact or company id and a list of phone numbers.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using System.ServiceModel;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    [ServiceContract]
    public interface IPhoneRelationService
    {
        
        [OperationContract]
        IList<Phone> OnContactUpdated(ContactLong contactLong);
        
        [OperationContract]
        IList<Phone> OnCompanyUpdated(CompanyLong companyLong);

        [OperationContract]
        IList<Phone> ScanAndAddRelatedPhoneToContact(Guid phoneOwnerId, Guid contactId, IList<PhoneNumber> phoneNumbers);

        [OperationContract]
        IList<Phone> ScanAndAddRelatedPhoneToCompany(Guid phoneOwnerId, Guid companyId, IList<PhoneNumber> phoneNumbers);
    }
}
