/*
 * Keeps phone, recording and voicemail headers in two lists each, unprocessed and failed, and
 * repeats the same operations for each header kind through overloads on the list element type.
 * Adding always works on whole lists, while removal takes a single header and exists only for the
 * unprocessed lists. The Load methods return each list as a dictionary keyed by string, so lookups
 * go by that key rather than by position.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Common;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IHeaderDao
    {
        
        void AddUnprocessedList(IList<PhoneHeader> phoneHeaders);
        
        void RemoveUnUnprocessedPhoneHeader(PhoneHeader phoneHeader);
        
        void AddFailedList(IList<PhoneHeader> phoneHeaders);
        
        void AddUnprocessedList(IList<RecordingHeader> recordingHeaders);
        
        void RemoveUnUnprocessedRecordingHeader(RecordingHeader recordingHeader);
        
        void AddFailedList(IList<RecordingHeader> recordingHeaders);

        void AddUnprocessedList(IList<VoicemailHeader> voicemailHeaders);

        void RemoveUnUnprocessedVoicemailHeader(VoicemailHeader voicemailHeader);
        
        void AddFailedList(IList<VoicemailHeader> voicemailHeaders);
        
        IDictionary<string, PhoneHeader> LoadAllUnprocessedPhoneHeaders();
        
        IDictionary<string, PhoneHeader> LoadAllFailedPhoneHeaders();
        
        IDictionary<string, RecordingHeader> LoadAllUnprocessedRecordingHeaders();

        IDictionary<string, RecordingHeader> LoadAllFailedRecordingHeaders();

        IDictionary<string, VoicemailHeader> LoadAllUnprocessedVoicemailHeaders();
        
        IDictionary<string, VoicemailHeader> LoadAllFailedVoicemailHeaders();
    }
}
