using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Service;
using PELDEBEX.ServerCluster.Dynamic;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Condition;
using PELDEBEX.ServerCluster.Core.Property;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Has no lookup by invoice id, only paged LoadAll.
    /// </summary>
    public interface IPhoneToInvoiceService : IObjectService
    {     
        PhoneToInvoice Save(PhoneToInvoice phoneToInvoice);
   
        PhoneToInvoice Load(Guid id);
      
        PhoneToInvoice Get(Guid id);
        
        PhoneToInvoice Update(PhoneToInvoice phoneToInvoice);
        
        void Delete(PhoneToInvoice phoneToInvoice);
        
        void Delete(Guid id);

        ListResponse<PhoneToInvoice> LoadAll(PageSortFilter pageSortFilter);
        
    }
}
