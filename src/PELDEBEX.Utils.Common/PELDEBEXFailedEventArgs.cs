/*
 * Carries a failure message as event data and gives it value equality, so two instances are equal
 * when their Message strings match. The typed Equals does the comparison, and the object Equals
 * and all three pairs of == and != operators lead to it. GetHashCode hashes the same Message,
 * which keeps it consistent with Equals.
 */
using System;

namespace PELDEBEX.Utils.Common
{
    public class PELDEBEXFailedEventArgs : EventArgs, IEquatable<PELDEBEXFailedEventArgs>
    {
        public PELDEBEXFailedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public bool Equals(PELDEBEXFailedEventArgs other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Message == other.Message;
        }

        public override bool Equals(System.Object obj)
        {
            //Check for null and compare run-time types.
            if (obj is null)
            {
                // `this` is never null inside an instance method, so this always yields false.
                return ReferenceEquals(this, obj);
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            else if (obj.GetType() != this.GetType())
            {
                // Run-time types must match exactly here, so through this overload a derived
                // instance never equals a base instance, even with the same message.
                return false;
            }

            var t = (PELDEBEXFailedEventArgs)obj;
            return Equals(t);
        }

        public override int GetHashCode() => Message.GetHashCode();

        public static bool operator ==(PELDEBEXFailedEventArgs obj1, PELDEBEXFailedEventArgs obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null)
            {
                return false;
            }

            if (obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PELDEBEXFailedEventArgs obj1, PELDEBEXFailedEventArgs obj2) => !(obj1 == obj2);

        /// <summary>
        /// obj2 is typed object, so obj1.Equals resolves to the object overload and the run-time
        /// type check applies.
        /// </summary>
        public static bool operator ==(PELDEBEXFailedEventArgs obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null)
            {
                return false;
            }

            if (obj2 is null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(PELDEBEXFailedEventArgs obj1, System.Object obj2) => !(obj1 == obj2);

        /// <summary>
        /// The operands are swapped so that obj2's object Equals does the comparison, which keeps
        /// this consistent with the other mixed-type operator.
        /// </summary>
        public static bool operator ==(object obj1, PELDEBEXFailedEventArgs obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 is null)
            {
                return false;
            }

            if (obj2 is null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, PELDEBEXFailedEventArgs obj2) => !(obj1 == obj2);
    }
}
