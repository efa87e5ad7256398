using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    #region class VoicemailHeader +

    /// <summary>
    /// A class that encapsulates the header of a <see cref="PhoneVoicemailCapture"/> object of Voicemail type.
    /// </summary>
    [Serializable]
    public class VoicemailHeader : IEquatable<VoicemailHeader>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the voicemail id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        public DateTime StartTime
        {
            // StartTime is derived and not stored: it is EndTime minus Duration seconds. For
            // example, an EndTime of 10:00:30 with a Duration of 30 gives 10:00:00. A negative
            // Duration would put StartTime after EndTime.
            get
            {
                return EndTime.AddSeconds(-Duration);
            }
        }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets the voicemail file size.
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// Gets or sets the voicemail file extension.
        /// </summary>
        public string FileExt { get; set; }

        /// <summary>
        /// Gets or sets the Mailbox
        /// </summary>
        public string Mailbox { get; set; }

        /// <summary>
        /// Gets or sets the CallerId
        /// </summary>
        public string CallerId { get; set; }

        /// <summary>
        /// Gets or sets the Caller
        /// </summary>
        public Caller Caller { get; set; }

        /// <summary>
        /// Gets or sets the duration
        /// </summary>
        public int Duration { get; set; }

        #endregion

        #region object override

        public static bool operator ==(VoicemailHeader obj1, VoicemailHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(VoicemailHeader obj1, VoicemailHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(VoicemailHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(VoicemailHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, VoicemailHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, VoicemailHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public bool Equals(VoicemailHeader other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // This calls the typed == operator, which does not call back into this method when
            // other is null.
            if (other == null)
            {
                return false;
            }

            // StartTime is left out because it follows from EndTime and Duration. Caller is also
            // left out, so two headers that differ only in Caller count as equal.
            return
                Id == other.Id &&
                EndTime == other.EndTime &&
                Size == other.Size &&
                FileExt == other.FileExt &&
                Mailbox == other.Mailbox &&
                CallerId == other.CallerId &&
                Duration == other.Duration;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // The exact type match keeps the comparison symmetric between a base header and a
            // derived header.
            if (obj.GetType() != GetType()) return false;
            VoicemailHeader other = (VoicemailHeader)obj;
            return Equals(other);
        }

        /// <summary>
        /// Hashes the same fields that Equals compares, leaving out Caller and StartTime, so equal
        /// headers always hash alike. A null Id is hashed without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            int result = EquatableUtils.GetObjectHashCode(Id);

            unchecked
            {
                result = (result * 397) ^ EndTime.GetHashCode();
                result = (result * 397) ^ Size.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(FileExt);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Mailbox);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(CallerId);
                result = (result * 397) ^ Duration.GetHashCode();
                return result;
            }
        }

        #endregion
    }

    #endregion

}
