using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The bucket of all global variables for this module. It will be initialized in the module install / upgrade process.
    /// </summary>
    public class NoteGlobal
    {
        /// <summary>
        /// Global note setting, global switches turned on and off here.
        /// </summary>
        public static NoteSettings NoteSettings { get; set; }

        /// <summary>
        /// Global note types
        /// </summary>
        public static IList<NoteType> NoteTypes { get; set; }
    }
}
