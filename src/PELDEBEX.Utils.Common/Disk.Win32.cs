using System;
using System.Runtime.InteropServices;

namespace PELDEBEX.Utils.Common
{
    // The other half of partial class Disk (Disk.cs): its character set and the Win32 call it makes.
    public static partial class Disk
    {
        /// <summary>
        /// The characters GetTempFileName draws its eight-character names from.
        /// </summary>
        private const string CHARACTER_SET = "abcdefghijklmnopqrstuvwxyz0123456789";

        private static class Win32
        {
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out long lpFreeBytesAvailable,
                out long lpTotalNumberOfBytes, out long lpTotalNumberOfFreeBytes);
        }
    }

    /// <summary>
    /// Thrown when a path has no folder part.
    /// </summary>
    public class InvalidPathException : ArgumentException
    {
        public InvalidPathException(string path) : base("Invalid path: " + path, nameof(path))
        {
        }
    }

    /// <summary>
    /// Thrown when a path stays 260 characters or longer even with its file name trimmed.
    /// </summary>
    public class PathTooLongToTrimException : System.IO.PathTooLongException
    {
        public PathTooLongToTrimException(string path) : base("Path too long to trim: " + path)
        {
        }
    }
}
