/*
 * Holds one participant of a project: the project id, the participant's entity type and id, an
 * owner id, an optional link entity and a notification flag. Equality and hashing cover all of
 * these plus two derived values, ParticipantEntity and ParticipantType. The custom binary form
 * carries only the project id, entity type, entity id and owner id, written by WriteDataTo and
 * read back by SetDataFrom in that order. The extra operator overloads route comparisons against
 * object-typed operands through Equals(object), which requires an exact type match.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.IO;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    [DataContract]
    [BinaryClass]
    [Item]
    public class ProjectParticipant : CloneableObject<ProjectParticipant>, ICustomBinarySerializable, IEquatable<ProjectParticipant>
    {
        private Guid m_projectId;
        private EntityType m_participantType;
        private Guid m_participantId;
        /// <summary>
        /// Backs LinkEntity; null means the participant is a plain user (see ParticipantType).
        /// </summary>
        private Object.Entity m_entity;
        private Guid m_ownerId;
        /// <summary>
        /// Backs SendNotification; both constructors set it to true, and it is not part of the
        /// binary form.
        /// </summary>
        private bool m_sendNotification;

        [FieldAttribute("ProjectId")]
        [DataMember]
        public Guid ProjectId
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.m_projectId; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.m_projectId = value; }
        }

        /// <summary>
        /// Builds a fresh Entity from the stored type and id on each read rather than keeping one.
        /// </summary>
        public Object.Entity ParticipantEntity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return new Object.Entity(this.ParticipantEntityType, this.ParticipantEntityId); }
        }

        [DataMember]
        [FieldAttribute("ParticipantType", Type = typeof(EntityType))]
        public EntityType ParticipantEntityType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.m_participantType; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.m_participantType = value; }
        }


        [FieldAttribute("ParticipantId")]
        [DataMember]
        public Guid ParticipantEntityId
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.m_participantId; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.m_participantId = value; }
        }

        /// <summary>
        /// Derived, not stored: USER while LinkEntity is null, PARTICIPANT_TEMPLATE once any link
        /// entity is set.
        /// </summary>
        public UserEntityType ParticipantType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return LinkEntity == null ? UserEntityType.USER : UserEntityType.PARTICIPANT_TEMPLATE; }
        }

        [DataMember]
        public Object.Entity LinkEntity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.m_entity; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.m_entity = value; }
        }

        [DataMember]
        [FieldAttribute("OwnerId")]
        public Guid OwnerId
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.m_ownerId; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.m_ownerId = value; }
        }

        [DataMember]
        public bool SendNotification
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return this.m_sendNotification; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { this.m_sendNotification = value; }
        }

        /// <summary>
        /// Default state for callers that fill properties later: notification on, entity type USER,
        /// all ids Guid.Empty and no link.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ProjectParticipant()
        {
            this.SendNotification = true;
            this.ParticipantEntityType = EntityType.USER;
        }

        /// <summary>
        /// Copies type and id out of participantEntity, which must not be null. LinkEntity stays
        /// null, so ParticipantType reports USER.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ProjectParticipant(Guid projectId, Object.Entity participantEntity, Guid ownerId)
        {
            this.SendNotification = true;
            this.ProjectId = projectId;
            this.ParticipantEntityType = participantEntity.EntityType;
            this.ParticipantEntityId = participantEntity.Id;
            this.OwnerId = ownerId;
        }

        /// <summary>
        /// Field order here must match SetDataFrom exactly. LinkEntity and SendNotification are not
        /// written. The entity type goes out as a single byte through the base BinaryWriter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(this.ProjectId);
            ((BinaryWriter)writer).Write((byte)this.ParticipantEntityType);
            writer.Write(this.ParticipantEntityId);
            writer.Write(this.OwnerId);
        }

        /// <summary>
        /// Restores only the four written fields. LinkEntity and SendNotification keep whatever the
        /// instance already held, which is null and true after the default constructor.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SetDataFrom(CustomBinaryReader reader)
        {
            this.ProjectId = reader.ReadGuid();

            // Reads exactly one byte to mirror the byte cast in WriteDataTo; any other width would
            // shift every GUID after it.
            this.ParticipantEntityType = (EntityType)((BinaryReader)reader).ReadByte();
            this.ParticipantEntityId = reader.ReadGuid();
            this.OwnerId = reader.ReadGuid();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool Equals(ProjectParticipant other)
        {
            if (ReferenceEquals(other, this)) return true;
            if (other == null) return false;
            // Also compares the derived ParticipantType, so two participants with the same ids are
            // unequal when only one has a LinkEntity.
            return this.ProjectId == other.ProjectId &&
                   this.ParticipantEntity == other.ParticipantEntity &&
                   this.ParticipantEntityType == other.ParticipantEntityType &&
                   this.ParticipantEntityId == other.ParticipantEntityId &&
                   this.ParticipantType == other.ParticipantType &&
                   this.LinkEntity == other.LinkEntity &&
                   this.OwnerId == other.OwnerId &&
                   this.SendNotification == other.SendNotification;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // Exact runtime type match, so an instance of a derived type never equals a
            // ProjectParticipant, even with equal fields.
            if (obj.GetType() != this.GetType()) return false;
            var o = (ProjectParticipant)obj;
            return Equals(o);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(ProjectParticipant obj1, ProjectParticipant obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // Casts to object so the null tests compare references instead of re-entering this
            // operator.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(ProjectParticipant obj1, ProjectParticipant obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Chosen when the right operand is typed as object. Equals(object) then rejects anything
        /// that is not exactly a ProjectParticipant.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(ProjectParticipant obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(ProjectParticipant obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, ProjectParticipant obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || obj2 == null) return false;
            // Calls Equals on the ProjectParticipant operand so the override decides, whatever the
            // static type of obj1.
            return obj2.Equals(obj1);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, ProjectParticipant obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Folds each value in Equals order with multiply-by-397 then XOR. Starting from h0,
            // ret becomes h0*397 ^ h1, then that result *397 ^ h2, and so on. Changing the order
            // changes the hash.
            int ret = this.ProjectId.GetHashCode();
            ret = (ret * 397) ^ EquatableUtils.GetObjectHashCode(this.ParticipantEntity);
            ret = (ret * 397) ^ this.ParticipantEntityType.GetHashCode();
            ret = (ret * 397) ^ this.ParticipantEntityId.GetHashCode();
            ret = (ret * 397) ^ this.ParticipantType.GetHashCode();
            ret = (ret * 397) ^ EquatableUtils.GetObjectHashCode(this.LinkEntity);
            ret = (ret * 397) ^ this.OwnerId.GetHashCode();
            ret = (ret * 397) ^ this.SendNotification.GetHashCode();
            return ret;
        }
    }
}
