/*
 * Holds a reduced copy of a project's fields and serializes them three ways: as DataContract
 * members, as Field-attributed values, and in a hand-written binary format. An instance starts
 * empty or is filled from a Project by the copying constructor. The binary path writes it with
 * WriteDataTo and restores it with SetDataFrom, which must read the same fields in the same order.
 * AuthorUser and the read-only OwnerId both expose the single m_ownerId field, so setting
 * AuthorUser changes what OwnerId returns. Guid fields start as Guid.Empty and the rest at their
 * type defaults until set.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [DataContract]
    [Item]
    [BinaryClass]
    public class ProjectShort : CloneableObject<ProjectShort>, ICustomBinarySerializable, IOwnerEntity, IOwnerBase
    {
        /// <summary>
        /// Field names sit on these backing fields, while the four Allow fields below carry theirs
        /// on the properties instead.
        /// </summary>
        [Field("Id")] private Guid m_id = Guid.Empty;
        [Field("Status")] private Guid m_status = Guid.Empty;
        [Field("Priority")] private Guid m_priority = Guid.Empty;
        [Field("TypeId")] private Guid m_typeId = Guid.Empty;
        [Field("PercentComplete")] private float m_percentComplete;
        [Field("StartDate")] private DateTime m_startDate;
        [Field("DueDate")] private DateTime m_dueDate;
        [Field("Name")] private string m_name;
        [Field("OwnerId")] private Guid m_ownerId = Guid.Empty;
        /// <summary>
        /// DebuggerBrowsable Never hides these backing fields from debugger windows; the matching
        /// properties still show their values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemPanel m_allowItemPanels;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean m_allowEditStatus;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean m_allowEditPercentComplete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean m_allowEditAll;

        [Field("IconIndex")] private Int32 m_iconIndex;
        [Field("TypeName")] private String m_typeName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectShort()
        {
        }

        /// <summary>
        /// Copies the shared fields from a Project. IconIndex and TypeName are not taken from it,
        /// so they stay 0 and null until assigned. A null project throws NullReferenceException at
        /// the first read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectShort(Project project)
        {
            Id = project.Id;
            Name = project.Name;
            // The project's OwnerId lands in m_ownerId through AuthorUser, which is also the field
            // OwnerId returns.
            AuthorUser = project.OwnerId;
            AllowItemPanels = project.AllowItemPanels;
            AllowEditStatus = project.AllowEditStatus;
            AllowEditPercentComplete = project.AllowEditPercentComplete;
            AllowEditAll = project.AllowEditAll;
            Status = project.Status;
            Priority = project.Priority;
            PercentComplete = project.PercentComplete;
            StartDate = project.StartDate;
            DueDate = project.DueDate;
            TypeId = project.TypeId;
        }

        [DataMember]
        public Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_id; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_id = value; }
        }

        [DataMember]
        public Guid Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_status; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_status = value; }
        }

        [DataMember]
        public Guid Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_priority; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_priority = value; }
        }

        [DataMember]
        public Guid TypeId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_typeId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_typeId = value; }
        }

        [DataMember]
        public float PercentComplete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_percentComplete; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_percentComplete = value; }
        }

        [DataMember]
        public DateTime StartDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_startDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_startDate = value; }
        }

        [DataMember]
        public DateTime DueDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_dueDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_dueDate = value; }
        }

        [DataMember]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_name = value; }
        }

        /// <summary>
        /// Reads and writes m_ownerId, the same field the read-only OwnerId at the end of the class
        /// returns.
        /// </summary>
        [DataMember]
        public Guid AuthorUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ownerId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ownerId = value; }
        }

        [DataMember]
        [Field("AllowItemPanels")]
        public ItemPanel AllowItemPanels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_allowItemPanels; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_allowItemPanels = value; }
        }

        [DataMember]
        [Field("AllowEditStatus")]
        public Boolean AllowEditStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_allowEditStatus; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_allowEditStatus = value; }
        }

        [DataMember]
        [Field("AllowEditPercentComplete")]
        public Boolean AllowEditPercentComplete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_allowEditPercentComplete; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_allowEditPercentComplete = value; }
        }

        [DataMember]
        [Field("AllowEditAll")]
        public Boolean AllowEditAll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_allowEditAll; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_allowEditAll = value; }
        }

        [DataMember]
        public Int32 IconIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_iconIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_iconIndex = value; }
        }

        [DataMember]
        public String TypeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_typeName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_typeName = value; }
        }

        /// <summary>
        /// Returns the name as is, so it gives null when Name was never set or the source project
        /// had no name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return m_name;
        }

        /// <summary>
        /// Writes fifteen values in a fixed order that SetDataFrom reads back one for one. Adding,
        /// removing or reordering a write without the same change there shifts every later read.
        /// TypeId goes last although it is declared earlier, so the wire order comes from this
        /// method, not from the field list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(Id);
            // The enum is written as its int value and cast back on read, so any int, named in the
            // enum or not, comes back unchanged.
            writer.Write((int)AllowItemPanels);
            writer.Write(AllowEditStatus);
            writer.Write(AllowEditPercentComplete);
            writer.Write(AllowEditAll);
            writer.Write(m_status);
            writer.Write(m_priority);
            writer.Write(m_percentComplete);
            writer.Write(m_startDate);
            writer.Write(m_dueDate);
            writer.Write(m_name);
            writer.Write(m_ownerId);
            writer.Write(m_iconIndex);
            writer.Write(m_typeName);
            writer.Write(m_typeId);
        }

        /// <summary>
        /// Overwrites every field in the order WriteDataTo used. Unlike the copying constructor,
        /// this also restores IconIndex and TypeName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDataFrom(CustomBinaryReader reader)
        {
            Id = reader.ReadGuid();
            AllowItemPanels = (ItemPanel) reader.ReadInt32();
            AllowEditStatus = reader.ReadBoolean();
            AllowEditPercentComplete = reader.ReadBoolean();
            AllowEditAll = reader.ReadBoolean();
            m_status = reader.ReadGuid();
            m_priority = reader.ReadGuid();
            m_percentComplete = reader.ReadSingle();
            m_startDate = reader.ReadDateTime();
            m_dueDate = reader.ReadDateTime();
            m_name = reader.ReadString();
            m_ownerId = reader.ReadGuid();
            m_iconIndex = reader.ReadInt32();
            m_typeName = reader.ReadString();
            m_typeId = reader.ReadGuid();
        }

        /// <summary>
        /// Gives m_ownerId without a setter; to change the owner, assign AuthorUser.
        /// </summary>
        public Guid OwnerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ownerId; }
        }
    }
}
