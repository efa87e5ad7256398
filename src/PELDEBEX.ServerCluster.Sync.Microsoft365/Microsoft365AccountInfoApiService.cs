/*
 * Reads account details from a Microsoft 365 mailbox through the Graph SDK: the signed-in user's
 * name and mail, one contact, the calendars, and a flat list of mail folders that leaves out
 * several well-known folders. Each public method builds a new GraphServiceClient from the given
 * token through the base class. Paged results are handed to LoadAll as a first page, and its Data
 * is returned. Mail folders are gathered in two stages: the ids of well-known folders are resolved
 * first so they can be skipped, then the folder tree is walked, with deeper levels fetched on
 * demand through a stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Graph;
using Microsoft.Graph.Me.Calendars;
using Microsoft.Graph.Me.Contacts.Delta;
using Microsoft.Graph.Me.MailFolders;
using Microsoft.Graph.Me.MailFolders.Item.ChildFolders;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using Contact = Microsoft.Graph.Models.Contact;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

using Calendar = Microsoft.Graph.Models.Calendar;

public class Microsoft365AccountInfoApiService : Microsoft365BaseApiService, IMicrosoft365AccountInfoApiService
{
    /// <summary>
    /// Logger named after the declaring type; only AddFolderId writes to it.
    /// </summary>
    private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    public Microsoft365AccountInfoApiService(
        IMicrosoft365TokenRefreshService microsoft365TokenRefreshService
    ) : base(microsoft365TokenRefreshService)
    {
    }

    public Task<User?> GetUser(Microsoft365Token microsoft365Token)
    {
        return CreateGraphServiceClient(microsoft365Token).Me.GetAsync(configuration =>
        {
            // Select limits the returned User to displayName and mail, so its other properties
            // come back unset.
            configuration.QueryParameters.Select = ["displayName", "mail"];
        });
    }

    public async Task<Contact?> GetFirstContact(Microsoft365Token microsoft365Token)
    {
        var graphServiceClient = CreateGraphServiceClient(microsoft365Token);
        // The Prefer header asks Graph for delta pages of one contact, and only this first page is
        // read, so at most one contact is returned. An empty mailbox gives null through
        // FirstOrDefault.
        var contactDeltaGetResponse = await graphServiceClient.Me.Contacts.Delta.GetAsDeltaGetResponseAsync(
            requestConfiguration => { requestConfiguration.Headers.Add("Prefer", ["odata.maxpagesize=1"]); });
        return contactDeltaGetResponse!.Value!.FirstOrDefault();
    }

    public async Task<IList<Calendar>> LoadAllCalendarFolders(Microsoft365Token microsoft365Token)
    {
        var graphServiceClient = CreateGraphServiceClient(microsoft365Token);
        var calendarCollectionResponse = await graphServiceClient.Me.Calendars.GetAsync(requestConfiguration =>
        {
            requestConfiguration.QueryParameters.Top = 500;
            // Calendars whose canViewPrivateItems is true are filtered out on the server; Top sets
            // the size of the first page.
            requestConfiguration.QueryParameters.Filter = "canViewPrivateItems ne true";
        });

        return (await graphServiceClient.LoadAll<Calendar, CalendarCollectionResponse>(calendarCollectionResponse!)).Data!;
    }

    public async Task<IList<MailFolder>> LoadAllMailFolders(Microsoft365Token microsoft365Token)
    {
        var graphServiceClient = CreateGraphServiceClient(microsoft365Token);
        // Ids of well-known folders to skip during the walk; a set makes the later Contains check
        // cheap.
        ISet<string> folderIds = new HashSet<string>();
        // The lookups run one after another. A name that fails is logged and left out, so that
        // folder is then not skipped unless its display name matches Archive.
        await AddFolderId(graphServiceClient, folderIds, "Inbox");
        await AddFolderId(graphServiceClient, folderIds, "SentItems");
        await AddFolderId(graphServiceClient, folderIds, "Archive");
        await AddFolderId(graphServiceClient, folderIds, "DeletedItems");
        await AddFolderId(graphServiceClient, folderIds, "Drafts");
        await AddFolderId(graphServiceClient, folderIds, "ArchivedFiles");
        var mailFolderCollectionResponse = await graphServiceClient.Me.MailFolders.GetAsync(requestConfiguration =>
        {
            requestConfiguration.QueryParameters.Top = 500;
            // Expanding childFolders embeds one level of children in each top-level folder, so
            // they are added without further requests.
            requestConfiguration.QueryParameters.Expand = ["childFolders"];
        });
        var mailFolders = (await graphServiceClient.LoadAll<MailFolder, MailFolderCollectionResponse>(mailFolderCollectionResponse!)).Data!;
        IList<MailFolder> result = new List<MailFolder>();
        Stack<string> stack = new Stack<string>();
        foreach (var mailFolder in mailFolders)
        {
            // A skipped folder hides its whole subtree, because children are only reached through
            // their parent.
            if (folderIds.Contains(mailFolder.Id!) || mailFolder.DisplayName.EqualsInvariant("Archive"))
            {
                continue;
            }

            result.Add(mailFolder);
            // Expanded children are added at once. Only those with their own children are pushed,
            // since their children were not expanded. Example: a folder with two children, one
            // holding three subfolders, adds all three folders now and fetches the three
            // subfolders later.
            if (mailFolder.ChildFolderCount > 0)
            {
                foreach (var childMailFolder in mailFolder.ChildFolders!)
                {
                    result.Add(childMailFolder);
                    if (childMailFolder.ChildFolderCount > 0)
                    {
                        stack.Push(childMailFolder.Id!);
                    }
                }
            }
        }

        // Each popped id costs one request that returns its children with their children expanded,
        // so every round covers two levels of depth.
        while (stack.Count > 0)
        {
            var childFolderId = stack.Pop();
            var childMailFolders = await LoadAllMailFolders(microsoft365Token, childFolderId);
            foreach (var childMailFolder in childMailFolders)
            {
                result.Add(childMailFolder);
                if (childMailFolder.ChildFolderCount > 0)
                {
                    foreach (var childChildMailFolder in childMailFolder.ChildFolders!)
                    {
                        result.Add(childChildMailFolder);
                        if (childChildMailFolder.ChildFolderCount > 0)
                        {
                            stack.Push(childChildMailFolder.Id!);
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Fetches the direct children of parentFolderId, with each child's own children expanded.
    /// </summary>
    private async Task<IList<MailFolder>> LoadAllMailFolders(Microsoft365Token microsoft365Token,
        string parentFolderId)
    {
        var graphServiceClient = CreateGraphServiceClient(microsoft365Token);
        var mailFolderCollectionResponse = await graphServiceClient.Me.MailFolders[parentFolderId].ChildFolders
            .GetAsync(
                requestConfiguration =>
                {
                    requestConfiguration.QueryParameters.Top = 500;
                    requestConfiguration.QueryParameters.Expand = ["childFolders"];
                });
        return (await graphServiceClient.LoadAll<MailFolder, MailFolderCollectionResponse>(mailFolderCollectionResponse!)).Data!;
    }

    private async Task AddFolderId(GraphServiceClient graphServiceClient, ISet<string> folderIds, string folderName)
    {
        try
        {
            // The well-known name is passed where a folder id would go; Graph resolves it to that
            // folder.
            var mailFolder = await graphServiceClient.Me.MailFolders[folderName].GetAsync();
            folderIds.Add(mailFolder!.Id!);
        }
        catch (Exception e)
        {
            // Every exception is caught here, so one missing folder does not stop
            // LoadAllMailFolders.
            _logger.LogError(e, "文件夹[{FolderName}]读取异常", folderName);
        }
    }
}
