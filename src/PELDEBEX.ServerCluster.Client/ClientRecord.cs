/*
 * Generic envelope that pairs an item with a command, both of any type, and the Guid of the user
 * they concern. It does no validation and carries only the [Serializable] marker, with no data
 * contract.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace PELDEBEX.ServerCluster.Client
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [Serializable]
    public class ClientRecord<TItem, TCommand>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private TItem m_item;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private TCommand m_command;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid m_userID;

        public TItem Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public TCommand Command
        {
            get { return m_command; }
            set { m_command = value; }
        }

        public Guid UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        /// <summary>
        /// With no arguments, Item and Command take default(TItem) and default(TCommand), and
        /// UserID is Guid.Empty.
        /// </summary>
        public ClientRecord() { }

        public ClientRecord(TItem item, TCommand command, Guid userID)
        {
            Item = item;
            Command = command;
            UserID = userID;
        }
    }
}
