using System;
using System.Collections.Generic;
using System.IO;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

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
    /// The depots of this server: one active depot, the folder that the setting "Depot" names (relative to the
    /// program's folder; "Depot" when it is not set), where the local and the UNC path are the same folder.
    /// </summary>
    public static class DepotManager
    {
        private static readonly Guid DepotId = new Guid("5d1f6a52-3c1e-4b0e-9a51-7f2b8e0c4d10");

        public static IList<Depot> ListDepots()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalConfiguration.Configuration["Depot"] ?? "Depot");
            return new List<Depot> { new Depot { Id = DepotId, Status = DepotStatus.Active, PrimaryPath = path, SecondaryPath = path } };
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
