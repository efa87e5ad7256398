/*
 * Runs a background thread that repeatedly polls every configured WordPress form and turns each
 * new entry into CRM records. For each form it loads the saved sync position, fetches the entries
 * after it, saves each entry as a contact, links the contact to a project found by tool serial
 * number, creates a task when an enquiry type is present and can attach a downloaded PDF. The
 * position is stored after each entry's contact and task steps succeed. Failures are contained at
 * three levels: per entry, per form and per pass. Start must run before Stop can abort the loop.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress;

using Microsoft.Extensions.Logging;
using Spring.Context;
using Spring.Context.Support;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;

/// <summary>
/// 表单同步服务
/// </summary>
public class FormSyncService : IFormSyncService
{
    private static readonly ILogger mLogger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// 异常重试时长
    /// </summary>
    private readonly TimeSpan mFailedInterval;

    /// <summary>
    /// 每次循环间隙
    /// </summary>
    private readonly TimeSpan mCircleInterval;

    /// <summary>
    /// 线程工作
    /// </summary>
    private Thread mThread;

    /// <summary>
    /// 初始化一个FormSyncService对象
    /// </summary>
    public FormSyncService()
    {
        // A failed pass waits one minute before retrying; a normal pass waits ten seconds.
        mFailedInterval = TimeSpan.FromMinutes(1);
        mCircleInterval = TimeSpan.FromSeconds(10);
        // ServicePointManager is process-wide, so this lets the operating system choose the TLS
        // version for every HTTP call in the process, including the PDF download.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
    }

    #region Implementation of IFormSyncService

    /// <summary>
    /// Start
    /// </summary>
    public void Start()
    {
        // A background thread does not keep the process alive at shutdown, even without a call to
        // Stop.
        mThread = new Thread(Run) { Name = "FormSync", IsBackground = true };
        mThread.Start();
        mLogger.LogDebug("FormSyncService is started.");
    }

    /// <summary>
    /// Stop
    /// </summary>
    public void Stop()
    {
        // Does nothing if Start never ran or the thread has already ended.
        if (mThread != null && mThread.IsAlive)
        {
            // The abort raises ThreadAbortException inside Run, which the handler near the end of
            // Run catches so the loop can break; Join then blocks until Run has returned.
            mThread.Abort();
            mThread.Join();
        }
    }

    /// <summary>
    /// Run
    /// </summary>
    public void Run()
    {
        // The context is fetched once, but the objects below are looked up on every pass, so each
        // pass uses whatever the context returns at that time.
        var ctx = ContextRegistry.GetContext();
        while (true)
        {
            try
            {
                var contactFacade = ctx.GetObject<IContactFacade>();
                var projectFacade = ctx.GetObject<IProjectFacade>();
                var taskFacade = ctx.GetObject<ITaskFacade>();
                var formService = ctx.GetObject<IFormService>();
                var pdfDownloadService = ctx.GetObject<IPdfDownloadService>();
                var formConfigDao = ctx.GetObject<IFormConfigDao>();
                var formSyncConfigDao = ctx.GetObject<IFormSyncConfigDao>();
                var formFailedEntryDao = ctx.GetObject<IFormFailedEntryDao>();
                var binaryFileFacade = ctx.GetObject<IBinaryFileFacade>();
                var documentFacade = ctx.GetObject<IDocumentFacade>();
                var projectService = ctx.GetObject<IProjectService>();
                // Each loaded config is one form, and the shared formService is re-initialized
                // with it before its entries are read.
                var allConfigList = formConfigDao.LoadAll();
                foreach (var config in allConfigList)
                {
                    try
                    {
                        formService.Initialize(config);
                        // Get re-reads the config file each time; a form with no stored entry gets
                        // a new config that has only its Id, so StartTime and LastEntryId keep
                        // their default values.
                        var syncConfig = formSyncConfigDao.Get(config.Id);
                        var entryList = formService.LoadAllContact(syncConfig.StartTime, syncConfig.LastEntryId);
                        var isDownLoad = config.DownloadPdf;
                        var adminUsername = config.AdminUsername;
                        var adminPassword = config.AdminPassword;
                        var adminSiteName = config.SiteName;
                        var formId = config.FormId;
                        var siteDomain = config.Url;
                        var pdfFileDirectory = config.PdfPath;
                        var pdfTemplate = config.PdfTemplate;
                        foreach (var contactLongExtension in entryList)
                        {
                            try
                            {
                                #region Find the project for this customer.
                                var projectId = projectFacade.GetProjectIdByName(contactLongExtension.ToolSerialNumber);
                                var project = projectService.Get(projectId);
                                // The project id is set on the entry before the save, so the
                                // contact is stored together with it.
                                contactLongExtension.ProjectId = projectId;
                                #endregion

                                #region Save the contact entry.
                                // The owner read here is reused for the participant, the UserId
                                // header, the document folder and the saved document.
                                var ownerId = contactLongExtension.Contact.OwnerId;
                                var contactId = contactFacade.Save(contactLongExtension);
                                #endregion

                                #region Associate the contact with the project
                                // The contact is added as a project participant only when the
                                // lookup gave a non-empty id.
                                if (projectId != Guid.Empty)
                                {
                                    var participants = new List<ProjectParticipant>
                                    {
                                        new(projectId, new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact, contactId), ownerId)
                                    };
                                    projectService.InsertParticipants(project.Project, participants);
                                }
                                #endregion

                                #region Create a task for the enquiry
                                if (!string.IsNullOrWhiteSpace(contactLongExtension.EnquiryType))
                                {
                                    // The header carries the owner id into the CreateTask call
                                    // below.
                                    ContextHeader.AddHeader("UserId", ownerId);
                                    var taskCreateRequest = new TaskCreateRequest
                                    {
                                        ContactId = contactId,
                                        ProjectId = projectId,
                                        FirstName = contactLongExtension.Contact.FirstName,
                                        LastName = contactLongExtension.Contact.LastName,
                                        EnquiryType = contactLongExtension.EnquiryType,
                                        ToolModel = contactLongExtension.ToolModel,
                                        ToolSerialNumber = contactLongExtension.ToolSerialNumber,
                                        Comment = contactLongExtension.Contact.Comment,
                                        FileUrl = contactLongExtension.FileUrl
                                    };
                                    // The call is waited on synchronously so the loop stays on
                                    // mThread, where the Stop abort can reach it.
                                    taskFacade.CreateTask(taskCreateRequest).GetAwaiter().GetResult();
                                }
                                #endregion

                                // Progress is saved right after the contact and task steps and
                                // before the PDF step. If the PDF step then fails, the entry is
                                // recorded as failed but is not fetched again. An exception thrown
                                // before this point leaves the position where it was, until a
                                // later entry succeeds and moves it forward.
                                syncConfig.StartTime = contactLongExtension.StartTime;
                                syncConfig.LastEntryId = contactLongExtension.EntryId;
                                formSyncConfigDao.SaveOrUpdate(syncConfig);

                                // ReSharper disable once InvertIf
                                if (isDownLoad) //Save file
                                {
                                    // Blocks until the download finishes; the result holds a temp
                                    // file path and the file name the server sent.
                                    var path = pdfDownloadService.DownloadPdf(adminUsername, adminPassword, siteDomain,
                                        pdfTemplate, formId, contactLongExtension.EntryId, adminSiteName).GetAwaiter().GetResult();
                                    // The finally deletes the temp file whether the upload and
                                    // document steps succeed or throw.
                                    try
                                    {
                                    var binaryFileUid = binaryFileFacade.SaveFile(path.FilePath, EntityType.Contact, BinaryFileUploadType.Document);
                                    var entity = new PELDEBEX.ServerCluster.Object.Entity
                                    {
                                        EntityType = EntityType.Contact,
                                        Id = contactId
                                    };
                                    // A document with the same file name is deleted from the
                                    // contact's folder first, so syncing the same entry again
                                    // replaces that document instead of adding a second copy.
                                    var contactFolderId = documentFacade.CreateFolder(entity, ownerId, pdfFileDirectory);
                                    documentFacade.DeleteDocument(entity, contactFolderId, path.FileName);
                                    // The size is read here because the finally below deletes the
                                    // temp file.
                                    var fileInfo = new FileInfo(path.FilePath);
                                    var sizeValue = fileInfo.Length;
                                    documentFacade.SaveDocument(ownerId, entity, binaryFileUid, contactFolderId, path.FileName, sizeValue);
                                    }
                                    finally
                                    {
                                        Disk.SafeDelete(path.FilePath);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // An entry-level failure is recorded by entry id, and the loop
                                // moves on to the next entry.
                                formFailedEntryDao.AddFailedEntryId(contactLongExtension.EntryId);
                                mLogger.LogError(e, "SaveFormPost exception,skipping");
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures in Initialize, Get or LoadAllContact skip only this form; the
                        // remaining forms still run in the same pass.
                        mLogger.LogError(e, "Form: LoadAllContact exception,waiting, FormId: {FormId}.", config.FormId);
                    }
                }
                // Sleeps once after all forms, not between forms.
                Thread.Sleep(mCircleInterval);
            }
            catch (ThreadAbortException e)
            {
                // ResetAbort stops the runtime from raising the abort again at the end of the
                // catch, so break can leave the loop and Run returns normally.
                Thread.ResetAbort();
                mLogger.LogError(e, "FormSyncService is being aborted.");
                break;
            }
            catch (Exception e)
            {
                mLogger.LogError(e, "FormSyncService encountered an exception.");
                // Reached when resolving objects or LoadAll fails, or when any other exception
                // escapes the per-form handler.
                Thread.Sleep(mFailedInterval);
            }
        }
    }
    #endregion
}
