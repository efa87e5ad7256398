using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Depot
{
    public enum DepotStatus
    {
        Inactive,
        Active
    }

    /// <summary>
    /// A place where the server keeps its binary files: a local (primary) path and a UNC
    /// (secondary) path to the same storage.
    /// </summary>
    [Serializable]
    [Item("Depot")]
    public class Depot : ObjectBase
    {
        [Field("Status", Type = typeof(DepotStatus))]
        public DepotStatus Status { get; set; }

        [Field("PrimaryPath")]
        public string PrimaryPath { get; set; }

        [Field("SecondaryPath")]
        public string SecondaryPath { get; set; }

        public DepotDisk PrimaryDisk => new DepotDisk(PrimaryPath);
    }

    [Serializable]
    public class DepotDisk
    {
        public DepotDisk(string diskPath)
        {
            DiskPath = diskPath;
        }

        public string DiskPath { get; }
    }

    public interface IDepotService
    {
        IList<Depot> ListDepots();
    }

    /// <summary>
    /// Reads the depots from the Depot table.
    /// </summary>
    public static class DepotManager
    {
        public static IList<Depot> ListDepots()
        {
            using (Access db = Access.NewAccess("Depot"))
            {
                return EntityDao<Depot>.LoadAll(db);
            }
        }

        public static string GetPrimaryPath(Depot depot)
        {
            return depot.PrimaryPath;
        }

        public static string GetSecondaryPath(Depot depot)
        {
            return depot.SecondaryPath;
        }
    }
}
