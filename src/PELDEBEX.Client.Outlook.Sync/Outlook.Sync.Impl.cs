/*
 * Declares contracts for Outlook sync with no behavior of their own. Two fetch and store exclusion
 * lists keyed by an owner Guid, one holding Guids and one holding Outlook entry ids. A third
 * combines two generic server-cluster header id pair contracts and adds a bulk load.
 */
namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookExclusionDataService
    {
        System.Collections.Generic.IList<System.Guid> GetExclusionList(System.Guid ownerId);
        void AddExclusionList(System.Guid ownerId, System.Collections.Generic.IList<System.Guid> exclusionList);
    }
}

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookExclusionOutlookDataService
    {
        System.Collections.Generic.IList<PELDEBEX.Client.Outlook.Model.OutlookEntryId> GetExclusionList(System.Guid ownerId);
        /// <summary>
        /// Same shape as the Guid version, but the list items are Outlook entry ids.
        /// </summary>
        void AddExclusionList(System.Guid ownerId, System.Collections.Generic.IList<PELDEBEX.Client.Outlook.Model.OutlookEntryId> exclusionList);
    }
}

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// The first base is closed over OutlookEntryId; the second also over Guid.
    /// </summary>
    public interface IOutlookSyncEmailHeaderIdPairService : PELDEBEX.ServerCluster.Sync.ISyncHeaderIdPairService<PELDEBEX.Client.Outlook.Model.OutlookEntryId>, PELDEBEX.ServerCluster.Sync.IBaseSyncHeaderIdPairService<System.Guid, PELDEBEX.Client.Outlook.Model.OutlookEntryId>
    {
        /// <summary>
        /// Takes no owner or id argument, so it returns the whole set of pairs.
        /// </summary>
        System.Collections.Generic.IList<OutlookSyncEmailHeaderPair> LoadAllHeaderIdPairs();
    }
}
