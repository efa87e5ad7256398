/*
 * Composes the manager's and the sync's registrations as the desktop start does, then checks the
 * result. The tests check which sync service and store-id checkers each entity kind gets, and how
 * the calendar converter turns a CRM series into an Outlook recurrence pattern. A further test
 * saves and reads a contact through the sync services against a live agent. Compose also replaces
 * the process-wide ApplicationDependencyInjection.ServiceProvider, so each call overwrites
 * whatever provider an earlier test installed. StartAgent is shared with the sync-pass fixture,
 * which starts its agent through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Calendar;
using DayOfWeek = PELDEBEX.ServerCluster.Calendar.DayOfWeek;
using PELDEBEX.Utils.DependencyInjection;
using Xunit;

namespace PELDEBEX.Client.Outlook.Sync.Tests
{
    /// <summary>
    /// The sync module as the desktop client's start composes it: the manager's and the sync's
    /// registrations in one application-wide container, from which the module resolves its services.
    /// </summary>
    public class OutlookSyncTests
    {
        internal static IServiceProvider Compose()
        {
            var builder = new ContainerBuilder();
            // Any service that takes an ILoggerFactory gets the no-op factory, so no logging
            // output is set up.
            builder.RegisterInstance<ILoggerFactory>(NullLoggerFactory.Instance);
            builder.AddOutlookManagerDependency();
            builder.AddOutlookSyncDependency();
            // The provider is built from the builder and stored globally for code that resolves
            // through ApplicationDependencyInjection; the same instance is returned.
            ApplicationDependencyInjection.ServiceProvider = new Utils.AutoFacDependencyInjection.ServiceProvider(builder);
            return ApplicationDependencyInjection.ServiceProvider;
        }

        [Fact]
        public void EachEntityTypeGetsItsOwnSyncLinkAndStoreIdChecker()
        {
            var provider = Compose();
            // The module is constructed after Compose has set the global provider, following the
            // start's order; the object itself is not kept.
            new OutlookSync();

            var param = provider.GetService<IOutlookSyncParamService>();
            Assert.IsType<OutlookContactSyncService>(param.GetOutlookSyncParam(OutlookSyncEntityType.Contact).SyncService);
            Assert.IsType<OutlookCalendarSyncService>(param.GetOutlookSyncParam(OutlookSyncEntityType.Calendar).SyncService);
            Assert.IsType<OutlookCategorySyncService>(param.GetOutlookSyncParam(OutlookSyncEntityType.Category).SyncService);
            Assert.IsType<OutlookEmailSyncService>(param.GetOutlookSyncParam(OutlookSyncEntityType.Email).SyncService);

            var checkers = provider.GetService<IOutlookStoreIdCheckerConfig>().GetStoreIdCheckers();
            // Assert.Equal on sequences checks order as well as types. The account checker must
            // come first, then the category, contact, calendar and e-mail pair repositories.
            Assert.Equal(new[] { typeof(OutlookAccountStoreIdChecker), typeof(OutlookSyncCategoryHeaderIdPairRepositoryService),
                    typeof(OutlookSyncContactHeaderIdPairRepositoryService), typeof(OutlookSyncCalendarHeaderIdPairRepositoryService),
                    typeof(OutlookSyncEmailHeaderIdPairRepositoryService) },
                checkers.Select(c => c.GetType()));
        }

        [Fact]
        public void SeriesGoesToOutlookAsItsPatternWithTheDeletedOccurrenceCountedFromTheFirst()
        {
            var converter = Compose().GetService<IOutlookCalendarConverter>();
            var config = new OutlookSyncConfig { UserId = Guid.NewGuid() };
            converter.Initialize(config);
            // Explicit UTC, with TimeZoneInfoId UTC, keeps the weekday and dates below from moving
            // with the machine's zone.
            var monday = new DateTime(2024, 3, 4, 14, 0, 0, DateTimeKind.Utc);
            var series = new CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar { Subject = "Standup", StartTime = monday, EndTime = monday.AddHours(1) },
                Recurrence = new Recurrence
                {
                    RecurrenceFrequency = RecurrenceFrequency.Weekly, DayOfWeek = DayOfWeek.Monday | DayOfWeek.Wednesday,
                    Range = RecurrenceRange.SeriesLength, OccurrenceCount = 6, StartTime = monday, EndTime = monday.AddHours(1), TimeZoneInfoId = "UTC",
                    RecurrenceExceptions = { new RecurrenceException { Deleted = true, OriginalDate = monday.Date.AddDays(7) } }
                }
            };

            // Worked through: a weekly series on Monday and Wednesday that starts on a Monday runs
            // Monday (index 0), Wednesday (1), then the next Monday (2). The exception dated seven
            // days after the start therefore gets index 2.
            var pattern = converter.ConvertJalneLixToExternal(config, new OutlookSyncJalneLixCalendar { Entity = series }).OutlookCalendar.RecurrencePattern;

            Assert.Equal(OutlookRecurrenceType.olRecursWeekly, pattern.RecurrenceType);
            // Outlook's OlDaysOfWeek values give Monday 2 and Wednesday 8, so the mask is their
            // bitwise OR, 10.
            Assert.Equal(2 | 8, pattern.DayOfWeekMask);
            Assert.Equal(OutlookRecurrenceEndKind.rekEndAfterOccurrences, pattern.PatternEndKind);
            // The SeriesLength range becomes an end after a count of occurrences, and the count of
            // 6 carries over unchanged.
            Assert.Equal(6, pattern.Occurrences);
            var deleted = Assert.Single(pattern.Exceptions);
            Assert.True(deleted.Deleted);
            Assert.Equal(2, deleted.OccurenceIndex);
        }

        [Fact]
        public void OutlookSideSavesAContactIntoTheSyncedFolderAndReadsItBackByItsHeader()
        {
            var home = Path.Combine(Path.GetTempPath(), "outlook-sync-tests-" + Guid.NewGuid().ToString("N"));
            // Pointing the XDG folders into a fresh temporary folder keeps this test's data and
            // configuration apart. The variables are process-wide and stay set after the test.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            var provider = Compose();
            var manager = provider.GetService<IOutlookAgentManageService>();
            var url = StartAgent(manager);
            try
            {
                var folder = provider.GetService<IOutlookProfileService>().LoadAllFolders(url, "Outlook").Result.Single(f => f.Name == "Contacts");
                // One folder serves both as the only synced folder and as the default, so Save
                // puts the new contact there.
                var config = new OutlookSyncConfig { Url = url, Profile = "Outlook", OutlookFolders = new List<OutlookFolder> { folder }, DefaultFolder = folder };
                var headers = provider.GetService<IOutlookSyncContactHeaderService>();
                var contacts = provider.GetService<IOutlookSyncContactService>();
                // Both services are initialized with the same config before any save or read.
                headers.Initialize(config);
                contacts.Initialize(config);

                var saved = contacts.Save(new OutlookSyncContact { OutlookContact = new OutlookContact { FirstName = "Ada", LastName = "Byron" } });

                // Headers are keyed by entry id, and the saved contact's header must carry the
                // synced folder's id.
                Assert.Equal(folder.Id.FolderId, headers.LoadAllHeaders(ServerCluster.Sync.Constants.MinSyncDate)[saved.Id].FolderId);
                Assert.Equal("Byron", contacts.Get(saved.Id).OutlookContact.LastName);
                // Looking up by ids returns only those the agent knows. The invented "gone" entry
                // in the same store is dropped from the keys.
                Assert.Equal(new[] { saved.Id }, headers.LoadAllHeaders(new List<OutlookEntryId> { saved.Id, new OutlookEntryId(saved.Id.StoreId, "gone") }).Keys);
            }
            finally
            {
                // The agent is stopped even when an assertion fails. A failed folder delete is
                // ignored, since files may still be held.
                manager.StopAgent(url).Wait();
                try { Directory.Delete(home, true); } catch (IOException) { }
            }
        }

        /// <summary>Starts an Outlook agent through the manager on a free loopback port; returns its address once it answers.</summary>
        internal static string StartAgent(IOutlookAgentManageService manager)
        {
            // Port 0 lets the operating system pick a free loopback port; stopping the listener
            // releases the port for the agent to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // allowMultipleOutlookAgent lets this agent start while another may already be
            // running; the bitness matches the test process.
            manager.StartAgent(port, IntPtr.Size * 8, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELDEBEX.Client.Outlook.exe"), allowMultipleOutlookAgent: true).Wait();
            var url = $"http://{OutlookSyncConstants.Host}:{port}/";
            // Polls every 250 ms for up to 90 seconds. The Thread.Sleep is the loop's step, so it
            // runs after each failed check.
            for (var deadline = DateTime.UtcNow.AddSeconds(90); DateTime.UtcNow < deadline; Thread.Sleep(250))
            {
                if (manager.IsAgentRunning(url).Result)
                    return url;
            }
            throw new InvalidOperationException("The Outlook agent did not answer on port " + port);
        }
    }
}
