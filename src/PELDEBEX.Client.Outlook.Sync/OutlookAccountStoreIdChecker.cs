/*
 * Reads and rewrites the Outlook folder references held in an account's configuration, across its
 * calendar, incoming email, outgoing email and contact sync folder lists. GetOutlookFolderIds
 * reports each folder as a store id and entry id pair. The two update methods apply a mapping from
 * old to new identifiers to those same four lists. Updates work on a clone of the account and
 * write it through UserDB.UpdateAccount only when at least one folder matched, so a mapping with
 * no matches causes no write.
 */
using System.Collections.Generic;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookAccountStoreIdChecker : IOutlookStoreIdChecker
    {
        /// <summary>
        /// Pairs are added in list order, calendar first and contact last, and duplicates are kept,
        /// so callers that need unique ids must remove repeats themselves.
        /// </summary>
        public IList<OutlookFolderId> GetOutlookFolderIds(OutlookAccount outlookAccount)
        {
            IList<OutlookFolderId> outlookFolderIds = new List<OutlookFolderId>();

            foreach (var folder in outlookAccount.Config.CalendarSyncFolders)
            {
                var outlookFolderId = new OutlookFolderId(folder.StoreId, folder.EntryId);
                outlookFolderIds.Add(outlookFolderId);
            }

            foreach (var folder in outlookAccount.Config.IncomingEmailSyncFolders)
            {
                var outlookFolderId = new OutlookFolderId(folder.StoreId, folder.EntryId);
                outlookFolderIds.Add(outlookFolderId);
            }

            foreach (var folder in outlookAccount.Config.OutgoingEmailSyncFolders)
            {
                var outlookFolderId = new OutlookFolderId(folder.StoreId, folder.EntryId);
                outlookFolderIds.Add(outlookFolderId);
            }

            foreach (var folder in outlookAccount.Config.ContactSyncFolders)
            {
                var outlookFolderId = new OutlookFolderId(folder.StoreId, folder.EntryId);
                outlookFolderIds.Add(outlookFolderId);
            }

            return outlookFolderIds;
        }

        /// <summary>
        /// Replaces only the store id of matching folders and leaves entry ids as they are.
        /// Example: with a map from S1 to S2, a calendar folder (S1, E1) becomes (S2, E1), while an
        /// email folder (S3, E2) is left untouched.
        /// </summary>
        public void UpdateStoreId(OutlookAccount outlookAccount,
            IDictionary<string, string> newStoreIdsByOldStoreId)
        {
            // A null or empty map means there is nothing to change, so no clone is made and
            // nothing is saved.
            if (newStoreIdsByOldStoreId == null || newStoreIdsByOldStoreId.Count == 0)
                return;

            // Changes are made on the clone, and the clone is what gets saved.
            var updatedAccount = (OutlookAccount)((System.ICloneable)outlookAccount).Clone();
            var anyChanged = false;

            foreach (var folder in updatedAccount.Config.CalendarSyncFolders)
            {
                if (newStoreIdsByOldStoreId.ContainsKey(folder.StoreId))
                {
                    folder.StoreId = newStoreIdsByOldStoreId[folder.StoreId];
                    // Set on any key hit, even when the new store id equals the old one.
                    anyChanged = true;
                }
            }

            foreach (var folder in updatedAccount.Config.IncomingEmailSyncFolders)
            {
                if (newStoreIdsByOldStoreId.ContainsKey(folder.StoreId))
                {
                    folder.StoreId = newStoreIdsByOldStoreId[folder.StoreId];
                    anyChanged = true;
                }
            }

            foreach (var folder in updatedAccount.Config.OutgoingEmailSyncFolders)
            {
                if (newStoreIdsByOldStoreId.ContainsKey(folder.StoreId))
                {
                    folder.StoreId = newStoreIdsByOldStoreId[folder.StoreId];
                    anyChanged = true;
                }
            }

            foreach (var folder in updatedAccount.Config.ContactSyncFolders)
            {
                if (newStoreIdsByOldStoreId.ContainsKey(folder.StoreId))
                {
                    folder.StoreId = newStoreIdsByOldStoreId[folder.StoreId];
                    anyChanged = true;
                }
            }

            // One save covers all four lists.
            if (anyChanged)
            {
                UserDB.UpdateAccount(updatedAccount);
            }
        }

        /// <summary>
        /// Replaces both the store id and the entry id of each folder whose current pair is a key
        /// in the map. The new entry id comes from the value's FolderId.
        /// </summary>
        public void UpdateFolderId(OutlookAccount outlookAccount,
            IDictionary<OutlookFolderId, OutlookFolderId> newFolderIdByOldFolderIdDictionary)
        {
            if (newFolderIdByOldFolderIdDictionary == null || newFolderIdByOldFolderIdDictionary.Count == 0)
                return;

            var updatedAccount = (OutlookAccount)((System.ICloneable)outlookAccount).Clone();
            var anyChanged = false;

            foreach (var folder in updatedAccount.Config.CalendarSyncFolders)
            {
                // The key is rebuilt from the folder's current values, so a match depends on
                // OutlookFolderId equality treating this new instance as equal to the map's key.
                var oldFolder = new OutlookFolderId(folder.StoreId, folder.EntryId);
                if (newFolderIdByOldFolderIdDictionary.ContainsKey(oldFolder))
                {
                    var newFolder = newFolderIdByOldFolderIdDictionary[oldFolder];
                    folder.StoreId = newFolder.StoreId;
                    // The second part of an OutlookFolderId, read back here as FolderId, is the
                    // folder's EntryId, as in the constructor calls above.
                    folder.EntryId = newFolder.FolderId;
                    anyChanged = true;
                }
            }

            foreach (var folder in updatedAccount.Config.IncomingEmailSyncFolders)
            {
                var oldFolder = new OutlookFolderId(folder.StoreId, folder.EntryId);
                if (newFolderIdByOldFolderIdDictionary.ContainsKey(oldFolder))
                {
                    var newFolder = newFolderIdByOldFolderIdDictionary[oldFolder];
                    folder.StoreId = newFolder.StoreId;
                    folder.EntryId = newFolder.FolderId;
                    anyChanged = true;
                }
            }

            foreach (var folder in updatedAccount.Config.OutgoingEmailSyncFolders)
            {
                var oldFolder = new OutlookFolderId(folder.StoreId, folder.EntryId);
                if (newFolderIdByOldFolderIdDictionary.ContainsKey(oldFolder))
                {
                    var newFolder = newFolderIdByOldFolderIdDictionary[oldFolder];
                    folder.StoreId = newFolder.StoreId;
                    folder.EntryId = newFolder.FolderId;
                    anyChanged = true;
                }
            }

            foreach (var folder in updatedAccount.Config.ContactSyncFolders)
            {
                var oldFolder = new OutlookFolderId(folder.StoreId, folder.EntryId);
                if (newFolderIdByOldFolderIdDictionary.ContainsKey(oldFolder))
                {
                    var newFolder = newFolderIdByOldFolderIdDictionary[oldFolder];
                    folder.StoreId = newFolder.StoreId;
                    folder.EntryId = newFolder.FolderId;
                    anyChanged = true;
                }
            }

            // When no folder matched, the account is not written, so refreshes that find no moved
            // folders leave UserDB untouched.
            if (anyChanged)
            {
                UserDB.UpdateAccount(updatedAccount);
            }
        }
    }
}
