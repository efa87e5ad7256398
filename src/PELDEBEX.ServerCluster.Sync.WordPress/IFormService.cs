namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Server;

    /// <summary>
    ///     A form service is used to sync contact.
    /// </summary>
    public interface IFormService
    {
        /// <summary>
        ///     Initialize the form service
        /// </summary>
        /// <param name="formConfig">The config for connect with WordPress</param>
        void Initialize(FormConfig formConfig);

        /// <summary>
        ///     Load all contacts started from last start time of last completed sync fetch
        /// </summary>
        /// <param name="startTime">
        ///     The start date, we only load forms that modified after this date
        /// </param>
        /// <param name="lastEntryId">
        /// The last entry id wet synced last time.
        /// </param>
        /// <returns>A list of contact long containing contact and contact information</returns>
        IList<ContactLongExtension> LoadAllContact(DateTime startTime, int lastEntryId);
    }
}
