/*
 * Pulls phone, call-recording and voicemail headers from the PBX page by page and hands each new
 * one to the audio-visual processor. Each kind has its own sync time in the capture configuration,
 * and each run resumes from the latest finished header of the one before. Headers whose id already
 * has a stored capture are passed over. Headers the processor can't take yet are kept as
 * unprocessed, and ones that throw are stored as failed, both through the header DAO. Process runs
 * the three kinds in a fixed order, and the paged methods call batch methods that return the
 * newest end time they saw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class AudioVisualService : IAudioVisualService
    {
        /// <summary>
        /// The logger is named after the declaring type, which is read through reflection when the
        /// static field is initialised.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IPhoneCaptureService phoneCaptureService;
        private readonly IPhoneRecordingCaptureService phoneRecordingCaptureService;
        private readonly IPhoneVoicemailCaptureService phoneVoicemailCaptureService;
        private readonly ILicenseProxy licenseProxy;
        private readonly IUserExtensionService userExtensionService;
        private readonly IHeaderDao headerDao;
        private readonly IPhoneCaptureConfigurationService configService;
        private readonly IPBXService pbxService;
        private readonly IAudioVisualProcessor audioVisualProcessor;

        public AudioVisualService(IHeaderDao headerDao, IPhoneCaptureConfigurationService phoneCaptureConfigurationService,
                                  IPBXService pbxService, IPhoneCaptureService phoneCaptureService,
                                  IPhoneRecordingCaptureService phoneRecordingCaptureService,
                                  IPhoneVoicemailCaptureService phoneVoicemailCaptureService,
                                  IUserExtensionService userExtensionService, ILicenseProxy licenseProxy,
                                  IAudioVisualProcessor audioVisualProcessor)
        {
            this.headerDao = headerDao;
            this.configService = phoneCaptureConfigurationService;
            this.pbxService = pbxService;
            this.phoneCaptureService = phoneCaptureService;
            this.phoneRecordingCaptureService = phoneRecordingCaptureService;
            this.phoneVoicemailCaptureService = phoneVoicemailCaptureService;
            this.licenseProxy = licenseProxy;
            this.audioVisualProcessor = audioVisualProcessor;
            this.userExtensionService = userExtensionService;
        }

        /// <summary>
        /// Runs one full sync pass; nothing is fetched unless both the PBX user name and password
        /// are non-empty, and a missing credential object counts as empty through the
        /// null-conditional reads.
        /// </summary>
        public void Process()
        {
            if (string.IsNullOrEmpty(pbxService.Credential?.Username) ||
                string.IsNullOrEmpty(pbxService.Credential?.Password))
            {
                logger.LogInformation("PBX credential hasn't been set, audio visual service stopped.");
                return;
            }

            logger.LogInformation("Start to process phone capture headers.");

            // The configuration is read once here, so all three start times come from this single
            // load even though the paged methods store newer sync times as they go.
            var config = configService.Load();

            var startTime = config.PhoneLastSyncTime;
            ProcessPhoneHeaders(startTime);

            logger.LogInformation("Start to process recording_fs capture headers.");
            // Recording headers are handled only with a full CallRecord license; without it
            // neither stored nor new recording headers are touched, while the voicemail part below
            // still runs.
            if (licenseProxy.HasFullLicense(ClientFeatureType.CallRecord))
            {
                logger.LogInformation("Retry to process unprocessed recording_fs headers.");
                // Headers kept as unprocessed by earlier runs are retried first; the end time this
                // batch call returns is discarded, so retries never move the recording sync time.
                var recordingHeaders = headerDao.LoadAllUnprocessedRecordingHeaders();

                ProcessRecordingHeaders(recordingHeaders.Values);

                startTime = config.RecordingLastSyncTime;
                ProcessRecordingHeaders(startTime);
                logger.LogInformation("Finished to process recording_fs capture headers.");
            }

            logger.LogInformation("Start to process voicemail capture headers.");
            // As with recordings, stored unprocessed voicemail headers are retried before new ones
            // are fetched, and the end time they return is ignored.
            var voicemailHeaders = headerDao.LoadAllUnprocessedVoicemailHeaders();

            ProcessVoicemailHeaders(voicemailHeaders.Values);

            startTime = config.VoicemailLastSyncTime;
            ProcessVoicemailHeaders(startTime);

            logger.LogInformation("Finished to process voicemail capture headers.");
        }

        /// <summary>
        /// Walks PBX phone headers from startTime; the extension lookup is loaded once per call,
        /// while the set of captured phone ids is reloaded for every page so captures saved on
        /// earlier pages are seen.
        /// </summary>
        public virtual void ProcessPhoneHeaders(DateTime startTime)
        {
            var currentPage = 1;
            var extensions = userExtensionService.LoadAllExtensions();

            ListResponse<PhoneHeader> phoneHeaders;
            // The loop condition assumes 50 headers per page: after the counter is bumped,
            // (currentPage - 2) * 50 is the count before the page just read, so with Total 120,
            // pages of 50, 50 and 20 give 50, 100 and 120 and the loop stops after the third.
            // After a reset to page 1 that term is -50, so the loop goes on with a fresh query
            // from the new start time.
            do
            {
                logger.LogInformation($@"Start to retrieve phone capture headers, start time: ""{startTime}"".");

                phoneHeaders = pbxService.LoadAllPhoneHeaders(startTime, currentPage);

                logger.LogInformation($"Retrieved {phoneHeaders.Data.Count} phone capture headers: " +
                                      string.Join(",", phoneHeaders.Data.Select(e => e.UniqueId).ToArray()) + ".");

                // Keyed by capture phone id so membership can be tested by header UniqueId;
                // ToDictionary throws if two stored captures share a phone id.
                var captures = phoneCaptureService.LoadAll()
                                                  .ToDictionary(e => e.PhoneId, e => e.PhoneId);

                var unprocessedPhoneHeaders = new List<PhoneHeader>();
                var failedPhoneHeaders = new List<PhoneHeader>();
                // processTime ends as the latest EndTime on this page that is already in the past,
                // or DateTime.MinValue if there is none, so the sync time is never moved past a
                // call that ends after now.
                var processTime = DateTime.MinValue;
                var nowTime = DateTime.UtcNow;
                foreach (var header in phoneHeaders.Data)
                {
                    // This runs before the capture check, so already captured headers advance the
                    // sync time here too, unlike in the recording and voicemail batches. Example:
                    // with now at 12:00 and end times 10:00, 11:30 and 13:00, processTime becomes
                    // 11:30.
                    if (processTime < header.EndTime &&
                        header.EndTime < nowTime)
                    {
                        processTime = header.EndTime;
                    }

                    // Headers whose id already has a capture get no further work and are stored in
                    // neither list.
                    if (!captures.ContainsKey(header.UniqueId))
                    {
                        // A skipped header is recorded as a capture holding only its id, so later
                        // pages and runs treat it as done without sending it to the processor.
                        if (header.IsSkipped)
                        {
                            try
                            {
                                var skipped = new PhoneCapture
                                {
                                    PhoneId = header.UniqueId
                                };
                                phoneCaptureService.Save(skipped);
                                continue;
                            }
                            catch (Exception e)
                            {
                                logger.LogError(e, $@"Failed to save skipped phone capture ""{header.UniqueId}"".");
                                // A failed save is put on the failed list, so the header is still
                                // recorded once the sync time moves past it.
                                failedPhoneHeaders.Add(header);
                                continue;
                            }
                        }

                        // The extension lookup is indexed by the header's source and destination;
                        // only a header where at least one side yields ids is sent to the
                        // processor.
                        var incomingIds = extensions[header.Source].ToList();
                        var outgoingIds = extensions[header.Destination].ToList();

                        if (incomingIds.Count > 0 || outgoingIds.Count > 0)
                        {
                            logger.LogDebug(@"Process unprocessed phone header ""{0}"".", header.UniqueId);
                            logger.LogDebug(@"StartTime: ""{0}"".", header.StartTime);
                            try
                            {
                                var copy = header;
                                // On success the loop moves to the next header; an exception puts
                                // the header on the failed list instead.
                                audioVisualProcessor.ProcessPhoneHeader(copy, incomingIds, outgoingIds);
                                ContextHeader.AddHeader("SkipSecurity",false);
                                continue;
                            }
                            catch (Exception e)
                            {
                                logger.LogError(e, $@"Failed to process phone capture ""{header.UniqueId}"".");
                                failedPhoneHeaders.Add(header);
                                continue;
                            }
                        }

                        // Reached only when neither side yielded ids; such headers are kept as
                        // unprocessed.
                        unprocessedPhoneHeaders.Add(header);
                    }
                }

                // Both lists are stored once per page, after all its headers, even when they are
                // empty.
                headerDao.AddUnprocessedList(unprocessedPhoneHeaders);
                headerDao.AddFailedList(failedPhoneHeaders);
                // When the sync time advances it is saved and the query restarts at page 1 from
                // the new time; otherwise the next page of the same query is read.
                if (processTime > startTime)
                {
                    startTime = processTime;
                    logger.LogInformation($"Update phone capture sync time, last sync time : \"{startTime}\".");
                    configService.UpdatePhoneSyncTime(startTime);

                    currentPage = 1;
                }
                else
                {
                    currentPage++;
                }
            } while ((currentPage - 2) * 50 + phoneHeaders.Data.Count < phoneHeaders.Total);
        }

        /// <summary>
        /// Uses the same paging scheme as ProcessPhoneHeaders, with the per-page work done by the
        /// batch overload; every saved advance of the recording sync time is followed by a restart
        /// at page 1.
        /// </summary>
        public virtual void ProcessRecordingHeaders(DateTime startTime)
        {
            var currentPage = 1;

            ListResponse<RecordingHeader> recordingHeaders;
            do
            {
                logger.LogInformation($@"Start to retrieve recording_fs capture headers, start time: ""{startTime}"".");
                recordingHeaders = pbxService.LoadAllRecordingHeaders(startTime, currentPage);

                logger.LogInformation($"Retrieved {recordingHeaders.Data.Count} recording_fs capture headers: " +
                                      string.Join(",", recordingHeaders.Data.Select(e => e.Id).ToArray()) + ".");

                // The batch returns DateTime.MinValue for an empty page or one holding only
                // captured or future headers, which never exceeds startTime, so the page counter
                // moves on.
                var processTime = ProcessRecordingHeaders(recordingHeaders.Data);
                if (processTime > startTime)
                {
                    startTime = processTime;
                    logger.LogInformation($"Update recording_fs capture sync time, last sync time : \"{startTime}\".");
                    configService.UpdateRecordingSyncTime(startTime);

                    currentPage = 1;
                }
                else
                {
                    currentPage++;
                }
            } while ((currentPage - 2) * 50 + recordingHeaders.Data.Count < recordingHeaders.Total);
        }

        /// <summary>
        /// Handles one batch of recording headers and returns the latest past EndTime among those
        /// not already captured, or DateTime.MinValue if there is none; it serves both stored
        /// retries and fresh PBX pages.
        /// </summary>
        public DateTime ProcessRecordingHeaders(ICollection<RecordingHeader> recordingHeaders)
        {
            // Rebuilt on every call, so it reflects captures written by earlier batches.
            var captures = phoneRecordingCaptureService.LoadAll()
                                                       .ToDictionary(e => e.PhoneRecordingId, e => e.PhoneRecordingId);

            var failedHeaders = new List<RecordingHeader>();
            var unprocessedHeaders = new List<RecordingHeader>();

            var nowTime = DateTime.UtcNow;
            var lastTime = DateTime.MinValue;
            foreach (var header in recordingHeaders)
            {
                logger.LogInformation("Process recording_fs header, UniqueId \"" + header.Id);
                // An already captured header is dropped from the unprocessed store and also skips
                // the EndTime update below.
                if (captures.ContainsKey(header.Id))
                {
                    headerDao.RemoveUnUnprocessedRecordingHeader(header);
                    logger.LogInformation("Processed recording_fs header, UniqueId \"" + header.Id + "\", not processed.");
                    continue;
                }

                try
                {
                    var copy = header;
                    // true means handled, so any stored unprocessed copy is removed; false keeps
                    // the header for a later retry by adding it to the unprocessed list.
                    if (audioVisualProcessor.ProcessRecordingHeader(copy))
                    {
                        headerDao.RemoveUnUnprocessedRecordingHeader(copy);

                        logger.LogInformation("Processed recording_fs header, UniqueId \"" + copy.Id + "\", processed.");
                    }
                    else
                    {
                        unprocessedHeaders.Add(copy);
                        logger.LogInformation("Processed recording_fs header, UniqueId \"" + copy.Id + "\", not processed.");
                    }
                }
                catch (Exception e)
                {
                    // A header that throws leaves the unprocessed store and is moved to the failed
                    // list, so it is not retried with the unprocessed ones.
                    logger.LogError(e, $@"Failed to process recording_fs capture ""{header.Id}"".");
                    headerDao.RemoveUnUnprocessedRecordingHeader(header);
                    failedHeaders.Add(header);
                }

                // Runs for every header that reached the try, whether it was processed, deferred
                // or failed.
                if (lastTime < header.EndTime &&
                    header.EndTime < nowTime)
                {
                    lastTime = header.EndTime;
                }
            }

            // Stored after the loop, so a batch's lists are written only once every header has
            // been tried.
            headerDao.AddUnprocessedList(unprocessedHeaders);
            headerDao.AddFailedList(failedHeaders);
            return lastTime;
        }

        /// <summary>
        /// Voicemail counterpart of ProcessRecordingHeaders, advancing the voicemail sync time with
        /// the same paging and restart rules.
        /// </summary>
        public virtual void ProcessVoicemailHeaders(DateTime startTime)
        {
            var currentPage = 1;

            ListResponse<VoicemailHeader> voicemailHeaders;
            do
            {
                logger.LogInformation($@"Start to retrieve voicemail capture headers, start time: ""{startTime}"".");

                voicemailHeaders = pbxService.LoadAllVoicemailHeaders(startTime, currentPage);

                logger.LogInformation($"Retrieved {voicemailHeaders.Data.Count} voicemail capture headers: " +
                                      string.Join(",", voicemailHeaders.Data.Select(e => e.Id).ToArray()) + ".");

                var processTime = ProcessVoicemailHeaders(voicemailHeaders.Data);
                if (processTime > startTime)
                {
                    startTime = processTime;
                    logger.LogInformation($"Update voicemail capture sync time, last sync time : \"{startTime}\".");
                    configService.UpdateVoicemailSyncTime(startTime);

                    currentPage = 1;
                }
                else
                {
                    currentPage++;
                }
            } while ((currentPage - 2) * 50 + voicemailHeaders.Data.Count < voicemailHeaders.Total);
        }

        /// <summary>
        /// Follows the recording batch rules: captured headers are removed from the unprocessed
        /// store and don't count toward the returned time, false from the processor keeps a header
        /// unprocessed, and an exception moves it to the failed list.
        /// </summary>
        public DateTime ProcessVoicemailHeaders(ICollection<VoicemailHeader> voicemailHeaders)
        {
            var captures = phoneVoicemailCaptureService.LoadAll()
                                                       .ToDictionary(e => e.PhoneVoicemailId, e => e.PhoneVoicemailId);

            var failedHeaders = new List<VoicemailHeader>();
            var unprocessedHeaders = new List<VoicemailHeader>();

            var nowTime = DateTime.UtcNow;
            var lastTime = DateTime.MinValue;
            foreach (var header in voicemailHeaders)
            {
                if (captures.ContainsKey(header.Id))
                {
                    headerDao.RemoveUnUnprocessedVoicemailHeader(header);
                    continue;
                }

                try
                {
                    var copy = header;
                    if (audioVisualProcessor.ProcessVoicemailHeader(copy))
                    {
                        headerDao.RemoveUnUnprocessedVoicemailHeader(copy);
                    }
                    else
                    {
                        unprocessedHeaders.Add(copy);
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e, $@"Failed to process voicemail capture ""{header.Id}"".");
                    headerDao.RemoveUnUnprocessedVoicemailHeader(header);
                    failedHeaders.Add(header);
                }

                // The end time counts only when it is before the nowTime taken once at the start;
                // already captured headers never reach here.
                if (lastTime < header.EndTime &&
                    header.EndTime < nowTime)
                {
                    lastTime = header.EndTime;
                }
            }

            headerDao.AddUnprocessedList(unprocessedHeaders);
            headerDao.AddFailedList(failedHeaders);
            return lastTime;
        }
    }
}
