/*
 * Offers save, load, get, update and delete for PhoneCapture records, deleting by object or by
 * Guid; LoadAll takes no filter or paging and returns a plain list.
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
    public interface IPhoneCaptureService : IObjectService
    {    
        PhoneCapture Save(PhoneCapture phoneCapture);
   
        PhoneCapture Load(Guid id);
      
        PhoneCapture Get(Guid id);
        
        PhoneCapture Update(PhoneCapture phoneCapture);
        
        void Delete(PhoneCapture phoneCapture);
        
        void Delete(Guid id);

        IList<PhoneCapture> LoadAll();
        
    }
}
