/*
 * Contract for downloading what a VersionInfo describes, returning a string and raising progress
 * events.
 */
using System;
using PELDEBEX.Library.Version;

namespace PELDEBEX.Deploy.ClientDownload
{
	public interface IDownloader
	{
		string Download(VersionInfo versionInfo);

		event EventHandler<DownloadProgressEventArgs> DownloadProgressChanged;
	}
}
