using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The class for the WordPress Sync Note JalneLix header service.
    /// </summary>
    public class WordPressSyncJalneLixNoteToContactHeaderService :
        WordPressSyncJalneLixEntityHeaderService<NoteToContactSyncHeader>, IWordPressSyncJalneLixNoteToContactHeaderService
    {
        /// <summary>
        /// The JalneLix specific sync header service object private member.
        /// </summary>
        private readonly INoteToContactSyncHeaderService noteToContactSyncHeaderService;

        /// <summary>
        /// Constructor for initializing the header persistency service object.
        /// </summary>
        /// <param name="noteToContactSyncHeaderService">The header service for Notet to Contact header object specific persistency.</param>
        public WordPressSyncJalneLixNoteToContactHeaderService(INoteToContactSyncHeaderService noteToContactSyncHeaderService)
        {
            // Initializing the parameters to the private data members of this instance.
            this.noteToContactSyncHeaderService = noteToContactSyncHeaderService;
        }

        /// <summary>
        /// An abstract function used to collect distinct name of the Note header.
        /// </summary>
        /// <param name="jalneLixSyncHeader">The JalneLix header from which the distinct names need to be collected.</param>
        /// <returns>A list of distinct names that can be used to uniquely find an Note header instance.</returns>
        public override IList<string> GetDistinctions(NoteToContactSyncHeader jalneLixSyncHeader)
        {
            // Creating a distinction name on informing the Note Id and Contact Id for the corresponding JalneLix header. 
            string distinctionName = string.Format("{0}/{1}", jalneLixSyncHeader.NoteId, jalneLixSyncHeader.ContactId);

            // Making a list of this distinction name since only the note to contact relationship itself is distinct in this Note header.
            return new List<string> { distinctionName };
        }

        /// <summary>
        /// Abstract function used to load all JalneLix Note header on the basis of a given time stamp.
        /// </summary>
        /// <param name="lastSync">The Last Sync time value.</param>
        /// <returns>The dictionary of Note headers on the basis of headers timestamp less than given last synced time.</returns>
        public override IDictionary<Guid, NoteToContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // The userId argument is not passed on, so headers load for every user changed
            // relative to lastSync.
            return noteToContactSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Abstract function used to load all Jalnelix Note headers on the basis of Id crieteria(i.E the Id of the Note instance).
        /// </summary>
        /// <param name="userId">The user Id on the basis of which the Note headers need to be filtered.</param>
        /// <param name="idList">The Id list value on the basis of the Notes header need to be filtered. If this member is null, then no condition needs to be applied.</param>
        /// <returns>The dictionary of Note headers on the basis of the given user Id and Id list.</returns>
        public override IDictionary<Guid, NoteToContactSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // The userId argument is not passed on; the filter rests on idList alone, with the
            // null case handled by LoadAll.
            return noteToContactSyncHeaderService.LoadAll(idList);
        }
    }
}
