/*
 * Represents a roster member that is a contact. ContactId is the inherited EntityId, EntityType is
 * fixed to Contact, and FullName assembles the inherited name parts into one display string. No
 * state is stored here, so equality and hashing rest on RosterMember, except for the exact-type
 * test in Equals(object).
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class RosterContactMember : RosterMember, IEquatable<RosterContactMember>
    {
        [DataMember]
        public Guid ContactId { get { return EntityId; } }

        public override string FullName
        {
            // Joins Title, FirstName, MiddleName and LastName in that order. It skips any part
            // that is null, empty or whitespace, and puts one space only between parts that are
            // kept. For example, Title "Dr", FirstName null, MiddleName " " and LastName "Lee"
            // give "Dr Lee", and four blank parts give an empty string.
            get
            {
                var builder = new System.Text.StringBuilder();
                if (!string.IsNullOrWhiteSpace(Title))
                {
                    builder.Append(Title);
                }
                if (!string.IsNullOrWhiteSpace(FirstName))
                {
                    // The length check avoids a leading space when earlier parts were skipped.
                    if (builder.Length != 0)
                    {
                        builder.Append(' ');
                    }
                    builder.Append(FirstName);
                }
                if (!string.IsNullOrWhiteSpace(MiddleName))
                {
                    if (builder.Length != 0)
                    {
                        builder.Append(' ');
                    }
                    builder.Append(MiddleName);
                }
                if (!string.IsNullOrWhiteSpace(LastName))
                {
                    if (builder.Length != 0)
                    {
                        builder.Append(' ');
                    }
                    builder.Append(LastName);
                }
                // Kept parts are appended as they are, so spaces inside or around a part stay in
                // the result.
                return builder.ToString();
            }
        }

        public override EntityType EntityType { get { return EntityType.Contact; } }

        public bool Equals(RosterContactMember other)
        {
            if (!base.Equals(other)) return false;

            // Adds nothing to the inherited comparison.
            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // The exact-type match keeps contact members apart from company members and from
            // contact history entries.
            if (obj.GetType() != GetType()) return false;

            var o = (RosterContactMember)obj;
            return Equals(o);
        }

        public static bool operator ==(RosterContactMember obj1, RosterContactMember obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterContactMember obj1, RosterContactMember obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(RosterContactMember obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(RosterContactMember obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, RosterContactMember obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, RosterContactMember obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Returns the inherited hash as it is, consistent with an Equals that compares no
            // extra fields.
            var hashCode = base.GetHashCode();
            return hashCode;
        }
    }
}
