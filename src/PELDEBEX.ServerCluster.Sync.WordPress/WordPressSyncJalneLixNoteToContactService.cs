using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// An class implementing a WordPress to JalneLix Note delegate service.
    /// </summary>
    public class WordPressSyncJalneLixNoteToContactService : IWordPressSyncJalneLixNoteToContactService
    {
        /// <summary>
        /// The JalneLix specific service object.
        /// </summary>
        private readonly INoteToContactService noteToContactService;

        /// <summary>
        /// Constructor for initializing the service object objects.
        /// </summary>
        /// <param name="noteToContactService">JalneLix Note service.</param>
        public WordPressSyncJalneLixNoteToContactService(INoteToContactService noteToContactService)
        {
            // Initializing the parameters to the private data members of this instance.
            this.noteToContactService = noteToContactService;
        }

        /// <summary>
        /// Method for initializing the sync configurations.
        /// </summary>
        /// <param name="syncConfig"></param>
        public void Initialize(SyncConfig syncConfig) { }

        /// <summary>
        ///  A method for getting the JalneLix Note instance using the filtering condition as its Id.
        /// </summary>
        /// <param name="id">The ID value on the basis of which the Note need to be retrieved.</param>
        /// <returns>The Note instance.</returns>
        public NoteToContact Get(Guid id)
        {
            // Returns whatever the underlying service returns for an unknown id; no check is made
            // here.
            return noteToContactService.Get(id);
        }

        /// <summary>
        ///  A method for saving the JalneLix Note instance.
        /// </summary>
        /// <param name="jalneLixEntity">The Note instance that need to be saved.</param>
        /// <returns>The saved Note instance.</returns>
        public NoteToContact Save(NoteToContact jalneLixEntity)
        {
            // The saved instance from the underlying service is returned, so callers should use it
            // rather than the one they passed in.
            return noteToContactService.Save(jalneLixEntity);
        }

        /// <summary>
        ///  A method for updating the JalneLix Note instance.
        /// </summary>
        /// <param name="jalneLixEntity">The Note instance that need to be updated.</param>
        /// <returns>The updated Note instance.</returns>
        public NoteToContact Update(NoteToContact jalneLixEntity)
        {
            // Nothing is written here: an update on the JalneLix side returns the given instance
            // unchanged, so changed links only reach storage through Save or Delete.
            return jalneLixEntity;
        }

        /// <summary>
        /// A method for deleting the given Note instance.
        /// </summary>
        /// <param name="id">The ID value of the Note instance that need to be deleted.</param>
        public void Delete(Guid id)
        {
            // Deletion is delegated directly; any failure for an unknown id comes from the
            // underlying service.
            noteToContactService.Delete(id);
        }

        /// <summary>
        /// A method to collect the unique columns that needs to be populated on the NoteToContact object.
        /// </summary>
        /// <param name="entity">The NoteToContact instance on the basis of which the Note instance's column names are to be collected.</param>
        /// <returns>The list of distinct column names.</returns>
        public IList<string> GetDistinction(NoteToContact entity)
        {
            // Returning a new empty list of strings since nothing is unique on creating Note instance.
            return new List<string>();
        }
    }
}
