/*
 * Serializable bundle of a Microsoft Graph Event, a list of exception events and a CreateNewEvent
 * flag; the constructor sets Event and Exceptions to empty instances rather than leaving them
 * null.
 */
using System;
using System.Collections.Generic;

using Microsoft.Graph.Models;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class Microsoft365Event
    {
        #region Properties...

        public Event Event { get; set; }
        public IList<Event> Exceptions { get; set; }
        public bool CreateNewEvent { get; set; }

        #endregion

        #region Constructors...

        public Microsoft365Event()
        {
            Event = new Event();
            Exceptions = new List<Event>();
        }

        #endregion
    }
}
