/*
 * Wraps the Graph account API service and turns its Graph models for users, calendars and mail
 * folders into this module's own types. Each public method takes a Microsoft365Token, makes one
 * call through the injected API service and maps the result. The folder loaders log failures and
 * rethrow them, while Test catches them and reports them in a TestResult instead.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Graph.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    using Calendar = Microsoft.Graph.Models.Calendar;
    public class Microsoft365AccountInfoService : IMicrosoft365AccountInfoService
    {
        private IMicrosoft365AccountInfoApiService microsoft365AccountInfoApiService;
        /// <summary>
        /// Shared by all instances; the log category comes from the declaring type, found by
        /// reflection.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public Microsoft365AccountInfoService(IMicrosoft365AccountInfoApiService microsoft365AccountInfoApiService)
        {
            this.microsoft365AccountInfoApiService = microsoft365AccountInfoApiService;
        }

        public async Task<Microsoft365User> GetUser(Microsoft365Token microsoft365Token)
        {
            User user = await microsoft365AccountInfoApiService.GetUser(microsoft365Token);
            // Only a null DisplayName falls back to the principal name; an empty one is kept.
            string name = user.DisplayName ?? user.UserPrincipalName;
            return new Microsoft365User()
            {
                Name = name,
                EmailAddress = user.UserPrincipalName
            };
        }

        public async Task<IList<Microsoft365CalendarFolder>> LoadAllCalendarFolders(Microsoft365Token microsoft365Token)
        {
            try
            {
                var calendarList = await microsoft365AccountInfoApiService.LoadAllCalendarFolders(microsoft365Token);
                // A null IsDefaultCalendar counts as false. Sorting descending on the flag puts
                // the default calendar first, then the rest by name: "Work", "Calendar" (default)
                // and "Birthdays" come out as Calendar, Birthdays, Work.
                return calendarList.Select(c => new Microsoft365CalendarFolder()
                {
                    Id = c.Id,
                    Path = c.Name,
                    IsDefaultCalendar = c.IsDefaultCalendar ?? false,
                }).OrderByDescending(e => e.IsDefaultCalendar).ThenBy(e => e.Path).ToList();
            }
            catch (Exception e)
            {
                logger.LogError(e, "Fail to get Calendar list");
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }

        public async Task<TestResult> Test(Microsoft365Token microsoft365Token)
        {
            TestResult testResult = new TestResult();

            try
            {
                // Probes the token by fetching the first contact and discards the contact. Any
                // exception becomes an unsuccessful result carrying its message, so API failures
                // are not passed on to the caller.
                _ = await microsoft365AccountInfoApiService.GetFirstContact(microsoft365Token);

                testResult.Successful = true;
            }
            catch (Exception e)
            {
                testResult.Message = e.Message;
                testResult.Successful = false;
            }
            return testResult;
        }

        public async Task<IList<Microsoft365EmailFolder>> LoadAllEmailFolders(Microsoft365Token microsoft365Token)
        {
            try
            {
                var folderList = await microsoft365AccountInfoApiService.LoadAllMailFolders(microsoft365Token);
                // Mail folders keep the order the API returned them in; unlike calendars, they are
                // not sorted.
                return folderList.Select(MapToMicrosoft365EmailFolder).ToList();
            }
            catch (Exception e)
            {
                logger.LogError(e, "Fail to get Mail Folder list");
                throw;
            }
        }

        /// <summary>
        /// Field-for-field copy; values, including nulls, pass through unchanged.
        /// </summary>
        private static Microsoft365EmailFolder MapToMicrosoft365EmailFolder(MailFolder folder)
        {
            return new Microsoft365EmailFolder()
            {
                Id = folder.Id,
                DisplayName = folder.DisplayName,
                ParentFolderId = folder.ParentFolderId,
                ChildFolderCount = folder.ChildFolderCount
            };
        }

        private Microsoft365CalendarFolder MapToMicrosoft365CalendarFolder(Calendar calendar)
        {
            return new Microsoft365CalendarFolder()
            {
                Id = calendar.Id,
                Path = calendar.Name,
                IsDefaultCalendar = calendar.IsDefaultCalendar ?? false
            };
        }
    }
}
