/*
 * Manages PhoneCaptureConfiguration records with save, load, get, update and delete calls, plus a
 * paged LoadAll, a Load that takes no id, and three setters that record a sync time separately for
 * phone, recording and voicemail.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneCaptureConfigurationService : IObjectService
    {    
        PhoneCaptureConfiguration Save(PhoneCaptureConfiguration phoneCaptureConfiguration);
   
        PhoneCaptureConfiguration Load(Guid id);
      
        PhoneCaptureConfiguration Get(Guid id);
        
        PhoneCaptureConfiguration Update(PhoneCaptureConfiguration phoneCaptureConfiguration);
        
        void Delete(PhoneCaptureConfiguration phoneCaptureConfiguration);
        
        void Delete(Guid id);

        ListResponse<PhoneCaptureConfiguration> LoadAll(PageSortFilter pageSortFilter);

        /// <summary>
        /// Takes no id, unlike Load(Guid) above.
        /// </summary>
        PhoneCaptureConfiguration Load();

        /// <summary>
        /// These three setters take only a DateTime and no configuration or id, so the target
        /// record is left to the implementation.
        /// </summary>
        void UpdatePhoneSyncTime(DateTime syncTime);

        void UpdateRecordingSyncTime(DateTime syncTime);

        void UpdateVoicemailSyncTime(DateTime syncTime);
    }
}
