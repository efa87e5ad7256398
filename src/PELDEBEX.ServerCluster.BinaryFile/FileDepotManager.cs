/*
 * Maps stored binary file records to disk paths through a static, lazily loaded cache of depots.
 * The depot list is fetched from DepotManager on first use and then reused by every lookup, and
 * the active depot's primary and secondary paths are cached the first time GetDepotPath runs. The
 * active depot is the first depot in that list with Active status. Saving inserts a BinaryFile row
 * that holds the active depot's id and a path relative to the depot root. Reading loads the row,
 * finds its depot by id, and checks the primary root and then the secondary root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PELDEBEX.ServerCluster.Depot;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.BinaryFile
{
    /// <summary>
    /// Class Name: FileDepotManager
    /// Description: This is the Depot Manager of binary file server
    /// </summary>
    public class FileDepotManager
    {
        static readonly Microsoft.Extensions.Logging.ILogger logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        #region Private fields

        /// <summary>
        /// Cached depot list. It stays null until the first validateDepots call, and nothing in
        /// this class clears it afterwards.
        /// </summary>
        private static IList<Depot.Depot> mDepots;

        // Physical path
        private static string mPhysicalDepotPath;

        // UNC path
        private static string mUncDepotPath;
        #endregion
        #region Private methods

        /// <summary>
        /// List all depot items stored in the table
        /// </summary>
        private static void validateDepots()
        {
            // The list is loaded only while the cache is empty, so later calls reuse the first
            // result; a null result from ListDepots is retried on the next call.
            if (FileDepotManager.mDepots == null)
            {
                // Get all depots
                FileDepotManager.mDepots = DepotManager.ListDepots();
            }
        }
        #endregion

        #region Public fields
        /// <summary>
        /// Description: the depots list
        /// </summary>
        public static System.Collections.Generic.IList<Depot.Depot> Depots
        {
            get
            {
                validateDepots();
                return FileDepotManager.mDepots;
            }
        }

        /// <summary>
        /// Get Depot from the cached instance
        /// </summary>
        /// <param name="depotId"></param>
        /// <returns></returns>
        internal static Depot.Depot FindDepotById(Guid depotId)
        {
            validateDepots();
            // A linear scan in list order that returns the first match, so with duplicate ids the
            // earliest depot wins.
            foreach (Depot.Depot depot in FileDepotManager.mDepots)
            {
                if (depot.Id == depotId)
                {
                    return depot;
                }
            }
            // Null for an unknown id; GetFileName passes this result straight on to the two path
            // lookups.
            return null;
        }

        /// <summary>
        /// Get depot's local path
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        internal static string GetPrimaryDiskPath(Depot.Depot o)
        {
            // The result is the root that GetDepotPath tries first and that GetFileName checks
            // first.
            return DepotManager.GetPrimaryPath(o);
        }

        /// <summary>
        /// Get Depot's UNC path
        /// </summary>
        /// <param name="depot"></param>
        /// <returns></returns>
        internal static string GetSecondaryDiskPath(Depot.Depot depot)
        {
            // The second-choice root, used only after the primary root is missing, can't be
            // created, or doesn't hold the file.
            return DepotManager.GetSecondaryPath(depot);
        }

        /// <summary>
        /// Get active depot id
        /// </summary>
        /// <returns></returns>
        public static Guid GetActiveDepotId()
        {
            Guid id;
            Depot.Depot depot = FileDepotManager.GetActiveDepot();
            // Guid.Empty means no depot is Active; SaveBinaryFile stores whatever this returns as
            // the record's DepotId.
            if (depot != null)
            {
                id = depot.Id;
                logger.LogDebug("Depot Id: {0}", id);
            }
            else
            {
                id = Guid.Empty;
                logger.LogDebug("GetActiveDepot is empty");
            }
            return id;
        }

        /// <summary>
        /// Get the depot path
        /// </summary>
        /// <returns></returns>
        public static string GetDepotPath()
        {
            // The paths are resolved once and cached, and this check runs only while the physical
            // path is still null, so a later change of active depot is not picked up.
            if (FileDepotManager.mPhysicalDepotPath == null)
            {
                InitializeDepot();
            }
            // Still null means no Active depot was found (InitializeDepot leaves both paths
            // untouched then) or the primary path lookup returned null.
            if (FileDepotManager.mPhysicalDepotPath == null)
            {
                throw new ApplicationException("No Active Depot");
            }
            // Local
            if (Directory.Exists(mPhysicalDepotPath))
            {
                return FileDepotManager.mPhysicalDepotPath;
            }
            // Create Private Local Path
            else
            {
                try
                {
                    // Creation is tried on every call that finds the primary directory missing; a
                    // failure is only logged so that the secondary root still gets a chance.
                    Directory.CreateDirectory(mPhysicalDepotPath);
                    return FileDepotManager.mPhysicalDepotPath;
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Create Local path failed");
                }
            }

            // Remote
            if (Directory.Exists(FileDepotManager.mUncDepotPath))
            {
                return FileDepotManager.mUncDepotPath;
            }
            // Create Remote Path
            else
            {
                try
                {
                    // The same create-if-missing step for the secondary root; if this also fails,
                    // the method falls through to the final exception.
                    Directory.CreateDirectory(FileDepotManager.mUncDepotPath);
                    return FileDepotManager.mUncDepotPath;
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Create UNC path failed");
                }
            }

            // Throw error
            throw new Exception("Can not get active depot. Please create depot.");
        }

        /// <summary>
        /// Get the active depot
        /// </summary>
        /// <returns></returns>
        public static Depot.Depot GetActiveDepot()
        {
            validateDepots();
            // The first Active depot in list order wins; for example, with [Inactive A, Active B,
            // Active C] the result is B.
            foreach (Depot.Depot m in mDepots)
            {
                // Find a usable depot
                if (m.Status == DepotStatus.Active)
                {
                    return m;
                }
            }
            // Null when no depot is Active; GetActiveDepotId turns this into Guid.Empty.
            return null;
        }

        /// <summary>
        /// Each call sets both cached paths from the same depot, so they refer to one depot
        /// together.
        /// </summary>
        private static void InitializeDepot()
        {
            Depot.Depot activeDepot = GetActiveDepot();
            if (activeDepot != null)
            {
                mPhysicalDepotPath = GetPrimaryDiskPath(activeDepot);
                mUncDepotPath = GetSecondaryDiskPath(activeDepot);
            }
        }

        /// <summary>
        /// Save a binary file to file server
        /// </summary>
        /// <param name="destFileName"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Guid SaveBinaryFile(string destFileName, BinaryFileUploadType type)
        {
            logger.LogDebug("SaveBinaryFile:destFileName={0}\tBinaryFileUploadType={1}", destFileName, type);

            // DepotId is fixed from the active depot at save time, and it decides which depot
            // GetFileName searches later.
            PELDEBEX.ServerCluster.Common.BinaryFile binaryFile = new PELDEBEX.ServerCluster.Common.BinaryFile
            {
                ObjectPath = destFileName,
                DepotId = GetActiveDepotId(),
                Timestamp = DateTime.UtcNow,
                Type = type
            };

            // Leading separators are stripped because Path.Combine would otherwise discard the
            // root; e.g. root D:\Depot with \a\b.dat gives D:\Depot\a\b.dat. The size is read only
            // from the active depot's primary disk path.
            string fileName = Path.Combine(GetActiveDepot().PrimaryDisk.DiskPath, destFileName.TrimStart(Path.DirectorySeparatorChar));
            // Size keeps its default when the file isn't there yet; the row is inserted either
            // way.
            if (File.Exists(fileName))
            {
                binaryFile.Size = new FileInfo(fileName).Length;
            }

            using (Access db = Access.NewAccess("BinaryFile"))
            {
                // Insert returns the new record's id, which callers then use as the handle for the
                // file.
                Guid guid = EntityDao<PELDEBEX.ServerCluster.Common.BinaryFile>.Insert(db, binaryFile);
                logger.LogDebug("SaveBinaryFile: destFile={0}; id={1}", destFileName, guid);
                return guid;
            }
        }//SaveBinaryFile(string)

        /// <summary>
        /// Get file type
        /// </summary>
        /// <param name="binaryId"></param>
        /// <returns></returns>
        public static BinaryFileUploadType GetFileType(Guid binaryId)
        {
            logger.LogDebug("Binary Id: {0}", binaryId);
            using (Access db = Access.NewAccess("BinaryFile"))
            {
                PELDEBEX.ServerCluster.Common.BinaryFile binaryFile = EntityDao<PELDEBEX.ServerCluster.Common.BinaryFile>.Read(db, binaryId);
                if (binaryFile == null)
                {
                    // A missing record is reported as ByFileServer instead of as an error, so
                    // callers can't tell it apart from a real ByFileServer file.
                    return BinaryFileUploadType.ByFileServer;
                }
                return binaryFile.Type;
            }
        }//GetFileType(Guid)

        /// <summary>
        /// Get file name
        /// </summary>
        /// <param name="binaryId"></param>
        /// <returns></returns>
        public static string GetFileName(Guid binaryId)
        {
            logger.LogDebug("Id: {0}", binaryId);
            string depotPathNoncare, relativePathNoncare;
            // Convenience overload that discards the depot root and relative path outputs.
            return GetFileName(binaryId, out depotPathNoncare, out relativePathNoncare);
        }//GetFileName(Guid)

        public static string GetFileName(Guid binaryId, out string depotPath, out string relativePath)
        {
            logger.LogDebug("Id: {0}", binaryId);
            // Outputs are set to empty first so they hold a value on every return, including the
            // null returns.
            depotPath = string.Empty;
            relativePath = String.Empty;

            using (Access db = Access.NewAccess("BinaryFile"))
            {
                PELDEBEX.ServerCluster.Common.BinaryFile binaryFile = EntityDao<PELDEBEX.ServerCluster.Common.BinaryFile>.Read(db, binaryId);
                if (binaryFile == null)
                {
                    // Null for an unknown id, with both outputs left empty.
                    return null;
                }

                // Set as soon as the record is found, so relativePath is filled even when neither
                // root holds the file.
                relativePath = binaryFile.ObjectPath;

                Depot.Depot depot = FindDepotById(binaryFile.DepotId);
                string phsicalPath = GetPrimaryDiskPath(depot);
                string ncPath = GetSecondaryDiskPath(depot);

                // Strips leading separators the same way SaveBinaryFile does, so the stored path
                // joins onto the root instead of replacing it.
                string filePath = Path.Combine(phsicalPath, relativePath.TrimStart(Path.DirectorySeparatorChar));
                if (File.Exists(filePath))
                {
                    // depotPath reports which root matched; Duplicate uses it to rebase the path
                    // onto the current depot.
                    depotPath = phsicalPath;
                    return filePath;
                }
                else
                {
                    logger.LogError("{0} is not a file path", filePath);
                }

                // Fallback to the secondary root with the same relative path.
                filePath = Path.Combine(ncPath, relativePath.TrimStart(Path.DirectorySeparatorChar));
                if (File.Exists(filePath))
                {
                    depotPath = ncPath;
                    return filePath;
                }
                else
                {
                    logger.LogError("{0} is not a file path", filePath);
                }
            }
            // Reached when the file exists under neither root; depotPath stays empty while
            // relativePath keeps the stored value.
            return null;
        }
        #endregion
    }//FileDepotManager
}//PELDEBEX.ServerCluster.BinaryFile
