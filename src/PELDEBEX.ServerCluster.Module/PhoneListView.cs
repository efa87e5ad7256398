/*
 * Turns a Phone entity into a serializable list-row model. The copying constructor pulls the
 * entity's audit fields (Id, creator, owner, timestamps) and its call fields into properties.
 * Every call property except HasComment stores its value through the inherited SetValue, passing
 * the backing field by reference and a lambda that names the property. HasRecording and
 * HasVoicemail are worked out on each read from the two binary file ids, so they follow any later
 * change to those ids. Only members marked DataMember go through a DataContract serializer; the
 * derived flags and HasComment are left out.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    #region class PhoneListView +

    /// <summary>
    /// View Model of Phone for EntityListView
    /// </summary>
    [Serializable]
    [DataContract]
    public class PhoneListView : EntityListView
    {
        /// <summary>
        /// Each backing field below is written only through its own property. All of them except
        /// m_hasComment go through SetValue, so assigning a field directly would skip that call.
        /// </summary>
        private DateTime m_startTime;
        private int m_duration;
        private string m_callerName;
        private string m_callerNumber;
        private string m_calleeName;
        private string m_calleeNumber;
        private PhoneStatus m_status;
        /// <summary>
        /// Guid.Empty in either file id means there is no file; HasRecording and HasVoicemail test
        /// exactly that.
        /// </summary>
        private Guid m_recordingBinaryFileId;
        private Guid m_voicemailBinaryFileId;
        private ItemDirection m_direction;
        private bool m_isKnown;
        private string m_comment;
        private PhoneStage m_stage;
        private bool m_hasComment;

        /// <summary>
        /// Constructor
        /// </summary>
        public PhoneListView()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PhoneListView(Phone phone)
        {
            // Copies field by field from phone, which must not be null: the first read, phone.Id,
            // would throw a NullReferenceException. Each assignment goes through a property
            // setter, so each SetValue-based property calls SetValue once during construction.
            Id = phone.Id;
            CreatedBy = phone.CreatedBy;
            CreatedOn = phone.CreatedOn;
            ModifiedBy = phone.ModifiedBy;
            ModifiedOn = phone.ModifiedOn;
            OwnerId = phone.OwnerId;
            StartTime = phone.StartTime;
            Duration = phone.Duration;
            CallerName = phone.CallerName;
            CallerNumber = phone.CallerNumber;
            CalleeName = phone.CalleeName;
            CalleeNumber = phone.CalleeNumber;
            Status = phone.Status;
            Comment = phone.Comment;
            RecordingBinaryFileId = phone.RecordingBinaryFileId;
            VoicemailBinaryFileId = phone.VoicemailBinaryFileId;
            Direction = phone.Direction;
            IsKnown = phone.IsKnown;
            // HasComment is copied from the entity's own flag and is not derived from Comment, so
            // the two can disagree if one of them is later set alone.
            HasComment = phone.HasComment;
            Stage = phone.Stage;
        }

        /// <summary>
        /// StartTime
        /// </summary>
        [DataMember]
        public DateTime StartTime
        {
            get { return m_startTime; }
            // The lambda gives SetValue an expression naming this property, alongside the field
            // passed by reference; every SetValue-based setter below follows the same pattern.
            set { SetValue(ref m_startTime, value, () => this.StartTime); }
        }
        /// <summary>
        /// Duration
        /// </summary>
        [DataMember]
        public int Duration
        {
            get { return m_duration; }
            set { SetValue(ref m_duration, value, () => this.Duration); }
        }
        /// <summary>
        /// CallerName
        /// </summary>
        [DataMember]
        public string CallerName
        {
            get { return m_callerName; }
            set { SetValue(ref m_callerName, value, () => this.CallerName); }
        }
        /// <summary>
        /// CallerNumber
        /// </summary>
        [DataMember]
        public string CallerNumber
        {
            get { return m_callerNumber; }
            set { SetValue(ref m_callerNumber, value, () => this.CallerNumber); }
        }
        /// <summary>
        /// CalleeName
        /// </summary>
        [DataMember]
        public string CalleeName
        {
            get { return m_calleeName; }
            set { SetValue(ref m_calleeName, value, () => this.CalleeName); }
        }
        /// <summary>
        /// CalleeNumber
        /// </summary>
        [DataMember]
        public string CalleeNumber
        {
            get { return m_calleeNumber; }
            set { SetValue(ref m_calleeNumber, value, () => this.CalleeNumber); }
        }
        /// <summary>
        /// Status
        /// </summary>
        [DataMember]
        public PhoneStatus Status
        {
            get { return m_status; }
            set { SetValue(ref m_status, value, () => this.Status); }
        }
        /// <summary>
        /// RecordingBinaryFileId
        /// </summary>
        [DataMember]
        public Guid RecordingBinaryFileId
        {
            get { return m_recordingBinaryFileId; }
            set { SetValue(ref m_recordingBinaryFileId, value, () => this.RecordingBinaryFileId); }
        }
        /// <summary>
        /// VoicemailBinaryFileId
        /// </summary>
        [DataMember]
        public Guid VoicemailBinaryFileId
        {
            get { return m_voicemailBinaryFileId; }
            set { SetValue(ref m_voicemailBinaryFileId, value, () => this.VoicemailBinaryFileId); }
        }

        /// <summary>
        /// Whether the Phone contains Recording
        /// </summary>
        public bool HasRecording
        {
            get
            {
                // The value is computed on read and not marked DataMember, so it is never sent as
                // a contract member; on the receiving side it is recomputed from
                // RecordingBinaryFileId.
                return RecordingBinaryFileId != Guid.Empty;
            }
        }

        /// <summary>
        /// Whether the Phone contains Voicemail
        /// </summary>
        public bool HasVoicemail
        {
            get
            {
                return VoicemailBinaryFileId != Guid.Empty;
            }
        }

        /// <summary>
        /// Call Direction
        /// </summary>
        [DataMember]
        public ItemDirection Direction
        {
            get { return m_direction; }
            set { SetValue(ref m_direction, value, () => Direction); }
        }

        /// <summary>
        /// Whether a Buuyer/Seller connection is known or not.
        /// </summary>
        [DataMember]
        public bool IsKnown
        {
            get { return m_isKnown; }
            set { SetValue(ref m_isKnown, value, () => IsKnown); }
        }

        /// <summary>
        /// Comment
        /// </summary>
        [DataMember]
        public string Comment
        {
            get { return m_comment; }
            set { SetValue(ref m_comment, value, () => Comment); }
        }

        /// <summary>
        /// Phone Stage
        /// </summary>
        [DataMember]
        public PhoneStage Stage
        {
            get { return m_stage; }
            set { SetValue(ref m_stage, value, () => Stage); }
        }

        /// <summary>
        /// Whether the Phone has comment or not.
        /// </summary>
        public bool HasComment
        {
            get { return m_hasComment;}
            // Writes the field directly without SetValue, so nothing SetValue does for the other
            // properties happens here. With no DataMember, a DataContract round trip leaves the
            // field at its default of false.
            set { m_hasComment = value; }
        }

        #region override method

        public override string ToString()
        {
            // Uses the caller number as display text; the result is null when CallerNumber was
            // never set or was copied as null.
            return CallerNumber;
        }

        #endregion
    }

    #endregion
}
