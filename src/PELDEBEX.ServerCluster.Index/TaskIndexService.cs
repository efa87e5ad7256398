/*
 * Turns tasks whose index status matches the requested update method into search index records,
 * taking at most 100 tasks per call. LoadAll reads the batch and loads the batch's contact,
 * company and project links into lookups in three queries. For each task it then works out a
 * permission string from the assignees and the owner; a task with no permission goes to
 * UpdateIndexFields instead of being indexed. For each permitted task it reads one linked contact
 * and company, builds a free-text blob through GetIndexContent, and adds typed fields, a
 * dependency list and extension fields. An exception on one task is logged and only that task is
 * left out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index;

public class TaskIndexService : IndexService<ITaskDao, TaskIndex, TaskIndexHistory>
{
    /// <summary>
    /// The logger is static and named after the declaring type, found by reflection, so all
    /// instances share one logger.
    /// </summary>
    private static readonly ILogger _Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    private readonly ITaskToCompanyDao _TaskToCompanyDao;
    private readonly ITaskToContactDao _TaskToContactDao;
    private readonly ITaskToProjectDao _TaskToProjectDao;
    private readonly IIndexFieldService _IndexFieldService;
    private readonly IPermissionDao _PermissionDao;

    /// <summary>
    /// Only the link DAOs, the permission DAO and the field service are kept here; the task DAO and
    /// both index DAOs are handed to the base class.
    /// </summary>
    public TaskIndexService(
        ITaskDao taskDao,
        IIndexDao indexDao,
        IIndexDao indexHistoryDao,
        IPermissionDao permissionDao,
        ITaskToContactDao taskToContactDao,
        ITaskToCompanyDao taskToCompanyDao,
        ITaskToProjectDao taskToProjectDao,
        IIndexFieldService taskIndexFieldService
    )
        : base(taskDao, indexDao, indexHistoryDao)
    {
        _PermissionDao = permissionDao;
        _TaskToContactDao = taskToContactDao;
        _TaskToCompanyDao = taskToCompanyDao;
        _TaskToProjectDao = taskToProjectDao;
        _IndexFieldService = taskIndexFieldService;
    }

    /// <summary>
    /// Tells the base class which ResultType this service handles.
    /// </summary>
    protected override ResultType Type => ResultType.Task;

    /// <summary>
    /// Returns records for at most 100 tasks. Tasks with no permission and tasks that throw are not
    /// in the list, so it can be shorter than the batch or empty.
    /// </summary>
    public override IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate)
    {
        // The conversion goes by enum member name, so the name of indexUpdate must also exist in
        // IndexStatus; the query then compares both values as integers.
        var o_IndexStatus = indexUpdate.ToString().ParseEnum<IndexStatus>();
        // Take(100) has no ordering, so when more tasks match, the database decides which 100 are
        // returned.
        var o_Tasks = m_objectDao
            .GetQuery()
            .Where(x => (int)x.IndexStatus == (int)o_IndexStatus)
            .Take(100)
            .ToList();
        var o_TaskIds = o_Tasks.Select(x => x.Id).ToList();

        // ToLookup gives an empty sequence for a task with no links, so indexing the lookups by
        // o_Task.Id below works for unlinked tasks too.
        var o_Task2Contacts = _TaskToContactDao
            .GetQuery()
            .Where(x => o_TaskIds.Contains(x.TaskId))
            .ToLookup(x => x.TaskId, y => y.ContactId);
        var o_Task2Companies = _TaskToCompanyDao
            .GetQuery()
            .Where(x => o_TaskIds.Contains(x.TaskId))
            .ToLookup(x => x.TaskId, y => y.CompanyId);
        var o_Task2Projects = _TaskToProjectDao
            .GetQuery()
            .Where(x => o_TaskIds.Contains(x.TaskId))
            .ToLookup(x => x.TaskId, y => y.ProjectId);

        // Field infos are fetched once per call; they are looked up by fixed names below and by
        // meta name for extension fields.
        var o_IndexFieldInfos = _IndexFieldService.GetIndexFieldInfos();

        var o_TaskMetas = ExtensionDaoFactory.TaskMetas;
        var o_ContactFirstName = string.Empty;
        var o_ContactLastName = string.Empty;
        var o_ContactCompanyName = string.Empty;
        var o_ContactComment = string.Empty;
        var o_ContactEmail = string.Empty;
        var o_ContactPost = string.Empty;
        var o_Infos = new List<IndexInfo>();
        foreach (var o_Task in o_Tasks)
        {
            // Resetting before every task keeps a task with no readable contact from inheriting
            // the previous task's contact values.
            o_ContactFirstName = o_ContactLastName = o_ContactCompanyName = string.Empty;
            o_ContactComment = o_ContactEmail = o_ContactPost = string.Empty;
            try
            {
                // The owner is added only for the permission lookup; the Assignee fields below use
                // the assignees alone.
                var o_Assignees = o_Task.Assignees.Select(e => e.User.Id).ToList();
                o_Assignees.Add(o_Task.OwnerId);
                var o_Permission = _PermissionDao.GetPermission<Task>(o_Task.Id, o_Assignees);
                if (!string.IsNullOrWhiteSpace(o_Permission))
                {
                    // Assignee ids are turned into strings here for the multi-valued Assignee
                    // field.
                    var o_AssigneeIds = o_Task
                        .Assignees.Select(m => m.User.Id.ToString())
                        .ToList();

                    // One database access is opened per permitted task and disposed as soon as the
                    // contact and company reads are done.
                    using (var o_DbAccess = Access.NewAccess("Task Index"))
                    {
                        // Only the first linked contact whose Contact part loads is used, and the
                        // break stops the loop there. Email and post come from the default
                        // entries; FirstOrDefault leaves them null when there is no default. If no
                        // contact loads, all six values stay empty.
                        foreach (var o_ContactId in o_Task2Contacts[o_Task.Id])
                        {
                            var o_ContactLong = ContactOps.Read(o_DbAccess, o_ContactId);
                            if (o_ContactLong?.Contact != null)
                            {
                                o_ContactFirstName = o_ContactLong.Contact.FirstName;
                                o_ContactLastName = o_ContactLong.Contact.LastName;
                                o_ContactComment = o_ContactLong.Contact.Comment;
                                o_ContactEmail = o_ContactLong
                                    .EmailAddresses.Where(e => e.IsDefault)
                                    .Select(e => e.Email)
                                    .FirstOrDefault();
                                o_ContactPost = o_ContactLong
                                    .PostAddresses.Where(e => e.IsDefault)
                                    .Select(e => e.ToString())
                                    .FirstOrDefault();
                                o_ContactCompanyName =
                                    CompanyOps.ReadCompanyNameFromContactId(
                                        o_DbAccess,
                                        o_ContactId
                                    );
                                break;
                            }
                        }

                        // A directly linked company overrides the company name found through the
                        // contact. For example, a contact at company A plus a task link to company
                        // B indexes B. Only the first company that reads as non-null is used.
                        foreach (var o_CompanyId in o_Task2Companies[o_Task.Id])
                        {
                            var o_Company = Database.EntityDao<Entity.Company>.Read(o_DbAccess, o_CompanyId);
                            if (o_Company != null)
                            {
                                o_ContactCompanyName = o_Company.CompanyName;
                                break;
                            }
                        }
                    }

                    var o_Info = new IndexInfo();
                    // The extension may be null; GetIndexContent and the extension field loop
                    // below both check for that.
                    var o_Extension = ExtensionDaoFactory.TaskExtensionDao.Load(o_Task.Id);

                    var o_Content = GetIndexContent(
                        o_Task,
                        o_ContactFirstName,
                        o_ContactLastName,
                        o_ContactCompanyName,
                        o_ContactComment,
                        o_ContactEmail,
                        o_ContactPost,
                        o_Extension,
                        o_TaskMetas
                    );

                    // Each name must match an entry in the field info collection returned by
                    // GetIndexFieldInfos.
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ID"], o_Task.Id)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["Subject"], o_Task.Subject)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["StartDate"], o_Task.StartDate)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["EndDate"], o_Task.EndDate)
                    );
                    // PercentComplete is stored as a double, whatever its declared type.
                    o_Info.Fields.Add(
                        new IndexField(
                            o_IndexFieldInfos["PercentComplete"],
                            Convert.ToDouble(o_Task.PercentComplete)
                        )
                    );
                    o_Info.Fields.Add(
                        new IndexField(
                            o_IndexFieldInfos["Description"],
                            o_Task.Description
                        )
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["Status"], o_Task.Status.Id)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["Priority"], o_Task.Priority.Id)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["TaskType"], o_Task.Type.Id)
                    );
                    // One Assignee field is added per assignee, so a task with three assignees
                    // gets three Assignee fields.
                    foreach (var o_Assignee in o_AssigneeIds)
                    {
                        o_Info.Fields.Add(
                            new IndexField(o_IndexFieldInfos["Assignee"], o_Assignee)
                        );
                    }

                    o_Info.Fields.Add(new IndexField(o_IndexFieldInfos["Content"], o_Content));
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ContactFirstName"], o_ContactFirstName)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ContactLastName"], o_ContactLastName)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ContactComment"], o_ContactComment)
                    );
                    // This field holds a lower-cased copy of the last name; ?. keeps a null last
                    // name null rather than throwing.
                    o_Info.Fields.Add(
                        new IndexField(
                            o_IndexFieldInfos["ContactLastNameWord"],
                            o_ContactLastName?.ToLower()
                        )
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ContactEMail"], o_ContactEmail)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ContactPost"], o_ContactPost)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ContactCompany"], o_ContactCompanyName)
                    );
                    // The creator and the modifier go through IndexUtils.GetUtf8_Bytes, while the
                    // other text fields are added as plain strings.
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["Created"], IndexUtils.GetUtf8_Bytes(o_Task.CreatedBy))
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["Modifier"], IndexUtils.GetUtf8_Bytes(o_Task.ModifiedBy))
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["CreateDateTime"], o_Task.CreatedOn)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["ModifiedDateTime"], o_Task.ModifiedOn)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["CustomField1"], o_Task.CustomField1)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["CustomField2"], o_Task.CustomField2)
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["CustomField3"], o_Task.CustomField3)
                    );

                    // The dependency text has one line per link, written as type and id: contacts
                    // first, then companies, then projects. For example, contact 42 and project 7
                    // give the lines "Contact:42" and "Project:7". Every linked contact is listed,
                    // not only the one whose details were indexed.
                    var o_Dependencies = new StringBuilder();
                    foreach (var o_ContactId in o_Task2Contacts[o_Task.Id])
                    {
                        o_Dependencies.AppendLine(
                            string.Format("{0}:{1}", EntityType.Contact, o_ContactId)
                        );
                    }

                    foreach (var o_CompanyId in o_Task2Companies[o_Task.Id])
                    {
                        o_Dependencies.AppendLine(
                            string.Format("{0}:{1}", EntityType.Company, o_CompanyId)
                        );
                    }

                    foreach (var o_ProjectId in o_Task2Projects[o_Task.Id])
                    {
                        o_Dependencies.AppendLine(
                            string.Format("{0}:{1}", EntityType.Project, o_ProjectId)
                        );
                    }

                    o_Info.Fields.Add(
                        new IndexField(
                            o_IndexFieldInfos["Dependency"],
                            o_Dependencies
                        )
                    );
                    o_Info.Fields.Add(
                        new IndexField(o_IndexFieldInfos["Permission"], o_Permission)
                    );

                    // An extension field is added only when the extension loaded, the value is
                    // non-null and a field info has the meta's name. Metas without a matching
                    // field info are skipped.
                    if (o_Extension != null)
                    {
                        foreach (var o_Meta in o_TaskMetas)
                        {
                            var o_Value = o_Extension.Extensions[o_Meta.Name];
                            if (o_Value != null && o_IndexFieldInfos.TryGetValue(o_Meta.Name, out var o_IndexFieldInfo))
                            {
                                // A Combo value becomes one field per string. A Combo value that
                                // is not an IList<string> adds nothing. Any other type is added as
                                // its raw value.
                                if (o_Meta.DataType == DataType.Combo)
                                {
                                    if (o_Value is IList<string> o_Enums)
                                    {
                                        foreach (var o_Enum in o_Enums)
                                        {
                                            o_Info.Fields.Add(
                                                new IndexField(o_IndexFieldInfo, o_Enum)
                                            );
                                        }
                                    }
                                }
                                else
                                {
                                    o_Info.Fields.Add(new IndexField(o_IndexFieldInfo, o_Value));
                                }
                            }
                        }
                    }

                    o_Infos.Add(o_Info);
                }
                else
                {
                    // Tasks with an empty or whitespace permission get no index record; their id
                    // is passed to UpdateIndexFields instead.
                    UpdateIndexFields(o_Task.Id);
                }
            }
            catch (Exception e)
            {
                // Any exception for this task is logged and the task is dropped, and the loop goes
                // on to the next task. This includes a failed field-info lookup or a failed cast
                // in GetIndexContent.
                _Logger.LogError(e, "索引服务出现异常!");
            }

            // Sleep runs after every task, whether it was indexed, skipped for permission or
            // failed.
            Sleep();
        }

        return o_Infos;
    }

    /// <summary>
    /// Builds the Content field as one line per value in a fixed order: task fields, assignee and
    /// attachment names, timestamps, contact values, then extension values. A null string still
    /// adds an empty line, because AppendLine(null) writes only the line break. Dates and the
    /// percentage use the invariant culture, so the text does not depend on the server's culture.
    /// </summary>
    private string GetIndexContent(
        Task task,
        string contactFirstName,
        string contactLastName,
        string contactCompanyName,
        string contactComment,
        string contactEMail,
        string contactPost,
        TaskExtension extension,
        IList<TaskMeta> taskMetas
    )
    {
        var o_Buffer = new StringBuilder();
        o_Buffer.AppendLine(task.Subject);
        o_Buffer.AppendLine(task.Description);
        o_Buffer.AppendLine(task.StartDate.ToString(CultureInfo.InvariantCulture));
        o_Buffer.AppendLine(task.EndDate.ToString(CultureInfo.InvariantCulture));
        o_Buffer.AppendLine(task.PercentComplete.ToString(CultureInfo.InvariantCulture));
        o_Buffer.AppendLine(task.Status.Name);
        o_Buffer.AppendLine(task.Priority.Name);
        o_Buffer.AppendLine(task.Type.Name);
        o_Buffer.AppendLine(task.CustomField1);
        o_Buffer.AppendLine(task.CustomField2);
        o_Buffer.AppendLine(task.CustomField3);

        // Each assignee's user name and each attachment name goes on its own line.
        foreach (var o_Assignee in task.Assignees)
        {
            o_Buffer.AppendLine(o_Assignee.User.Name);
        }
        foreach (var o_TaskAttachment in task.Attachments)
        {
            o_Buffer.AppendLine(o_TaskAttachment.AttachmentName);
        }

        o_Buffer.AppendLine(task.CreatedOn.ToString(CultureInfo.InvariantCulture));
        o_Buffer.AppendLine(task.ModifiedOn.ToString(CultureInfo.InvariantCulture));
        // These contact values may be empty strings, or null for a missing email, post address or
        // contact field.
        o_Buffer.AppendLine(contactFirstName);
        o_Buffer.AppendLine(contactLastName);
        o_Buffer.AppendLine(contactCompanyName);
        o_Buffer.AppendLine(contactComment);
        o_Buffer.AppendLine(contactEMail);
        o_Buffer.AppendLine(contactPost);

        if (extension != null)
        {
            foreach (var o_Meta in taskMetas)
            {
                // The meta's data type is mapped to an index field type to choose the format.
                // Date-like types are cast to DateTime, and a value of any other runtime type
                // throws, so LoadAll's catch drops the whole task.
                var o_IndexFieldType = IndexUtils.GetIndexFieldType(o_Meta.DataType);
                var o_Value = extension.Extensions[o_Meta.Name];
                if (o_Value != null)
                {
                    if (o_IndexFieldType == IndexFieldType.DateTime)
                    {
                        // DateTime values use Format.FormatISODateTime; Date and Time keep only
                        // their own parts.
                        o_Buffer.AppendLine(Format.FormatISODateTime((DateTime)o_Value));
                    }
                    else if (o_IndexFieldType == IndexFieldType.Date)
                    {
                        // Only year, month and day are written; the time of day is dropped.
                        o_Buffer.AppendLine(((DateTime)o_Value).ToString("yyyy-MM-dd"));
                    }
                    else if (o_IndexFieldType == IndexFieldType.Time)
                    {
                        // For example, a value at half past two in the afternoon is written as
                        // "14:30:00", with the date dropped.
                        o_Buffer.AppendLine(((DateTime)o_Value).ToString("HH:mm:ss"));
                    }
                    else if (o_IndexFieldType == IndexFieldType.Combo)
                    {
                        // A Combo value that is not a list is treated as empty. Blank entries are
                        // left out of the text, while LoadAll still adds every entry as a field.
                        foreach (var o_Str in o_Value as IList<string> ?? new List<string>())
                        {
                            if (!string.IsNullOrWhiteSpace(o_Str))
                            {
                                o_Buffer.AppendLine(o_Str);
                            }
                        }
                    }
                    else
                    {
                        // All other types are written with ToString, so their format depends on
                        // each type's own ToString.
                        o_Buffer.AppendLine(o_Value.ToString());
                    }
                }
            }
        }

        return o_Buffer.ToString();
    }
}
