using System;
using System.IO;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    /// The server's local cache and log folders, under the program's folder, that the schema
    /// update steps empty.
    /// </summary>
    public static class AppConfig
    {
        public static string IncomingFilesCacheDir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "Incoming");
        public static string TempFilesCacheDir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "Temp");
        public static string OutgoingFilesCacheDir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "Outgoing");
        public static string PreviewFilesCacheDir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache", "Preview");
        public static string LogDir => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
    }
}
