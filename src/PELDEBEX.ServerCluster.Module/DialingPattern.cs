/*
 * A dialing rule made of four strings, compared field by field. Equals(object), the operator
 * overloads and GetHashCode all rest on those four properties, so they alone decide equality and
 * hashing.
 */
using System;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class DialingPattern : IEquatable<DialingPattern>
    {
        public string PrePend { get; set; }

        public string Prefix { get; set; }

        public string MatchPattern { get; set; }

        public string CallerId { get; set; }

        /// <summary>
        /// Strings are compared ordinally and case-sensitively, and two null fields count as equal.
        /// </summary>
        public bool Equals(DialingPattern other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (ReferenceEquals(other, null))
            {
                return false;
            }

            return PrePend == other.PrePend &&
                   Prefix == other.Prefix &&
                   MatchPattern == other.MatchPattern &&
                   CallerId == other.CallerId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // The runtime types must match exactly, so through this overload an instance of a
            // derived type is never equal to a base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (DialingPattern) obj;
            return Equals(other);
        }

        public static bool operator ==(DialingPattern obj1, DialingPattern obj2)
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

        public static bool operator !=(DialingPattern obj1, DialingPattern obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads let a pattern be compared with an object-typed value; they go
        /// through Equals(object), so any operand that isn't a DialingPattern gives false.
        /// </summary>
        public static bool operator ==(DialingPattern obj1, object obj2)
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

        public static bool operator !=(DialingPattern obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, DialingPattern obj2)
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

        public static bool operator !=(object obj1, DialingPattern obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The hash depends on settable properties, so a pattern changed after use as a dictionary
        /// key or set member can no longer be found there; unchecked lets the 397 multiply wrap on
        /// overflow instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = GetType().GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(PrePend);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(Prefix);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(MatchPattern);
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(CallerId);
                return hashCode;
            }
        }
    }
}
