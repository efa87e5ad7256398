using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// A message of the module.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteMessage : BaseMessage<NoteListView>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NoteMessage"/> class.
        /// </summary>
        public NoteMessage()
        {           
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoteMessage"/> class.
        /// </summary>
        /// <param name="noteListView">The note list view.</param>
        /// <param name="messageType">Type of the message.</param>
        public NoteMessage(NoteListView noteListView, EntityMessageType messageType) : base(noteListView, messageType)
        {            
        }
    }
}
