using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToContactConvertService : ISyncEntityConvertService<long, Module.NoteToContact, WordPressNoteToContact>
    {
        WordPressNoteToContact ConvertJalneLixToWordPress(Module.NoteToContact noteToContact, WordPressNoteToContact wordPressNoteToContact = null);
        Module.NoteToContact ConvertWordPressToJalneLix(WordPressNoteToContact wordPressNoteToContact, Module.NoteToContact noteToContact = null);
    }
}
