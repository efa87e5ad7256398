/*
 * Declares folder-id handling: a setup call, a call that links two Outlook folder ids, and a check
 * of whether one folder id is contained in a given set.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookFolderService
    {
        void Initialize();
        void LinkOutlookFolderId(OutlookFolderId outlookFolderId1, OutlookFolderId outlookFolderId2);
        bool IsContainOutlookFolderId(ISet<OutlookFolderId> outlookFolderIds, OutlookFolderId checkOutlookFolderId);
    }
}
