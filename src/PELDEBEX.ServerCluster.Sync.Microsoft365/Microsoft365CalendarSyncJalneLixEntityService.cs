/*
 * Connects Microsoft 365 calendar sync to the server's calendar store. It reads, saves, updates
 * and deletes calendar series through the calendar sync service, and moves event bodies through a
 * file transfer client. Bodies travel as HTML on the entity and are stored as MHT files:
 * InitializeBinaryFile converts them on the way in, and Get turns them back into HTML. Save and
 * Update write the series first, then each recurrence exception with the series' RecurrenceId, and
 * raise the series timestamp to the newest exception's. For meetings, item relations linking the
 * event to known entities are built from the organizer and participant email addresses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.BinaryFile.Delegate;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using CalendarType = PELDEBEX.ServerCluster.Calendar.CalendarType;
using RecurrenceType = PELDEBEX.ServerCluster.Calendar.RecurrenceType;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365CalendarSyncJalneLixEntityService : DefaultSyncJalneLixEntityService<System.Guid, JalneLixCalendarHeader, JalneLixCalendar>, IMicrosoft365CalendarSyncJalneLixEntityService
    {
        private readonly Integration.ICalendarSyncService _calendarSyncService;

        private readonly ILocalFileTransferClient _fileTransferClient;

        public Microsoft365CalendarSyncJalneLixEntityService(Integration.ICalendarSyncService calendarSyncService, IFileTransferServer fileTransferServer)
        {
            _calendarSyncService = calendarSyncService;
            // Every body download and upload goes through this one client, created with the same
            // "calendar_body" name that Get passes to MHT extraction and that InitializeBinaryFile
            // uses as the MHT file name.
            _fileTransferClient = new FileTransferClient(fileTransferServer, "calendar_body");
        }

        public override async Task<JalneLixCalendar> Get(AccountBase account, Guid id)
        {
            // Loads the series together with its recurrence exceptions, so one call yields the
            // whole series, including changed and deleted occurrences.
            var calendarLong = await _calendarSyncService.GetWithRecurrenceExceptions(id);
            // A Guid.Empty body id means the event has no stored body; BodyText is then left as
            // the service returned it.
            if (calendarLong.Calendar.BodyBinaryFileId != Guid.Empty)
            {
                var htmlBody = MhtUtils.GetHtmlBodyFromMhtFile(_fileTransferClient.GetFile(calendarLong.Calendar.BodyBinaryFileId), "calendar_body");
                calendarLong.BodyText = htmlBody;
            }

            // A series without a recurrence, or without exceptions, iterates an empty list, so the
            // timestamp and body steps below are skipped.
            foreach (var recurrenceException in calendarLong.Recurrence?.RecurrenceExceptions ?? new List<RecurrenceException>())
            {
                var exceptionCalendar = recurrenceException.CalendarLong.Calendar;
                // Keeps the series timestamp at the maximum over itself and all exceptions,
                // deleted ones included. For example, series 10 with exceptions 15 and 12 ends at
                // 15.
                if (exceptionCalendar.Timestamp > calendarLong.Calendar.Timestamp)
                {
                    calendarLong.Calendar.Timestamp = exceptionCalendar.Timestamp;
                }
                // Deleted exceptions get no body, even when they still carry a body file id.
                if (!recurrenceException.Deleted && exceptionCalendar.BodyBinaryFileId != Guid.Empty)
                {
                    var htmlBody = MhtUtils.GetHtmlBodyFromMhtFile(_fileTransferClient.GetFile(exceptionCalendar.BodyBinaryFileId), "calendar_body");
                    recurrenceException.CalendarLong.BodyText = htmlBody;
                }
            }

            return new JalneLixCalendar
            {
                CalendarLong = calendarLong
            };
        }

        public override async Task<JalneLixCalendar> Save(AccountBase account, JalneLixCalendar entity)
        {
            // The cast throws InvalidCastException if a different account type is passed; only
            // Microsoft365Account supplies OwnerId and EmailAddress for the relations.
            var googleAccount = (Microsoft365Account)account;

            var calendarLong = entity.CalendarLong;
            // Must run before the save so that BodyBinaryFileId points at the freshly uploaded
            // body, or is cleared when there is no body text.
            InitializeBinaryFile(calendarLong);

            // Replaces any incoming relations with those derived from the organizer and
            // participants.
            calendarLong.ItemRelations = LoadItemRelations(googleAccount, calendarLong);

            var saveResult = await _calendarSyncService.Save(calendarLong);

            #region recurrence exceptions

            // The series is saved first because new exceptions need the RecurrenceId that the
            // store assigned to the series.
            var recurrenceId = saveResult.Calendar.RecurrenceId;

            var recurrenceExceptions = calendarLong.Recurrence?.RecurrenceExceptions ?? new List<RecurrenceException>();
            foreach (var recurrenceException in recurrenceExceptions)
            {
                var calendarLongRE = recurrenceException.CalendarLong;
                calendarLongRE.Calendar.RecurrenceId = recurrenceId;

                // Only out-of-series exceptions have their own body uploaded; other exceptions are
                // saved with whatever BodyBinaryFileId they already carry.
                if (calendarLongRE.Calendar.RecurrenceType == RecurrenceType.OutOfSeriesException)
                {
                    InitializeBinaryFile(calendarLongRE);
                }

                var saveResultRE = await _calendarSyncService.Save(calendarLongRE);

                // need to save this timestamp because of recurrence body which is taken from first recurrence change
                // for Microsoft365 this field does not exist on client but it's needed when syncing to Google for some iCal details such as LAST-MODIFIED on recurrence
                if (saveResultRE.Calendar.Timestamp > saveResult.Calendar.Timestamp)
                {
                    // Raised on the returned series result, so callers see the newest timestamp of
                    // the whole series, as in Get.
                    saveResult.Calendar.Timestamp = saveResultRE.Calendar.Timestamp;
                }
            }

            #endregion

            return new JalneLixCalendar
            {
                CalendarLong = saveResult
            };
        }

        public override async Task<JalneLixCalendar> Update(AccountBase account, JalneLixCalendar entity)
        {
            var googleAccount = (Microsoft365Account)account;

            var calendarLong = entity.CalendarLong;
            // Each update uploads the body again and stores a new file id; an empty body clears
            // the id.
            InitializeBinaryFile(calendarLong);

            // Unlike Save, this appends to the existing relations rather than replacing them, so
            // ItemRelations must already be a non-null list.
            calendarLong.ItemRelations.AddRange(LoadItemRelations(googleAccount, calendarLong));

            var updateResult = await _calendarSyncService.Update(calendarLong);

            #region recurrence exceptions

            var recurrenceId = updateResult.Calendar.RecurrenceId;

            var recurrenceExceptions = calendarLong.Recurrence?.RecurrenceExceptions ?? new List<RecurrenceException>();
            foreach (var recurrenceException in recurrenceExceptions)
            {
                var calendarLongRE = recurrenceException.CalendarLong;
                // Same body rule as in Save: only out-of-series exceptions upload their own body.
                if (calendarLongRE.Calendar.RecurrenceType == RecurrenceType.OutOfSeriesException)
                {
                    InitializeBinaryFile(calendarLongRE);
                }

                CalendarLong saveResultRE;
                // An exception without an id is new and is created under the series' RecurrenceId;
                // an existing exception is updated and keeps the RecurrenceId it already has.
                if (recurrenceException.CalendarLong.Calendar.Id == Guid.Empty)
                {
                    recurrenceException.CalendarLong.Calendar.RecurrenceId = recurrenceId;
                    saveResultRE = await _calendarSyncService.Save(recurrenceException.CalendarLong);
                }
                else
                {
                    saveResultRE = await _calendarSyncService.Update(recurrenceException.CalendarLong);
                }

                // need to save this timestamp because of recurrence body which is taken from first recurrence change
                // for Microsoft365 this field does not exist on client but it's needed when syncing to Google for some iCal details such as LAST-MODIFIED on recurrence
                if (saveResultRE?.Calendar.Timestamp > updateResult.Calendar.Timestamp)
                {
                    // If the save or update returned null, the lifted comparison is false, so the
                    // series timestamp stays unchanged.
                    updateResult.Calendar.Timestamp = saveResultRE.Calendar.Timestamp;
                }
            }

            #endregion

            return new JalneLixCalendar
            {
                CalendarLong = updateResult
            };
        }

        public override Task Delete(AccountBase account, Guid id)
        {
            // Deletes by the series id alone; no recurrence exceptions are touched here.
            return _calendarSyncService.Delete(id);
        }

        public override Guid GetId(JalneLixCalendar entity)
        {
            // The series calendar's id identifies the whole entity, exceptions included.
            return entity.CalendarLong.Calendar.Id;
        }

        public override JalneLixCalendarHeader GetEntityHeader(AccountBase account, JalneLixCalendar entity, bool isDeleteOperation)
        {
            // The CalendarLong timestamp is Calendar.Timestamp, which Get and Update raise to the
            // newest exception's, so a changed occurrence marks the series as changed.
            return new JalneLixCalendarHeader
            {
                Id = entity.CalendarLong.Calendar.Id,
                Timestamp = entity.CalendarLong.Timestamp,
                IsRemoved = isDeleteOperation,
                UId = entity.CalendarLong.Calendar.UID
            };
        }

        private void InitializeBinaryFile(CalendarLong calendarLong)
        {
            var calendar = calendarLong.Calendar;

            var htmlBody = calendarLong.BodyText;
            // Whitespace-only text counts as no body.
            if (!string.IsNullOrWhiteSpace(htmlBody))
            {
                var currentDirectory = System.Environment.CurrentDirectory;
                // The MHT file is written under the process's current working directory, so that
                // directory must be writable.
                var mhtFilePath = Path.Combine(currentDirectory, "calendar_body");
                var fileInfo = new TransferFileInfo(MhtUtils.ConvertHtmlBodyToMhtFile(htmlBody, mhtFilePath), null, new Object.Entity { EntityType = EntityType.Calendar }, BinaryFileUploadType.BodyBinaryFile);
                // The returned id is the only link from the calendar to its body; Get later
                // downloads the file by this id.
                Guid bodyBinaryFileId = _fileTransferClient.UploadFile(fileInfo);
                calendar.BodyBinaryFileId = bodyBinaryFileId;
            }
            else
            {
                // Clearing the id means a removed body is stored as no body instead of keeping the
                // previous file.
                calendar.BodyBinaryFileId = Guid.Empty;
            }
        }

        #region Item Relations

        private IEnumerable<Object.Entity> LoadEntityRecipients(Guid userId, IEnumerable<string> recipientEmailAddresses)
        {
            // A set drops duplicates, for example the same entity found through both its own and
            // its shared lookup, according to Entity's equality.
            ISet<Object.Entity> collectedEntities = new HashSet<Object.Entity>();

            // all recipients can be also in our server
            using (Access access = Access.NewAccess("EntityRelations.LoadEntityRecipients"))
            {
                // All addresses share one Access. The set is fully built before the using block
                // disposes it. An empty address list returns an empty set.
                foreach (string recipientEmailAddress in recipientEmailAddresses)
                {
                    IList<Object.Entity> entities = EmailAddressOps.LoadAllEntitiesByEmailAddress(access, userId, recipientEmailAddress);
                    collectedEntities.AddRange(entities);

                    entities = EmailAddressOps.LoadAllSharedEntitiesByEmailAddress(access, userId, recipientEmailAddress);
                    collectedEntities.AddRange(entities);
                }
                return collectedEntities;
            }
        }

        private IEnumerable<Object.Entity> LoadEntityRecipient(Guid userId, string recipientEmailAddress)
        {
            // Single-address form, used for the organizer.
            return LoadEntityRecipients(userId, new List<string> { recipientEmailAddress });
        }

        /// <summary>
        /// Builds event relations only for meetings (events with attendees). If the account owner is the organizer,
        /// every matching participant is linked as INCOMING. Otherwise the organizer's matching
        /// entities are linked as OUTGOING. Other calendar types, and an empty organizer that is
        /// not the account address, produce an empty list.
        /// </summary>
        private IList<ItemRelation> LoadItemRelations(Microsoft365Account microsoft365Account, CalendarLong calendarLong)
        {
            var userId = microsoft365Account.OwnerId;

            var calendar = calendarLong.Calendar;

            IList<ItemRelation> itemRelations = new List<ItemRelation>();

            if (calendar.CalendarType == CalendarType.Meeting)
            {
                var userEmailAddress = calendar.Organizer;

                // The organizer matching the account address means the owner sent the meeting, so
                // participants are the related entities.
                if (userEmailAddress.EqualsInvariant(microsoft365Account.EmailAddress))
                {
                    if (calendar.Participants != null)
                    {
                        // Participant emails are looked up as given; several participants
                        // resolving to the same entity yield one relation thanks to the set.
                        IEnumerable<string> recipientEmailAddresses = calendar.Participants.Select(obj => obj.Email);
                        IEnumerable<Object.Entity> recipientEntities = LoadEntityRecipients(userId, recipientEmailAddresses);
                        foreach (Object.Entity recipientEntity in recipientEntities)
                        {
                            var itemRelation = new ItemRelation
                            {
                                RightType = ItemType.Calendar,
                                LeftType = recipientEntity.EntityType,
                                LeftId = recipientEntity.Id,
                                Direction = ItemDirection.Incoming
                            };
                            itemRelations.Add(itemRelation);
                        }
                    }
                }
                else if (!string.IsNullOrWhiteSpace(userEmailAddress))
                {
                    // organizer is recipient/entity email address
                    IEnumerable<Object.Entity> organizerEntities = LoadEntityRecipient(userId, userEmailAddress);
                    foreach (Object.Entity organizerEntity in organizerEntities)
                    {
                        var itemRelation = new ItemRelation
                        {
                            RightType = ItemType.Calendar,
                            LeftType = organizerEntity.EntityType,
                            LeftId = organizerEntity.Id,
                            Direction = ItemDirection.Outgoing
                        };
                        itemRelations.Add(itemRelation);
                    }
                }
            }

            // Non-meetings, meetings with null participants, and organizers that match no entity
            // all return an empty list.
            return itemRelations;
        }

        #endregion
    }
}
