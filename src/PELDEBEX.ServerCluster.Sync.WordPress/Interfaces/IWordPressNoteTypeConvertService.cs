using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteTypeConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteTypeConvertService : ISyncEntityConvertService<Int64, Module.NoteType, WordPressNoteType>
    {
        WordPressNoteType ConvertNoteTypeToWordPressNoteType(Module.NoteType noteType, WordPressNoteType wordPressNoteType = null);
        Module.NoteType ConvertWordPressToJalneLix(WordPressNoteType wordPressNoteType, Module.NoteType noteType = null);
    }
}
