using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.BinaryFile.Delegate;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Contact.Api;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Sync.WordPress.Properties;
using PELDEBEX.ServerCluster.Utils.Mail;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The WordPress Calendar convert Service.
    /// </summary>
    [Browsable(false)]
    public class WordPressCalendarConvertService: SyncEntityConvertService<long, CalendarLong, WordPressCalendar>, IWordPressSyncCalendarConvertService
    {
        #region private static variables

        /// <summary>
        ///     The class-level logger.
        /// </summary>
        private static readonly ILogger sLogger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        #endregion

        #region private variables

        /// <summary>
        ///     The user pair service.
        /// </summary>
        private readonly IWordPressUserPairService mWordPressUserPairService;

        /// <summary>
        ///     The file storage manager for uploading the wordpress calendar body.
        /// </summary>
        private readonly IFileStorageManager mFileStorageManager;

        /// <summary>
        ///     The datetime accessor.
        /// </summary>
        private readonly IDateTime mDatetime;

        #endregion
        
        #region constructors

        /// <summary>
        ///     Create a new instance of the WordPressCalendarConvertService class.
        /// </summary>
        public WordPressCalendarConvertService(IWordPressUserPairService wordPressUserPairService, IFileStorageManager fileStorageManager, IDateTime datetime)
        {
            mWordPressUserPairService = wordPressUserPairService;
            mFileStorageManager       = fileStorageManager;
            mDatetime                 = datetime;
        }

        #endregion

        #region internals
        /// <summary>
        /// Converts the JalneLix calendar model to the wordpress model
        /// </summary>
        /// <param name="calendarLong">The calendar that holds the calendar input.</param>
        /// <param name="wordPressCalendar">The wordpress calendar input.</param>
        /// <returns>The wordpress calendar.</returns>
        internal WordPressCalendar ConvertJalneLixToWordPress(CalendarLong calendarLong, WordPressCalendar wordPressCalendar = null)
        {
            // A null model or a model without its Calendar cannot be converted, so both are
            // rejected before any user lookup.
            if(calendarLong?.Calendar == null)
            {
                throw new ApplicationException("Model is null.");
            }
            
            var createdBy = mWordPressUserPairService.GetWordPressUserName(calendarLong.Calendar.CreatedBy);
            var modifiedBy = mWordPressUserPairService.GetWordPressUserName(calendarLong.Calendar.ModifiedBy);
            // Both users must already have a WordPress pair. A blank name for either one stops the
            // conversion, so users have to be synced before their calendars.
            if(string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy))
            {
                var errorMessage = $"The jalnelix calendar '{calendarLong.Calendar.Subject}', did not have one or both of the users found in the WordPressUserPair. "
                                 + $"Theses users need to be synced before this account can be synced.";
                sLogger.LogError("{method}: {errorMessage}", GetType().Name, errorMessage);
                throw new ApplicationException(errorMessage);
            }

            // if no wordpress calendar is given, the calendar does not yet exist!
            wordPressCalendar ??= new WordPressCalendar {CreatedBy = createdBy, CreatedOn = calendarLong.Calendar.CreatedOn};
            // Every converted entry is sent as active, whatever status the existing WordPress
            // entry had.
            wordPressCalendar.Status = WordPressStatus.Active;
            wordPressCalendar.Subject = calendarLong.Calendar.Subject;
            wordPressCalendar.StartTime = calendarLong.Calendar.StartTime;
            wordPressCalendar.EndTime = calendarLong.Calendar.EndTime;
            wordPressCalendar.Location = calendarLong.Calendar.Location;
            // The description is reset first, so an entry with no body file, or one whose file
            // name cannot be resolved, ends up with an empty description and not the previous
            // text.
            wordPressCalendar.Description = "";

            // get the calendar body
            if(calendarLong.Calendar.BodyBinaryFileId != Guid.Empty)
            {
                var filePath = mFileStorageManager.GetFilename(calendarLong.Calendar.BodyBinaryFileId);
                if(!string.IsNullOrWhiteSpace(filePath))
                {
                    var messageBodyHtml = MhtUtils.GetHtmlBodyFromMhtFile(filePath, "html");
                    // Empty paragraphs from the extracted HTML body are removed; for example
                    // "<p>Hi</p><p></p>" becomes "<p>Hi</p>".
                    wordPressCalendar.Description = messageBodyHtml.Replace("<p></p>", "");
                }
            }

            wordPressCalendar.ModifiedOn = calendarLong.Calendar.ModifiedOn;
            wordPressCalendar.ModifiedBy = modifiedBy;
            // Timestamp records when the conversion ran, in UTC. ModifiedOn keeps the JalneLix
            // modification time.
            wordPressCalendar.Timestamp  = mDatetime.UtcNow;
            
            return wordPressCalendar;
        }

        /// <summary>
        /// Converts the wordpress calendar model to jalnelix calendar
        /// </summary>
        /// <param name="wordPressCalendar">The wordpress calendar input.</param>
        /// <param name="calendarLong">The jalnelix calendar input.</param>
        /// <returns>The jalnelix calendar.</returns>
        internal CalendarLong ConvertWordPressToJalneLix(WordPressCalendar wordPressCalendar, CalendarLong calendarLong = null)
        {
            if(wordPressCalendar == null)
            {
                throw new ApplicationException("Model is null.");
            }

            var createdBy = mWordPressUserPairService.GetJalneLixUserId(wordPressCalendar.CreatedBy);
            var modifiedBy = mWordPressUserPairService.GetJalneLixUserId(wordPressCalendar.ModifiedBy);
            // An empty Guid from the pair lookup means the WordPress user has no JalneLix pair; the
            // calendar cannot be converted until both users are synced.
            if(createdBy == Guid.Empty || modifiedBy == Guid.Empty)
            {
                var errorMessage = $"The wordpress calendar Id '{wordPressCalendar.Id}', did not have one or both of the users found in the WordPressUserPair. "
                                 + $"These users need to be synced before this account can be synced.";
                sLogger.LogError("{method}: {errorMessage}", GetType().Name, errorMessage);
                throw new ApplicationException(errorMessage);
            }

            // CreatedOn, CreatedBy and OwnerId are set only when a new calendar is built, so an
            // update never changes the owner or creator of an existing calendar.
            calendarLong ??= new CalendarLong
            {
                Calendar = new Calendar.Calendar
                {
                    OwnerId   = createdBy,
                    CreatedOn = wordPressCalendar.CreatedOn,
                    CreatedBy = createdBy
                }
            };
            
            calendarLong.Calendar.Subject   = wordPressCalendar.Subject;
            calendarLong.Calendar.StartTime = wordPressCalendar.StartTime;
            calendarLong.Calendar.EndTime   = wordPressCalendar.EndTime;
            calendarLong.Calendar.Location  = wordPressCalendar.Location;
            
            // the wordpress calendar description has no body html tag, so this is added here.
            var calendarBody = Resources.RichEditEmpty.Replace("<!--BODY-->", wordPressCalendar.Description);
            
            // A new body file is written on every conversion, even when the description did not
            // change, and its id replaces BodyBinaryFileId.
            var localPathMhtFile = MhtUtils.ConvertHtmlBodyToMhtFile(calendarBody, "html");
            var fileUploadArgs = new FileUploadArgs(new Object.Entity(EntityType.Calendar, createdBy),
                                                    BinaryFileUploadType.Base, localPathMhtFile);
            var fileToTransfer = new TransferFileInfo(fileUploadArgs);
            var destinationPath = mFileStorageManager.GetFilename(fileToTransfer);
            // Any file already at the destination path is removed first, so that File.Move, which
            // fails when the target exists, can succeed.
            Disk.SafeDelete(destinationPath);
            File.Move(localPathMhtFile, destinationPath);

            Guid binaryFileId;
            try
            {
                binaryFileId = mFileStorageManager.Save(destinationPath, fileToTransfer);
            }
            catch(Exception exception)
            {
                sLogger.LogError(exception, "{method}: Unable to save body to {destinationPath}.", GetType().Name, destinationPath);
                // If saving fails, the moved file is deleted so no orphan body file is left
                // behind, and the exception is rethrown to the caller.
                Disk.SafeDelete(destinationPath);
                throw;
            }
            
            calendarLong.Calendar.BodyBinaryFileId = binaryFileId;
            
            // A trashed WordPress entry is not deleted here; it is only flagged as removed for the
            // sync to act on.
            calendarLong.IsRemoved             = wordPressCalendar.Status == WordPressStatus.Trash;
            calendarLong.Calendar.ModifiedBy   = modifiedBy;
            // ModifiedOn is the conversion time in UTC, not the WordPress modification time.
            calendarLong.Calendar.ModifiedOn   = mDatetime.UtcNow;
            
            return calendarLong;
        }
        #endregion

        #region ISyncEntityConvertService<long,CalendarLong,WordPressCalendar> overrides
        
        /// <inheritdoc/>
        public override CalendarLong ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCalendar externalEntity, CalendarLong jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <inheritdoc/>
        public override WordPressCalendar ConvertJalneLixToExternal(SyncConfig syncConfig, CalendarLong jalneLixEntity, WordPressCalendar externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
        #endregion
    }
}
