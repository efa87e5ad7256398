#nullable enable


namespace PELDEBEX.Utils.Zip
{
    public class ZipEntry
    {
        /// <summary>
        /// Both paths are kept as given; no check for null or format is made here.
        /// </summary>
        public ZipEntry(string filePath, string zipPath)
        {
            FilePath = filePath;
            ZipPath = zipPath;
        }

        public string FilePath { get; }

        /// <summary>
        /// File path in zip that does not start with root dir. “/“ is on the root root the zip.
        /// </summary>
        public string ZipPath { get; }
    }
}
