/*
 * Maps note types both ways between the module's NoteType and WordPressNoteType, copying name,
 * default flag, order index and colour. The two SyncEntityConvertService overrides ignore the sync
 * config and forward to the direct conversion methods, so the sync pipeline and direct callers get
 * the same mapping. Each direction either updates the target passed in or builds a new one. It
 * then stamps the result with the injected clock's current UTC time rather than the source's
 * timestamp.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteTypeConvertService :
    SyncEntityConvertService<Int64, Module.NoteType, WordPressNoteType>,
    IWordPressNoteTypeConvertService
    {
        /// <summary>
        /// Clock read for the Timestamp written on each converted entity.
        /// </summary>
        private readonly IDateTime _dateTime;
        public WordPressNoteTypeConvertService(IDateTime datetime)
        {
            _dateTime = datetime;
        }

        public WordPressNoteType ConvertNoteTypeToWordPressNoteType(
            Module.NoteType noteType, WordPressNoteType wordPressNoteType = null)
        {
            if (noteType == null)
                throw new ApplicationException("noteType cannot be null");
            // A fresh WordPress note type starts Active. An existing one keeps its Status, since
            // only the fields below are overwritten; for example, one passed in as Trash stays
            // Trash.
            if (wordPressNoteType == null)
                wordPressNoteType = new WordPressNoteType { Status = WordPressStatus.Active };

            wordPressNoteType.Name = noteType.Name;
            wordPressNoteType.IsDefault = noteType.IsDefault;
            wordPressNoteType.OrderIndex = noteType.OrderIndex;
            wordPressNoteType.TypeColor = noteType.Color;

            // Time of conversion, not the source's Timestamp.
            wordPressNoteType.Timestamp = _dateTime.UtcNow;
            return wordPressNoteType;
        }

        public Module.NoteType ConvertWordPressToJalneLix(WordPressNoteType wordPressNoteType, Module.NoteType noteType = null)
        {
            if (wordPressNoteType == null)
                throw new ApplicationException("workEventType cannot be null");
            if (noteType == null)
                noteType = new Module.NoteType();

            noteType.Name = wordPressNoteType.Name;
            noteType.IsDefault = wordPressNoteType.IsDefault;
            noteType.OrderIndex = wordPressNoteType.OrderIndex;
            noteType.Color = wordPressNoteType.TypeColor;
            // Only Trash status marks the note type removed; any other status leaves it not
            // removed.
            noteType.IsRemoved = wordPressNoteType.Status == WordPressStatus.Trash;

            noteType.Timestamp = _dateTime.UtcNow;
            return noteType;
        }

        public override Module.NoteType ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressNoteType externalEntity, Module.NoteType jalneLixEntity = null)
            => ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);

        public override WordPressNoteType ConvertJalneLixToExternal(SyncConfig syncConfig, Module.NoteType jalneLixEntity, WordPressNoteType externalEntity = null)
            => ConvertNoteTypeToWordPressNoteType(jalneLixEntity, externalEntity);
    }

}
