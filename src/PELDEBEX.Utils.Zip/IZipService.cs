using PELDEBEX.Utils.Common;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.Zip;

/// <summary>
/// Contract for zip packing and unpacking. Every operation has a blocking and a Task-returning form
/// with the same parameters, so implementations should keep the pairs behaving alike. Progress is
/// optional and may be null; the token defaults to none.
/// </summary>
public interface IZipService {
    /// <summary>
    ///     The destination path must be empty
    /// </summary>
    void ExtractToDirectory(
        string archiveFileName,
        string destinationDir,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );

    /// <summary>
    ///     The destination path must be empty
    /// </summary>
    Task ExtractToDirectoryAsync(
        string archiveFileName,
        string destinationDir,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );

    /// <summary>
    ///     the file name list to archive
    /// </summary>
    /// <param name="archiveFileName">Example: a.zip</param>
    void ArchiveFiles(
        IList<ZipEntry> zipEntries,
        string archiveFileName,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );

    /// <summary>
    ///     the file name list to archive
    /// </summary>
    /// <param name="archiveFileName">Example: a.zip</param>
    Task ArchiveFilesAsync(
        IList<ZipEntry> zipEntries,
        string archiveFileName,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );

    /// <summary>
    ///     the file name list to archive
    /// </summary>
    void ArchiveFiles(
        IList<string> inputFiles,
        string basePath,
        string archiveFileName,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );

    /// <summary>
    ///     the file name list to archive
    /// </summary>
    /// <param name="archiveFileName">Example: a.zip</param>
    Task ArchiveFilesAsync(
        IList<string> inputFiles,
        string basePath,
        string archiveFileName,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );

    /// <summary>
    /// Archives the contents of inputDir into archiveFileName. This overload differs from the
    /// file-list forms by taking a single folder instead of a list plus basePath.
    /// </summary>
    void ArchiveFiles(
        string inputDir,
        string archiveFileName,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );

    /// <summary>
    /// Asynchronous form of the folder overload; cancellation through token should stop the work
    /// the same way as in the blocking form.
    /// </summary>
    Task ArchiveFilesAsync(
        string inputDir,
        string archiveFileName,
        IProgress<AsyncRequestProgress> progress = null,
        CancellationToken token = default );
}
