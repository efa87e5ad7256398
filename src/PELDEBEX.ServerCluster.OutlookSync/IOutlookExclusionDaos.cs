/*
 * Gives each of the eight exclusion types its own DAO interface, four for server records and four
 * for Outlook items. All their operations come from IObjectDao of that type.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    // Data access of the exclusions: each is the ObjectDao of its type.

    public interface IOutlookContactExclusionDao : IObjectDao<OutlookContactExclusion>
    {
    }

    public interface IOutlookCalendarExclusionDao : IObjectDao<OutlookCalendarExclusion>
    {
    }

    public interface IOutlookCategoryExclusionDao : IObjectDao<OutlookCategoryExclusion>
    {
    }

    public interface IOutlookEmailExclusionDao : IObjectDao<OutlookEmailExclusion>
    {
    }

    /// <summary>
    /// From here the interfaces serve the exclusions keyed by an Outlook item rather than by a
    /// server record.
    /// </summary>
    public interface IOutlookContactOutlookExclusionDao : IObjectDao<OutlookContactOutlookExclusion>
    {
    }

    public interface IOutlookCalendarOutlookExclusionDao : IObjectDao<OutlookCalendarOutlookExclusion>
    {
    }

    public interface IOutlookCategoryOutlookExclusionDao : IObjectDao<OutlookCategoryOutlookExclusion>
    {
    }

    public interface IOutlookEmailOutlookExclusionDao : IObjectDao<OutlookEmailOutlookExclusion>
    {
    }
}
