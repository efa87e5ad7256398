/*
 * Exposes three header operations as a WCF service contract, one each for phone, recording and
 * voicemail headers.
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
    public interface IAudioVisualProcessor
    {

        
        /// <summary>
        /// Takes the phone header along with separate source and destination user id lists, and
        /// returns nothing, unlike the two bool-returning operations below.
        /// </summary>
        [OperationContract]
        void ProcessPhoneHeader(PhoneHeader phoneHeader, IList<Guid> srcUserIds, IList<Guid> destUserIds);
        
        [OperationContract]
        bool ProcessRecordingHeader(RecordingHeader recordingHeader);
        
        [OperationContract]
        bool ProcessVoicemailHeader(VoicemailHeader voicemailHeader);
        
        
    }
}
