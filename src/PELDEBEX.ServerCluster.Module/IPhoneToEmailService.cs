/*
 * Offers save, load, get, update and delete for PhoneToEmail records, deleting by object or by
 * Guid, and a paged LoadAll returning a ListResponse.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneToEmailService : IObjectService
    {     
        PhoneToEmail Save(PhoneToEmail phoneToEmail);
   
        PhoneToEmail Load(Guid id);
      
        PhoneToEmail Get(Guid id);
        
        PhoneToEmail Update(PhoneToEmail phoneToEmail);
        
        void Delete(PhoneToEmail phoneToEmail);
        
        void Delete(Guid id);

        ListResponse<PhoneToEmail> LoadAll(PageSortFilter pageSortFilter);
        
    }
}
