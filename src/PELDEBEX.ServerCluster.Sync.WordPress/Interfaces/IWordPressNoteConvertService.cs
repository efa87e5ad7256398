/*
 * Declares two-way conversion between Note and WordPressNote on top of ISyncEntityConvertService,
 * whose type arguments are long, Note and WordPressNote, adding one method per direction.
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
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteConvertService : ISyncEntityConvertService<long, Note, WordPressNote>
    {
        /// <summary>
        /// Callers may omit the WordPressNote argument, which then defaults to null.
        /// </summary>
        WordPressNote ConvertNoteToWordPressNote(Note note, WordPressNote wordPressNote = null);
        /// <summary>
        /// This is the reverse direction, and its Note argument likewise defaults to null when
        /// omitted.
        /// </summary>
        Note ConvertWordPressToJalneLix(WordPressNote wordPressNote, Note note = null);
    }
}
