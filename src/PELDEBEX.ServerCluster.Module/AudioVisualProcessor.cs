/*
 * Turns call, recording and voicemail headers from the PBX into stored phone records and attaches
 * the downloaded media to them. ProcessPhoneHeader writes one outgoing Phone for each source user
 * and one incoming Phone for each destination user, skipping pairs that phoneService.Exists
 * already reports, and then saves a PhoneCapture keyed by the header's UniqueId.
 * ProcessRecordingHeader and ProcessVoicemailHeader look up the phones that match a time window
 * and two numbers. They reuse a stored file id if a matching phone already has one, and otherwise
 * download the media through pbxService and deposit it with binaryFileService. They stamp the file
 * id onto the phones that lack one and then save a capture record. Each public method carries a
 * RepeatableRead Transaction attribute, and number parsing depends on pbxService's
 * CurrentCountryCode and InternationalDirectDialingPrefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

using Microsoft.Extensions.Logging;

using Spring.Transaction.Interceptor;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Audio visual processor class.
    /// </summary>
    public class AudioVisualProcessor : IAudioVisualProcessor
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        

        /// <summary>
        /// Phone service.
        /// </summary>
        private readonly IPhoneService phoneService;

        /// <summary>
        /// Phone number service.
        /// </summary>
        private readonly IPhoneNumberService phoneNumberService;

        /// <summary>
        /// Phone capture service.
        /// </summary>
        private readonly IPhoneCaptureService phoneCaptureService;

        /// <summary>
        /// Binary file service.
        /// </summary>
        private readonly IBinaryFileService binaryFileService;

        /// <summary>
        /// PBX service.
        /// </summary>
        private readonly IPBXService pbxService;

        /// <summary>
        /// Phone recording capture service.
        /// </summary>
        private readonly IPhoneRecordingCaptureService phoneRecordingCaptureService;

        /// <summary>
        /// Phone voicemail capture service.
        /// </summary>
        private readonly IPhoneVoicemailCaptureService phoneVoicemailCaptureService;

        /// <summary>
        /// Phone stage service.
        /// </summary>
        private readonly IPhoneStageService phoneStageService;


        /// <summary>
        /// Audio visual processor class.
        /// </summary>
        public AudioVisualProcessor(IPhoneService phoneService, IPhoneNumberService phoneNumberService, IPhoneCaptureService phoneCaptureService,
            IBinaryFileService binaryFileService, IPBXService pbxService, IPhoneRecordingCaptureService phoneRecordingCaptureService, IPhoneVoicemailCaptureService phoneVoicemailCaptureService,
            IPhoneStageService phoneStageService)
        {
            // Only stores the injected services; nothing is checked for null here, so a missing
            // dependency fails only when a method first uses it.
            this.phoneService = phoneService;
            this.phoneNumberService = phoneNumberService;
            this.phoneCaptureService = phoneCaptureService;
            this.binaryFileService = binaryFileService;
            this.pbxService = pbxService;
            this.phoneRecordingCaptureService = phoneRecordingCaptureService;
            this.phoneVoicemailCaptureService = phoneVoicemailCaptureService;
            this.phoneStageService = phoneStageService;
        }
        

        /// <summary>
        /// Processes the phone header.
        /// </summary>
        /// <param name="phoneHeader">Phone header.</param>
        /// <param name="srcUserIds">Source user identifiers.</param>
        /// <param name="destUserIds">Destination user identifiers.</param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void ProcessPhoneHeader(PhoneHeader phoneHeader, IList<Guid> srcUserIds, IList<Guid> destUserIds)
        {
            // All three arguments are required, but either user list may be empty, in which case
            // that direction simply produces no Phone records.
            if (phoneHeader == null)
            {
                throw new ArgumentNullException("phoneHeader");
            }

            if (srcUserIds == null)
            {
                throw new ArgumentNullException("srcUserIds");
            }

            if (destUserIds == null)
            {
                throw new ArgumentNullException("destUserIds");
            }

            // The default stage is fetched once and shared by every Phone created in this call, in
            // both loops.
            var phoneStage = phoneStageService.GetDefault();

            foreach (var srcUserId in srcUserIds)
            {
                // Each source user gets its own outgoing record, so one header with two source
                // users can yield two Phone rows.
                logger.LogInformation($"Processing PBX header [{phoneHeader.UniqueId}], userId = [{srcUserId}].");

                // Duplicate check on the raw header numbers, times, owner and direction, so
                // processing the same header again for the same user saves nothing new.
                if (phoneService.Exists(phoneHeader.StartTime, phoneHeader.EndTime, phoneHeader.Source, phoneHeader.Destination,
                    srcUserId, ItemDirection.Outgoing))
                {
                    logger.LogInformation($"Already existed PBX header [{phoneHeader.UniqueId}], userId = [{srcUserId}].");
                }
                else
                {
                    // Processes source information

                    var (countryCode, areaCode, officeCode, subscriberNumber) = PhoneNumberUtil.Parse(phoneHeader.Source, pbxService.CurrentCountryCode);
                    
                    
                    // Works on a copy so the header itself keeps its original Destination for the
                    // Exists check and for the incoming loop.
                    var destination = phoneHeader.Destination;
                    
                    // Normalization runs only when a dialing prefix is configured; a blank prefix
                    // leaves the dialed number untouched.
                    if (!string.IsNullOrWhiteSpace(pbxService.InternationalDirectDialingPrefix))
                    {
                        if (destination.StartsWith(pbxService.InternationalDirectDialingPrefix))
                        {
                            // Rewrites the international prefix as a plus sign, e.g. prefix "00"
                            // turns "00441234" into "+441234". DestinationNumber later stores it
                            // as "441234" with the plus trimmed.
                            destination = "+" + destination.Substring(pbxService.InternationalDirectDialingPrefix.Length);
                        }
                    }

                    // The destination is parsed after normalization, with the PBX's current
                    // country code passed as the second argument; the parts feed both CalleeNumber
                    // and the entity lookup key below.
                    var (destinationCountryCode, destinationAreaCode, destinationOfficeCode, destinationSubscriberNumber) =
                        PhoneNumberUtil.Parse(destination, pbxService.CurrentCountryCode);

                    // Constructs phone

                    var phone = new Phone
                    {
                        StartTime = phoneHeader.StartTime,
                        EndTime = phoneHeader.EndTime,
                        Duration = Convert.ToInt32((phoneHeader.EndTime - phoneHeader.StartTime).TotalSeconds),
                        Direction = ItemDirection.Outgoing,
                        SourceNumber = phoneHeader.Source,
                        DestinationNumber = destination.TrimStart('+'),
                        CallerName = phoneHeader.Caller?.Name,
                        Status = phoneHeader.Status,
                        OwnerId = srcUserId,
                        CreatedBy = srcUserId,
                        ModifiedBy = srcUserId,
                        CallerNumber = PhoneNumberUtil.Format(countryCode, areaCode, officeCode, subscriberNumber),
                        CalleeNumber = PhoneNumberUtil.Format(destinationCountryCode, destinationAreaCode, destinationOfficeCode, destinationSubscriberNumber),
                        Stage = phoneStage
                    };
                    // The lookup key is the dialed number, so the entities found are the contacts
                    // or companies this user called.
                    var phoneNumber = new PhoneNumber(destinationCountryCode, destinationAreaCode, destinationOfficeCode, destinationSubscriberNumber);


                    logger.LogInformation($"Finding entities userId = [{srcUserId}]");
                    // The search is scoped to the owning source user, so different users can match
                    // different entities for the same number.
                    var entities = phoneNumberService.FindEntities(srcUserId, phoneNumber);


                    logger.LogInformation($"Found entities Count = [{entities.Count}], userId = [{srcUserId}]");


                    logger.LogInformation($"Getting phone name. A caller.");

                    // Callee name priority: with no internal destination user, the first matched
                    // entity's name is used. Otherwise the first destination user's name wins even
                    // when entities matched. With neither, CalleeName stays unset.
                    if (destUserIds.Count == 0 && entities.Count > 0)
                    {
                        phone.CalleeName = phoneNumberService.GetName(entities[0]);
                    }
                    else if (destUserIds.Count > 0)
                    {
                        phone.CalleeName = phoneNumberService.GetName(destUserIds[0]);
                    }

                    logger.LogInformation($"Got phone callee name.");

                    logger.LogInformation($"Getting phone caller name.");
                    // Caller name

                    if (string.IsNullOrWhiteSpace(phone.CallerName))
                    {
                        // Falls back to the source user's own name only when the header supplied
                        // no caller name.
                        phone.CallerName = phoneNumberService.GetName(srcUserId);
                    }

                    logger.LogInformation($"Getting phone name. B caller.");


                    // IsKnown is true whenever any entity matched, but only Contact and Company
                    // entities are linked; other entity types count toward IsKnown without being
                    // added to either list.
                    phone.IsKnown = entities.Count > 0;
                    foreach (var entity in entities)
                    {
                        if (entity.EntityType == EntityType.Contact)
                        {
                            phone.ContactIds.Add(entity.Id);
                        }
                        else if (entity.EntityType == EntityType.Company)
                        {
                            phone.CompanyIds.Add(entity.Id);
                        }
                    }

                    // The header flag is set just before each Save so that it is in place when
                    // Save runs, once per saved phone.
                    ContextHeader.AddHeader("RequireRuleApplying", true);

                    logger.LogInformation($"Saving phone.");

                    // Save runs inside the method's transaction, so an exception later in this
                    // call can roll it back along with the rest.
                    phoneService.Save(phone);

                    logger.LogInformation($"Saved phone.");

                }
            }

            // Processes destination information


            foreach (var destUserId in destUserIds)
            {

                // The incoming pass mirrors the outgoing one with the roles swapped: the owner is
                // the destination user and the lookup uses the caller's number.
                logger.LogInformation($"Processing PBX header [{phoneHeader.UniqueId}], userId = [{destUserId}].");

                // Same duplicate check as the outgoing pass but with Incoming direction, so one
                // user on both sides of a call can hold one record of each direction.
                if (phoneService.Exists(phoneHeader.StartTime, phoneHeader.EndTime, phoneHeader.Source, phoneHeader.Destination,
                    destUserId, ItemDirection.Incoming))
                {
                    logger.LogInformation($"Already existed PBX header [{phoneHeader.UniqueId}], userId = [{destUserId}].");
                }
                else
                {
                    // Processes source information

                    var (countryCode, areaCode, officeCode, subscriberNumber) = PhoneNumberUtil.Parse(phoneHeader.Source, pbxService.CurrentCountryCode);

                    // Unlike the outgoing pass, the destination is parsed without rewriting the
                    // international prefix, and DestinationNumber keeps the header's raw value.
                    var (destinationCountryCode, destinationAreaCode, destinationOfficeCode, destinationSubscriberNumber) =
                        PhoneNumberUtil.Parse(phoneHeader.Destination, pbxService.CurrentCountryCode);

                    // Constructs phone

                    var phone = new Phone
                    {
                        StartTime = phoneHeader.StartTime,
                        EndTime = phoneHeader.EndTime,
                        Duration = Convert.ToInt32((phoneHeader.EndTime - phoneHeader.StartTime).TotalSeconds),
                        Direction = ItemDirection.Incoming,
                        SourceNumber = phoneHeader.Source,
                        DestinationNumber = phoneHeader.Destination,
                        CallerName = phoneHeader.Caller?.Name,
                        Status = phoneHeader.Status,
                        OwnerId = destUserId,
                        CreatedBy = destUserId,
                        ModifiedBy = destUserId,
                        CallerNumber = PhoneNumberUtil.Format(countryCode, areaCode, officeCode, subscriberNumber),
                        CalleeNumber = PhoneNumberUtil.Format(destinationCountryCode, destinationAreaCode, destinationOfficeCode, destinationSubscriberNumber),
                        Stage = phoneStage
                    };
                    // The lookup key is built from the caller's parsed number, so matched entities
                    // are the contacts or companies that called this user.
                    var phoneNumber = new PhoneNumber(countryCode, areaCode, officeCode, subscriberNumber);
                    // A blank Source skips the lookup and yields an empty list, which leaves
                    // IsKnown false and links no entities.
                    var srcEntities = string.IsNullOrWhiteSpace(phoneHeader.Source) ? new List<PELDEBEX.ServerCluster.Object.Entity>() : phoneNumberService.FindEntities(destUserId, phoneNumber);

                    logger.LogInformation($"Getting phone caller name.");
                    // Caller name

                    if (srcUserIds.Count == 0 && srcEntities.Count > 0)
                    {
                        // Caller name priority: with no internal source user, the first matched
                        // entity's name is used. Otherwise the first source user's name wins. With
                        // neither, the header's Caller name set in the initializer stays.
                        phone.CallerName = phoneNumberService.GetName(srcEntities[0]);
                    }
                    else if (srcUserIds.Count > 0)
                    {
                        phone.CallerName = phoneNumberService.GetName(srcUserIds[0]);
                    }

                    logger.LogInformation($"Getting phone name. B caller.");

                    // Same rule as the outgoing pass: any match sets IsKnown, and only Contact and
                    // Company entities are linked.
                    phone.IsKnown = srcEntities.Count > 0;
                    foreach (var entity in srcEntities)
                    {
                        if (entity.EntityType == EntityType.Contact)
                        {
                            phone.ContactIds.Add(entity.Id);
                        }
                        else if (entity.EntityType == EntityType.Company)
                        {
                            phone.CompanyIds.Add(entity.Id);
                        }
                    }

                    logger.LogInformation($"Getting phone name. A caller.");

                    // For incoming records the callee name is always the owning destination user's
                    // own name, regardless of matched entities.
                    phone.CalleeName = phoneNumberService.GetName(destUserId);

                    logger.LogInformation($"Getting phone name. B caller.");

                    // Set again before this Save, mirroring the outgoing pass.
                    ContextHeader.AddHeader("RequireRuleApplying", true);

                    logger.LogInformation($"Saving phone.");

                    phoneService.Save(phone);

                    logger.LogInformation($"Saved phone.");
                }
            }


            var header = phoneHeader;

            // The capture is saved once per header after both loops, even when every user was
            // skipped as already existing or both lists were empty.
            var phoneCapture = new PhoneCapture
            {
                PhoneId = header.UniqueId,
            };

            logger.LogInformation($"Saving phone capture.");

            // This capture save is part of the same transaction as the Phone saves above.
            this.phoneCaptureService.Save(phoneCapture);

            logger.LogInformation($"Saved phone capture.");
        }
        
        
        /// <summary>
        /// Processes the recording header.
        /// </summary>
        /// <returns>Success/failure flag.</returns>
        /// <param name="recordingHeader">Recording header.</param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public bool ProcessRecordingHeader(RecordingHeader recordingHeader)
        {
            if (recordingHeader == null)
            {
                throw new ArgumentNullException("recordingHeader");
            }


            // Only a non-null header is accepted; a null argument throws before any lookup.
            logger.LogInformation("Processing recording header [" + recordingHeader.Id);


            // The recordee number is stripped of the international prefix without adding a plus
            // sign, e.g. prefix "00" turns "00441234" into "441234". This is the same form the
            // outgoing pass stores as DestinationNumber.
            var number = recordingHeader.Recordee;
            

            if (!string.IsNullOrWhiteSpace(pbxService.InternationalDirectDialingPrefix))
            {
                if (number.StartsWith(pbxService.InternationalDirectDialingPrefix))
                {
                    number = number.Substring(pbxService.InternationalDirectDialingPrefix.Length);
                }
            }


            // Finds phones in the recording's time window between Recorder and the normalized
            // number; several phones can match, such as one per user for the same call.
            var phones = phoneService.LoadPhoneAdditions(recordingHeader.StartTime, recordingHeader.EndTime, recordingHeader.Recorder, number);


            // When nothing matches, the method returns false before downloading anything, and no
            // recording capture is saved.
            if (phones.Count == 0)
            {


                logger.LogInformation("Can not find corresponding phone for recording header [" + recordingHeader.Id + "]");


                return false;
            }

            // Seeds the file id from the first matched phone that already has a recording, so one
            // stored file is shared by every phone and no second download happens. For example,
            // with phones A holding file F and B and C holding none, B and C both receive F.
            var binaryFileId = phones.Where(p => p.RecordingBinaryFileId != Guid.Empty).Select(p => p.RecordingBinaryFileId).FirstOrDefault();

            // Phones that already have a recording are left unchanged; only phones without one are
            // updated.
            foreach (var p in phones)
            {
                if (p.RecordingBinaryFileId != Guid.Empty)
                {
                    if (binaryFileId == Guid.Empty)
                    {
                        binaryFileId = p.RecordingBinaryFileId;
                    }
                }
                else
                {
                    // A zero size is only logged; if no file id is known either, the branch below
                    // is skipped and this phone is not updated.
                    if (recordingHeader.Size == 0)
                    {
                        logger.LogInformation("The recording file [" + recordingHeader.Id + "] has no content as downloading failed.");
                    }

                    // Downloads only when no file id is known yet and the recording has content.
                    // After depositing, binaryFileId becomes the new id, so later phones in this
                    // loop reuse it.
                    if (binaryFileId == Guid.Empty)
                    {
                        if (recordingHeader.Size > 0)
                        {
                            // The download, the deposit and the optional PBX deletion all happen
                            // in this branch and complete before the phone is updated.
                            logger.LogInformation("Downloading the recording file [" + recordingHeader.Id);


                            // Downloads recording.
                            var filePath = pbxService.DownloadRecordingFile(recordingHeader);


                            logger.LogInformation("Downloaded the recording file [" + recordingHeader.Id + "].");


                            logger.LogInformation("Saving the recording file [" + recordingHeader.Id + "].");


                            // Saves recording as file

                            binaryFileId = this.binaryFileService.DepotFile(BinaryFileUploadType.Phone, filePath);


                            logger.LogInformation("Saved the recording file [" + recordingHeader.Id + "].");


                            // Deletes original recording file

                            if (pbxService.DeleteRecordingAfterDownload)
                            {
                                // The PBX copy is deleted only after the file has been deposited
                                // locally, and only when the PBX is configured to do so.
                                pbxService.DeleteRecordingFile(recordingHeader.Id);

                                logger.LogInformation("Deleted the recording file [" + recordingHeader.Id + "] on PBX server.");
                            }
                        }
                    }

                    // Phones are updated only with a non-empty id; without one they are left as
                    // they were and only a log line is written.
                    if (binaryFileId != Guid.Empty)
                    {
                        p.RecordingBinaryFileId = binaryFileId;
                        // Processes phone capture update.

                        logger.LogInformation("Updating phone capture with a recording header [" + recordingHeader.Id + "].");

                        // Persists the new recording file id on this phone; each phone lacking a
                        // recording is updated separately.
                        this.phoneService.Update(p);

                        logger.LogInformation("Updated phone capture with a recording header [" + recordingHeader.Id + "].");
                    }
                    else
                    {
                        // No recording content.

                        logger.LogInformation("No recording content for a recording header [" + recordingHeader.Id + "].");
                    }
                }
            }


            // Processes the recording capture.

            var phoneRecordingCapture = new PhoneRecordingCapture
            {
                PhoneRecordingId = recordingHeader.Id,
            };

            logger.LogInformation("Saving the phone call recording [" + recordingHeader.Id + "].");

            // The recording capture is saved whenever at least one phone matched, even if no phone
            // received content.
            this.phoneRecordingCaptureService.Save(phoneRecordingCapture);

            logger.LogInformation("Saved the phone call recording [" + recordingHeader.Id + "].");

            // True means matching phones were found and the capture was saved, not necessarily
            // that any file was attached.
            return true;
        }

        /// <summary>
        /// Processes the voicemail header.
        /// </summary>
        /// <returns>Success/failure flag.</returns>
        /// <param name="voicemailHeader">Voicemail header.</param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public bool ProcessVoicemailHeader(VoicemailHeader voicemailHeader)
        {
            // A null header throws before any lookup; Caller must also be set, since its Number is
            // read below.
            if (voicemailHeader == null)
            {
                throw new ArgumentNullException("voicemailHeader");
            }


            logger.LogInformation("Processing voicemail header [" + voicemailHeader.Id);

            
            // Matches phones by the caller's number and the mailbox in the voicemail's time
            // window; unlike recordings, no international prefix is stripped here.
            var phones = phoneService.LoadPhoneAdditions(voicemailHeader.StartTime, voicemailHeader.EndTime, voicemailHeader.Caller.Number, voicemailHeader.Mailbox);


            // As with recordings, no match returns false and saves no voicemail capture.
            if (phones.Count == 0)
            {
                logger.LogInformation("Can not find corresponding phone for voicemail header [" + voicemailHeader.Id + "]");


                return false;
            }



            // Seeds the file id from any matched phone that already holds a voicemail, so existing
            // content is reused instead of downloaded again.
            var binaryFileId = phones.Where(p => p.VoicemailBinaryFileId != Guid.Empty).Select(p => p.VoicemailBinaryFileId).FirstOrDefault();

            foreach (var p in phones)
            {
                // Phones that already have a voicemail are left unchanged.
                if (p.VoicemailBinaryFileId != Guid.Empty)
                {
                    if (binaryFileId == Guid.Empty)
                    {
                        binaryFileId = p.VoicemailBinaryFileId;
                    }
                }
                else
                {
                    // There is no size check here: whenever no file id is known, the voicemail is
                    // downloaded and deposited, and the new id is reused by later phones in the
                    // loop.
                    if (binaryFileId == Guid.Empty)
                    {
                        logger.LogInformation("Downloading the voicemail file [" + voicemailHeader.Id);


                        // Downloads voicemail.
                        var filePath = pbxService.DownloadVoicemailFile(voicemailHeader);


                        logger.LogInformation("Downloaded the voicemail file [" + voicemailHeader.Id + "].");


                        logger.LogInformation("Saving the voicemail file [" + voicemailHeader.Id + "].");


                        // Saves voicemail as file

                        binaryFileId = this.binaryFileService.DepotFile(BinaryFileUploadType.Phone, filePath);


                        logger.LogInformation("Saved the voicemail file [" + voicemailHeader.Id + "].");


                        // Deletes original voicemail file

                        if (pbxService.DeleteVoicemailAfterDownload)
                        {
                            // The PBX copy is deleted only after the deposit and only when
                            // configured; unlike recordings, no log line follows.
                            pbxService.DeleteVoicemailFile(voicemailHeader.Id);
                        }
                    }

                    // Processes phone capture update.

                    p.VoicemailBinaryFileId = binaryFileId;

                    // Unlike the recording path, the id is assigned and the phone updated without
                    // checking that it is non-empty.
                    logger.LogInformation("Updating phone capture with a voicemail header [" + voicemailHeader.Id + "].");

                    // Persists the voicemail file id on this phone within the method's
                    // transaction.
                    this.phoneService.Update(p);

                    logger.LogInformation("Updated phone capture with a voicemail header [" + voicemailHeader.Id + "].");
                }
            }


            // Processes the voicemail capture.

            var phoneVoicemailCapture = new PhoneVoicemailCapture
            {
                PhoneVoicemailId = voicemailHeader.Id,
            };

            logger.LogInformation("Saving the phone call voicemail [" + voicemailHeader.Id + "].");

            // Saved whenever at least one phone matched, after all phone updates.
            this.phoneVoicemailCaptureService.Save(phoneVoicemailCapture);

            logger.LogInformation("Saved the phone call voicemail [" + voicemailHeader.Id + "].");

            return true;
        }
    }
}
