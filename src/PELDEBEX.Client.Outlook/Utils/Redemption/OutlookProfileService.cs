/*
 * Turns the folders of an Outlook profile into OutlookFolder models, either the whole hierarchy,
 * one folder, a folder's children, the root folders or the default folders. Each method gets a
 * Redemption session, reads folders through RDOFolderUtils and maps each one to an OutlookFolder
 * whose Id and ParentId pair the folder's store EntryID with the folder or parent EntryID. The
 * session is released in a finally block. GetFolders logs in itself with the cached password and
 * logs out directly; the other methods borrow a session through GetRDOSession and hand it back
 * through ReturnRDOSession. IsDefault is set by matching EntryIDs against a separately fetched
 * default-folder list, and a folder that fails to map is logged and left out, so a returned list
 * can be partial.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Logging;
using Redemption;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    public class OutlookProfileService : IOutlookProfileService
    {
        /// <summary>
        /// Its category is the declaring type, taken from the constructor by reflection.
        /// </summary>
        private readonly ILogger _logger;
        /// <summary>
        /// Supplies both the stored password used by GetFolders and the sessions borrowed and
        /// returned by the other folder methods.
        /// </summary>
        private readonly ISessionCache _sessionCache;


        public OutlookProfileService(ISessionCache sessionCache)
        {
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            _sessionCache = sessionCache;
        }


        public (List<string>, string) GetProfiles()
        {
            // Passes the tuple from RDOSessionUtils.GetSessionProfiles through unchanged; what its
            // two parts hold is decided there.
            return RDOSessionUtils.GetSessionProfiles();
        }


        public IList<OutlookFolder> GetFolders(string profile)
        {
            // Opens its own session instead of borrowing one, so the session cache's counters are
            // not touched; with SessionCache, a profile that never went through Init gets a null
            // password here.
            var session = RDOSessionUtils.CreateAndLogin(
                profile, _sessionCache.GetPassword(profile));

            try
            {
                IList<OutlookFolder> folders = new List<OutlookFolder>();
                var outlookFolders = RDOFolderUtils.GetOutlookFolders(session);
                _logger.LogInformation($"Found {outlookFolders.Count} folder(s) including sub-folders.");

                // Starts as an empty list so that, if fetching defaults throws, the Any checks
                // below simply give false for every folder instead of failing the whole listing.
                IList<(RDOFolder folder, OutlookType folderType)> defaultFolders = new List<(RDOFolder, OutlookType)>();
                try
                {
                    defaultFolders = RDOFolderUtils.GetDefaultFolders(session);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, $"Error getting default folders");
                }

                // Each folder is mapped inside its own try, so one folder whose store, parent or
                // name cannot be read is logged and skipped while the rest are still returned.
                foreach (var folderInfo in outlookFolders)
                {
                    var folder = folderInfo.rdoFolder;
                    var folderType = folderInfo.outlookType;
                    try
                    {
                        var store = RDOStoreUtils.GetStoreFromId(session, folder.StoreID);

                        // The parent is looked up in the child's own store; the null-conditional
                        // below lets a null result through, leaving ParentId with a null folder
                        // part.
                        var parentFolder = RDOFolderUtils.GetFolderFromId(
                            store,
                            folder.Parent.EntryID);
                        var storeId = store.EntryID;
                        var folderId = folder.EntryID;
                        var parentFolderId = parentFolder?.EntryID;
                        var name = RDOFolderUtils.GetRDOFolderName(folder);

                        // A plain EntryID string comparison against every default folder, so with
                        // 40 folders and 10 defaults this costs up to 400 comparisons.
                        var isDefault = defaultFolders.Any(m => m.folder.EntryID == folderId);

                        // Id and ParentId are both built with the child's store EntryID, so the
                        // parent is always reported as being in the same store as the child.
                        var outlookFolder = new OutlookFolder()
                        {
                            Name = name,
                            IsDefault = isDefault,
                            IsRoot = RDOFolderUtils.IsRootFolder(folder),
                            Id = new OutlookFolderId(storeId, folderId),
                            ParentId = new OutlookFolderId(storeId, parentFolderId),
                            OutlookType = folderType,
                        };

                        folders.Add(outlookFolder);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Error retrieving folder details");
                    }
                }

                return folders;
            }
            finally
            {
                // Runs whether the method returns or throws, so a session opened here is always
                // logged out and disposed.
                RDOSessionUtils.LogoutAndDispose(session);
            }
        }


        /// <summary>
        /// Unlike the list methods, only the default-folder lookup is shielded here; a failure to
        /// resolve the store, folder, parent or type propagates to the caller after the session is
        /// returned.
        /// </summary>
        public OutlookFolder GetFolder(string profile, string storeId, string folderId)
        {
            var session = _sessionCache.GetRDOSession(profile);

            try
            {
                IList<(RDOFolder folder, OutlookType folderType)> defaultFolders =
                    new List<(RDOFolder, OutlookType)>();
                try
                {
                    defaultFolders = RDOFolderUtils.GetDefaultFolders(session);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, $"Error getting default folders");
                }

                var store = RDOStoreUtils.GetStoreFromId(session, storeId);
                var folder = RDOFolderUtils.GetFolderFromId(store, folderId);
                var parentFolder = RDOFolderUtils.GetFolderFromId(store, folder.Parent.EntryID);

                // GetFolderType yields a nullable type; null is turned into an
                // ApplicationException, and the finally block still hands the session back.
                var folderType = RDOFolderUtils.GetFolderType(folder);
                if (folderType == null)
                {
                    throw new ApplicationException("Error getting folder, unknown folder type.");
                }

                var parentFolderId = parentFolder?.EntryID;
                var name = RDOFolderUtils.GetRDOFolderName(folder);
                // Matches defaults against the folderId argument as passed in, not against the
                // resolved folder's EntryID.
                var isDefault = defaultFolders.Any(m => m.folder.EntryID == folderId);


                var outlookFolder = new OutlookFolder()
                {
                    Name = name,
                    IsDefault = isDefault,
                    IsRoot = RDOFolderUtils.IsRootFolder(folder),
                    Id = new OutlookFolderId(store.EntryID, folder.EntryID),
                    ParentId = new OutlookFolderId(store.EntryID, parentFolderId),
                    OutlookType = folderType.Value,
                };

                return outlookFolder;
            }
            finally
            {
                // Returns the borrowed session on every path, including the exception for an
                // unknown folder type.
                _sessionCache.ReturnRDOSession(profile, session);
            }
        }


        /// <summary>
        /// The store and parent folder are resolved outside the per-child try, so a bad storeId or
        /// folderId fails the whole call instead of producing an empty list.
        /// </summary>
        public IList<OutlookFolder> GetChildFolders(string profile, string storeId, string folderId)
        {
            var session = _sessionCache.GetRDOSession(profile);

            try
            {
                var folder = RDOFolderUtils.GetFolderFromId(RDOStoreUtils.GetStoreFromId(session, storeId), folderId);
                IList<OutlookFolder> folders = new List<OutlookFolder>();
                var outlookFolders = RDOFolderUtils.GetOutlookChildFolders(folder);
                _logger.LogInformation($"Found {outlookFolders.Count} folder(s) including sub-folders.");

                IList<(RDOFolder folder, OutlookType folderType)> defaultFolders = new List<(RDOFolder, OutlookType)>();
                try
                {
                    defaultFolders = RDOFolderUtils.GetDefaultFolders(session);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, $"Error getting default folders");
                }

                foreach (var folderInfo in outlookFolders)
                {
                    var childFolder = folderInfo.rdoFolder;
                    var folderType = folderInfo.outlookType;
                    try
                    {
                        // Each child's store and parent are looked up again from the child's own
                        // StoreID and Parent rather than reusing the folder resolved above.
                        var store = RDOStoreUtils.GetStoreFromId(session, childFolder.StoreID);
                        var parentFolder = RDOFolderUtils.GetFolderFromId(store, childFolder.Parent.EntryID);
                        var parentFolderId = parentFolder?.EntryID;
                        var name = RDOFolderUtils.GetRDOFolderName(childFolder);
                        // Compares the child's own EntryID directly, unlike GetFolder, which
                        // compares the caller's folderId.
                        var isDefault = defaultFolders.Any(m => m.folder.EntryID == childFolder.EntryID);


                        var outlookFolder = new OutlookFolder()
                        {
                            Name = name,
                            IsDefault = isDefault,
                            IsRoot = RDOFolderUtils.IsRootFolder(childFolder),
                            Id = new OutlookFolderId(store.EntryID, childFolder.EntryID),
                            ParentId = new OutlookFolderId(store.EntryID, parentFolderId),
                            OutlookType = folderType,
                        };

                        folders.Add(outlookFolder);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Error retrieving folder details");
                    }
                }

                return folders;
            }
            finally
            {
                _sessionCache.ReturnRDOSession(profile, session);
            }
        }


        /// <summary>
        /// Same mapping as GetFolders, but over RDOFolderUtils.GetRootFolders and on a borrowed
        /// session.
        /// </summary>
        public IList<OutlookFolder> GetRootFolders(string profile)
        {
            var session = _sessionCache.GetRDOSession(profile);

            try
            {
                IList<OutlookFolder> folders = new List<OutlookFolder>();
                var outlookFolders = RDOFolderUtils.GetRootFolders(session);
                _logger.LogInformation($"Found {outlookFolders.Count} folder(s) including sub-folders.");

                IList<(RDOFolder folder, OutlookType folderType)> defaultFolders = new List<(RDOFolder, OutlookType)>();
                try
                {
                    defaultFolders = RDOFolderUtils.GetDefaultFolders(session);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, $"Error getting default folders");
                }

                foreach (var folderInfo in outlookFolders)
                {
                    var folder = folderInfo.rdoFolder;
                    var folderType = folderInfo.outlookType;
                    try
                    {
                        var store = RDOStoreUtils.GetStoreFromId(session, folder.StoreID);
                        var parentFolder = RDOFolderUtils.GetFolderFromId(
                            store,
                            folder.Parent.EntryID);
                        var storeId = store.EntryID;
                        var folderId = folder.EntryID;
                        var parentFolderId = parentFolder?.EntryID;
                        var name = RDOFolderUtils.GetRDOFolderName(folder);
                        var isDefault = defaultFolders.Any(m => m.folder.EntryID == folderId);

                        var outlookFolder = new OutlookFolder()
                        {
                            Name = name,
                            IsDefault = isDefault,
                            IsRoot = RDOFolderUtils.IsRootFolder(folder),
                            Id = new OutlookFolderId(storeId, folderId),
                            ParentId = new OutlookFolderId(storeId, parentFolderId),
                            OutlookType = folderType,
                        };

                        folders.Add(outlookFolder);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Error retrieving folder details");
                    }
                }

                return folders;
            }
            finally
            {
                _sessionCache.ReturnRDOSession(profile, session);
            }
        }


        public IList<OutlookFolder> GetDefaultFolders(string profile)
        {
            var session = _sessionCache.GetRDOSession(profile);

            try
            {
                IList<OutlookFolder> folders = new List<OutlookFolder>();
                // Here a failure while fetching defaults is not caught, so it propagates to the
                // caller, while the finally block still returns the session.
                var outlookFolders = RDOFolderUtils.GetDefaultFolders(session);
                _logger.LogInformation($"Found {outlookFolders.Count} folder(s) including sub-folders.");

                foreach (var folderInfo in outlookFolders)
                {
                    var folder = folderInfo.rdoFolder;
                    var folderType = folderInfo.outlookType;
                    try
                    {
                        var store = RDOStoreUtils.GetStoreFromId(session, folder.StoreID);
                        var parentFolder = RDOFolderUtils.GetFolderFromId(
                            store,
                            folder.Parent.EntryID);
                        var storeId = store.EntryID;
                        var folderId = folder.EntryID;
                        var parentFolderId = parentFolder?.EntryID;
                        var name = RDOFolderUtils.GetRDOFolderName(folder);
                        // Every entry comes from the default-folder list itself, so no EntryID
                        // matching is needed.
                        var isDefault = true;

                        var outlookFolder = new OutlookFolder()
                        {
                            Name = name,
                            IsDefault = isDefault,
                            IsRoot = RDOFolderUtils.IsRootFolder(folder),
                            Id = new OutlookFolderId(storeId, folderId),
                            ParentId = new OutlookFolderId(storeId, parentFolderId),
                            OutlookType = folderType,
                        };

                        folders.Add(outlookFolder);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Error retrieving folder details");
                    }
                }

                return folders;
            }
            finally
            {
                _sessionCache.ReturnRDOSession(profile, session);
            }
        }
    }
}
