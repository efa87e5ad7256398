/*
 * Implements IFileIO by forwarding to the static File and Directory APIs. SafeDelete logs and
 * suppresses only argument, IO, unsupported-path and access exceptions and lets other types
 * through, while SafeMove logs and suppresses every exception.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Common
{
    public class FileIOSystem : IFileIO
    {
        private static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        public bool Exists(string path) => File.Exists(path);

        public void SafeDelete(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (ArgumentException ex)
            {
                m_logger.LogError(ex, "Failed to File.Delete {Path}", path);
            }
            catch (IOException ex)
            {
                m_logger.LogError(ex, "Failed to File.Delete {Path}", path);
            }
            catch (NotSupportedException ex)
            {
                m_logger.LogError(ex, "Failed to File.Delete {Path}", path);
            }
            catch (UnauthorizedAccessException ex)
            {
                m_logger.LogError(ex, "Failed to File.Delete {Path}", path);
            }
        }

        public void SafeMove(string srcPath, string destPath)
        {
            try
            {
                File.Move(srcPath, destPath);
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "Failed to File.Move");
            }
        }

        /// <summary>
        /// A blank pattern lists every file in path; either way only the top directory is searched.
        /// </summary>
        public string[] GetFiles(string path, string searchPattern = null)
        {
            if (string.IsNullOrWhiteSpace(searchPattern))
            {
                return Directory.GetFiles(path);
            }
            return Directory.GetFiles(path, searchPattern);
        }
    }
}
