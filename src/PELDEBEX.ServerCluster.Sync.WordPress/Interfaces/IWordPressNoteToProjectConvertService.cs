using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToProjectConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToProjectConvertService : ISyncEntityConvertService<long, NoteToProject, WordPressNoteToProject>
    {
        WordPressNoteToProject ConvertJalneLixToWordPress(NoteToProject noteToProject, WordPressNoteToProject wordPressNoteToProject = null);
        NoteToProject ConvertWordPressToJalneLix(WordPressNoteToProject wordPressNoteToProject, NoteToProject noteToProject = null);
    }
}
