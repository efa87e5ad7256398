/*
 * Holds seven settable string properties: a failed and an unprocessed one for each of phone,
 * recording and voicemail, plus Temp.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IPhoneFolder
    {
        
        string PhoneFailed { get; set; }
        
        string PhoneUnprocessed { get; set; }
        
        string RecordingFailed { get; set; }
        
        string RecordingUnprocessed { get; set; }
        
        string VoicemailFailed { get; set; }
        
        string VoicemailUnprocessed { get; set; }
        
        /// <summary>
        /// Temp has no header-kind prefix, unlike the six paired properties above.
        /// </summary>
        string Temp { get; set; }
        
        
    }
}
