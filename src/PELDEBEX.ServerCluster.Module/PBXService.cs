using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.BinaryFile;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.ServerCluster.Module
{
    public class PBXService : IPBXService
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// The audio visual configuration.
        /// </summary>
        private readonly IAudioVisualConfiguration _audioVisualConfiguration;

        /// <summary>
        /// The PBX utils.
        /// </summary>
        private readonly IPBXUtils _pbxUtils;

        /// <summary>
        /// For converting audio format
        /// </summary>
        private readonly IAudioFormatConvertService _audioFormatConvertService;

        /// <summary>
        /// Base URL to PBX (Cache the value so we won't build it everytime)
        /// </summary>
        private string _baseUrl;

        /// <summary>
        /// Username loaded from config (Cache the value from config so we won't load it everytime)
        /// </summary>
        private string _userName;

        /// <summary>
        /// Password loaded from config (Cache the value from config so we won't load it everytime)
        /// </summary>
        private string _decryptedPassword;

        /// <summary>
        /// Primary constructor
        /// </summary>
        /// <param name="audioVisualConfiguration">The audio visual configuration.</param>
        /// <param name="pbxUtils">The PBX utils.</param>
        /// <param name="audioFormatConvertService">The audio format convert service.</param>
        public PBXService(IAudioVisualConfiguration audioVisualConfiguration, IPBXUtils pbxUtils, IAudioFormatConvertService audioFormatConvertService)
        {
            _audioVisualConfiguration = audioVisualConfiguration;
            _pbxUtils = pbxUtils;
            _audioFormatConvertService = audioFormatConvertService;
        }

        /// <summary>
        /// Retrieve PBX's BaseUrl if haven't.
        /// </summary>
        private string BaseUrl => _baseUrl ?? (_baseUrl = GlobalConfiguration.Configuration?["AudioVisual:PBXBaseUrl"] ?? "https://pbx.example/");

        /// <summary>
        /// Gets the delete recording flag.
        /// </summary>
        public Boolean DeleteRecordingAfterDownload
        {
            get
            {
                return this._audioVisualConfiguration.PBXDeleteRecording;
            }
        }

        /// <summary>
        /// Gets the delete voice mail flag.
        /// </summary>
        public Boolean DeleteVoicemailAfterDownload
        {
            get
            {
                return this._audioVisualConfiguration.PBXDeleteVoicemail;
            }
        }

        /// <summary>
        /// Country code and direct-dialing prefix are read from configuration on every access;
        /// nothing here caches them.
        /// </summary>
        public string CurrentCountryCode
        {
            get
            {
                return this._audioVisualConfiguration.CurrentCountryCode;
            }
        }

        /// <summary>
        /// Read from configuration on every access, like CurrentCountryCode.
        /// </summary>
        public string InternationalDirectDialingPrefix
        {
            get
            {
                return this._audioVisualConfiguration.InternationalDirectDialingPrefix;
            }
        }

        /// <summary>
        /// Retrieve the user configuration if haven't.
        /// </summary>
        public LoginCredential Credential
        {
            // User name and password are read from configuration once and then reused for the life
            // of this instance, so configuration changes only take effect in a new instance.
            get
            {
                if (_userName == null)
                {
                    _userName = _audioVisualConfiguration.PBXUserName;
                }
                // A blank configured password is stored as null, so this check passes again and
                // the configuration is re-read on every access until a real password is set.
                if (_decryptedPassword == null)
                {
                    _decryptedPassword = string.IsNullOrWhiteSpace(_audioVisualConfiguration.PBXPassword) ? null : Encryption.DecryptRegistry(_audioVisualConfiguration.PBXPassword);
                }
                // A new LoginCredential is returned each time, so callers cannot change the cached
                // values through it.
                return new LoginCredential()
                {
                    Username = _userName,
                    Password = _decryptedPassword
                };
            }
        }

        /// <summary>
        /// Get phone headers from PBX (Internal use only).
        /// </summary>
        /// <param name="startTime">The date time in UTC Kind</param>
        /// <param name="pageSize">The page size.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <returns>ListResponse containing PhoneHeaders.</returns>
        /// <exception cref="PBXResponseException">Wrap any parsing error.</exception>
        internal ListResponse<PhoneHeader> LoadAllPhoneHeaders(DateTime startTime, int pageSize, int pageNumber)
        {
            var url = CreateListUrl("phone", startTime, pageSize, pageNumber);
            try
            {
                // The async call is waited on synchronously, so this method blocks the calling
                // thread for the whole HTTP round trip.
                var json = _pbxUtils.GetResponse(url, Credential).GetAwaiter().GetResult();
                var response = json.FromJson<PBXResponse<PhoneHeader>>();

                // Unlike the recording and voicemail lists, a null Data is not replaced with an
                // empty list here. PostProcessPhoneHeaderResponse then throws
                // ArgumentNullException, which the catch below wraps in PBXResponseException.
                return PostProcessPhoneHeaderResponse(response.Data, response.Total);
            }
            catch (Exception e)
            {
                // Every failure, whether transport, HTTP status, JSON parsing or post-processing,
                // reaches the caller as PBXResponseException with the cause as inner exception.
                throw new PBXResponseException("PBX call failed", e);
            }
        }

        /// <summary>
        /// Get phone headers from PBX.
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="pageNumber"></param>
        /// <returns>ListResponse containing PhoneHeaders.</returns>
        /// <exception cref="PBXResponseException">Wrap any parsing error.</exception>
        public ListResponse<PhoneHeader> LoadAllPhoneHeaders(DateTime startTime, int pageNumber)
        {
            // The public overload always asks for 50 records per page.
            return LoadAllPhoneHeaders(startTime, 50, pageNumber);
        }

        /// <summary>
        /// Post process phone header data from PBX. This method is to take care of unknown new format that might confuse the app.
        /// </summary>
        /// <param name="phoneHeaders">The phone headers.</param>
        /// <param name="total"></param>
        /// <returns>Processed phone headers.</returns>
        internal ListResponse<PhoneHeader> PostProcessPhoneHeaderResponse(IList<PhoneHeader> phoneHeaders, int total)
        {
            if (phoneHeaders == null)
            {
                throw new ArgumentNullException(nameof(phoneHeaders));
            }

            // Dialing patterns are fetched from the PBX once per page of headers. If that request
            // fails, the whole page fails.
            var dialingPatterns = LoadAllDialingPattern();

            foreach (var item in phoneHeaders)
            {
                if (item.Destination != null)
                {
                    // A destination of "c", in any letter case, cannot become a number, so the
                    // record is marked as skipped and left unchanged.
                    if (string.Compare(item.Destination, "c", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // skip this one since it's 'c', we couldn't import it because destination want to be number
                        item.IsSkipped = true;
                        continue;
                    }

                    // Start: USA source phone number related - Start
                    if (item.Destination.StartsWith("\"\"1") && item.Destination.EndsWith("\"\""))
                    {
                        item.Destination = item.Destination.Substring(5, item.Destination.Length - 6);
                    }

                    // This runs after the check above, so a value already trimmed there can be
                    // trimmed again if it still matches this shape.
                    if (item.Destination.StartsWith("\"1") && item.Destination.EndsWith("\"\""))
                    {
                        item.Destination = item.Destination.Substring(5, item.Destination.Length - 6);
                    }
                    // End: USA source phone number related - End

                    item.Destination = _pbxUtils.CleanPrefix(item.Destination, dialingPatterns);
                    // If CleanPrefix leaves nothing, the record is skipped before Caller and
                    // Status are filled in, so skipped records keep their defaults for those
                    // fields.
                    if (string.IsNullOrWhiteSpace(item.Destination))
                    {
                        item.IsSkipped = true;
                        continue;
                    }

                    item.Caller = _pbxUtils.GetCaller(item.Clid);
                    item.Status = _pbxUtils.GetPhoneStatus(item.Disposition);

                    // Only the first pattern that matches, in list order, prepends its text.
                    // Patterns without a PrePend or MatchPattern are ignored.
                    foreach (var pattern in dialingPatterns)
                    {
                        if (!string.IsNullOrWhiteSpace(pattern.PrePend) && !string.IsNullOrWhiteSpace(pattern.MatchPattern))
                        {
                            // X and Z match any digit and N matches 2 to 9, and the whole number
                            // must match. For example, "NXXXXXX" matches "5551234", which then
                            // gets that pattern's PrePend added in front. Any other character in
                            // MatchPattern is used as regex syntax.
                            var m = pattern.MatchPattern.Replace("Z", "[0-9]{1}").Replace("N", "[2-9]{1}").Replace("X", "[0-9]{1}");
                            if (Regex.IsMatch(item.Destination, "^" + m + "$"))
                            {
                                item.Destination = pattern.PrePend + item.Destination;
                                break;
                            }
                        }
                    }
                }
            }

            return new ListResponse<PhoneHeader>(phoneHeaders, total);
        }

        /// <summary>
        /// Get recording headers from PBX.
        /// </summary>
        /// <param name="startTime">The date time in UTC Kind</param>
        /// <param name="pageNumber">The page number.</param>
        /// <returns>ListResponse containing RecordingHeaders.</returns>
        /// <exception cref="PBXResponseException">Wrap any parsing error.</exception>
        public ListResponse<RecordingHeader> LoadAllRecordingHeaders(DateTime startTime, int pageNumber)
        {
            return LoadAllRecordingHeaders(startTime, 50, pageNumber);
        }

        /// <summary>
        /// Get recording headers from PBX (Internal use only).
        /// </summary>
        /// <param name="startTime">The date time in UTC Kind</param>
        /// <param name="pageSize">The page size.</param>
        /// <param name="pageNumber">The page number.</param>
        /// <returns>ListResponse containing RecordingHeaders.</returns>
        /// <exception cref="PBXResponseException">Wrap any parsing error.</exception>
        internal ListResponse<RecordingHeader> LoadAllRecordingHeaders(DateTime startTime, int pageSize, int pageNumber)
        {
            var url = CreateListUrl("recording", startTime, pageSize, pageNumber);

            try
            {
                var json = _pbxUtils.GetResponse(url, Credential).GetAwaiter().GetResult();
                var response = json.FromJson<PBXResponse<RecordingHeader>>();
                // A missing Data becomes an empty list, so an empty page returns no items instead
                // of failing.
                return PostProcessRecordingHeaderResponse(response.Data ?? new List<RecordingHeader>(), response.Total);
            }
            catch (Exception e)
            {
                throw new PBXResponseException("PBX call failed", e);
            }
        }

        /// <summary>
        /// Post process recording header data from PBX. This method is to take care of unknown new format that might confuse the app.
        /// </summary>
        /// <param name="recordingHeaders">The recording headers.</param>
        /// <param name="total"></param>
        /// <returns>Processed recording headers.</returns>
        internal ListResponse<RecordingHeader> PostProcessRecordingHeaderResponse(IList<RecordingHeader> recordingHeaders, int total)
        {
            if (recordingHeaders == null)
            {
                throw new ArgumentNullException(nameof(recordingHeaders));
            }

            var dialingPatterns = LoadAllDialingPattern();
            // Recordees are never marked as skipped here. A value that ends up empty is still
            // returned.
            foreach (var header in recordingHeaders)
            {
                if (header.Recordee != null)
                {
                    // The four quote-stripping checks run one after another on the value already
                    // trimmed by the checks before them, so their order decides the result. The
                    // first two drop five leading characters and one trailing character; the last
                    // two drop three leading characters and one trailing character.
                    if (header.Recordee.StartsWith("\"1") && header.Recordee.EndsWith("\"\""))
                    {
                        header.Recordee = header.Recordee.Substring(5, header.Recordee.Length - 6);
                    }

                    if (header.Recordee.StartsWith("\"\"1") && header.Recordee.EndsWith("\"\""))
                    {
                        header.Recordee = header.Recordee.Substring(5, header.Recordee.Length - 6);
                    }

                    if (header.Recordee.StartsWith("\"") && header.Recordee.EndsWith("\"\""))
                    {
                        header.Recordee = header.Recordee.Substring(3, header.Recordee.Length - 4);
                    }

                    if (header.Recordee.StartsWith("\"\"") && header.Recordee.EndsWith("\"\""))
                    {
                        header.Recordee = header.Recordee.Substring(3, header.Recordee.Length - 4);
                    }

                    // The same prefix stripping and pattern prepending as for phone headers, but
                    // without skipping empty results.
                    header.Recordee = _pbxUtils.CleanPrefix(header.Recordee, dialingPatterns);

                    foreach (var pattern in dialingPatterns)
                    {
                        if (!string.IsNullOrWhiteSpace(pattern.PrePend) && !string.IsNullOrWhiteSpace(pattern.MatchPattern))
                        {
                            var m = pattern.MatchPattern.Replace("Z", "[0-9]{1}").Replace("N", "[2-9]{1}").Replace("X", "[0-9]{1}");
                            if (Regex.IsMatch(header.Recordee, "^" + m + "$"))
                            {
                                header.Recordee = pattern.PrePend + header.Recordee;
                                break;
                            }
                        }
                    }
                }
            }
            return new ListResponse<RecordingHeader>(recordingHeaders, total);
        }

        /// <summary>
        /// Get voicemail headers from PBX (Internal use only).
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNumber"></param>
        /// <returns>ListResponse containing VoicemailHeaders.</returns>
        /// <exception cref="PBXResponseException">Wrap any parsing error.</exception>
        internal ListResponse<VoicemailHeader> LoadAllVoicemailHeaders(DateTime startTime, int pageSize, int pageNumber)
        {
            var url = CreateListUrl("voicemail", startTime, pageSize, pageNumber);
            try
            {
                var json = _pbxUtils.GetResponse(url, Credential).GetAwaiter().GetResult();
                var response = json.FromJson<PBXResponse<VoicemailHeader>>();
                // A missing Data becomes an empty list. Voicemail needs no dialing patterns, so no
                // pattern request is made for this list.
                return PostProcessVoicemailHeaderResponse(response.Data ?? new List<VoicemailHeader>(), response.Total);
            }
            catch (Exception e)
            {
                throw new PBXResponseException("PBX call failed", e);
            }
        }

        /// <summary>
        /// Get voicemail headers from PBX.
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="pageNumber"></param>
        /// <returns>ListResponse containing VoicemailHeaders.</returns>
        /// <exception cref="PBXResponseException">Wrap any parsing error.</exception>
        public ListResponse<VoicemailHeader> LoadAllVoicemailHeaders(DateTime startTime, int pageNumber)
        {
            return LoadAllVoicemailHeaders(startTime, 50, pageNumber);
        }

        /// <summary>
        /// Post process voicemail header data from PBX. This method is to take care of unknown new format that might confuse the app.
        /// </summary>
        /// <param name="voicemailHeaders">The voicemail headers.</param>
        /// <param name="total"></param>
        /// <returns>Processed voicemail headers.</returns>
        internal ListResponse<VoicemailHeader> PostProcessVoicemailHeaderResponse(IList<VoicemailHeader> voicemailHeaders, int total)
        {
            if (voicemailHeaders == null)
            {
                throw new ArgumentNullException(nameof(voicemailHeaders));
            }

            foreach (var header in voicemailHeaders)
            {
                // Only the caller is parsed for voicemail; numbers are not normalised here.
                header.Caller = _pbxUtils.GetCaller(header.CallerId);
            }

            return new ListResponse<VoicemailHeader>(voicemailHeaders, total);
        }

        /// <summary>
        /// Download a recording file from PBX server as mp3 file.
        /// </summary>
        /// <param name="recordingHeader"></param>
        public String DownloadRecordingFile(RecordingHeader recordingHeader)
        {
            if (recordingHeader == null)
            {
                throw new ArgumentNullException("recordingHeader");
            }
            // The recording is requested by Id alone. FileExt only names the temporary file.
            var url = BaseUrl + "hedgerow/recording/" + recordingHeader.Id;

            return SendRecordingCall(url, recordingHeader.FileExt);
        }

        /// <summary>
        /// Delete a recording file from PBX server.
        /// </summary>
        /// <param name="recordingId"></param>
        public void DeleteRecordingFile(String recordingId)
        {
            if (recordingId == null)
            {
                throw new ArgumentNullException("recordingId");
            }
            SendDeleteFileCall("recording", recordingId);
        }

        /// <summary>
        /// Download a voicemail file from PBX server as mp3 file.
        /// </summary>
        /// <param name="voicemailHeader"></param>
        public String DownloadVoicemailFile(VoicemailHeader voicemailHeader)
        {
            if (voicemailHeader == null)
            {
                throw new ArgumentNullException("voicemailHeader");
            }
            var url = BaseUrl + "hedgerow/voicemail/" + voicemailHeader.Id;
            return SendRecordingCall(url, voicemailHeader.FileExt);
        }

        /// <summary>
        /// Delete a voicemail file from PBX server.
        /// </summary>
        /// <param name="voicemailId"></param>
        public void DeleteVoicemailFile(String voicemailId)
        {
            if (voicemailId == null)
            {
                throw new ArgumentNullException("voicemailId");
            }
            SendDeleteFileCall("voicemail", voicemailId);
        }

        /// <summary>
        /// Send the call to download the recording file, save it to a temp file and return the converted file name.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileExt"></param>
        private String SendRecordingCall(string url, string fileExt)
        {
            // The HttpClient is created per call and disposed with its response when the call ends.
            var httpClient = new HttpClient();
            var _tempPath = _audioVisualConfiguration.TempPath;
            var jsonFormatter = JsonUtils.CreateJsonMediaTypeFormatter();
            string tempfile = null;
            HttpResponseMessage response = null;
            try
            {
                // Credentials are sent as a JSON POST body, the same way as in
                // PBXUtils.GetResponse.
                response = httpClient.PostAsync(url, Credential, jsonFormatter).GetAwaiter().GetResult();
                response.EnsureSuccessResponse();
                tempfile = Disk.GetTempFileNameWithFullPath(_tempPath, fileExt);

                // The stream must be closed before conversion so the converter can read the
                // complete file.
                using (var fileStream = new FileStream(tempfile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    response.Content.CopyToAsync(fileStream).GetAwaiter().GetResult();
                }

                // Send back encoded filestream.
                var encodedThing = _audioFormatConvertService.ConvertWavToMp3(tempfile, _tempPath).Result;
                // The returned name is the converter's output file. The caller owns it and is
                // responsible for deleting it.
                return encodedThing;
            }
            catch (Exception e)
            {
                throw new PBXResponseException("OpenService failed", e);
            }
            finally
            {
                response?.Dispose();
                httpClient.Dispose();
                // Failing to remove the temporary file is only logged and does not fail the
                // download. The converted file name is still returned.
                if (tempfile != null)
                {
                    try
                    {
                        File.Delete(tempfile);
                    }
                    catch (Exception writeError)
                    {
                        Logger.LogError(writeError, "Trouble deleting file for url " + tempfile, Array.Empty<object>());
                    }
                }
            }
        }



        /// <summary>
        /// Send the call to delete the recording/voicemail file.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        private void SendDeleteFileCall(string type, string id)
        {
            var httpClient = new HttpClient();
            var jsonFormatter = JsonUtils.CreateJsonMediaTypeFormatter();
            var url = CreateDeleteFileUrl(type, id);
            try
            {
                // A failed delete is only logged and never thrown, so callers cannot tell whether
                // the file was removed on the PBX.
                using (var response = httpClient.PostAsync(url, Credential, jsonFormatter).GetAwaiter().GetResult())
                {
                    response.EnsureSuccessResponse();
                }
                Logger.LogInformation(type + " file: " + id + " is deleted.");
            }
            catch (Exception e)
            {
                Logger.LogError(e, type + " file: " + id + " cannot be deleted.");
            }
            finally
            {
                httpClient.Dispose();
            }
        }

        /// <summary>
        /// Load all dialing patterns.
        /// </summary>
        /// <returns>A list of dialing patterns.</returns>
        public virtual IList<DialingPattern> LoadAllDialingPattern()
        {
            string url = BaseUrl + "dialingpattern/";
            try
            {
                var jsonString = _pbxUtils.GetResponse(url, Credential).GetAwaiter().GetResult();
                var jsonResponse = jsonString.FromJson<PBXResponse<DialingPattern>>();
                // A null Data throws here, and the catch wraps it as PBXResponseException.
                List<DialingPattern> collection = new List<DialingPattern>(jsonResponse.Data);
                // These built-in prefixes come after the PBX's own patterns, so PBX prefixes win
                // in CleanPrefix. Among the built-ins, list order decides which one is stripped
                // first.
                collection.Add(new DialingPattern { Prefix = "\"\"1" });
                collection.Add(new DialingPattern { Prefix = "\"1" });
                collection.Add(new DialingPattern { Prefix = "\"" });
                collection.Add(new DialingPattern { Prefix = "\"\"" });
                collection.Add(new DialingPattern { Prefix = "1" });

                return collection;
            }
            catch (Exception e)
            {
                throw new PBXResponseException("LoadAllDialingPattern call failed", e);
            }
        }

        #region Private Methods

        /// <summary>
        /// To create URL for PBX based on given criteria.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="from"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNumber"></param>
        /// <returns>A string of url.</returns>
        internal string CreateListUrl(string type, DateTime from, int pageSize, int pageNumber)
        {
            var hedgerowFrom = from != DateTime.MinValue ? "/from/" + _pbxUtils.ToISOTimeString(from) + "/" : string.Empty;
            return string.Format("{0}{1}{2}?filter=read/page/{3}/pagelen/{4}", BaseUrl, type, hedgerowFrom, pageNumber, pageSize);
        }

        /// <summary>
        /// Create URL for deleting file.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="id"></param>
        /// <returns>A string of url.</returns>
        internal string CreateDeleteFileUrl(string type, string id)
        {
            return BaseUrl + "hedgerow/" + type + "/delete/" + id;
        }
        #endregion

    }
}
