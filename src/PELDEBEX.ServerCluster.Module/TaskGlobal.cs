/*
 * Holds process-wide task lookup lists (statuses, priorities, types, trackings, assignees,
 * attachments, reminders and metadata) plus a custom-fields tab name, all in static properties.
 * Every value starts as null and stays null until some caller assigns it. Getters return the
 * stored reference itself, so any caller that changes a list changes it for every reader.
 */
using FileTypeCategory = System.Int32;
using System;
using System.Collections;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Module {
    public class TaskGlobal {
        private static String _customFieldsTabName = null;
        public static String CustomFieldsTabName {
            get {
                return _customFieldsTabName;
            }
            set {
                _customFieldsTabName = value;
            }
        }


        /// <summary>
        /// Access is unsynchronized. A setter swaps the whole reference, and readers that already
        /// fetched the old list keep using it.
        /// </summary>
        private static IList<TaskStatus> _taskStatuses = null;
        public static IList<TaskStatus> TaskStatuses {
            get {
                return _taskStatuses;
            }
            set {
                _taskStatuses = value;
            }
        }


        private static IList<TaskPriority> _taskPriorities = null;
        public static IList<TaskPriority> TaskPriorities {
            get {
                return _taskPriorities;
            }
            set {
                _taskPriorities = value;
            }
        }


        private static IList<TaskType> _taskTypes = null;
        public static IList<TaskType> TaskTypes {
            get {
                return _taskTypes;
            }
            set {
                _taskTypes = value;
            }
        }


        private static IList<TaskTracking> _taskTrackings = null;
        public static IList<TaskTracking> TaskTrackings {
            get {
                return _taskTrackings;
            }
            set {
                _taskTrackings = value;
            }
        }


        private static IList<TaskAssignee> _taskAssignees = null;
        public static IList<TaskAssignee> TaskAssignees {
            get {
                return _taskAssignees;
            }
            set {
                _taskAssignees = value;
            }
        }


        private static IList<TaskAttachment> _taskAttachments = null;
        public static IList<TaskAttachment> TaskAttachments {
            get {
                return _taskAttachments;
            }
            set {
                _taskAttachments = value;
            }
        }


        private static IList<TaskReminder> _taskReminders = null;
        public static IList<TaskReminder> TaskReminders {
            get {
                return _taskReminders;
            }
            set {
                _taskReminders = value;
            }
        }


        /// <summary>
        /// Typed as List&lt;TaskMeta&gt; rather than IList like the others, so callers get List
        /// members such as Sort and AddRange directly.
        /// </summary>
        private static List<TaskMeta> _taskMetas = null;
        public static List<TaskMeta> TaskMetas {
            get {
                return TaskGlobal._taskMetas;
            }
            set {
                TaskGlobal._taskMetas = value;
            }
        }
    }
}
