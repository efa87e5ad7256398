/*
 * Converts tasks in both directions between the internal Task entity and WordPressTask records for
 * the WordPress sync. Initialize loads custom-field definitions, task metadata and the stored
 * header-id pairs for type, status and priority into dictionaries. Both conversion methods read
 * those dictionaries, so Initialize must run before any conversion. Outbound, users become
 * WordPress user names, priority/status/type Guids become numeric header ids, and extensions are
 * keyed by WordPress field id. Inbound reverses each step, and any unmatched user, priority,
 * status or type is logged and thrown as ApplicationException.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The base-class overrides at the end forward to the two Convert methods, which carry all
    /// mapping logic; the instance keeps per-sync lookup state filled by Initialize.
    /// </summary>
    public class WordPressTaskConvertService : SyncEntityConvertService<long, Task, WordPressTask>, IWordPressSyncTaskConvertService
    {
        /// <summary>
        /// Shared by all instances and assigned once in the static constructor.
        /// </summary>
        private static readonly ILogger logger;
        private readonly IWordPressUserPairService wordPressUserPairService;
        private readonly ITaskMetaService taskMetaService;
        private readonly IWordPressTaskCustomFieldService wordPressTaskCustomFieldService;
        private readonly IWordPressTaskPriorityHeaderPairRepositoryService wordPressTaskPriorityHeaderPairRepositoryService;
        private readonly IWordPressTaskStatusHeaderPairRepositoryService wordPressTaskStatusHeaderPairRepositoryService;
        private readonly IWordPressTaskTypeHeaderPairRepositoryService wordPressTaskTypeHeaderPairRepositoryService;
        private readonly IDateTime datetime;


        /// <summary>
        /// Both dictionaries hold the same task metadata: miniEmToJalneLix is keyed by each meta's
        /// Description, and jalneLixToMiniEm is keyed by its Name, both case-insensitive.
        /// Description is what links a meta to a WordPress custom field's FieldName.
        /// </summary>
        private IDictionary<string, IEntityMeta> miniEmToJalneLix;
        private IDictionary<string, IEntityMeta> jalneLixToMiniEm;
        /// <summary>
        /// Both dictionaries index the same custom-field list: one by FieldName, one by FieldId,
        /// case-insensitive. They are only built when no field lacks an id.
        /// </summary>
        private IDictionary<string, WordPressCustomField> displayNameToWordPressCf;
        private IDictionary<string, WordPressCustomField> iDToWordPressCf;
        /// <summary>
        /// True when any loaded custom field has a blank FieldId; then both conversions refuse
        /// tasks that carry extension values.
        /// </summary>
        private bool defaultCustomField;
        private readonly ITaskPriorityService taskPriorityService;
        private readonly ITaskStatusService taskStatusService;
        private readonly ITaskTypeService taskTypeService;
        /// <summary>
        /// Each pair of maps goes opposite ways: Guid to header id for outbound conversion, and
        /// header id to the loaded entity for inbound conversion.
        /// </summary>
        private IDictionary<Guid, long> taskTypeIdToHeaderId;
        private IDictionary<long, TaskType> headerIdToTaskType;
        private IDictionary<Guid, long> taskStatusIdToHeaderId;
        private IDictionary<long, TaskStatus> headerIdToTaskStatus;
        private IDictionary<Guid, long> taskPriorityIdToHeaderId;
        private IDictionary<long, TaskPriority> headerIdToTaskPriority;

        /// <summary>
        /// Only stores the services; no data is loaded until Initialize is called.
        /// </summary>
        public WordPressTaskConvertService(IWordPressUserPairService wordPressUserPairService, ITaskMetaService taskMetaService, IWordPressTaskCustomFieldService wordPressTaskCustomFieldService, ITaskPriorityService taskPriorityService, ITaskStatusService taskStatusService, ITaskTypeService taskTypeService, IWordPressTaskPriorityHeaderPairRepositoryService wordPressTaskPriorityHeaderPairRepositoryService, IWordPressTaskStatusHeaderPairRepositoryService wordPressTaskStatusHeaderPairRepositoryService, IWordPressTaskTypeHeaderPairRepositoryService wordPressTaskTypeHeaderPairRepositoryService, IDateTime datetime)
        {
            this.wordPressUserPairService = wordPressUserPairService;
            this.taskMetaService = taskMetaService;
            this.wordPressTaskCustomFieldService = wordPressTaskCustomFieldService;
            this.taskPriorityService = taskPriorityService;
            this.taskStatusService = taskStatusService;
            this.taskTypeService = taskTypeService;
            this.wordPressTaskPriorityHeaderPairRepositoryService = wordPressTaskPriorityHeaderPairRepositoryService;
            this.wordPressTaskStatusHeaderPairRepositoryService = wordPressTaskStatusHeaderPairRepositoryService;
            this.wordPressTaskTypeHeaderPairRepositoryService = wordPressTaskTypeHeaderPairRepositoryService;
            this.datetime = datetime;
        }

        /// <summary>
        /// Builds a log prefix from the runtime type name, the display name and "()", e.g.
        /// "WordPressTaskConvertService" + "Call back" + "()"; with no entity it is just the type
        /// name.
        /// </summary>
        private string GetInfo(Task entity)
        {
            if (entity == null)
            {
                return base.GetType().Name;
            }
            return base.GetType().Name + entity.DisplayName + "()";
        }

        /// <summary>
        /// Same log prefix as the Task overload, but uses the WordPress subject.
        /// </summary>
        private string GetInfo(WordPressTask entity)
        {
            if (entity == null)
            {
                return base.GetType().Name;
            }
            return base.GetType().Name + entity.Subject + "()";
        }

        /// <summary>
        /// Fills the passed WordPressTask in place, or a new one when none is given, and returns
        /// it. Creation fields are set only on a new object, so an existing record keeps its
        /// original creator and time.
        /// </summary>
        internal WordPressTask ConvertJalneLixToWordPress(Task task, WordPressTask wordPressTask = null)
        {
            if (task == null)
            {
                throw new ApplicationException("task can not be null");
            }

            // Both users must resolve to a non-blank WordPress user name before anything is
            // written; otherwise the target object is left untouched.
            var createdBy=wordPressUserPairService.GetWordPressUserName(task.CreatedBy);
            var modifiedBy = wordPressUserPairService.GetWordPressUserName(task.ModifiedBy);
            if (string.IsNullOrWhiteSpace(createdBy) || string.IsNullOrWhiteSpace(modifiedBy))
            {
                var error = "user is not match, taskId:";
                logger.LogError(GetInfo(task) + " " + error);
                throw new ApplicationException(error);
            }

            if (wordPressTask == null)
            {
                wordPressTask = new WordPressTask
                {
                    CreatedBy = createdBy,
                    CreatedOn = task.CreatedOn
                };
            }

            // Every converted task is sent as Active, whatever state the WordPress record had
            // before.
            wordPressTask.Status = WordPressStatus.Active;
            wordPressTask.Subject = task.Subject;
            wordPressTask.Comments = task.Description;
            wordPressTask.StartDateTime = task.StartDate;
            wordPressTask.EndDateTime = task.EndDate;
            wordPressTask.PercentComplete = task.PercentComplete;
            //Reminders
            wordPressTask.PopupReminderType = null;
            // Both reminder types are cleared first, so a reminder removed from the task is also
            // removed outbound. The reminder time fields are only written when a matching reminder
            // exists.
            wordPressTask.EmailReminderType = null;
            if (task.Reminders.Count > 0)
            {
                // If several reminders share a type, the last one in the list wins.
                foreach (var reminder in task.Reminders)
                {
                   if(reminder.Type== ReminderType.Popup)
                    {
                        wordPressTask.PopupReminderTime = reminder.TimeBeforeStart;
                        wordPressTask.PopupReminderType = ReminderType.Popup.ToString(); 
                    }
                   else if(reminder.Type==ReminderType.Email)
                    {
                        wordPressTask.EmailReminderTime = reminder.TimeBeforeStart;
                        wordPressTask.EmailReminderType = ReminderType.Email.ToString();
                    }
                }
            }

            // Header id 0 is the "not found" marker. A task whose priority Guid has no stored pair
            // gets 0 and fails the check below. For example, if pair (G, 5) was loaded, a task
            // with priority G is sent as PriorityId 5.
            if (task.Priority != null && task.Priority.Id != Guid.Empty&& taskPriorityIdToHeaderId.TryGetValue(task.Priority.Id,out var priorityId))
            {
                wordPressTask.PriorityId = priorityId;
            }
            else
            {
                wordPressTask.PriorityId = 0;
            }
            // Status and type below follow the same rule. Note the object may already be partly
            // overwritten when this throws.
            if (wordPressTask.PriorityId == 0)
            {
                var error = "task priority is not found";
                logger.LogError(GetInfo(wordPressTask) + " " + error);
                throw new ApplicationException(error);
            }

            if (task.Status != null && task.Status.Id != Guid.Empty && taskStatusIdToHeaderId.TryGetValue(task.Status.Id, out var statusId))
            {
                wordPressTask.StatusId = statusId;
            }
            else
            {
                wordPressTask.StatusId = 0;
            }
            if (wordPressTask.StatusId == 0)
            {
                var error = "task status is not found";
                logger.LogError(GetInfo(wordPressTask) + " " + error);
                throw new ApplicationException(error);
            }

            if (task.Type != null && task.Type.Id != Guid.Empty && taskTypeIdToHeaderId.TryGetValue(task.Type.Id, out var typeId))
            {
                wordPressTask.TypeId = typeId;
            }
            else
            {
                wordPressTask.TypeId = 0;
            }
            if (wordPressTask.TypeId == 0)
            {
                var error = "task type is not found";
                logger.LogError(GetInfo(wordPressTask) + " " + error);
                throw new ApplicationException(error);
            }

            // The default-field check only runs when the task has an extension object.
            if (task.Extension != null)
            {
                if (defaultCustomField)
                {
                    throw new ApplicationException("Default custom field is not allowed for wordpress task sync");
                }
                //extension
                foreach (var kv in task.Extension.Extensions)
                {
                    // Extension keys are looked up by meta Name. Keys without metadata are skipped
                    // silently.
                    jalneLixToMiniEm.TryGetValue(kv.Key, out var metaData);
                    if(metaData==null)
                    {
                        continue;
                    }
                    // The meta's Description is matched case-insensitively against the WordPress
                    // field name, and the value is stored under that field's FieldId.
                    displayNameToWordPressCf.TryGetValue(metaData.Description, out var wordPressCf);
                    if (wordPressCf != null)
                    {
                        // Multi-select fields receive the whole value serialized as JSON.
                        // Single-select fields receive only the first list entry, e.g.
                        // ["High","Low"] becomes "High". An empty list or a non-string-list value
                        // becomes null.
                        if(wordPressCf.DataType== WordPressCustomFieldType.Select)
                        {
                            if (wordPressCf.AllowMultipleSelect)
                            {
                                wordPressTask.Extensions[wordPressCf.FieldId] = kv.Value.ToJson();
                            }
                            else
                            {
                                if(kv.Value is IList<string> value&&value.Count>0)
                                {
                                    wordPressTask.Extensions[wordPressCf.FieldId] = value[0];
                                }
                                else
                                {
                                    wordPressTask.Extensions[wordPressCf.FieldId] =null;
                                }
                            }
                        }
                        else
                        {
                            // Non-select values are passed through unchanged.
                            wordPressTask.Extensions[wordPressCf.FieldId] = kv.Value;
                        }
                    }

                }
            }

            // Modification data is copied from the task, while Timestamp records when this
            // conversion ran.
            wordPressTask.ModifiedBy = modifiedBy;
            wordPressTask.ModifiedOn = task.ModifiedOn;
            wordPressTask.Timestamp = datetime.UtcNow;

            return wordPressTask;
        }

        /// <summary>
        /// The inbound counterpart. It updates the given Task, or a new one owned and created by
        /// the mapped creator, and returns it.
        /// </summary>
        public Task ConvertWordPressToJalneLix(WordPressTask wordPressTask,Task task=null)
        {
            if (wordPressTask == null)
            {
                throw new ApplicationException("task can not be null");
            }

            // Guid.Empty from the user pair service means no mapping, and the conversion stops
            // before touching the task.
            var createdBy = wordPressUserPairService.GetJalneLixUserId(wordPressTask.CreatedBy);
            var modifiedBy = wordPressUserPairService.GetJalneLixUserId(wordPressTask.ModifiedBy);
            if (createdBy == Guid.Empty || modifiedBy == Guid.Empty)
            {
                var error = "user is not match, taskId:";
                logger.LogError(GetInfo(wordPressTask) + " " + error);
                throw new ApplicationException(error);
            }

            // OwnerId and creation data are only set on a new Task; an existing task keeps its
            // owner.
            if (task == null)
            {
                task = new Task
                {
                    OwnerId = createdBy,
                    CreatedOn=wordPressTask.CreatedOn,
                    CreatedBy = createdBy
                };
            }

            task.Subject = wordPressTask.Subject;
            task.Description = wordPressTask.Comments;
            task.StartDate = wordPressTask.StartDateTime;
            task.EndDate = wordPressTask.EndDateTime;
            task.PercentComplete = wordPressTask.PercentComplete;
            // A reminder is created for each type whose type string is non-blank, using the
            // matching time field.
            var reminders = new List<TaskReminder>();
            if (!string.IsNullOrWhiteSpace(wordPressTask.PopupReminderType))
            {
                reminders.Add(new TaskReminder()
                {
                    TimeBeforeStart = wordPressTask.PopupReminderTime,
                    Type = ReminderType.Popup
                 });
            }
            if (!string.IsNullOrWhiteSpace(wordPressTask.EmailReminderType))
            {
                reminders.Add(new TaskReminder()
                {
                    TimeBeforeStart = wordPressTask.EmailReminderTime,
                    Type = ReminderType.Email
                });
            }
            // The task's reminder list is only replaced when at least one reminder was found. With
            // none, existing reminders on the task stay as they were.
            if (reminders.Count>0)
            {
                task.Reminders = reminders;
            }

            TaskPriority taskPriority = null;
            // PriorityId 0 is treated as unset and never looked up. An id whose pair pointed at a
            // priority missing at Initialize also fails, because only found entities were added to
            // the map.
            if (wordPressTask.PriorityId!=0)
            {
                headerIdToTaskPriority.TryGetValue(wordPressTask.PriorityId, out taskPriority);
            }
            // Status and type below use the same two-step lookup and throw with the offending id
            // in the message.
            if (taskPriority == null)
            {
                var error = string.Format("task priority is not found [PriorityId:{0}]", wordPressTask.PriorityId);
                logger.LogError(GetInfo(wordPressTask) + " " + error);
                throw new ApplicationException(error);
            }
            task.Priority = taskPriority;

            TaskStatus taskStatus = null;
            if (wordPressTask.StatusId != 0)
            {
                headerIdToTaskStatus.TryGetValue(wordPressTask.StatusId, out taskStatus);
            }
            if (taskStatus == null)
            {
                var error = string.Format("task status is not found [StatusId:{0}]", wordPressTask.StatusId);
                logger.LogError(GetInfo(wordPressTask) + " " + error);
                throw new ApplicationException(error);
            }
            task.Status = taskStatus;

            TaskType taskType = null;
            if (wordPressTask.TypeId != 0)
            {
                headerIdToTaskType.TryGetValue(wordPressTask.TypeId, out taskType);
            }
            if (taskType == null)
            {
                var error = string.Format("task type is not found [TypeId:{0}]", wordPressTask.TypeId);
                logger.LogError(GetInfo(wordPressTask) + " " + error);
                throw new ApplicationException(error);
            }
            task.Type = taskType;

            // Unlike the outbound path, this one skips an empty dictionary, so the default-field
            // check only fires when values are present.
            if (wordPressTask.Extensions != null && wordPressTask.Extensions.Count > 0)
            {
                if (defaultCustomField)
                {
                    throw new ApplicationException("Default custom field is not allowed for wordpress task sync");
                }
                //extension
                foreach (var kv in wordPressTask.Extensions)
                {
                    // Values are matched by WordPress field id. Unknown ids, and fields whose
                    // FieldName matches no meta Description, are dropped.
                    iDToWordPressCf.TryGetValue(kv.Key, out var wordPressCf);
                    if (wordPressCf != null)
                    {
                        miniEmToJalneLix.TryGetValue(wordPressCf.FieldName, out var metaData);
                        if (metaData != null)
                        {
                            // Lookup_Multiple metas that allow multiple selection expect the value
                            // to be a JSON string and parse it back to a string list; a non-string
                            // value would fail the cast.
                            if(metaData.DataType== PELDEBEX.ServerCluster.MetaData.DataType.Lookup_Multiple)
                            {
                                if (metaData.AllowMultipleSelect)
                                {
                                    task.Extension.Extensions[metaData.Name] = ((string)kv.Value).FromJson<IList<string>>();
                                }
                                else
                                {
                                    // Single-select values are trimmed and wrapped in a
                                    // one-element list, e.g. " High " becomes ["High"]. Blank or
                                    // null values become an empty list.
                                    var displayName=kv.Value?.ToString().Trim();
                                    List <string> value;
                                    if (!string.IsNullOrWhiteSpace(displayName))
                                    {
                                        value = new List<string>() { displayName };
                                    }
                                    else
                                    {
                                        value = new List<string>();
                                    }
                                    task.Extension.Extensions[metaData.Name] =value;
                                }
                            }
                            else
                            {
                                // Other data types are stored as received, keyed by the meta Name.
                                task.Extension.Extensions[metaData.Name] = kv.Value;
                            }
                        }
                    }
                }
            }

            // Only a Trash website status marks the task removed. Any other status clears the flag
            // on an existing task.
            task.IsRemoved = wordPressTask.Status == WordPressStatus.Trash;
            // ModifiedOn is the conversion time, not the WordPress record's modification time.
            task.ModifiedBy = modifiedBy;
            task.ModifiedOn = datetime.UtcNow;

            return task;
        }

        /// <summary>
        /// Must run before either conversion, since every lookup dictionary is created here. The
        /// base initialization runs first.
        /// </summary>
        public override void Initialize(SyncConfig syncConfig)
        {
            base.Initialize(syncConfig);

            // A single custom field with a blank FieldId switches the whole sync into default
            // mode.
            var lstCustomField = wordPressTaskCustomFieldService.LoadAllFromDB();
            //is default custom field?
            var fieldWithoutId = lstCustomField.FirstOrDefault(e => string.IsNullOrWhiteSpace(e.FieldId));
            defaultCustomField = fieldWithoutId != null;

            // In default mode the custom-field and meta dictionaries are not built; the
            // conversions throw on extension data before they would be read.
            if (!defaultCustomField)
            {
                displayNameToWordPressCf = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);
                iDToWordPressCf = new Dictionary<string, WordPressCustomField>(StringComparer.OrdinalIgnoreCase);
                foreach (var cf in lstCustomField)
                {
                    displayNameToWordPressCf[cf.FieldName] = cf;
                    iDToWordPressCf[cf.FieldId] = cf;
                }

                miniEmToJalneLix = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);
                jalneLixToMiniEm = new Dictionary<string, IEntityMeta>(StringComparer.OrdinalIgnoreCase);
                // If two metas share a Description or a Name, the later one replaces the earlier
                // in that dictionary.
                var defaultMetas = taskMetaService.LoadAll(false);
                foreach (var meta in defaultMetas)
                {
                    miniEmToJalneLix[meta.Description] = meta;
                    jalneLixToMiniEm[meta.Name] = meta;
                }
            }
            else
            {
                logger.LogError("Default custom field " + fieldWithoutId?.FieldName + " is not allowed for wordpress task sync");
            }

            //load header id pair
            taskTypeIdToHeaderId = new Dictionary<Guid, long>();
            headerIdToTaskType = new Dictionary<long, TaskType>();
            // Types are only loaded from the service when at least one stored pair exists. Every
            // pair's Guid goes into the outbound map, but the inbound map only gets pairs whose
            // type still exists.
            var lstTypePair = wordPressTaskTypeHeaderPairRepositoryService.LoadAll();
            if (lstTypePair.Count > 0)
            {
                var lsttype = taskTypeService.LoadAll(new PageSortFilter()).Data;
                foreach (var typePair in lstTypePair)
                {
                    taskTypeIdToHeaderId[typePair.JalneLixId] = typePair.ExternalId;
                    // SingleOrDefault throws if the loaded list holds two types with the same Id.
                    var taskType = lsttype.SingleOrDefault(m => m.Id == typePair.JalneLixId);
                    if (taskType != null)
                    {
                        headerIdToTaskType[typePair.ExternalId] = taskType;
                    }
                }
            }

            //load header id pair
            taskStatusIdToHeaderId = new Dictionary<Guid, long>();
            headerIdToTaskStatus = new Dictionary<long, TaskStatus>();
            var lstStatusPair = wordPressTaskStatusHeaderPairRepositoryService.LoadAll();
            // Same pattern as types: the outbound map takes every pair, and the inbound map only
            // takes statuses found in the loaded list.
            if (lstStatusPair.Count > 0)
            {
                var lstStatus = taskStatusService.LoadAll(new PageSortFilter()).Data;
                foreach (var statusPair in lstStatusPair)
                {
                    taskStatusIdToHeaderId[statusPair.JalneLixId] = statusPair.ExternalId;
                    var taskStatus = lstStatus.SingleOrDefault(m => m.Id == statusPair.JalneLixId);
                    if (taskStatus != null)
                    {
                        headerIdToTaskStatus[statusPair.ExternalId] = taskStatus;
                    }
                }
            }

            //load header id pair
            taskPriorityIdToHeaderId = new Dictionary<Guid, long>();
            headerIdToTaskPriority = new Dictionary<long, TaskPriority>();
            // Same pattern again for priorities; a later pair with the same Guid or header id
            // overwrites an earlier one.
            var lstPriorityPair = wordPressTaskPriorityHeaderPairRepositoryService.LoadAll();
            if (lstPriorityPair.Count > 0)
            {
                var lstPriority = taskPriorityService.LoadAll(new PageSortFilter()).Data;
                foreach (var priorityPair in lstPriorityPair)
                {
                    taskPriorityIdToHeaderId[priorityPair.JalneLixId] = priorityPair.ExternalId;
                    var taskPriority = lstPriority.SingleOrDefault(m => m.Id == priorityPair.JalneLixId);
                    if (taskPriority != null)
                    {
                        headerIdToTaskPriority[priorityPair.ExternalId] = taskPriority;
                    }
                }
            }
        }

        /// <summary>
        /// Runs once before first use of the type, creating the logger for the declaring type.
        /// </summary>
        static WordPressTaskConvertService()
        {
            logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        }

        /// <summary>
        /// Base-class entry point; syncConfig is not used and the call forwards to the inbound
        /// conversion.
        /// </summary>
        public override Task ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTask externalEntity, Task jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Base-class entry point for the outbound direction; syncConfig is likewise ignored.
        /// </summary>
        public override WordPressTask ConvertJalneLixToExternal(SyncConfig syncConfig, Task jalneLixEntity, WordPressTask externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
