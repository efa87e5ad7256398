/*
 * Converts notes in both directions between the local Note model and WordPressNote, and logs and
 * throws ApplicationException whenever a user or note type cannot be matched. Initialize builds
 * two note type lookup maps from the stored header pairs, and both conversions read those maps, so
 * Initialize must run first. Going outbound, user ids become WordPress user names, the note type
 * Guid becomes the external type id, and the body is taken as HTML from the note's stored MHT
 * file. Going inbound, the mapping is reversed and the HTML body is wrapped in a rich edit
 * template. That body is written as an MHT file, moved to the storage path and saved, and the new
 * binary file id is set on the note. The two base class overrides ignore the sync config and call
 * these public methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.BinaryFile.Delegate;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.WordPress.Properties;
using PELDEBEX.ServerCluster.WordPress;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressNoteConvertService"/>
    public class WordPressNoteConvertService : SyncEntityConvertService<long, Note, WordPressNote>, IWordPressNoteConvertService
    {
        private static readonly ILogger mLogger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly INoteTypeService mNoteTypeService;
        private readonly IFileStorageManager mFileStorageManager;

        private readonly IWordPressUserPairService mWordPressUserPairService;
        private readonly IDateTime mIDateTime;

        private readonly IWordPressNoteTypeHeaderPairRepositoryService mWordPressNoteTypeHeaderPairRepositoryService;

        /// <summary>
        /// Maps a local note type Guid to its WordPress type id. Initialize fills it and
        /// ConvertNoteToWordPressNote reads it, so it is null until Initialize has run.
        /// </summary>
        private IDictionary<Guid, long> mNoteTypeServerIdToClientPair;
        /// <summary>
        /// Reverse lookup from WordPress type id to the loaded NoteType, read by
        /// ConvertWordPressToJalneLix; it only holds pairs whose local note type was found.
        /// </summary>
        private IDictionary<long, NoteType> mIdToNoteTypeDictionary;

        public WordPressNoteConvertService(INoteTypeService noteTypeService,
            IFileStorageManager fileStorageManager,
            IWordPressUserPairService wordPressUserPairService,
            IWordPressNoteTypeHeaderPairRepositoryService wordPressNoteTypeHeaderPairRepositoryService,
            IDateTime datetime

        )
        {
            mNoteTypeService = noteTypeService;
            mFileStorageManager = fileStorageManager;

            mWordPressUserPairService = wordPressUserPairService;

            mIDateTime = datetime;

            mWordPressNoteTypeHeaderPairRepositoryService = wordPressNoteTypeHeaderPairRepositoryService;
        }

        /// <summary>
        /// Builds the log prefix: the class name alone for a null object, otherwise the class name,
        /// the subject and a resource suffix joined with no separator.
        /// </summary>
        private string GetComponent(Note dataObject)
        {
            return dataObject == null ? GetType().Name : GetType().Name + dataObject.Subject + Resources.HumanReadableLogDescription;
        }

        private string GetComponent(WordPressNote dataObject)
        {
            return dataObject == null ? GetType().Name : GetType().Name + dataObject.Subject + Resources.HumanReadableLogDescription;
        }

        /// <inheritdoc cref="IWordPressNoteConvertService.ConvertNoteToWordPressNote"/>
        public WordPressNote ConvertNoteToWordPressNote(Note note, WordPressNote wordPressNote = null)
        {
            if (note == null)
            {
                throw new ApplicationException(Resources.ConvertArgumentNullExceptionMessage);
            }

            // Both lookups must give a non-blank WordPress name; if either does not, the
            // conversion is logged and aborted before the target object is touched.
            var createdBy = mWordPressUserPairService.GetWordPressUserName(note.CreatedBy);
            var modifiedBy = mWordPressUserPairService.GetWordPressUserName(note.ModifiedBy);
            if (string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy))
            {
                var errorMessage = Resources.MissingWordPressIdentification;

                mLogger.LogError(GetComponent(note) + Resources.LoggerStringSpacing + errorMessage);

                throw new ApplicationException(errorMessage);
            }

            // Only a new target gets CreatedBy and CreatedOn here; an existing target keeps its
            // creation fields and is updated in place.
            if (wordPressNote == null)
            {
                wordPressNote = new WordPressNote {CreatedBy = createdBy, CreatedOn = note.CreatedOn};
            }

            // Outbound notes are always marked Active, whatever status the target held before.
            wordPressNote.Status = WordPressStatus.Active;

            // A missing type, an empty Guid and a type with no header pair all fall through to
            // default, which the next check rejects.
            if (note.Type != null && note.Type.Id != Guid.Empty && mNoteTypeServerIdToClientPair.TryGetValue(note.Type.Id, out long wordPressNoteTypeId))
            {
                wordPressNote.TypeId = wordPressNoteTypeId;
            }
            else
            {
                wordPressNote.TypeId = default;
            }

            if (wordPressNote.TypeId == default)
            {
                var errorMessage = string.Format(Resources.NoteTypeMissingExceptionMessage, wordPressNote.TypeId);
                mLogger.LogError(GetComponent(wordPressNote) + Resources.LoggerStringSpacing + errorMessage);

                throw new ApplicationException(errorMessage);
            }

            wordPressNote.Subject = note.Subject;
            // Reset first, so a reused target does not keep an old body when the note has no file
            // or the file path is blank.
            wordPressNote.Body = "";

            if (note.BinaryFileId != Guid.Empty)
            {
                // Not going to bother saving other formats other than html, we don't want the data to be that big
                var filePath = mFileStorageManager.GetFilename(note.BinaryFileId);

                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    var htmlBody = MhtUtils.GetHtmlBodyFromMhtFile(filePath, MhtUtils.HtmlType);

                    // We need to remove our formatting
                    wordPressNote.Body = htmlBody.Replace(Resources.RichEditFormattedContentTag, "");
                }
            }

            wordPressNote.ModifiedBy = modifiedBy;
            wordPressNote.ModifiedOn = note.ModifiedOn;
            // Timestamp records when this conversion ran, in UTC, while ModifiedOn copies the
            // note's own modification time.
            wordPressNote.Timestamp = mIDateTime.UtcNow;

            return wordPressNote;
        }

        /// <inheritdoc cref="IWordPressNoteConvertService.ConvertWordPressToJalneLix"/>
        public Note ConvertWordPressToJalneLix(WordPressNote wordPressNote, Note note = null)
        {
            if (wordPressNote == null)
            {
                throw new ApplicationException(Resources.ConvertArgumentNullExceptionMessage);
            }

            // Maps WordPress user names back to local user ids; an empty Guid from either lookup
            // aborts the conversion.
            var ownerId = mWordPressUserPairService.GetJalneLixUserId(wordPressNote.CreatedBy);
            var modifiedBy = mWordPressUserPairService.GetJalneLixUserId(wordPressNote.ModifiedBy);
            if (ownerId == Guid.Empty || modifiedBy == Guid.Empty)
            {
                var errorMessage = Resources.MissingWordPressIdentification;

                mLogger.LogError(GetComponent(wordPressNote) + Resources.LoggerStringSpacing + errorMessage);

                throw new ApplicationException(errorMessage);
            }

            if (note == null)
            {
                // A new note is owned and created by the WordPress creator, and its CreatedOn
                // comes from the WordPress note's Timestamp rather than its CreatedOn.
                note = new Note {OwnerId = ownerId, CreatedOn = wordPressNote.Timestamp, CreatedBy = ownerId};
            }

            NoteType noteType = null;

            // A default type id skips the lookup and leaves noteType null, and TryGetValue also
            // leaves it null for an unknown id, so both cases throw below.
            if (wordPressNote.TypeId != default)
            {
                mIdToNoteTypeDictionary.TryGetValue(wordPressNote.TypeId, out noteType);
            }

            if (noteType == null)
            {
                var errorMessage = string.Format(Resources.NoteTypeMissingExceptionMessage, wordPressNote.TypeId);
                mLogger.LogError(GetComponent(wordPressNote) + Resources.LoggerStringSpacing + errorMessage);

                throw new ApplicationException(errorMessage);
            }

            note.Type = noteType;

            note.Subject = wordPressNote.Subject;

            // Getting MHT file from body
            var bodyWithFormatTags = Resources.RichEditEmpty.Replace(Resources.RichEditBodyReplaceTag, wordPressNote.Body);
            // The body is placed into the empty rich edit template at its replace tag and then
            // written to an MHT file, whose path is returned.
            var filePath = MhtUtils.ConvertHtmlBodyToMhtFile(bodyWithFormatTags, MhtUtils.HtmlType);

            var fileUploadArgs = new FileUploadArgs(new Object.Entity(EntityType.Note, ownerId), BinaryFileUploadType.Note, filePath);
            var transferFileInfo = new TransferFileInfo(fileUploadArgs);
            var newFilename = mFileStorageManager.GetFilename(transferFileInfo);

            // File.Move throws when the destination exists, so any leftover file at that name is
            // removed first.
            Disk.SafeDelete(newFilename);

            File.Move(filePath, newFilename);

            Guid binaryFileId;

            // If saving fails, the moved file is deleted so it does not stay at the storage path,
            // and the original exception is rethrown with its stack intact.
            try
            {
                binaryFileId = mFileStorageManager.Save(newFilename, transferFileInfo);
            }
            catch (Exception e)
            {
                mLogger.LogError(e, GetComponent(wordPressNote) + Resources.LoggerStringSpacing + Resources.ErrorSavingBinaryMessage + newFilename + Resources.LoggerSeeInnerException);

                Disk.SafeDelete(newFilename);

                throw;
            }

            note.BinaryFileId = binaryFileId;

            // Only Trash status marks the note removed; any other status clears IsRemoved, so a
            // note that was trashed and comes back is restored.
            note.IsRemoved = wordPressNote.Status == WordPressStatus.Trash;
            note.ModifiedBy = modifiedBy;
            note.ModifiedOn = mIDateTime.UtcNow;

            return note;
        }

        /// <inheritdoc />
        public override void Initialize(SyncConfig syncConfig)
        {
            // Each call rebuilds both maps from scratch, so header pairs removed since the last
            // call do not remain.
            base.Initialize(syncConfig);

            mNoteTypeServerIdToClientPair = new Dictionary<Guid, long>();
            mIdToNoteTypeDictionary = new Dictionary<long, NoteType>();

            var noteTypeHeaderPairList = mWordPressNoteTypeHeaderPairRepositoryService.LoadAll();

            // Note types are loaded only when at least one header pair exists.
            if (noteTypeHeaderPairList.Count > 0)
            {
                var noteTypeList = mNoteTypeService.LoadAll(new PageSortFilter()).Data;

                foreach (var headerPair in noteTypeHeaderPairList)
                {
                    // If two pairs share a JalneLixId, the later one wins here; a pair is added
                    // even when its note type is missing locally.
                    mNoteTypeServerIdToClientPair[headerPair.JalneLixId] = headerPair.ExternalId;

                    // SingleOrDefault throws if more than one loaded note type has the same id.
                    var noteType = noteTypeList.SingleOrDefault(m => m.Id == headerPair.JalneLixId);

                    if (noteType != null)
                    {
                        mIdToNoteTypeDictionary[headerPair.ExternalId] = noteType;
                    }
                }
            }
        }

        /// <inheritdoc />
        public override Note ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressNote externalEntity, Note jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <inheritdoc />
        public override WordPressNote ConvertJalneLixToExternal(SyncConfig syncConfig, Note jalneLixEntity, WordPressNote externalEntity = null)
        {
            return ConvertNoteToWordPressNote(jalneLixEntity, externalEntity);
        }
    }
}
