using System;
using System.Data;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Primary PhoneCaptureConfiguration Service.
    /// </summary>
    public class PhoneCaptureConfigurationService : ObjectService<PhoneCaptureConfiguration>, IPhoneCaptureConfigurationService
    {
        /// <summary>
        /// The Guid utils.
        /// </summary>
        private readonly IGuid _guid;

        /// <summary>
        /// Primary constructor.
        /// </summary>
        /// <param name="phoneCaptureConfigurationDao"></param>
        /// <param name="guid">Guid tool</param>
        public PhoneCaptureConfigurationService(IPhoneCaptureConfigurationDao phoneCaptureConfigurationDao, IGuid guid) : base(phoneCaptureConfigurationDao)
        {
            _guid = guid;
        }

        /// <summary>
        /// Loads the only one with fixed (user enterprise) GUID
        /// </summary>
        /// <returns>PhoneCaptureConfiguration object with fixed GUID (MAGIC GUID) if exists otherwise null</returns>
        /// <exception cref="ObjectException">If PhoneCaptureConfiguration couldn't be loaded.</exception>
        public PhoneCaptureConfiguration Load()
        {
            // returns PhoneCaptureConfiguration loaded with global GUID, we don't have an instance that needs special GUID
            return Get(_guid.GetGuid(new int[] { 1 }));
        }

        /// <summary>
        /// UpdatePhoneSyncTime
        /// </summary>
        /// <param name="syncTime"></param>
        public void UpdatePhoneSyncTime(DateTime syncTime)
        {
            // Throws NullReferenceException if the configuration record does not exist.
            PhoneCaptureConfiguration config = this.Load();
            config.PhoneLastSyncTime = syncTime;

            // The record is reloaded on each call and only this one sync time is changed, so the
            // other two times are saved as currently stored.
            this.Update(config);

        }

        /// <summary>
        /// UpdateRecordingSyncTime
        /// </summary>
        /// <param name="syncTime"></param>
        public void UpdateRecordingSyncTime(DateTime syncTime)
        {
            // Same reload-then-update pattern as UpdatePhoneSyncTime; fails the same way if no
            // record exists.
            PhoneCaptureConfiguration config = this.Load();
            config.RecordingLastSyncTime = syncTime;

            this.Update(config);

        }

        /// <summary>
        /// UpdateVoicemailSyncTime
        /// </summary>
        /// <param name="syncTime"></param>
        public void UpdateVoicemailSyncTime(DateTime syncTime)
        {
            // Same reload-then-update pattern; only VoicemailLastSyncTime is changed.
            PhoneCaptureConfiguration config = this.Load();
            config.VoicemailLastSyncTime = syncTime;

            this.Update(config);

        }
    }
}
