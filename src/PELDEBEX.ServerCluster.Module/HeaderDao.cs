using System.Collections.Generic;
using System.IO;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Dao class for phone header processing.
    /// </summary>
    public partial class HeaderDao : IHeaderDao
    {
        /// <summary>
        /// Supplies the unprocessed and failed folder for each entry type; every list file path is
        /// built from one of these folders and a fixed file name.
        /// </summary>
        private readonly IPhoneFolder _phoneFolder;

        /// <summary>
        /// Constructs a HeaderDao with the supplied IPhoneFolder.
        /// </summary>
        public HeaderDao(IPhoneFolder phoneFolder)
        {
            _phoneFolder = phoneFolder;
        }

        /// <summary>
        /// Adds the supplied list of unprocessed PhoneHeader objects to the unprocessed list file.
        /// </summary>
        /// <param name="phoneHeaders">The list of header.</param>
        public void AddUnprocessedList(IList<PhoneHeader> phoneHeaders)
        {
            // A null or empty list returns before any file access, so the file is neither created
            // nor rewritten.
            if (phoneHeaders == null || phoneHeaders.Count == 0) return;
            IDictionary<string, PhoneHeader> toUpdate = LoadAllUnprocessedPhoneHeaders();
            // Entries are keyed by UniqueId, so a header whose UniqueId is already present
            // replaces the stored entry instead of adding a duplicate, and within one call the
            // last header with a given UniqueId wins.
            foreach (PhoneHeader phoneHeader in phoneHeaders) toUpdate[phoneHeader.UniqueId] = phoneHeader;
            // Each call rewrites the whole file: the full list is loaded, merged and written back,
            // so a change made to the file by another caller between the load and the write is
            // lost.
            string listFile = Path.Combine(_phoneFolder.PhoneUnprocessed, PhoneRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Removes the supplied PhoneHeader from the unprocessed list file.
        /// </summary>
        /// <param name="phoneHeader">The header to be removed.</param>
        public void RemoveUnUnprocessedPhoneHeader(PhoneHeader phoneHeader)
        {
            // A null header returns without touching the file.
            if (phoneHeader == null) return;
            IDictionary<string, PhoneHeader> toUpdate = LoadAllUnprocessedPhoneHeaders();
            // Removing an id that is not in the file does nothing to the entries, but the file is
            // still written back.
            toUpdate.Remove(phoneHeader.UniqueId);
            string listFile = Path.Combine(_phoneFolder.PhoneUnprocessed, PhoneRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Adds the supplied list of failed PhoneHeader objects to the failed list file.
        /// </summary>
        /// <param name="phoneHeaders">The list of header.</param>
        public void AddFailedList(IList<PhoneHeader> phoneHeaders)
        {
            if (phoneHeaders == null || phoneHeaders.Count == 0) return;
            IDictionary<string, PhoneHeader> toUpdate = LoadAllFailedPhoneHeaders();
            // Failed phone entries go to a file in the PhoneFailed folder, kept apart from the
            // unprocessed list, so adding a header here leaves any unprocessed entry for it in
            // place.
            foreach (PhoneHeader phoneHeader in phoneHeaders) toUpdate[phoneHeader.UniqueId] = phoneHeader;
            string listFile = Path.Combine(_phoneFolder.PhoneFailed, PhoneFailedRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Adds the supplied list of unprocessed RecordingHeader objects to the unprocessed list file.
        /// </summary>
        /// <param name="recordingHeaders">The list of header.</param>
        public void AddUnprocessedList(IList<RecordingHeader> recordingHeaders)
        {
            if (recordingHeaders == null || recordingHeaders.Count == 0) return;
            IDictionary<string, RecordingHeader> toUpdate = LoadAllUnprocessedRecordingHeaders();
            // Recording entries are keyed by Id rather than UniqueId; a repeated Id overwrites the
            // earlier entry.
            foreach (RecordingHeader recordingHeader in recordingHeaders) toUpdate[recordingHeader.Id] = recordingHeader;
            string listFile = Path.Combine(_phoneFolder.RecordingUnprocessed, RecordingRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Removes the supplied RecordingHeader from the unprocessed list file.
        /// </summary>
        /// <param name="recordingHeader">The header to be removed.</param>
        public void RemoveUnUnprocessedRecordingHeader(RecordingHeader recordingHeader)
        {
            if (recordingHeader == null) return;
            IDictionary<string, RecordingHeader> toUpdate = LoadAllUnprocessedRecordingHeaders();
            // Removal matches on Id, the same key used when recording entries are added.
            toUpdate.Remove(recordingHeader.Id);
            string listFile = Path.Combine(_phoneFolder.RecordingUnprocessed, RecordingRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Adds the supplied list of failed RecordingHeader objects to the failed list file.
        /// </summary>
        /// <param name="recordingHeaders">The list of header.</param>
        public void AddFailedList(IList<RecordingHeader> recordingHeaders)
        {
            if (recordingHeaders == null || recordingHeaders.Count == 0) return;
            IDictionary<string, RecordingHeader> toUpdate = LoadAllFailedRecordingHeaders();
            foreach (RecordingHeader recordingHeader in recordingHeaders) toUpdate[recordingHeader.Id] = recordingHeader;
            string listFile = Path.Combine(_phoneFolder.RecordingFailed, RecordingFailedRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Adds the supplied list of unprocessed VoicemailHeader objects to the unprocessed list file.
        /// </summary>
        /// <param name="voicemailHeaders">The list of header.</param>
        public void AddUnprocessedList(IList<VoicemailHeader> voicemailHeaders)
        {
            if (voicemailHeaders == null || voicemailHeaders.Count == 0) return;
            IDictionary<string, VoicemailHeader> toUpdate = LoadAllUnprocessedVoicemailHeaders();
            // Voicemail entries are keyed by Id; a repeated Id overwrites the earlier entry.
            foreach (VoicemailHeader voicemailHeader in voicemailHeaders) toUpdate[voicemailHeader.Id] = voicemailHeader;
            string listFile = Path.Combine(_phoneFolder.VoicemailUnprocessed, VoicemailRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Removes the supplied VoicemailHeader from the unprocessed list file.
        /// </summary>
        /// <param name="voicemailHeader">The header to be removed.</param>
        public void RemoveUnUnprocessedVoicemailHeader(VoicemailHeader voicemailHeader)
        {
            if (voicemailHeader == null) return;
            IDictionary<string, VoicemailHeader> toUpdate = LoadAllUnprocessedVoicemailHeaders();
            // Removal matches on Id, the same key used when voicemail entries are added.
            toUpdate.Remove(voicemailHeader.Id);
            string listFile = Path.Combine(_phoneFolder.VoicemailUnprocessed, VoicemailRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Adds the supplied list of failed VoicemailHeader objects to the failed list file.
        /// </summary>
        /// <param name="voicemailHeaders">The list of header.</param>
        public void AddFailedList(IList<VoicemailHeader> voicemailHeaders)
        {
            if (voicemailHeaders == null || voicemailHeaders.Count == 0) return;
            IDictionary<string, VoicemailHeader> toUpdate = LoadAllFailedVoicemailHeaders();
            foreach (VoicemailHeader voicemailHeader in voicemailHeaders) toUpdate[voicemailHeader.Id] = voicemailHeader;
            string listFile = Path.Combine(_phoneFolder.VoicemailFailed, VoicemailFailedRAWIdListFileName);
            JsonUtils.ToJsonFile(toUpdate, listFile, null, false);
        }

        /// <summary>
        /// Loads all unprocessed phone headers from the file.
        /// </summary>
        public IDictionary<string, PhoneHeader> LoadAllUnprocessedPhoneHeaders()
        {
            string listFile = Path.Combine(_phoneFolder.PhoneUnprocessed, PhoneRAWIdListFileName);
            // A missing file is read as an empty list, so the first add creates the file instead
            // of failing.
            if (!File.Exists(listFile)) return new Dictionary<string, PhoneHeader>();
            // The file holds a JSON object keyed by id, matching the dictionary written by the add
            // and remove methods; a file in another shape will not load as this type.
            IDictionary<string, PhoneHeader> res = JsonUtils.FromJsonFile<IDictionary<string, PhoneHeader>>(listFile, null);
            // The null check returns an empty dictionary when deserialization gives null, so
            // callers can index into the result and never need to check for null.
            return res ?? new Dictionary<string, PhoneHeader>();
        }

        /// <summary>
        /// Loads all failed phone headers from the file.
        /// </summary>
        public IDictionary<string, PhoneHeader> LoadAllFailedPhoneHeaders()
        {
            string listFile = Path.Combine(_phoneFolder.PhoneFailed, PhoneFailedRAWIdListFileName);
            // A missing failed-list file is read as an empty list.
            if (!File.Exists(listFile)) return new Dictionary<string, PhoneHeader>();
            IDictionary<string, PhoneHeader> res = JsonUtils.FromJsonFile<IDictionary<string, PhoneHeader>>(listFile, null);
            return res ?? new Dictionary<string, PhoneHeader>();
        }

        /// <summary>
        /// Loads all unprocessed recording headers from the file.
        /// </summary>
        public IDictionary<string, RecordingHeader> LoadAllUnprocessedRecordingHeaders()
        {
            string listFile = Path.Combine(_phoneFolder.RecordingUnprocessed, RecordingRAWIdListFileName);
            // A missing recording list file is read as an empty list.
            if (!File.Exists(listFile)) return new Dictionary<string, RecordingHeader>();
            IDictionary<string, RecordingHeader> res = JsonUtils.FromJsonFile<IDictionary<string, RecordingHeader>>(listFile, null);
            return res ?? new Dictionary<string, RecordingHeader>();
        }

        /// <summary>
        /// Loads all failed recording headers from the file.
        /// </summary>
        public IDictionary<string, RecordingHeader> LoadAllFailedRecordingHeaders()
        {
            string listFile = Path.Combine(_phoneFolder.RecordingFailed, RecordingFailedRAWIdListFileName);
            // A missing failed recording list file is read as an empty list.
            if (!File.Exists(listFile)) return new Dictionary<string, RecordingHeader>();
            IDictionary<string, RecordingHeader> res = JsonUtils.FromJsonFile<IDictionary<string, RecordingHeader>>(listFile, null);
            return res ?? new Dictionary<string, RecordingHeader>();
        }

        /// <summary>
        /// Loads all unprocessed voicemail headers from the file.
        /// </summary>
        public IDictionary<string, VoicemailHeader> LoadAllUnprocessedVoicemailHeaders()
        {
            string listFile = Path.Combine(_phoneFolder.VoicemailUnprocessed, VoicemailRAWIdListFileName);
            // A missing voicemail list file is read as an empty list.
            if (!File.Exists(listFile)) return new Dictionary<string, VoicemailHeader>();
            IDictionary<string, VoicemailHeader> res = JsonUtils.FromJsonFile<IDictionary<string, VoicemailHeader>>(listFile, null);
            return res ?? new Dictionary<string, VoicemailHeader>();
        }

        /// <summary>
        /// Loads all failed voicemail headers from the file.
        /// </summary>
        public IDictionary<string, VoicemailHeader> LoadAllFailedVoicemailHeaders()
        {
            string listFile = Path.Combine(_phoneFolder.VoicemailFailed, VoicemailFailedRAWIdListFileName);
            // A missing failed voicemail list file is read as an empty list.
            if (!File.Exists(listFile)) return new Dictionary<string, VoicemailHeader>();
            IDictionary<string, VoicemailHeader> res = JsonUtils.FromJsonFile<IDictionary<string, VoicemailHeader>>(listFile, null);
            return res ?? new Dictionary<string, VoicemailHeader>();
        }
    }
}
