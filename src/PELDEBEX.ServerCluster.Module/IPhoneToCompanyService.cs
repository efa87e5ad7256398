/*
 * Offers save, load, get, update and delete for PhoneToCompany records, deleting by object or by
 * Guid, a paged LoadAll returning a ListResponse, and LoadAllWithCompanyId returning a plain list
 * for one company id.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneToCompanyService : IObjectService
    {    
        PhoneToCompany Save(PhoneToCompany phoneToCompany);
   
        PhoneToCompany Load(Guid id);
      
        PhoneToCompany Get(Guid id);
        
        PhoneToCompany Update(PhoneToCompany phoneToCompany);
        
        void Delete(PhoneToCompany phoneToCompany);
        
        void Delete(Guid id);

        ListResponse<PhoneToCompany> LoadAll(PageSortFilter pageSortFilter);
        
        IList<PhoneToCompany> LoadAllWithCompanyId(Guid companyId);
    }
}
