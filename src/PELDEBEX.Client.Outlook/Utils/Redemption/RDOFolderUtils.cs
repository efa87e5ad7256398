/*
 * Discovers Outlook folders through Redemption and classifies each one as contact, calendar, mail
 * or task content. GetRootFolders picks one typed IPM root per store. GetOutlookFolders seeds a
 * breadth-first queue with those roots and expands it through GetOutlookChildFolders, with
 * GetFolderType deciding which folders are kept at each level. GetRDOFolderPath builds display
 * paths that the walk uses only for logging, and a failure to build one is logged without stopping
 * the walk. The default-folder helpers are a separate lookup of the session's standard contact,
 * calendar, inbox and sent folders.
 */
using Microsoft.Extensions.Logging;
using Redemption;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    public static class RDOFolderUtils
    {
        /// <summary>
        /// The logger category is this class, taken from the declaring type of the static
        /// initializer.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Builds "Store / Parent / Child" by walking up from the folder and prepending each name.
        /// The walk stops at a folder with no parent, a folder that is its own parent, or a folder
        /// whose parent is the store's IPM root. So the root's own name never appears, and the
        /// store name goes in front instead. Example: Projects under Inbox in store Mailbox gives
        /// "Projects", then "Inbox / Projects", then the parent is the root, so the result is
        /// "Mailbox / Inbox / Projects".
        /// </summary>
        public static string GetRDOFolderPath(RDOFolder folder)
        {
            var sb = new StringBuilder();

            var root = folder.Store.IPMRootFolder;
            var current = folder;
            while (true)
            {
                // The separator goes in only once a name is already present, so the path has no
                // leading or trailing " / ".
                if (sb.Length > 0)
                {
                    sb.Insert(0, " / ");
                }

                sb.Insert(0, current.Name);

                if (current.Parent == null) break;
                // Without the self-parent check, a folder that reports itself as its parent would
                // loop forever.
                if (current.Parent.EntryID == current.EntryID) break;
                if (current.Parent.EntryID == root.EntryID) break;

                current = current.Parent;
            };

            return $@"{folder.Store.Name} / {sb.ToString()}";
        }

        internal static RDOFolder GetDefaultContactFolder(RDOSession session)
        {
            return session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
        }

        internal static RDOFolder GetDefaultCalendarFolder(RDOSession session)
        {
            return session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
        }

        internal static RDOFolder GetDefaultEmailIncomingFolder(RDOSession session)
        {
            return session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
        }

        internal static RDOFolder GetDefaultEmailOutgoingFolder(RDOSession session)
        {
            return session.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
        }

        /// <summary>
        /// Returns up to four pairs in a fixed order: contacts, calendar, inbox, sent mail. A
        /// default folder that comes back null is left out. Both mail folders are tagged Mail.
        /// </summary>
        public static IList<(RDOFolder rdoFolder, OutlookType outlookType)> GetDefaultFolders(RDOSession rdoSession)
        {
            IList<(RDOFolder rdoFolder, OutlookType outlookType)> results = new List<(RDOFolder rdoFolder, OutlookType outlookType)>();

            var contactFolder = GetDefaultContactFolder(rdoSession);
            if (contactFolder != null)
            {
                results.Add((contactFolder, OutlookType.Contact));
            }


            var calendarFolder = GetDefaultCalendarFolder(rdoSession);
            if (calendarFolder != null)
            {
                results.Add((calendarFolder, OutlookType.Meeting));
            }

            var inboxEmailFolder = GetDefaultEmailIncomingFolder(rdoSession);
            if (inboxEmailFolder != null)
            {
                results.Add((inboxEmailFolder, OutlookType.Mail));
            }

            var outboxEmailFolder = GetDefaultEmailOutgoingFolder(rdoSession);
            if (outboxEmailFolder != null)
            {
                results.Add((outboxEmailFolder, OutlookType.Mail));
            }

            return results;
        }

        /// <summary>
        /// A blank or whitespace id returns null without touching the store.
        /// </summary>
        public static RDOFolder GetFolderFromId(RDOStore store, string folderId)
        {
            if (string.IsNullOrWhiteSpace(folderId))
            {
                return null;
            }

            return store.GetFolderFromID(folderId, 17ul);
        }

        /// <summary>
        /// Whether a folder is the root is decided by comparing its entry ID with that of the
        /// store's IPM root.
        /// </summary>
        public static bool IsRootFolder(RDOFolder folder)
        {
            var root = folder.Store.IPMRootFolder;
            return folder.EntryID == root.EntryID;
        }

        /// <summary>
        /// The root folder is shown by its store name, or by an empty string when that is null.
        /// Every other folder is shown by its own name.
        /// </summary>
        public static string GetRDOFolderName(RDOFolder folder)
        {
            if (IsRootFolder(folder))
			{
                return folder.Store.Name ?? "";
            }
            else
            {
                return folder.Name;
            }
        }

        /// <summary>
        /// IPF.Contact wins whatever the item type. Mail-type folders count only when their default
        /// message class is IPF.Note or IPM.Post, so other mail-type folders fall through to null.
        /// Appointment folders map to Meeting and task folders to Task. Anything else is null, and
        /// callers skip it.
        /// </summary>
        public static OutlookType? GetFolderType(RDOFolder rdoFolder)
        {
            if (rdoFolder.DefaultMessageClass == "IPF.Contact")
            {
                return OutlookType.Contact;
            }
            else if (rdoFolder.DefaultItemType == (int)rdoItems.olMailItem)
            {
                if (rdoFolder.DefaultMessageClass == "IPF.Note" || rdoFolder.DefaultMessageClass == "IPM.Post")
                {
                    return OutlookType.Mail;
                }
            }
            else if (rdoFolder.DefaultItemType == (int)rdoItems.olAppointmentItem)
            {
                return OutlookType.Meeting;
            }
            else if (rdoFolder.DefaultItemType == (int)rdoItems.olTaskItem)
            {
                return OutlookType.Task;
            }

            return null;
        }

        /// <summary>
        /// Breadth-first walk over each store's typed root and all of its typed descendants.
        /// processedEntries holds entry IDs, and children whose ID is already in it are not
        /// enqueued. A failure while listing a folder's children is swallowed, and that folder is
        /// still added to the results. The result is sorted by folder name, not by path, so
        /// same-named folders from different stores end up next to each other.
        /// </summary>
        public static IList<(RDOFolder rdoFolder, OutlookType outlookType)> GetOutlookFolders(RDOSession session)
        {
            ISet<(RDOFolder rdoFolder, OutlookType outlookType)> results = new HashSet<(RDOFolder rdoFolder, OutlookType outlookType)>();
            ISet<string> processedEntries = new HashSet<string>();
            Queue<(RDOFolder rdoFolder, OutlookType outlookType)> queue = new Queue<(RDOFolder rdoFolder, OutlookType outlookType)>();

            logger.LogInformation("CommUtils.GetOutlookFolders: Outlook Root folders");
            // Step 1: Load Root Folders
            foreach (var rootRootFolderPair in GetRootFolders(session))
            {
                var rootRootFolder = rootRootFolderPair.rdoFolder;
                var type = rootRootFolderPair.outlookType;

                // Seed roots are marked as processed here, which keeps a repeated root from being
                // queued twice.
                if (!processedEntries.Contains(rootRootFolder.EntryID))
                {
                    processedEntries.Add(rootRootFolder.EntryID);
                    queue.Enqueue((rootRootFolder, type));
                }
            }


            logger.LogInformation("CommUtils.GetOutlookFolders: Now Queue");
            // Step 2: Load Folders using a Queue 
            while (queue.Count > 0)
            {
                var currentRootFolderPair = queue.Dequeue();
                var currentFolder = currentRootFolderPair.rdoFolder;
                var type = currentRootFolderPair.outlookType;

                // The path only feeds the log line. If it can't be built, the walk continues with
                // an empty path.
                var path = "";
                try
                {
                    path = GetRDOFolderPath(currentFolder);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "CommUtils.GetOutlookFolders() Failed to get RDOFolder Path");
                }


                logger.LogInformation("CommUtils.GetOutlookFolders: Processing {0}", path);

                try
                {
                    // A folder is marked when it is dequeued, and children are checked against
                    // this set before they are enqueued.
                    processedEntries.Add(currentFolder.EntryID);
                    foreach (var childSubFolder in GetOutlookChildFolders(currentFolder))
                    {
                        var childFolder = childSubFolder.rdoFolder;
                        var childType = childSubFolder.outlookType;

                        if (!processedEntries.Contains(childFolder?.EntryID))
                        {
                            queue.Enqueue((childFolder, childType));
                        }
                    }
                }
                catch (Exception)
                {
                }

                results.Add(currentRootFolderPair);
                logger.LogInformation("CommUtils.GetOutlookFolders: Processed");
            }

            // Sorted by folder name only.
            return results.OrderBy(x => x.rdoFolder.Name).ToList();
        }

        /// <summary>
        /// Returns one entry per store: its IPM root, paired with the type from GetFolderType. A
        /// store is skipped when its root has an empty FolderPath or no type. An error inside one
        /// store is logged and only that store is skipped. An error outside the per-store handling
        /// is logged and rethrown.
        /// </summary>
        public static IList<(RDOFolder rdoFolder, OutlookType outlookType)> GetRootFolders(RDOSession rdoSession)
        {
            try
            {
                ISet<(RDOFolder rdoFolder, OutlookType outlookType)> results = new HashSet<(RDOFolder rdoFolder, OutlookType outlookType)>();

            logger.LogInformation("RDOHelper.GetRootFolders: Outlook Root folders");

            ISet<string> processedEntries = new HashSet<string>();

            // Heading: Folders
            foreach (RDOStore rdoStore in rdoSession.Stores)
            {
                // The store name only feeds the log, so a failure reading it leaves it empty and
                // processing goes on.
                var storeName = "";
                try
                {
                    storeName = rdoStore.Name;
                }
                catch(Exception ex)
                {
                    logger.LogError(ex, "RDOHelper.GetFolders() failed to get store name");
                }

                logger.LogInformation("RDOHelper.GetRootFolders: Processing Store {0}", storeName);

                try
                {
                    
                    // The cast to RDOFolder2 is needed to read FolderPath.
                    var root = ((RDOFolder2)rdoStore.IPMRootFolder);

                    if (string.IsNullOrWhiteSpace(root.FolderPath))
                    {
                        logger.LogWarning("Root Folder {0}. Folder Path is empty", root.EntryID);
                        continue;
                    }

                    var type = RDOFolderUtils.GetFolderType((RDOFolder)root);
                    if (type == null)
                    {
                        logger.LogWarning("Folder type is null, skip this folder {0}", root.FolderPath);
                        continue;
                    }

                    // Roots are deduplicated by entry ID, so a root already seen in an earlier
                    // store is not added again.
                    if (!processedEntries.Contains(rdoStore.IPMRootFolder.EntryID))
                    {
                        processedEntries.Add(rdoStore.IPMRootFolder.EntryID);
                        results.Add((rdoStore.IPMRootFolder, type.Value));
                    }

                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "RDOHelper.GetRootFolders: Failed to Process Folder");
                }
            }


            logger.LogInformation("RDOHelper.GetRootFolders: Return Results");

            return results.OrderBy(x => x.rdoFolder.Name).ToList();
        } catch (Exception ex)        {
                logger.LogError(ex, "RDOHelper.GetRootFolders: Error processing root folders");
                throw;
            }
        }

        /// <summary>
        /// Lists only the direct children of the folder. It keeps those that GetFolderType can
        /// classify, one per entry ID, sorted by name. A failure building a child's path is logged
        /// at information level and ignored. Any other error is logged and rethrown, and
        /// GetOutlookFolders catches it.
        /// </summary>
        public static IList<(RDOFolder rdoFolder, OutlookType outlookType)> GetOutlookChildFolders(RDOFolder rdoFolder)
        {
            try
            {
                ISet<(RDOFolder rdoFolder, OutlookType outlookType)> results = new HashSet<(RDOFolder rdoFolder, OutlookType outlookType)>();

            logger.LogInformation("RDOHelper.GetOutlookChildFolders: Outlook Child folders");

            ISet<string> processedEntries = new HashSet<string>();

            foreach (var subFolder1 in rdoFolder.Folders)
            {
                // The pattern match skips any element of the collection that is not an RDOFolder.
                if (subFolder1 is RDOFolder subFolder && subFolder != null)
                {
                    var subFolderPath = "";
                    try
                    {
                        subFolderPath = GetRDOFolderPath(subFolder);
                    }
                    catch (Exception ex)
                    {
                        logger.LogInformation(ex, "RDOHelper.GetOutlookChildFolders() Error Get SubFolder Path ");
                    }

                    logger.LogInformation("RDOHelper.GetOutlookChildFolders: Inspecting {0}", subFolderPath);

                    var type = RDOFolderUtils.GetFolderType(subFolder);
                    if(type == null)
                    {
                        logger.LogWarning("Could process RDOFolder {0}", subFolderPath);
                        continue;
                    }

                    if (!processedEntries.Contains(subFolder.EntryID))
                    {
                        processedEntries.Add(subFolder.EntryID);
                        results.Add((subFolder, type.Value));
                    }
                }
            }

            logger.LogInformation("RDOHelper.GetOutlookChildFolders: Return Results");

            return results.OrderBy(x => x.rdoFolder.Name).ToList();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "RDOHelper.GetOutlookChildFolders: Error Process Child Folders");
                throw;
            }
        }
    }
}
