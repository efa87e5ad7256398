/*
 * Wraps a TaskListView and an EntityMessageType in the BaseMessage envelope; both constructors
 * only defer to BaseMessage.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module {
    [Serializable]
    [DataContract]
    public class TaskMessage : BaseMessage<TaskListView> {
        public TaskMessage() {
        }

        public TaskMessage(TaskListView taskListView, EntityMessageType messageType)
            : base(taskListView, messageType) {
        }
    }
}
