/*
 * Contract that is handed four user maps through SetUserMapping, covering names and numeric ids in
 * both directions, and offers four lookups over those same directions.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;

    public interface IWordPressUserPairService
    {
        /// <summary>
        /// Each pair of dictionaries is a forward and a reverse map of one relation: Guid to name
        /// and back, Guid to long id and back.
        /// </summary>
        void SetUserMapping(
            IDictionary<Guid, string> dicJalneLixGuidToWordPressName,
            IDictionary<string, Guid> dicWordPressNameToJalneLixGuid,
            IDictionary<Guid, long> dicJalneLixIdToWordPressId,
            IDictionary<long, Guid> dicWordPressIdToJalneLixId);

        Guid GetJalneLixUserId(string userName);

        string GetWordPressUserName(Guid userId);

        Guid GetJalneLixUserId(long wordPressId);

        long GetWordPressUserId(Guid jalneLixId);
    }
}
