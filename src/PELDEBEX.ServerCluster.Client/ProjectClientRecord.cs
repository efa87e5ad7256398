/*
 * Carries a project between client and server together with its message type, participant lists,
 * related entities and an optional error text, and gives the record value equality. The three
 * constructors differ only in whether they fill ChangedProjectParticipants or BusinessEntities;
 * ExceptionMessage is set only through its property. Equals compares every member, the equality
 * operators route to it after handling reference and null cases, and GetHashCode folds the same
 * six members so that equal records hash alike.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Client
{
    [Serializable]
    [DataContract]
    public class ProjectClientRecord : IEquatable<ProjectClientRecord>
    {
        public ProjectClientRecord() { }

        public ProjectClientRecord(Project project, ProjectMessageType projectMessageType, IList<ProjectParticipant> projectParticipants)
        {
            Project = project;
            ProjectMessageType = projectMessageType;
            ProjectParticipants = projectParticipants;
        }

        public ProjectClientRecord(Project project, ProjectMessageType projectMessageType, IList<ProjectParticipant> projectParticipants, IList<Object.Entity> businessEntities)
        {
            Project = project;
            ProjectMessageType = projectMessageType;
            ProjectParticipants = projectParticipants;
            BusinessEntities = businessEntities;
        }

        public ProjectClientRecord(Project project, ProjectMessageType projectMessageType, IList<ProjectParticipant> projectParticipants, IList<ProjectParticipant> changedProjectParticipants)
        {
            Project = project;
            ProjectMessageType = projectMessageType;
            ProjectParticipants = projectParticipants;
            ChangedProjectParticipants = changedProjectParticipants;
        } 

        [DataMember]
        public Project Project { get; set; }
        [DataMember]
        public IList<ProjectParticipant> ProjectParticipants { get; set; }
        [DataMember]
        public IList<ProjectParticipant> ChangedProjectParticipants { get; set; }
        [DataMember]
        public IList<Object.Entity> BusinessEntities { get; set; }
        [DataMember]
        public ProjectMessageType ProjectMessageType { get; set; }
        /// <summary>
        /// No constructor sets this, so it stays null unless assigned; it still takes part in
        /// equality and hashing like the other members.
        /// </summary>
        [DataMember]
        public string ExceptionMessage { get; set; }

        #region Equatable
        public bool Equals(ProjectClientRecord other)
        {
            if (ReferenceEquals(other, this)) return true;
            // This comparison goes through the overloaded operator ==, which returns for null
            // before it calls Equals, so the check does not recurse.
            if (other == null) return false;
            // Lists are compared through the shared helper rather than by reference, and the
            // message strings by ordinal value, so two separately built records with matching
            // contents count as equal.
            return Project == other.Project &&
                PELDEBEX.Utils.Common.EquatableUtils.IsListEqual(ProjectParticipants, other.ProjectParticipants) &&
                PELDEBEX.Utils.Common.EquatableUtils.IsListEqual(ChangedProjectParticipants, other.ChangedProjectParticipants) &&
                PELDEBEX.Utils.Common.EquatableUtils.IsListEqual(BusinessEntities, other.BusinessEntities) &&
                (ProjectMessageType == other.ProjectMessageType &&
                (ExceptionMessage == other.ExceptionMessage));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;
            // Requires the exact runtime type, so an instance of a derived class never equals a
            // base instance here, even when all members match.
            if (obj.GetType() != GetType()) return false;
            return Equals((ProjectClientRecord)obj);
        }
        public static bool operator ==(ProjectClientRecord obj1, ProjectClientRecord obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(ProjectClientRecord obj1, ProjectClientRecord obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// The mixed overloads let a record be compared with an object-typed value; they end in
        /// Equals(object), so an operand that is not a record yields false.
        /// </summary>
        public static bool operator ==(ProjectClientRecord obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(ProjectClientRecord obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, ProjectClientRecord obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 is null || obj2 is null) return false;
            return obj2.Equals(obj1);
        }
        public static bool operator !=(object obj1, ProjectClientRecord obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Combines the same members that Equals uses, each step multiplying by 397 and XOR-ing in
        /// the next hash; unchecked lets the multiplication wrap on overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = PELDEBEX.Utils.Common.EquatableUtils.GetObjectHashCode(Project);
                hashCode = (hashCode * 397) ^ PELDEBEX.Utils.Common.EquatableUtils.GetListHashCode(ProjectParticipants);
                hashCode = (hashCode * 397) ^ PELDEBEX.Utils.Common.EquatableUtils.GetListHashCode(ChangedProjectParticipants);
                hashCode = (hashCode * 397) ^ PELDEBEX.Utils.Common.EquatableUtils.GetListHashCode(BusinessEntities);
                hashCode = (hashCode * 397) ^ (ProjectMessageType.GetHashCode());
                hashCode = (hashCode * 397) ^ PELDEBEX.Utils.Common.EquatableUtils.GetObjectHashCode(ExceptionMessage);
                return hashCode;
            }
        }
        #endregion
    }
}
