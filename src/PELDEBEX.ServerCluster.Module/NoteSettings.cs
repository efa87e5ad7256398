using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A settings of the module.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteSettings : NotifiableObject
    {
        /// <summary>
        /// Is it editable.
        /// If it is editable represents new note is user editable after transfer from pending into today.
        /// If it is not editable represents original note is not string and new note is appended to the original one.
        /// </summary>
        [DataMember]
        public bool Editable { get; set; }

        /// <summary>
        /// If it is true represents the timestamp will appened to original notes automatically.
        /// </summary>
        [DataMember]
        public bool AppenedTimestamp { get; set; }

        /// <summary>
        /// If it is true represents the modify user will appened to original notes automatically.
        /// </summary>
        [DataMember]
        public bool AppenedModifiedBy { get; set; }

        /// <summary>
        /// If it is true represents the new note will be placed on top of the original ones.       
        /// If it is false represents the note will be placed on the bottom.
        /// </summary>
        [DataMember]
        public bool NewNoteOnTop { get; set; }
    }
}
