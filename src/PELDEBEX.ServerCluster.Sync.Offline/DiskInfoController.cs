/*
 * Collects the machine's disk layout through WMI and returns it to Admin callers over HTTP, and
 * also holds offline-sync helpers. Each WmiInfoService subclass runs one query built from a fixed
 * prefix and its class name, and turns every returned object into a flat record using the
 * ManagementBaseObjectExtension readers. ComputerStorageInfoService reads five of these lists,
 * keys physical and logical disks by device ID, and then uses the two link lists to attach
 * partitions to each. OfflineSyncAdapter exposes an offline sync process to a scheduler.
 * OfflineSyncDao picks a query per table and keeps per-table query text and admin user IDs in
 * static fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    /// <summary>
    /// The [controller] token routes this to api/DiskInfo, and only callers in the Admin role get
    /// through.
    /// </summary>
    [Route("api/[controller]")]
    [Authorize(Roles = "Admin")]
    // ReSharper disable once UnusedMember.Global
    public class DiskInfoController : ControllerBase
    {
        private readonly IComputerStorageInfoService _computerStorageInfoService;

        public DiskInfoController(IComputerStorageInfoService computerStorageInfoService)
        {
            _computerStorageInfoService = computerStorageInfoService;
        }

        /// <summary>
        /// A new storage tree is built on every GET, with fresh queries each time; nothing is kept
        /// between requests.
        /// </summary>
        [HttpGet]
        public ComputerStorageInfo Get()
        {
            return _computerStorageInfoService.GetComputerStorageInfo();
        }
    }

    /// <summary>
    /// Joins five flat WMI lists into one tree keyed by device ID, using readers injected through
    /// the constructor.
    /// </summary>
    public class ComputerStorageInfoService : IComputerStorageInfoService
    {
        private readonly IDiskDriveInfoService _diskDriveInfoService;
        private readonly IDiskDriveToDiskPartitionInfoService _diskDriveToDiskPartitionInfoService;
        private readonly IDiskPartitionInfoService _diskPartitionInfoService;
        private readonly ILogicalDiskInfoService _logicalDiskInfoService;
        private readonly ILogicalDiskToPartitionInfoService _logicalDiskToPartitionInfoService;

        public ComputerStorageInfoService(
            IDiskDriveInfoService diskDriveInfoService, 
            IDiskDriveToDiskPartitionInfoService diskDriveToDiskPartitionInfoService,
            IDiskPartitionInfoService diskPartitionInfoService,
            ILogicalDiskInfoService logicalDiskInfoService,
            ILogicalDiskToPartitionInfoService logicalDiskToPartitionInfoService)
        {
            _diskDriveInfoService = diskDriveInfoService;
            _diskDriveToDiskPartitionInfoService = diskDriveToDiskPartitionInfoService;
            _diskPartitionInfoService = diskPartitionInfoService;
            _logicalDiskInfoService = logicalDiskInfoService;
            _logicalDiskToPartitionInfoService = logicalDiskToPartitionInfoService;
        }

        public ComputerStorageInfo GetComputerStorageInfo()
        {
            // All five lists are read up front, so every join pass below works on the same
            // snapshot instead of querying again.
            var diskDriveInfoList = _diskDriveInfoService.GetComputerInfo();
            var diskDriveToDiskPartitionInfoList = _diskDriveToDiskPartitionInfoService.GetComputerInfo();
            var diskPartitionInfoList = _diskPartitionInfoService.GetComputerInfo();
            var logicalDiskInfoList = _logicalDiskInfoService.GetComputerInfo();
            var logicalDiskToPartitionInfoList = _logicalDiskToPartitionInfoService.GetComputerInfo();

            var computerStorageInfo = new ComputerStorageInfo();
            // Disks are registered first because the link passes only attach partitions to disks
            // already in the dictionary. An entry with a blank DeviceId is skipped, and a repeated
            // ID replaces the earlier entry.
            foreach (DiskDriveInfo diskDriveInfo in diskDriveInfoList)
            {
                if (!string.IsNullOrWhiteSpace(diskDriveInfo.DeviceId))
                {
                    computerStorageInfo.ComputerDiskDictionary[diskDriveInfo.DeviceId] = new ComputerDiskInfo
                    {
                        DeviceID = diskDriveInfo.DeviceId,
                        DiskDriveInfo = diskDriveInfo
                    };
                }
            }

            // Logical disks are registered the same way, before the logical-disk links are read.
            foreach (LogicalDiskInfo logicalDiskInfo in logicalDiskInfoList)
            {
                if (!string.IsNullOrWhiteSpace(logicalDiskInfo.DeviceID))
                {
                    computerStorageInfo.ComputerLogicalDiskDictionary[logicalDiskInfo.DeviceID] =
                        new ComputerLogicalDiskInfo
                        {
                            DeviceID = logicalDiskInfo.DeviceID,
                            LogicalDiskInfo = logicalDiskInfo
                        };
                }
            }

            // A link attaches a partition to a disk only when both IDs are non-blank, the
            // partition list has an entry with the dependent ID, and the antecedent disk was
            // registered above. Any other link is dropped without error.
            foreach (DiskDriveToDiskPartitionInfo diskDriveToDiskPartitionInfo in diskDriveToDiskPartitionInfoList)
            {
                if (! string.IsNullOrWhiteSpace(diskDriveToDiskPartitionInfo.AntecedentDeviceID) &&
                     ! string.IsNullOrWhiteSpace(diskDriveToDiskPartitionInfo.DependentDeviceID))
                {
                    // This is a linear search, so the pass costs links times partitions, and only
                    // the first partition with a matching ID is used.
                    DiskPartitionInfo diskPartitionInfo = diskPartitionInfoList.FirstOrDefault(m =>
                        m.DeviceID == diskDriveToDiskPartitionInfo.DependentDeviceID);
                    if (diskPartitionInfo != null &&
                        computerStorageInfo.ComputerDiskDictionary.TryGetValue(
                            diskDriveToDiskPartitionInfo.AntecedentDeviceID,
                            out ComputerDiskInfo _))
                    {
                        computerStorageInfo.ComputerDiskDictionary[diskDriveToDiskPartitionInfo.AntecedentDeviceID]
                            .DiskPartitionDictionary.Add(diskPartitionInfo.DeviceID, diskPartitionInfo);
                    }
                }
            }

            // The roles are reversed here: the antecedent is the partition and the dependent is
            // the logical disk, so the lookup keys swap compared with the pass above.
            foreach (LogicalDiskToPartitionInfo logicalDiskToPartitionInfo in logicalDiskToPartitionInfoList)
            {
                if (! string.IsNullOrWhiteSpace(logicalDiskToPartitionInfo.AntecedentDeviceID) &&
                    ! string.IsNullOrWhiteSpace(logicalDiskToPartitionInfo.DependentDeviceID))
                {
                    DiskPartitionInfo diskPartitionInfo = diskPartitionInfoList.FirstOrDefault(m =>
                        m.DeviceID == logicalDiskToPartitionInfo.AntecedentDeviceID);
                    if (diskPartitionInfo != null &&
                        computerStorageInfo.ComputerLogicalDiskDictionary.TryGetValue(
                            logicalDiskToPartitionInfo.DependentDeviceID,
                            out ComputerLogicalDiskInfo _))
                    {
                        computerStorageInfo
                            .ComputerLogicalDiskDictionary[logicalDiskToPartitionInfo.DependentDeviceID]
                            .DiskPartitionDictionary.Add(diskPartitionInfo.DeviceID, diskPartitionInfo);
                    }
                }
            }

            // This pass runs last because it needs the partitions already attached to each disk.
            // For each partition it takes the first logical-disk link whose antecedent equals the
            // partition ID, and records that link's dependent ID on the disk. A partition with
            // several such links contributes only one ID, and an unlinked partition adds nothing.
            // Example: a disk holding partitions A and B, with links A→C: and B→D:, ends with [C:,
            // D:] in the order its partitions enumerate.
            foreach (ComputerDiskInfo computerDiskInfo in computerStorageInfo.ComputerDiskDictionary.Values)
            {
                foreach (var diskPartitionInfo in computerDiskInfo.DiskPartitionDictionary)
                {
                    LogicalDiskToPartitionInfo logicalDiskToPartitionInfo =
                        logicalDiskToPartitionInfoList.FirstOrDefault(m =>
                            m.AntecedentDeviceID == diskPartitionInfo.Key);
                    if (logicalDiskToPartitionInfo != null)
                    {
                        computerDiskInfo.LogicalPartitionDeviceIdList.Add(
                            logicalDiskToPartitionInfo.DependentDeviceID);
                    }
                }
            }

            return computerStorageInfo;
        }
    }

    /// <summary>
    /// Reads one record per disk drive. The property names come from
    /// DiskInfoControllerTmp.Instance, and any property whose value is null stays null in the
    /// record.
    /// </summary>
    public class DiskDriveInfoService : WmiInfoService<DiskDriveInfo>, IDiskDriveInfoService
    {
        protected override string WmiClassName => DiskInfoControllerTmp.Instance.wmiClassDiskDrive;

        protected override DiskDriveInfo TranslateToTInfo(System.Management.ManagementBaseObject managementBaseObject)
        {
            return new DiskDriveInfo
            {
                Caption = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.caption),
                DeviceId = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.deviceID),
                LastErrorCode = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.lastErrorCode),
                Model = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.model),
                Partitions = managementBaseObject.GetUIntValue(DiskInfoControllerTmp.Instance.partitions),
                SerialNumber = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.serialNumber),
                Size = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.size),
                Status = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.status),
            };
        }

        public DiskDriveInfoService()
        {
        }
    }

    /// <summary>
    /// Turns each link object into a pair of bare device IDs, cut out of the antecedent and
    /// dependent reference strings.
    /// </summary>
    public class DiskDriveToDiskPartitionInfoService : WmiInfoService<DiskDriveToDiskPartitionInfo>,
        IDiskDriveToDiskPartitionInfoService
    {
        protected override string WmiClassName =>
            DiskInfoControllerTmp.Instance.wmiClassDiskDriveToDiskPartition;

        protected override DiskDriveToDiskPartitionInfo TranslateToTInfo(
            System.Management.ManagementBaseObject managementBaseObject)
        {
            var result = new DiskDriveToDiskPartitionInfo();

            // If the reference is null, or has no strDeviceBackslash match, that ID stays null,
            // and the storage join then skips the link.
            string antecedent = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.antecendent);
            if (antecedent != null)
            {
                int  lastIndexOf = antecedent.LastIndexOf(
                    DiskInfoControllerTmp.Instance.strDeviceBackslash,
                    System.StringComparison.Ordinal);
                if (lastIndexOf != -1)
                {
                    // Keeps the text from 10 characters past the last match up to, but not
                    // including, the final character. Example: a match at index 20 in a
                    // 50-character string gives Substring(30, 19), which is characters 30 to 48. A
                    // string shorter than the match index plus 11 makes Substring throw
                    // ArgumentOutOfRangeException. Only this antecedent has dobackslash replaced
                    // by backslash before it is compared with the disk DeviceId values.
                    result.AntecedentDeviceID = antecedent.Substring(lastIndexOf + 10, antecedent.Length - 11 - lastIndexOf)
                        .Replace(DiskInfoControllerTmp.Instance.dobackslash,
                            DiskInfoControllerTmp.Instance.backslash);
                }
            }

            string dependent = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.dependent);
            if (dependent != null)
            {
                int lastIndexOf = dependent.LastIndexOf(
                    DiskInfoControllerTmp.Instance.strDeviceBackslash,
                    System.StringComparison.Ordinal);
                if (lastIndexOf != -1)
                {
                    // Uses the same cut without the replacement; the result is compared with
                    // partition DeviceID values.
                    result.DependentDeviceID = dependent.Substring(lastIndexOf + 10, dependent.Length - 11 - lastIndexOf);
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Reads one record per partition; its DeviceID is the key that both link readers point at.
    /// </summary>
    public class DiskPartitionInfoService : WmiInfoService<DiskPartitionInfo>, IDiskPartitionInfoService
    {
        protected override string WmiClassName => DiskInfoControllerTmp.Instance.wmiClassDiskPartition;

        protected override DiskPartitionInfo TranslateToTInfo(System.Management.ManagementBaseObject managementBaseObject)
        {
            return new DiskPartitionInfo
            {
                Caption = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.caption),
                DeviceID = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.deviceID),
                Name = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.name),
                BlockSize = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.blockSize),
                NumberOfBlocks = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.numberOfBlocks),
                Size = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.size),
            };
        }
    }

    /// <summary>
    /// Reads one record per logical disk; its DeviceID is compared with the dependent side of the
    /// logical-disk links.
    /// </summary>
    public class LogicalDiskInfoService : WmiInfoService<LogicalDiskInfo>, ILogicalDiskInfoService
    {
        protected override string WmiClassName => DiskInfoControllerTmp.Instance.wmiClassLogicalDisk;

        protected override LogicalDiskInfo TranslateToTInfo(System.Management.ManagementBaseObject managementBaseObject)
        {
            return new LogicalDiskInfo
            {
                DeviceID = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.deviceID),
                DriveType = managementBaseObject.GetUIntValue(DiskInfoControllerTmp.Instance.driveType),
                FreeSpace = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.freeSpace),
                Name = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.name),
                Size = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.size),
                VolumeName = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.volumeName),
                VolumeSerialNumber = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.volumeSerialNumber),
            };
        }
    }

    public class LogicalDiskToPartitionInfoService : WmiInfoService<LogicalDiskToPartitionInfo>,
        ILogicalDiskToPartitionInfoService
    {
        protected override string WmiClassName =>
            DiskInfoControllerTmp.Instance.wmiClassLogicalDiskToPartition;

        protected override LogicalDiskToPartitionInfo TranslateToTInfo(
            System.Management.ManagementBaseObject managementBaseObject)
        {
            var result = new LogicalDiskToPartitionInfo();

            string antecedent = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.antecendent);
            if (antecedent != null)
            {
                int lastIndexOf = antecedent.LastIndexOf(
                    DiskInfoControllerTmp.Instance.strDeviceBackslash,
                    System.StringComparison.Ordinal);
                if (lastIndexOf != -1)
                {
                    // Uses the same 10-character offset and dropped last character as the disk
                    // link cut, with no replacement on either ID.
                    result.AntecedentDeviceID =
                        antecedent.Substring(lastIndexOf + 10, antecedent.Length - 11 - lastIndexOf);
                }
            }

            string dependent = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.dependent);
            if (dependent != null)
            {
                int lastIndexOf = dependent.LastIndexOf(
                    DiskInfoControllerTmp.Instance.strDeviceBackslash,
                    System.StringComparison.Ordinal);
                if (lastIndexOf != -1)
                {
                    result.DependentDeviceID = dependent.Substring(lastIndexOf + 10, dependent.Length - 11 - lastIndexOf);
                }
            }

            // The addresses are read as whole numbers and stay null when the property has no
            // value.
            result.StartingAddress = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.startingAddress);
            result.EndingAddress = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.endingAddress);

            return result;
        }
    }

    /// <summary>
    /// Reads one record per volume with the same translation pattern as the other readers.
    /// </summary>
    public class VolumeInfoService : WmiInfoService<VolumeInfo>, IVolumeInfoService
    {
        protected override string WmiClassName => DiskInfoControllerTmp.Instance.wmiClassVolume;

        protected override VolumeInfo TranslateToTInfo(System.Management.ManagementBaseObject managementBaseObject)
        {
            return new VolumeInfo
            {
                Capacity = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.capacity),
                Caption = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.caption),
                DeviceID = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.deviceID),
                DriveType = managementBaseObject.GetUIntValue(DiskInfoControllerTmp.Instance.driveType),
                FreeSpace = managementBaseObject.GetLongValue(DiskInfoControllerTmp.Instance.freeSpace),
                SerialNumber = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.serialNumber),
                DriveLetter = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.driveLetter),
                Name = managementBaseObject.GetStringValue(DiskInfoControllerTmp.Instance.name),
            };
        }
    }

    /// <summary>
    /// Template for the readers: a subclass supplies the class name and a translator, and
    /// GetComputerInfo runs the query and maps every result.
    /// </summary>
    public abstract class WmiInfoService<TInfo> : IWmiInfoService<TInfo>
    {
        protected abstract string WmiClassName { get; }

        protected abstract TInfo TranslateToTInfo(System.Management.ManagementBaseObject managementBaseObject);

        public IList<TInfo> GetComputerInfo()
        {
            // The query text is the sqlWmiQueryWithBlank prefix followed directly by the class
            // name, with nothing inserted between them.
            using (var searcher = new System.Management.ManagementObjectSearcher(
                DiskInfoControllerTmp.Instance.sqlWmiQueryWithBlank + WmiClassName))
            using (System.Management.ManagementObjectCollection whereObjectCollection = searcher.Get())
            {
                IList<TInfo> result = new List<TInfo>();
                foreach (System.Management.ManagementBaseObject managementBaseObject in whereObjectCollection)
                {
                    // Each result object is disposed as soon as it is translated. TranslateToTInfo
                    // must therefore copy out every value it needs and keep no reference to the
                    // object.
                    using (managementBaseObject)
                    {
                        TInfo info = TranslateToTInfo(managementBaseObject);
                        result.Add(info);
                    }
                }

                // A query with no results gives an empty list, not null.
                return result;
            }
        }
    }

    public static class ManagementBaseObjectExtension
    {
        /// <summary>
        /// A property whose value is null yields default(T), which is null for all three readers
        /// below, and translateFunc is not called for it.
        /// </summary>
        public static T GetValue<T>(this System.Management.ManagementBaseObject managementBaseObject,
            string name, System.Func<object, T> translateFunc)
        {
            object value = managementBaseObject.GetPropertyValue(name);
            return value == null ? default : translateFunc.Invoke(value);
        }

        public static long? GetLongValue(this System.Management.ManagementBaseObject managementBaseObject,
            string name)
        {
            // Goes through the value's text, so any integer WMI type can be read. Example: a value
            // of 500 becomes "500" and then 500. Text that is not a whole number throws
            // FormatException, and a value above long.MaxValue throws OverflowException.
            return managementBaseObject.GetValue<long?>(name, value => long.Parse(value.ToString()));
        }

        public static uint? GetUIntValue(this System.Management.ManagementBaseObject managementBaseObject,
            string name)
        {
            // Uses the same text round trip; a negative value or one above uint.MaxValue throws
            // OverflowException.
            return managementBaseObject.GetValue<uint?>(name, value => uint.Parse(value.ToString()));
        }

        public static string GetStringValue(this System.Management.ManagementBaseObject managementBaseObject,
            string name)
        {
            return managementBaseObject.GetValue(name, value => value.ToString());
        }
    }

    public class LargeQueryParam
    {
        public string ResultFile;
    }
    
    /// <summary>
    /// Adapts the offline sync process to the scheduler's task contract; the configuration passed
    /// to Run is not used.
    /// </summary>
    public class OfflineSyncAdapter : PELDEBEX.Library.Schedule.ITask<OfflineSyncConfiguration>
    {
        private readonly IOfflineSyncProcess _offlineSyncProcess;

        public OfflineSyncAdapter(IOfflineSyncProcess offlineSyncProcess)
        {
            _offlineSyncProcess = offlineSyncProcess;
        }

        public PELDEBEX.Library.Schedule.TaskStatus Status
        {
            get
            {
                // Only the Initializing status maps to Ready; every other status reports Running.
                return _offlineSyncProcess.SyncProgress.Status == SyncProcessStatus.Initializing
                    ? PELDEBEX.Library.Schedule.TaskStatus.Ready
                    : PELDEBEX.Library.Schedule.TaskStatus.Running;
            }
        }

        /// <summary>
        /// This task never asks for recovery, and Recover throws NotSupportedException if it is
        /// called anyway.
        /// </summary>
        public bool RecoverRequired
        {
            get { return false; }
        }

        public void Run(OfflineSyncConfiguration data)
        {
            _offlineSyncProcess.StartSync();
        }

        public void Recover()
        {
            throw new System.NotSupportedException();
        }
    }
    
    /// <summary>
    /// Decides how sync headers are loaded for a table: a built query for extension and new-schema
    /// tables, a per-table query for user-scoped loads, or DataBroker.LoadAllSync as the fallback.
    /// </summary>
    public class OfflineSyncDao
    {
        /// <summary>
        /// Holds per-table query text, including null for tables that have none. It is shared by
        /// all callers and only touched under the lock in GetQueryString.
        /// </summary>
        private static readonly System.Collections.Generic.IDictionary<string, string> _queryDict =
            new System.Collections.Generic.Dictionary<string, string>();

        public static System.Collections.Generic.IList<PELDEBEX.ServerCluster.Common.ObjectSyncHeader> LoadAll(
            PELDEBEX.ServerCluster.Database.Access access, string tablename,
            System.DateTime from)
        {
            // A table listed in ExtensionTables takes the first query shape even if it is also in
            // NewSchemaTables.
            bool isExtensionTable = Constants.ExtensionTables.Contains(tablename);
            bool isNewSchemaTable = Constants.NewSchemaTables.Contains(tablename);
            if (isExtensionTable || isNewSchemaTable)
            {
                // Both shapes are joined from OfflineSyncDaoTmp fragments with the table name
                // placed between them. The new-schema shape adds a second clause on its own line
                // and names the table twice. The from value is passed as a parameter.
                string queryString = isExtensionTable
                    ? OfflineSyncDaoTmp.Instance.sqlUTCDATE + tablename + OfflineSyncDaoTmp.Instance.queryLT
                    : OfflineSyncDaoTmp.Instance.sqlChangeTimestampFrom + tablename +
                            OfflineSyncDaoTmp.Instance.queryLT +
                            System.Environment.NewLine + OfflineSyncDaoTmp.Instance.and +
                            System.Environment.NewLine + OfflineSyncDaoTmp.Instance.tableSF + tablename +
                            OfflineSyncDaoTmp.Instance.queryARL;
                var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
                parameters.Add(OfflineSyncDaoTmp.Instance.from, from);
                return
                    PELDEBEX.ServerCluster.Database.EntityDao.LoadAll<PELDEBEX.ServerCluster.Common.ObjectSyncHeader>(access,
                        queryString, parameters, 300);
            }

            // Tables in neither list go through the generic loader.
            return PELDEBEX.ServerCluster.Database.DataBroker.LoadAllSync(access, tablename, from);
        }

        /// <summary>
        /// Filled from the database on the first user-scoped load of a new-schema table, then
        /// reused by every later call in the process.
        /// </summary>
        private static System.Collections.Generic.HashSet<System.Guid> _adminUserIdSet = null;

        public static System.Collections.Generic.IList<PELDEBEX.ServerCluster.Common.ObjectSyncHeader> LoadAll(
            PELDEBEX.ServerCluster.Database.Access access, string tablename,
            System.Guid userId, System.DateTime from)
        {
            // Admin users on new-schema tables get the same unfiltered load as the overload
            // without a user. Everyone else, and every other table, falls through to the per-table
            // query.
            if (Constants.NewSchemaTables.Contains(tablename))
            {
                if (_adminUserIdSet == null)
                {
                    _adminUserIdSet =
                        new System.Collections.Generic.HashSet<System.Guid>(
                            PELDEBEX.ServerCluster.Entity.UserOps.LoadAllAdminUserIds(access));
                }

                if (_adminUserIdSet.Contains(userId))
                {
                    return LoadAll(access, tablename, from);
                }
            }

            string query = GetQueryString(tablename);
            if (string.IsNullOrEmpty(query))
            {
                // When the table has no query, the fallback loader is called without userId.
                return PELDEBEX.ServerCluster.Database.DataBroker.LoadAllSync(access, tablename, from);
            }

            var parameters = new PELDEBEX.ServerCluster.Database.Parameters();
            parameters.Add(OfflineSyncDaoTmp.Instance.userId, userId);
            parameters.Add(OfflineSyncDaoTmp.Instance.from, from);
            return PELDEBEX.ServerCluster.Database.EntityDao.LoadAll<PELDEBEX.ServerCluster.Common.ObjectSyncHeader>(access,
                query, parameters, 300);
        }

        /// <summary>
        /// Builds a field name by formatting queryQ with the table name, then looks that field up
        /// on Queries by reflection.
        /// </summary>
        public static string GetQueryString(string tablename)
        {
            string fieldName = string.Format(OfflineSyncDaoTmp.Instance.queryQ, tablename);
            // The lock makes the check and the add on the shared dictionary one step. Concurrent
            // callers therefore neither race on the Dictionary nor add the same key twice.
            lock (_queryDict)
            {
                if (_queryDict.TryGetValue(tablename, out string queryString))
                {
                    return queryString;
                }

                // GetField(string) finds only public fields, and GetValue(null) below requires the
                // field to be static.
                System.Reflection.FieldInfo field = typeof(Queries).GetField(fieldName);
                if (field != null)
                {
                    queryString = (string) field.GetValue(null);
                    _queryDict.Add(tablename, queryString);
                }
                else
                {
                    // A miss is stored as null, so reflection runs once per table name and the
                    // caller then takes the DataBroker fallback.
                    _queryDict.Add(tablename, null);
                }

                return queryString;
            }
        }
    }
}
