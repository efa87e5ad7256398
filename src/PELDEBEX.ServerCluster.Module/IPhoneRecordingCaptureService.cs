/*
 * Provides save, load, get, update and delete for PhoneRecordingCapture records, with one delete
 * taking the object and one taking only its Guid, and an unpaged LoadAll returning a list.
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
    public interface IPhoneRecordingCaptureService : IObjectService
    {    
        PhoneRecordingCapture Save(PhoneRecordingCapture phoneRecordingCapture);
   
        PhoneRecordingCapture Load(Guid id);
      
        PhoneRecordingCapture Get(Guid id);
        
        PhoneRecordingCapture Update(PhoneRecordingCapture phoneRecordingCapture);
        
        void Delete(PhoneRecordingCapture phoneRecordingCapture);
        
        void Delete(Guid id);

        IList<PhoneRecordingCapture> LoadAll();
        
        
    }
}
