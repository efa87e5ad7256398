/*
 * Gives access to the history records of the phone capture configuration. All of its operations
 * come from ObjectHistoryService, working through the DAO passed to the constructor.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneCaptureConfigurationHistoryService : ObjectHistoryService<PhoneCaptureConfigurationHistory>, IPhoneCaptureConfigurationHistoryService
    {
        /// <summary>
        /// Primary constructor.
        /// </summary>
        /// <param name="phoneCaptureConfigurationHistoryDao"></param>
        public PhoneCaptureConfigurationHistoryService(IPhoneCaptureConfigurationHistoryDao phoneCaptureConfigurationHistoryDao) : base(phoneCaptureConfigurationHistoryDao)
        {
        }
    }
}
