/*
 * Declares asynchronous reads of Outlook profiles and their folders through the agent URL. Folder
 * lists are per profile, and a single folder or its children are addressed by store id and folder
 * id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IOutlookProfileService
    {
        Task<OutlookProfiles> LoadAllOutlookProfiles(string url);
        Task<IList<OutlookFolder>> LoadAllFolders(string url, string profile);
        Task<OutlookFolder> GetFolder(string url, string profile, string storeId, string folderId);
        Task<IList<OutlookFolder>> LoadAllChildFolders(string url, string profile, string storeId, string folderId);
        Task<IList<OutlookFolder>> LoadAllRootFolders(string url, string profile);
        Task<IList<OutlookFolder>> LoadAllDefaultFolders(string url, string profile);
    }
}
