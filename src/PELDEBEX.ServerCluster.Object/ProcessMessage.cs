using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;

namespace PELDEBEX.ServerCluster.Message.Delegate
{
    /// <summary>
    /// A message for the message server: its type, its content and the users it goes to.
    /// </summary>
    [Serializable]
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(MessageType messageType, object message)
        {
            MessageType = messageType;
            Message = message;
        }

        public MessageType MessageType { get; }

        public object Message { get; }

        public IList<Guid> ToUserIds { get; set; }
    }

    /// <summary>
    /// Sends messages to the message server through its MSMQ queue. With no queue named in the
    /// settings there is no message server to reach, and nothing is sent.
    /// </summary>
    public static class ProcessMessage
    {
        public static void SendMessage(string queueName, string label, MessageEventArgs messageEventArgs)
        {
            if (string.IsNullOrEmpty(queueName))
            {
                return;
            }
            using (var queue = new System.Messaging.MessageQueue(queueName) { Formatter = new System.Messaging.BinaryMessageFormatter() })
            {
                queue.Send(messageEventArgs, label);
            }
        }
    }
}
