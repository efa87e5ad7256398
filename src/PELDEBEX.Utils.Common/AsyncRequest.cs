/*
 * Holds a snapshot of an asynchronous request: its progress, an optional result object and the UTC
 * time of last activity, read from an injected IDateTime. The state is set only by the
 * constructors. Equality compares all three members by value, and the equality operators for
 * AsyncRequest and mixed object operands all route to Equals after reference and null checks.
 */
using System;

#nullable disable
namespace PELDEBEX.Utils.Common
{
    [Serializable]
    public class AsyncRequest : IEquatable<AsyncRequest>
    {
        private AsyncRequestProgress _progress;
        private object _result;
        private DateTime _lastActivity;

        /// <summary>
        /// Leaves every member at its type default, so LastActivity is DateTime.MinValue.
        /// </summary>
        public AsyncRequest()
        {
        }

        /// <summary>
        /// LastActivity is read once from dateTime.UtcNow, and a null dateTime throws
        /// NullReferenceException.
        /// </summary>
        public AsyncRequest(AsyncRequestProgress progress, Object result, IDateTime dateTime)
        {
            Result = result;
            Progress = progress;
            LastActivity = dateTime.UtcNow;
        }

        public AsyncRequest(AsyncRequestProgress progress, IDateTime dateTime)
        {
            Progress = progress;
            LastActivity = dateTime.UtcNow;
        }

        public AsyncRequestProgress Progress
        {
            get => _progress;

            private set => _progress = value;
        }

        public Object Result
        {
            get => _result;

            private set => _result = value;
        }

        public DateTime LastActivity
        {
            get => _lastActivity;
            private set => _lastActivity = value;
        }

        public bool Equals(AsyncRequest other)
        {
            if (ReferenceEquals(other, this))
                return true;
            if (other == null)
                return false;
            // Result uses object ==, which is reference identity, so distinct result objects never
            // match even when they hold equal values.
            return Progress == other.Progress && this.Result == other.Result && LastActivity == other.LastActivity;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            // The runtime types must match exactly, so an instance of a derived class never equals
            // a base instance through this overload.
            if (obj == null || obj.GetType() != this.GetType())
                return false;
            AsyncRequest other = (AsyncRequest)obj;
            return this.Equals(other);
        }

        public override int GetHashCode()
        {
            // Mixes LastActivity, then Progress, then Result as ((a * 397) ^ p) * 397 ^ r.
            return (((_lastActivity.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode(_progress)) * 397) ^ EquatableUtils.GetObjectHashCode(_result);
        }
        
        public static bool operator ==(AsyncRequest obj1, AsyncRequest obj2)
        {
            // ReferenceEquals makes two nulls equal, and a single null then yields false before
            // Equals is reached.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 is null || obj2 is null)
                return false;
                
            return obj1.Equals(obj2);
        }

        public static bool operator !=(AsyncRequest obj1, AsyncRequest obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets an AsyncRequest be compared with an operand typed as object through Equals(object),
        /// so that operand must have exactly the same runtime type.
        /// </summary>
        public static bool operator ==(AsyncRequest obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 is null || obj2 is null)
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(AsyncRequest obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, AsyncRequest obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (obj1 is null || obj2 is null)
                return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, AsyncRequest obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
