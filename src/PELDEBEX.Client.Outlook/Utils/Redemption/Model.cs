/*
 * Declares the service contracts of the Redemption-based Outlook layer: a per-profile session
 * cache, entity services for header loading and item CRUD, email open and edit operations, and
 * helpers for temporary files, process status and profile folders. Each operation is keyed by
 * profile name, and items by store, folder and entry ids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Utils.Redemption
{
    /// <summary>
    /// Manage link between session and process
    /// </summary>
    public interface ISessionCache
    {
        void Init(string porfile, string passWord);
        /// <summary>
        /// Sessions are handed out and taken back by profile name, so a returned session is passed
        /// together with the profile it was obtained for.
        /// </summary>
        global::Redemption.RDOSession GetRDOSession(string profile);
        void ReturnRDOSession(string profile, global::Redemption.RDOSession rdoSession);
        void ClearSession();
        string GetPassword(string profile);
    }

    /// <summary>
    /// Adds a paged LoadAllHeader overload whose tuple reports done and the highest modification
    /// time seen, alongside the inherited overload that reports hasMore and a loaded date.
    /// </summary>
    public interface IRedemptionEmailService : IEntityService<OutlookEmail, OutlookEmailHeader>
    {
        (IList<OutlookEmailHeader> headers, bool done, DateTime maxLastModified) LoadAllHeader(string profile, string storeId, string folderId,
            DateTime modifiedAfter, int pageSize);

        void DeleteDuplicate(string profile, string storeId, string folderId);
    }

    public interface IRedemptionEmailOperationService
    {
        void OpenEmail(string profile, string fileId);

        void EditEmail(string profile, string fileId);
    }

    /// <summary>
    /// Get and Delete locate an item by store and entry id, and Save places it in a folder, while
    /// Update takes only the profile and the entity itself.
    /// </summary>
    public interface IEntityService< TEntity, TEntityHeader >
    {
        (IList<TEntityHeader> entityHeaders, bool hasMore, DateTime loadedDate) LoadAllHeader(string profile, string storeId,
            string folderId, DateTime modifiedAfter);

        TEntity Get(string profile, string storeId, string entryId);

        TEntity Save(string profile, string storeId, string folderId, TEntity entity);

        TEntity Update(string profile, TEntity entity);

        void Delete(string profile, string storeId, string entryId);
    }

    public enum FormState
    {
        Normal,
        Minimized,
        Maximized
    }

    public interface IFileInfoService
    {
        string GetRandomFileName(string extension = null);

        string GetRandomDirectory();

        /// <summary>
        /// Delete all file created during PELDEBEX
        /// </summary>
        void CleanAllFiles();

        string GetFileIdFromFileName(string fileName);

        string GetFileNameFromFileId(string fileId);
    }

    public interface IProcessStatusService
    {
        /// <summary>
        /// SetProcessActive returns a ProcessStatus that ResetProcessStatus takes back as the
        /// previous status, so the value from one is passed to the other when the work ends.
        /// </summary>
        ProcessStatus SetProcessActive();

        void ResetProcessStatus(ProcessStatus preProcessStatus);

        /// <summary>
        /// Events that need to be invoked in main application thread
        /// </summary>
        void InvokeInMainThread(Action action);
    }

    public interface IOutlookProfileService
    {
        (List<string> profiles, string dataPath) GetProfiles();
        IList<OutlookFolder> GetFolders(string profile);
        OutlookFolder GetFolder(string profile,string storeId, string folderId);
        IList<OutlookFolder> GetChildFolders(string profile, string storeId, string folderId);

        IList<OutlookFolder> GetRootFolders(string profile);

        IList<OutlookFolder> GetDefaultFolders(string profile);
    }
}
