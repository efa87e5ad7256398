/*
 * Turns a form enquiry into a saved task. It builds a subject from the requester and tool details,
 * picks a task type by the enquiry name, books a one-hour slot, links any contact and project, and
 * can download a file to attach. Nothing happens unless EnquiryType is non-blank. Every step runs
 * before m_taskService.Save, so a failed download or HTTP error leaves no task saved.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class TaskFacade : ITaskFacade
    {
        private readonly ITaskService m_taskService;
        private readonly ITaskPriorityService m_taskPriorityService;
        private readonly ITaskStatusService m_taskStatusService;
        private readonly ITaskTypeService m_taskTypeService;
        private readonly IBinaryFileFacade m_binaryFileFacade;
        private readonly IHttpClientFactory m_httpClientFactory;

        public TaskFacade(
            ITaskService taskService,
            ITaskPriorityService taskPriorityService,
            ITaskStatusService taskStatusService,
            ITaskTypeService taskTypeService,
            IBinaryFileFacade binaryFileFacade,
            IHttpClientFactory httpClientFactory)
        {
            m_taskService = taskService;
            m_taskPriorityService = taskPriorityService;
            m_taskStatusService = taskStatusService;
            m_taskTypeService = taskTypeService;
            m_binaryFileFacade = binaryFileFacade;
            m_httpClientFactory = httpClientFactory;
        }

        public async System.Threading.Tasks.Task CreateTask(TaskCreateRequest taskCreateRequest)
        {
            if (!string.IsNullOrWhiteSpace(taskCreateRequest.EnquiryType))
            {
                // Later parts are appended only once the builder holds text, so an empty FirstName
                // leaves the subject empty. With FirstName F, LastName L, a blank ToolModel,
                // serial S and enquiry E, the subject is "F L - S - E".
                var builder = new StringBuilder();
                builder.Append(taskCreateRequest.FirstName);

                if (builder.Length > 0 && !string.IsNullOrWhiteSpace(taskCreateRequest.LastName))
                {
                    builder.Append(" ");
                    builder.Append(taskCreateRequest.LastName);
                }

                if (builder.Length > 0 && !string.IsNullOrWhiteSpace(taskCreateRequest.ToolModel))
                {
                    builder.Append(" - ");
                    builder.Append(taskCreateRequest.ToolModel);
                }

                if (builder.Length > 0 && !string.IsNullOrWhiteSpace(taskCreateRequest.ToolSerialNumber))
                {
                    builder.Append(" - ");
                    builder.Append(taskCreateRequest.ToolSerialNumber);
                }

                if (builder.Length > 0 && !string.IsNullOrWhiteSpace(taskCreateRequest.EnquiryType))
                {
                    builder.Append(" - ");
                    builder.Append(taskCreateRequest.EnquiryType);
                }

                var now = DateTime.Now;

                // The loop stops at the first type whose name matches the enquiry. Until then it
                // remembers the last IsDefault type seen, which is used when nothing matches. With
                // no match and no default, the task type is null.
                var taskTypes = m_taskTypeService.LoadAll();
                TaskType defaultTaskType = null;
                TaskType selectedTaskType = null;
                foreach (var taskType in taskTypes)
                {
                    if (taskType.IsDefault)
                    {
                        defaultTaskType = taskType;
                    }
                    if (taskType.Name.EqualsInvariant(taskCreateRequest.EnquiryType))
                    {
                        selectedTaskType = taskType;
                        break;
                    }
                }

                // Start is the next whole hour: at 14:37 the minutes and seconds are dropped to
                // 14:00 and one hour is added, giving 15:00, and the end set below is 16:00.
                var task = new Task
                {
                    Subject = builder.ToString(),
                    StartDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0).AddHours(1),
                    Priority = m_taskPriorityService.GetDefault(),
                    Type = selectedTaskType ?? defaultTaskType,
                    Status = m_taskStatusService.GetDefault(),
                    Description = taskCreateRequest.Comment
                };

                task.EndDate = task.StartDate.AddHours(1);

                // An empty id means no link is added, and only the Id is set on each view object.
                if (taskCreateRequest.ContactId != Guid.Empty)
                {
                    task.Contacts.Add(new ContactView{Id = taskCreateRequest.ContactId});
                }

                if (taskCreateRequest.ProjectId != Guid.Empty)
                {
                    task.Projects.Add(new ProjectView { Id = taskCreateRequest.ProjectId });
                }

                if (!string.IsNullOrWhiteSpace(taskCreateRequest.FileUrl))
                {
                    var fileUrl = taskCreateRequest.FileUrl;

                    // The attachment name is whatever follows the last slash, so a URL ending in
                    // /files/report.pdf yields report.pdf, and a URL ending in a slash gives an
                    // empty name.
                    var fileName = fileUrl.Substring(fileUrl.LastIndexOf('/') + 1);

                    var httpClient = m_httpClientFactory.CreateClient();

                    var response = await httpClient.GetAsync(fileUrl);

                    // Throws HttpRequestException on a non-success status, which ends CreateTask
                    // before the task is saved.
                    response.EnsureSuccessStatusCode();

                    var filePath = Disk.GetTempFileNameWithFullPath("Pj_Tripot_Excel", "bin");

                    // The stream is closed before SaveFile runs, so the file is fully written and
                    // not locked when it is read.
                    using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        await response.Content.CopyToAsync(stream);
                    }

                    // SaveFile returns the id stored on the attachment record.
                    var attachmentId = m_binaryFileFacade.SaveFile(filePath, EntityType.Opportunity, BinaryFileUploadType.EMail);

                    task.Attachments.Add(new TaskAttachment
                    {
                        BinaryFileId = attachmentId,
                        AttachmentName = fileName
                    });
                }

                m_taskService.Save(task);
            }
        }
    }
}
