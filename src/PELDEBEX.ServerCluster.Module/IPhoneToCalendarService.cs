/*
 * Offers save, load, get, update and delete for PhoneToCalendar records, deleting by object or by
 * Guid, and a LoadAll that takes a PageSortFilter and returns a ListResponse.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneToCalendarService : IObjectService
    {     
        PhoneToCalendar Save(PhoneToCalendar phoneToCalendar);
   
        PhoneToCalendar Load(Guid id);
      
        PhoneToCalendar Get(Guid id);
        
        PhoneToCalendar Update(PhoneToCalendar phoneToCalendar);
        
        void Delete(PhoneToCalendar phoneToCalendar);
        
        void Delete(Guid id);

        ListResponse<PhoneToCalendar> LoadAll(PageSortFilter pageSortFilter);
        
    }
}
