using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    #region class RecordingHeader +

    /// <summary>
    /// A class that encapsulates the header of a <see cref="PhoneVoicemailCapture"/> object of Recording type.
    /// </summary>
    [Serializable]
    public class RecordingHeader : IEquatable<RecordingHeader>
    {
        #region Properties

        /// <summary>
        /// Gets or sets the recording id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets the recording file size.
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// Gets or sets the recording file extension.
        /// </summary>
        public string FileExt { get; set; }

        /// <summary>
        /// Gets or sets the Recorder.
        /// </summary>
        public string Recorder { get; set; }

        /// <summary>
        /// Gets or sets the Recordee.
        /// </summary>
        public string Recordee { get; set; }

        #endregion

        #region object override

        public bool Equals(RecordingHeader other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // This is the typed == operator; the reference check above it has already handled
            // other being this header.
            if (other == null)
            {
                return false;
            }

            // Strings compare by value and DateTime values compare by ticks, so a Kind difference
            // alone does not make two headers unequal.
            return
                Id == other.Id &&
                StartTime == other.StartTime &&
                EndTime == other.EndTime &&
                Size == other.Size &&
                FileExt == other.FileExt &&
                Recorder == other.Recorder &&
                Recordee == other.Recordee;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (ReferenceEquals(obj, null)) return false;
            // A subclass instance never equals a base RecordingHeader through this overload, even
            // if every field matches.
            if (obj.GetType() != GetType()) return false;
            RecordingHeader other = (RecordingHeader)obj;
            return Equals(other);
        }

        /// <summary>
        /// Id and the other strings go through EquatableUtils, so a null Id is hashed safely.
        /// </summary>
        public override int GetHashCode()
        {
            int result = EquatableUtils.GetObjectHashCode(Id);

            // unchecked lets the multiply by 397 wrap on overflow instead of throwing. For
            // example, with result 1 and a field hash 2, the step gives 397 ^ 2 = 399.
            unchecked
            {
                result = (result * 397) ^ StartTime.GetHashCode();
                result = (result * 397) ^ EndTime.GetHashCode();
                result = (result * 397) ^ Size.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(FileExt);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Recorder);
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(Recordee);
                return result;
            }
        }

        public static bool operator ==(RecordingHeader obj1, RecordingHeader obj2)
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

        public static bool operator !=(RecordingHeader obj1, RecordingHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RecordingHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // Equals(object) runs its own type check, so an object of another type gives false
            // rather than an invalid cast.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(RecordingHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RecordingHeader obj2)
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

        public static bool operator !=(object obj1, RecordingHeader obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

    }

    #endregion

}
