/*
 * Each test gets its own temporary folder holding a history file and a schedule file. It saves
 * runs through the history service and reads them back through the controller, and Dispose deletes
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using PELDEBEX.ServerCluster.Sync.Offline;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.Tests
{
    public class OfflineSyncHistoryTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, and xUnit makes one instance per test, so no two tests share
        /// files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "offline-history-" + Guid.NewGuid());
        private readonly OfflineSyncHistoryService service;
        private readonly OfflineSyncHistoryController controller;

        public OfflineSyncHistoryTests()
        {
            service = new OfflineSyncHistoryService(Path.Combine(folder, "history", "OfflineSyncHistory.json"),
                new OfflineSyncScheduleDao(Path.Combine(folder, "OfflineSyncSchedule.json")));
            controller = new OfflineSyncHistoryController(service);
        }

        public void Dispose()
        {
            // A test that saves nothing may leave no folder, and Directory.Delete throws on a
            // missing path.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void HistoryListsTheNewestFourteenRunsFirst()
        {
            var start = new DateTime(2024, 3, 1, 0, 0, 0, DateTimeKind.Utc);
            for (var i = 0; i < 16; i++)
                service.Save(new OfflineSyncHistory { StartTime = start.AddDays(i), Successful = true, LogFilename = $"sync{i}.log" });

            var result = Assert.IsType<JsonResult>(controller.Get().Result);

            var histories = Assert.IsAssignableFrom<IList<OfflineSyncHistory>>(result.Value);
            Assert.Equal(14, histories.Count);
            // The expected offsets run from 15 down to 2: Range(2, 14) gives 2 to 15, Reverse puts
            // the newest first, and runs 0 and 1 fall outside the fourteen.
            Assert.Equal(Enumerable.Range(2, 14).Reverse().Select(m => start.AddDays(m)), histories.Select(m => m.StartTime));
        }

        [Fact]
        public void DownloadServesNothingOutsideTheLogsFolder()
        {
            Assert.IsType<NotFoundResult>(controller.Download("../secret.txt").Result);
            Assert.IsType<NotFoundResult>(controller.Download("missing.log").Result);
        }
    }
}
