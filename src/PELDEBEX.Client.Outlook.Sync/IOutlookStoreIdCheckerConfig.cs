/*
 * Supplies a read-only list of store-id checkers.
 */
using System.Collections.Generic;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookStoreIdCheckerConfig
    {
        IReadOnlyList<IOutlookStoreIdChecker> GetStoreIdCheckers();
    }
}
