/*
 * Implements IFile as an instance wrapper over the static File API, adding existence checks where
 * absence should not fail: Delete does nothing, GetSize returns 0 and IsReadOnly returns false for
 * a missing file. SafeDelete suppresses and logs four exception types, SafeMove suppresses every
 * exception, and Move and Copy let exceptions reach the caller.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Text;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Common
{
    [Serializable]
    public class FileProxy : IFile
    {
        private static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Missing files are skipped, so only failures on existing files throw.
        /// </summary>
        public void Delete(string path)
        {
            if (!Exists(path))
            {
                return;
            }

            File.Delete(path);
        }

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

        public void Move(string srcPath, string destPath)
        {
            File.Move(srcPath, destPath);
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

        public DateTime GetCreationTime(string path)
        {
            return File.GetCreationTime(path);
        }

        /// <summary>
        /// Get File Size.
        /// </summary>
        public long GetSize(string path)
        {
            if (!Exists(path))
            {
                return 0;
            }

            // Length in bytes; a result of 0 means either an empty file or a missing one.
            return new FileInfo(path).Length;
        }

        /// <summary>
        /// No overwrite: an existing destFileName makes File.Copy throw.
        /// </summary>
        public void Copy(string sourceFileName, string destFileName)
        {
            File.Copy(sourceFileName, destFileName);
        }

        public bool IsReadOnly(string path)
        {
            // The ReadOnly attribute bit is tested only after the existence check.
            return File.Exists(path) && File.GetAttributes(path).HasFlag(FileAttributes.ReadOnly);
        }

        public void WriteAllText(string path, string content)
        {
            // false turns off the byte-order mark, so the file starts directly with the UTF-8
            // text.
            UTF8Encoding encoding = new UTF8Encoding(false);
            File.WriteAllText(path, content, encoding);
        }
    }
}
