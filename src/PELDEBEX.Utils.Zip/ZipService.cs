using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Zip
{
    public class ZipService : IZipService
    {
        #region Extraction
        /// <summary>
        /// Extract files from an archive file to a designated folder (synchronous)
        /// </summary>
        /// <param name="archiveFileName">The file name of the archive file to be extracted</param>
        /// <param name="destinationDir">The destination folder for the extracted file(s)</param>
        /// <param name="progress">(optional) Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">(optional) Pass in a cancellationToken if the upper layert level wants to cancel the file compression at any time</param>
        /// <exception cref="ArgumentOutOfRangeException">Raised if file archiveFileName specified does not exist</exception>
        /// <exception cref="ApplicationException">Raised if destinationDir specified cannot be created as a directory</exception>
        /// <exception cref="IOException">Raised if directory cannot be created</exception>
        public void ExtractToDirectory(string archiveFileName, string destinationDir, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            if (progress != null)
            {
                // Indicate to start extracting the zip file
                progress.Report(new InProgressAsyncRequestProgress(AsyncRequestStatus.Unknown, 0, 1, "Extracting zip file..."));
            }

            // These counters are declared outside the try so the catch block can report how far
            // the loop got when it was cancelled or failed.
            int numTotalEntries = 0, numProcessedEntries = 0;
            try
            {
                if (string.IsNullOrWhiteSpace(archiveFileName))
                {
                    // A blank name is rejected before File.Exists so the caller gets a clear
                    // message instead of the "does not exist" one.
                    throw new ArgumentOutOfRangeException("archiveFileName", "Cannot extract files from an empty file name");
                }
                else if (!File.Exists(archiveFileName))
                {
                    throw new ArgumentOutOfRangeException("archiveFileName", "Archive file to be extracted [" + archiveFileName + "] does not exist");
                }
                else
                {
                    // Get full path file name
                    archiveFileName = Path.GetFullPath(archiveFileName);
                }

                if (string.IsNullOrWhiteSpace(destinationDir))
                {
                    throw new ArgumentOutOfRangeException("destinationDir", "Cannot extract to an empty destination directory");
                }
                else
                {
                    // Directory.Exists is checked after the create call because the create call's
                    // success is not trusted on its own; a missing folder is turned into an
                    // ApplicationException here.
                    Disk.SafeCreateDirectory(destinationDir);
                    if (!Directory.Exists(destinationDir))
                    {
                        throw new ApplicationException("Unable to create destination directory. Please contact your system administrator");
                    }
                    else
                    {
                        // Get full path of the output path
                        destinationDir = Path.GetFullPath(destinationDir);
                    }
                }

                // Both paths are already full paths at this point, so every entry is resolved
                // against the same absolute destination that ExtractEntry checks against.
                using (ZipArchive archive = ZipFile.Open(archiveFileName, ZipArchiveMode.Read))
                {
                    numTotalEntries = archive.Entries.Count;
                    numProcessedEntries = 0;

                    foreach (var entry in archive.Entries)
                    {
                        // Check if operation has been cancelled
                        token.ThrowIfCancellationRequested();

                        InProgressAsyncRequestProgress archiveProgress = new InProgressAsyncRequestProgress(AsyncRequestStatus.Unknown, numProcessedEntries, numTotalEntries, "Extracting [" + entry.FullName + "]...");
                        archiveProgress.FileName = entry.FullName;
                        archiveProgress.FileSize = entry.Length;
                        if (progress != null)
                        {
                            // Report the progress of archiving files
                            progress.Report(archiveProgress);
                        }
                        // The counter advances before the entry is extracted, so after a failure
                        // it includes the entry that failed. For example, if the third entry of 10
                        // throws, the error report says 3 of 10.
                        ++numProcessedEntries;

                        // Extract a single entry
                        ExtractEntry(entry, destinationDir);
                    }
                }

                if (progress != null)
                {
                    // Tell the caller that we have successfully extrated all the files within the zip file
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Okay, 100, 100, "Okay"));
                }
            }
            catch (Exception ex)
            {
                // Cancellation gets its own status so the caller can tell a user cancel apart from
                // a real failure. In both cases the exception is still rethrown.
                if (ex is OperationCanceledException)
                {
                    if (progress != null)
                    {
                        // Tell the upper level caller that we have successfully cancelled extracting all the files from the zip file
                        progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Cancelled, numProcessedEntries, numTotalEntries, "User cancelled"));
                    }
                }
                else
                {
                    if (progress != null)
                    {
                        // Tell the upper level caller that an error occurred while extracting the files from the zip file
                        progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Error, numProcessedEntries, numTotalEntries, "Extract error: " + ex.Message));
                    }
                }
                // A bare throw keeps the original stack trace. Files already extracted are left in
                // the destination folder.
                throw;
            }
        }
        /// <summary>
        /// Extract a single entry from the input archive and write to the output directory
        /// </summary>
        /// <param name="entry">The input archive zip entry</param>
        /// <param name="outputDir">The output directory for extacted files</param>
        /// <exception cref="IOException">Raised if archive entry is trying to be extracted outside the output directory</exception>
        /// <exception cref="IOException">Raised if a directory entry is not empty</exception>
        /// <exception cref="IOException">Raised if the entry does not have a valid directory name</exception>
        private void ExtractEntry(ZipArchiveEntry entry, string outputDir)
        {
            // Resolving the combined path collapses any "..", "." or rooted segment in the entry
            // name, so the containment check below compares where the file would really land
            // rather than the raw text of the entry name.
            string fullPathName = Path.GetFullPath(Path.Combine(outputDir, entry.FullName));
            // The prefix must end with a separator, otherwise an output folder such as C:\out
            // would also accept a sibling such as C:\out2\x, because that path still starts with
            // C:\out.
            string outputPrefix = outputDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? outputDir : outputDir + Path.DirectorySeparatorChar;
            // The comparison ignores case because Windows paths are case-insensitive, so an entry
            // differing only in case still resolves to the same folder.
            if (!fullPathName.StartsWith(outputPrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Trying to extract file " + entry.FullName + " outside of designated directory. This may be dangerous..");
            }

            // An entry name ending in a separator yields an empty file name after resolution,
            // which marks it as a directory entry rather than a file.
            if (Path.GetFileName(fullPathName).Length == 0)
            {
                // If it is a directory entry, then its length must be zero
                if (entry.Length != 0L)
                {
                    throw new IOException("Directory entry " + entry.FullName + " is not empty. This may be dangerous...");
                }
                // Only the directory is created for a directory entry; no data is written, which
                // is why a non-zero length is rejected just above.
                Directory.CreateDirectory(fullPathName);
            }
            else
            {
                // The parent folder is created first because ExtractToFile does not create missing
                // folders for an entry stored under a nested path.
                string fileName = Path.GetDirectoryName(fullPathName);
                if (fileName == null)
                {
                    throw new IOException("Directory entry " + entry.FullName + " does not have a valid directory name.");
                }
                Directory.CreateDirectory(fileName);
                // Passing false means an existing file at the target makes the call throw, so
                // extracting into a folder that already holds the same files fails partway
                // through.
                entry.ExtractToFile(fullPathName, false);
            }
        }
        /// <summary>
        /// Extract files from an archive file to a designated folder (asynchronously)
        /// </summary>
        /// <param name="archiveFileName">The file name of the archive file to be extracted</param>
        /// <param name="destinationDir">The destination folder for the extracted file(s)</param>
        /// <param name="progress">(optional) Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">(optional) Pass in a cancellationToken if the upper layert level wants to cancel the file compression at any time</param>
        /// <exception cref="ArgumentOutOfRangeException">Raised if file archiveFileName specified does not exist</exception>
        /// <exception cref="ApplicationException">Raised if destinationDir specified cannot be created as a directory</exception>
        /// <exception cref="IOException">Raised if directory cannot be created</exception>
        public async Task ExtractToDirectoryAsync(string archiveFileName, string destinationDir, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // "UI" thread 
            await Task.Run(() =>
            {
                // Progress reports and cancellation are handled inside the synchronous method, so
                // this wrapper only moves the work off the calling thread.
                ExtractToDirectory(archiveFileName, destinationDir, progress, token);
            }); // No cancellationToken as the called method handles it
        }
        #endregion Extraction

        #region Archiving
        /// <summary>
        /// Archives file(s) in a zip file, specified in their filenames list
        /// </summary>
        /// <param name="zipEntries">The file entries to be archived.
        /// (1) File.FilePath - should be a fully qualified path;
        /// (2) File.ZipPath - should be a relative path, including the file name, 
        ///                    without any leading path characters 
        ///                    (such as ‘/’ slash or ’\’ backslash).
        ///</param>
        /// <param name="archiveFileName">The name of the archive file</param>
        /// <param name="progress">Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">Pass in a cancellationToken if the upper layert level wants to cancel the file compression at any time</param>
        /// <exception cref="FileNotFoundException">Raised if any of the files specified do not exists</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if the archive file specified already exists</exception>
        public void ArchiveFiles(IList<ZipEntry> zipEntries, string archiveFileName, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            if (progress != null)
            {
                // Indicate to start archiving the file
                progress.Report(new InProgressAsyncRequestProgress(AsyncRequestStatus.Unknown, 0, 1, "Archiving the files..."));
            }

            int numTotalEntries = 0, numProcessedEntries = 0;
            try
            {
                // A null list produces a valid but empty archive rather than an error.
                if (zipEntries == null)
                {
                    // Treat a missing list as an empty one
                    zipEntries = new List<ZipEntry>();
                }

                if (string.IsNullOrWhiteSpace(archiveFileName))
                {
                    throw new ArgumentOutOfRangeException("archiveFileName", "Cannot archive to an empty archive file name");
                }
                else if (File.Exists(archiveFileName))
                {
                    throw new ArgumentOutOfRangeException("archiveFileName", "Archive zip file [" + archiveFileName + "] already exists");
                }
                else
                {
                    // Get full path file name
                    archiveFileName = Path.GetFullPath(archiveFileName);

                    // Ensure archiveFileName's path exists
                    Disk.SafeCreateDirectory(Path.GetDirectoryName(archiveFileName));
                }

                // Create a zip file at the target directory
                using (ZipArchive archive = ZipFile.Open(archiveFileName, ZipArchiveMode.Create))
                {
                    numTotalEntries = zipEntries.Count;
                    numProcessedEntries = 0;

                    // Process each file and add to a zip archive
                    foreach (ZipEntry zipEntry in zipEntries)
                    {
                        // Check if operation has been cancelled
                        token.ThrowIfCancellationRequested();

                        InProgressAsyncRequestProgress archiveProgress = new InProgressAsyncRequestProgress(AsyncRequestStatus.Unknown, numProcessedEntries, numTotalEntries, "Archiving [" + zipEntry.FilePath + "]...");
                        archiveProgress.FileName = zipEntry.FilePath;
                        // Reading the length here throws FileNotFoundException for a missing
                        // source file before its entry is added. Entries already written stay in
                        // the partially built archive.
                        FileInfo fileInfo = new FileInfo(zipEntry.FilePath);
                        archiveProgress.FileSize = fileInfo.Length;
                        if (progress != null)
                        {
                            // Report the progress of archiving files
                            progress.Report(archiveProgress);
                        }
                        // As in extraction, the counter counts the file being attempted, so a
                        // failure report includes the file that failed.
                        ++numProcessedEntries;

                        // ZipPath becomes the entry name as given. A leading slash or ".." would
                        // be stored as is, so callers must pass a relative path.
                        archive.CreateEntryFromFile(zipEntry.FilePath, zipEntry.ZipPath);
                    }
                }

                if (progress != null)
                {
                    // Tell the caller that we have successfully archived all the files
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Okay, 100, 100, "Okay"));
                }
            }
            catch (Exception ex)
            {
                // Cancelling or failing leaves a partly written archive on disk. Because of the
                // existence check, a retry with the same name is refused until that file is
                // removed.
                if (ex is OperationCanceledException)
                {
                    if (progress != null)
                    {
                        // Tell the upper level caller that we have successfully cancelled archiving all the files
                        progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Cancelled, numProcessedEntries, numTotalEntries, "User cancelled"));
                    }
                }
                else
                {
                    if (progress != null)
                    {
                        // Tell the upper level caller that an error occurred while archiving the files
                        progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Error, numProcessedEntries, numTotalEntries, "Archive error: " + ex.Message));
                    }
                }
                throw;
            }
        }
        /// <summary>
        /// Archives file(s) and subdirectory files in a zip file, asynchronously, specified in their filenames list
        /// </summary>
        /// <param name="zipEntries">The file entries to be archived.
        /// (1) File.FilePath - should be a fully qualified path;
        /// (2) File.ZipPath - should be a relative path, including the file name, 
        ///                    without any leading path characters 
        ///                    (such as ‘/’ slash or ’\’ backslash).
        ///</param>
        /// <param name="archiveFileName">The name of the archive file</param>
        /// <param name="progress">Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">Pass in a cancellationToken if the upper layert level wants to cancel the file compression at any time</param>
        /// <exception cref="FileNotFoundException">Raised if any of the files specified do not exists</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if the archive file specified already exists</exception>
        public async Task ArchiveFilesAsync(IList<ZipEntry> zipEntries, string archiveFileName, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // "UI" thread 
            await Task.Run(() =>
            {
                ArchiveFiles(zipEntries, archiveFileName, progress, token);
            }); // No cancellationToken as the called method handles it
        }
        /// <summary>
        /// Archives file(s) in a zip file, specified in their filenames list
        /// </summary>
        /// <param name="inputFiles">The input files to be zipped (Fully qualified path)</param>
        /// <param name="basePath">The base path in which all the inputFiles should be found (to guarantee the relative paths in a Zip correctly)</param>
        /// <param name="archiveFileName">The name of the archive file, tentatively with the full path name (should be outside the readDirectory unless you intend to only add files that don't have .zip as extension</param>
        /// <param name="progress">Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">Pass in a cancellationToken if the upper layer level wants to cancel the file compression at any time</param>
        /// <exception cref="FileNotFoundException">Raised if any of the files specified do not exists</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if the archive file specified already exists</exception>
        public void ArchiveFiles(IList<string> inputFiles, string basePath, string archiveFileName, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            bool success;
            IList<ZipEntry> zipEntries;
            IList<AsyncRequestProgress> resultProgress;
            Exception ex;

            (success, zipEntries, resultProgress, ex) = ConvertFilesToZipEntries(inputFiles, basePath);
            // Conversion errors are sent to the caller's progress first and then thrown, so the
            // caller gets both the report and the exception.
            if (!success)
            {
                // Collate all the errors while trying to create all the zip files
                foreach (var error in resultProgress ?? new List<AsyncRequestProgress>())
                {
                    if (progress != null)
                    {
                        progress.Report(error);
                    }
                }

                // If ex is not null, then we have a non-file related exception to deal with; otherwise it is just an issue summarising errors from each file a Zip file creation operation
                ex = ex ?? new ApplicationException("Failed to create a Zip file. We are not sure why");
                throw ex;
            }

            ArchiveFiles(zipEntries, archiveFileName, progress, token);
        }
        /// <summary>
        /// Converts a list of filenames to ZipEntry
        /// </summary>
        private (bool success, IList<ZipEntry> zipEntries, IList<AsyncRequestProgress> progress, Exception ex) ConvertFilesToZipEntries(IList<string> inputFiles, string basePath)
        {
            // A null or empty file list counts as success and leads to an empty archive, not an
            // error.
            if (inputFiles == null || inputFiles.Count == 0)
            {
                return (true, new List<ZipEntry>(), new List<AsyncRequestProgress>(), null);
            }

            try
            {
                // Any exception from building the relative zip paths is caught here and returned
                // as a value instead of being thrown, so the caller chooses how to report it.
                IList<ZipEntry> zipEntries = inputFiles.ToZipEntries(basePath);
                return (true, zipEntries, new List<AsyncRequestProgress>(), null);
            }
            catch (Exception ex)
            {
                // Capture the error at the query level (mainly issues in processing the file name level)
                IList<AsyncRequestProgress> progress = new List<AsyncRequestProgress>();
                // The start-then-error pair matches the sequence the other operations report, so a
                // progress listener sees the same shape of messages on failure.
                progress.Add(new InProgressAsyncRequestProgress(AsyncRequestStatus.Unknown, 0, 1, "Requesting [" + nameof(ConvertFilesToZipEntries) + "] method from IPagesCommonMethod..."));
                progress.Add(new AsyncRequestProgress(AsyncRequestStatus.Error, 0, 1, @"Error in " + nameof(ConvertFilesToZipEntries) + ": " + ex.Message));

                return (false,
                     new List<ZipEntry>(),
                     progress,
                     ex);
            }
        }
        /// <summary>
        /// Archives file(s) in a zip file, specified in their filenames list, asynchronously
        /// </summary>
        /// <param name="inputFiles">The input files to be zipped (Fully qualified path)</param>
        /// <param name="basePath">The base path in which all the inputFiles should be found (to guarantee the relative paths in a Zip correctly)</param>
        /// <param name="archiveFileName">The name of the archive file, tentatively with the full path name (should be outside the readDirectory unless you intend to only add files that don't have .zip as extension</param>
        /// <param name="progress">Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">Pass in a cancellationToken if the upper layer level wants to cancel the file compression at any time</param>
        /// <exception cref="FileNotFoundException">Raised if any of the files specified do not exists</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if the archive file specified already exists</exception>
        public async Task ArchiveFilesAsync(IList<string> inputFiles, string basePath, string archiveFileName, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // "UI" thread 
            await Task.Run(() =>
            {
                ArchiveFiles(inputFiles, basePath, archiveFileName, progress, token);
            }); // No cancellationToken as the called method handles it
        }
        /// <summary>
        /// Archives file(s) and subdirectory files in a zip file as specified in their zip entries
        /// This method doesn't use the IRequestResult interface
        /// </summary>
        /// <param name="inputDir">The directory to begin with</param>
        /// <param name="archiveFileName">The name of the archive file, tentatively with the full path name (should be outside the readDirectory unless you intend to only add files that don't have .zip as extension</param>
        /// <param name="progress">Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">Pass in a cancellationToken if the upper layer level wants to cancel the file compression at any time</param>
        /// <exception cref="FileNotFoundException">Raised if any of the files specified do not exists</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if the archive file specified already exists</exception>
        public void ArchiveFiles(string inputDir, string archiveFileName, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            IList<string> inputFiles;
            try
            {
                // (1) Retrieve a list of files from inputDir
                inputFiles = Disk.GetFiles(inputDir);
            }
            catch (Exception ex)
            {
                if (progress != null)
                {
                    // A listing failure reports both a start and an error message, then rethrows
                    // so the async wrappers surface it too.
                    progress.Report(new InProgressAsyncRequestProgress(AsyncRequestStatus.Unknown, 0, 1, "Error while getting files from directory [" + inputDir + "]..."));
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Error, 0, 1, "Error while getting list of files from a directory: " + ex.Message));
                }
                throw;
            }

            // (2) Archive files
            ArchiveFiles(inputFiles, inputDir, archiveFileName, progress, token);
        }
        /// <summary>
        /// Archives file(s) and subdirectory files in a zip file, asynchronously, as specified in their filenames list
        /// </summary>
        /// <param name="inputDir">The directory to begin with</param>
        /// <param name="archiveFileName">The name of the archive file, tentatively with the full path name (should be outside the readDirectory unless you intend to only add files that don't have .zip as extension</param>
        /// <param name="progress">Pass in an IPCaller instance from Page's or UserControl's method, so your page or user control can raise an event to refresh the progress bar or show an error message</param>
        /// <param name="token">Pass in a cancellationToken if the upper layer level wants to cancel the file compression at any time</param>
        /// <exception cref="FileNotFoundException">Raised if any of the files specified do not exists</exception>
        /// <exception cref="ArgumentOutOfRangeException">Raised if the archive file specified already exists</exception>
        public async Task ArchiveFilesAsync(string inputDir, string archiveFileName, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            // "UI" thread 
            await Task.Run(() =>
            {
                ArchiveFiles(inputDir, archiveFileName, progress, token);
            }); // No cancellationToken as the called method handles it
        }
        #endregion Archiving
    }
}
