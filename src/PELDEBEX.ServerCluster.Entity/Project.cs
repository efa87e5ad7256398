/*
 * Holds one project record: status and priority ids, progress, start and due dates, ticket id,
 * name, comment, index update mode, item panel and edit permission settings, type id, and creator,
 * modifier and owner audit values. Each private backing field sits behind a property marked with
 * Field, which maps it by name for the storage layer, and with DataMember for data contract
 * serialization, while the field itself is hidden from the debugger. Equality first defers to the
 * ObjectBase<Project> comparison and then compares all nineteen declared properties one by one.
 * GetHashCode folds the same nineteen properties into the base hash. The operator overloads route
 * through Equals after handling shared references and nulls.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// PELDEBEX Project
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("Project", true, new string[] { })]
    public class Project : ObjectBase<Project>, IIndexItem, IOwnerEntity, IEquatable<Project>
    {
        /// <summary>
        /// Init
        /// </summary>
        public Project()
        {
            // Sets a defined index update mode on every new instance, so a project created in code
            // and stored without setting this property carries Default rather than whatever the
            // enum's zero value is.
            IndexUpdate = DBIndexUpdateMethod.Default;
            // SqlDateTime.MinValue is the lowest value a SQL datetime can hold, and
            // default(DateTime) lies below that range, so unset start and due dates begin here to
            // stay storable.
            StartDate = SqlDateTime.MinValue.Value;
            DueDate = SqlDateTime.MinValue.Value;
        }
        /// <summary>
        /// Status
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private Guid status;
        // Status is a Guid reference, not an enum, and reads as Guid.Empty until it is assigned.
        [Field("Status")]
        [DataMember]
        public Guid Status { get => status; set => status = value; }

        /// <summary>
        /// Priority
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private Guid priority;
        [Field("Priority")]
        [DataMember]
        public Guid Priority { get => priority; set => priority = value; }

        /// <summary>
        /// Percent Complete
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private float percentComplete;
        // The setter stores any float unchanged and does not clamp it to a range.
        [DataMember]
        [Field("PercentComplete")]
        public float PercentComplete { get => percentComplete; set => percentComplete = value; }

        /// <summary>
        /// Start Date
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private DateTime startDate;
        [DataMember]
        [Field("StartDate")]
        public DateTime StartDate { get => startDate; set => startDate = value; }

        /// <summary>
        /// Due Date
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private DateTime dueDate;
        [Field("DueDate")]
        [DataMember]
        public DateTime DueDate { get => dueDate; set => dueDate = value; }

        /// <summary>
        /// Ticket Id
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private string ticketId;
        // TicketId, Name and Comment may be null. Equals compares them with string ==, which is
        // ordinal and case-sensitive.
        [DataMember]
        [Field("TicketId")]
        public string TicketId { get => ticketId; set => ticketId = value; }

        /// <summary>
        /// Name
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private string name;
        [DataMember]
        [Field("Name")]
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Comment
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private string comment;
        [DataMember]
        [Field("Comment")]
        public string Comment { get => comment; set => comment = value; }

        /// <summary>
        /// IndexUpdate
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private DBIndexUpdateMethod indexUpdate;
        // Unlike the other mappings, this attribute names the enum type explicitly through its
        // Type argument.
        [Field("IndexUpdate", Type = typeof(DBIndexUpdateMethod))]
        [DataMember]
        public DBIndexUpdateMethod IndexUpdate { get => indexUpdate; set => indexUpdate = value; }

        /// <summary>
        /// AllowItemPanels
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private ItemPanel allowItemPanels;
        [DataMember]
        [Field("AllowItemPanels")]
        public ItemPanel AllowItemPanels { get => allowItemPanels; set => allowItemPanels = value; }

        /// <summary>
        /// AllowEditStatus
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private bool allowEditStatus;
        [DataMember]
        [Field("AllowEditStatus")]
        public bool AllowEditStatus { get => allowEditStatus; set => allowEditStatus = value; }

        /// <summary>
        /// AllowEditPercentComplete
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private bool allowEditPercentComplete;
        [DataMember]
        [Field("AllowEditPercentComplete")]
        public bool AllowEditPercentComplete { get => allowEditPercentComplete; set => allowEditPercentComplete = value; }

        /// <summary>
        /// AllowEditAll
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private bool allowEditAll;
        [Field("AllowEditAll")]
        [DataMember]
        public bool AllowEditAll { get => allowEditAll; set => allowEditAll = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private Guid typeId;
        // TypeId and the audit members below take part in Equals and GetHashCode just like the
        // descriptive fields, so two copies that differ only in ModifiedOn are not equal.
        [Field("TypeId")]
        [DataMember]
        public Guid TypeId { get => typeId; set => typeId = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private DateTime createdOn;
        [Field("CreatedOn")]
        [DataMember]
        public DateTime CreatedOn { get => createdOn; set => createdOn = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private DateTime modifiedOn;
        [Field("ModifiedOn")]
        [DataMember]
        public DateTime ModifiedOn { get => modifiedOn; set => modifiedOn = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private Guid createdBy;
        [DataMember]
        [Field("CreatedBy")]
        public Guid CreatedBy { get => createdBy; set => createdBy = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private Guid modifiedBy;
        [Field("ModifiedBy")]
        [DataMember]
        public Guid ModifiedBy { get => modifiedBy; set => modifiedBy = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private Guid ownerId;
        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId { get => ownerId; set => ownerId = value; }

        /// <summary>
        /// To String
        /// </summary>
        /// <returns></returns>
        public override string ToString() => Name;

        /// <summary>
        /// Check Equal
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(Project other)
        {
            // The base comparison runs first, and a false result returns at once. The property
            // checks below run only when the base reports a match.
            bool returnValue = base.Equals(other);
            if (!returnValue) return false;
            // DateTime == compares ticks only and ignores Kind, so a UTC and a local value with
            // the same ticks count as equal. Any property added to the class must also be added
            // here and in GetHashCode to keep the two consistent.
            return
                Status == other.Status &&
                Priority == other.Priority &&
                PercentComplete == other.PercentComplete &&
                StartDate == other.StartDate &&
                DueDate == other.DueDate &&
                TicketId == other.TicketId &&
                Name == other.Name &&
                Comment == other.Comment &&
                IndexUpdate == other.IndexUpdate &&
                AllowItemPanels == other.AllowItemPanels &&
                AllowEditStatus == other.AllowEditStatus &&
                AllowEditPercentComplete == other.AllowEditPercentComplete &&
                AllowEditAll == other.AllowEditAll &&
                TypeId == other.TypeId &&
                CreatedOn == other.CreatedOn &&
                ModifiedOn == other.ModifiedOn &&
                CreatedBy == other.CreatedBy &&
                ModifiedBy == other.ModifiedBy &&
                OwnerId == other.OwnerId;
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The same instance is equal without any field comparison. A null argument is never
            // equal to an existing instance.
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Requires the exact runtime type, so an instance of a subclass never equals a plain
            // Project. This keeps a.Equals(b) and b.Equals(a) in agreement.
            if (obj.GetType() != GetType()) return false;
            Project t = (Project)obj;
            // After the type check the cast cannot fail, and the call resolves to the typed
            // Equals(Project) overload.
            return Equals(t);
        }

        /// <summary>
        /// Check Equal Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(Project obj1, Project obj2)
        {
            // Two null operands are the same reference, so project1 == project2 is true when both
            // are null.
            if (ReferenceEquals(obj1, obj2)) return true;
            // Exactly one null operand gives false and keeps Equals from running on a null
            // receiver.
            if (obj1 is null || obj2 is null) return false;
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Check Not Equal Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(Project obj1, Project obj2)
        {
            // Defined as the negation of == so that the two operators cannot disagree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Check Equal Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(Project obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;
            // obj2 is typed object, so this calls Equals(object). Its exact type check makes a
            // comparison with, for example, a string return false.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Check Not Equal Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(Project obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Check Equal Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator ==(object obj1, Project obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;
            // The operands are swapped so that the Project instance's own Equals(object) performs
            // the type check, which gives the same result as the Project-first overload.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Check Not Equal Operator
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool operator !=(object obj1, Project obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Inherited method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Starts from the base hash so that members covered by the base equality also affect
            // the result.
            int hashCode = base.GetHashCode();
            // unchecked lets the repeated multiplications wrap on overflow instead of throwing in
            // a checked build.
            unchecked
            {
                // Multiplication binds tighter than ^, so each step is (hashCode * 397) ^ member.
                // For example, a running hash of 1 and a member hash of 5 give 397 ^ 5 = 392, and
                // the next member is mixed into 392 the same way.
                hashCode = hashCode * 397 ^ Status.GetHashCode();
                hashCode = hashCode * 397 ^ Priority.GetHashCode();
                hashCode = hashCode * 397 ^ PercentComplete.GetHashCode();
                hashCode = hashCode * 397 ^ StartDate.GetHashCode();
                hashCode = hashCode * 397 ^ DueDate.GetHashCode();
                // The string members go through EquatableUtils.GetObjectHashCode, while the
                // value-type members call GetHashCode directly.
                hashCode = hashCode * 397 ^ EquatableUtils.GetObjectHashCode(TicketId);
                hashCode = hashCode * 397 ^ EquatableUtils.GetObjectHashCode(Name);
                hashCode = hashCode * 397 ^ EquatableUtils.GetObjectHashCode(Comment);
                hashCode = hashCode * 397 ^ IndexUpdate.GetHashCode();
                hashCode = hashCode * 397 ^ AllowItemPanels.GetHashCode();
                hashCode = hashCode * 397 ^ AllowEditStatus.GetHashCode();
                hashCode = hashCode * 397 ^ AllowEditPercentComplete.GetHashCode();
                hashCode = hashCode * 397 ^ AllowEditAll.GetHashCode();
                hashCode = hashCode * 397 ^ TypeId.GetHashCode();
                hashCode = hashCode * 397 ^ CreatedOn.GetHashCode();
                hashCode = hashCode * 397 ^ ModifiedOn.GetHashCode();
                hashCode = hashCode * 397 ^ CreatedBy.GetHashCode();
                hashCode = hashCode * 397 ^ ModifiedBy.GetHashCode();
                hashCode = hashCode * 397 ^ OwnerId.GetHashCode();
            }

            // Every property that Equals compares is mixed in, so instances that Equals reports as
            // equal hash alike when the base parts agree. Because all of these properties are
            // settable, changing one changes the hash. An instance must not be changed while it is
            // a key in a dictionary or a member of a hash set.
            return hashCode;
        }
    }
}
