/*
 * Provides save, load, get, update and delete for PhoneVoicemailCapture records, deleting by
 * object or by Guid, and a LoadAll that takes no paging or filter and returns a plain list.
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
    public interface IPhoneVoicemailCaptureService : IObjectService
    {     
        PhoneVoicemailCapture Save(PhoneVoicemailCapture phoneVoicemailCapture);
   
        PhoneVoicemailCapture Load(Guid id);
      
        PhoneVoicemailCapture Get(Guid id);
        
        PhoneVoicemailCapture Update(PhoneVoicemailCapture phoneVoicemailCapture);
        
        void Delete(PhoneVoicemailCapture phoneVoicemailCapture);
        
        void Delete(Guid id);

        IList<PhoneVoicemailCapture> LoadAll();
        
    }
}
