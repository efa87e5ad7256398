/*
 * Offers save, load, get, update and delete for PhoneToContact records, deleting by object or by
 * Guid, a paged LoadAll returning a ListResponse, and LoadAllWithContactId returning a plain list
 * for one contact id.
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
    public interface IPhoneToContactService : IObjectService
    {    
        PhoneToContact Save(PhoneToContact phoneToContact);
   
        PhoneToContact Load(Guid id);
      
        PhoneToContact Get(Guid id);
        
        PhoneToContact Update(PhoneToContact phoneToContact);
        
        void Delete(PhoneToContact phoneToContact);
        
        void Delete(Guid id);

        ListResponse<PhoneToContact> LoadAll(PageSortFilter pageSortFilter);
        
        IList<PhoneToContact> LoadAllWithContactId(Guid contactId);
    }
}
