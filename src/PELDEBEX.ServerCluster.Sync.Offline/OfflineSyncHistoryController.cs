/*
 * Exposes admin-only HTTP endpoints for offline sync history: the list of past runs, whether a
 * sync schedule is configured, and download of a named file from the logs folder. The list and
 * schedule actions delegate to IOfflineSyncHistoryService, and the download action uses the local
 * path helpers. Each action turns any exception into a 500 response that carries the exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
	[Route("api/[controller]")]
	[Authorize(Roles = "Admin")]
	public class OfflineSyncHistoryController: ControllerBase
	{
		private readonly IOfflineSyncHistoryService offlineSyncHistoryService;
		
		public OfflineSyncHistoryController(IOfflineSyncHistoryService offlineSyncHistoryService)
		{
			this.offlineSyncHistoryService = offlineSyncHistoryService;
		}
		
		[HttpGet]
		public async Task<IActionResult> Get()
		{
			try
			{
				// The service reads the history file synchronously under a lock, so Task.Run moves
				// that work off the request thread.
				var offlineSyncHistories = await Task.Run(LoadAll);
				return new JsonResult(offlineSyncHistories);
			}
			catch (Exception e)
			{
				return StatusCode(500, e);
			}
		}

		[HttpGet("HasSchedule")]
		public async Task<IActionResult> HasSchedule()
		{
			try
			{
				var hasSchedule = await Task.FromResult(offlineSyncHistoryService.HasSchedule());
				return new JsonResult(hasSchedule);
			}
			catch (Exception e)
			{
				return StatusCode(500, e);
			}
		}

		[HttpGet("Download/{fileName}")]
		public async Task<IActionResult> Download(string fileName)
		{
			try
			{
				// GetFile returns NotFound for names that resolve outside the logs folder or to no
				// existing file, so only real I/O errors reach the catch.
				return await Task.Run(() => GetFile(fileName));
			}
			catch (Exception e)
			{
				return StatusCode(500, e);
			}
		}
		
		private IActionResult GetFile(string fileName)
		{
			// The logs folder sits one level above the application base directory. GetFullPath
			// normalises the ".." so the prefix check below compares resolved paths.
			string logsDirectory = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../logs"));
			string fileFullPath = Path.GetFullPath(Path.Combine(logsDirectory, fileName));
			if (!IsInsideDirectory(fileFullPath, logsDirectory) || !System.IO.File.Exists(fileFullPath))
			{
				return NotFound();
			}

			var fileResult = new PhysicalFileResult(fileFullPath, new MediaTypeHeaderValue("application/octet-stream"));
			// The length is read from the file on disk. The inline disposition carries the file
			// name exactly as the caller requested it.
			HttpContext.Response.ContentLength = new FileInfo(fileFullPath).Length;
			var contentDisposition = new ContentDispositionHeaderValue("inline");
			contentDisposition.SetHttpFileName(fileName);
			HttpContext.Response.Headers["Content-Disposition"] = contentDisposition.ToString();
			return fileResult;
		}
		
		/// <summary>
		/// A separator is appended so that a sibling folder sharing the prefix is rejected. For
		/// example, with logs at /app/logs, "../logs2/x" resolves to /app/logs2/x, which does not
		/// start with "/app/logs/". The comparison ignores case.
		/// </summary>
		private static bool IsInsideDirectory(string path, string directory)
		{
			string prefix = directory.EndsWith(Path.DirectorySeparatorChar.ToString()) ? directory : directory + Path.DirectorySeparatorChar;
			return path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
		}
		
		private IList<OfflineSyncHistory> LoadAll()
		{
			return offlineSyncHistoryService.LoadAll();
		}
	}
}
