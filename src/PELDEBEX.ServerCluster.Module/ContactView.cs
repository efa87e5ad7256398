/*
 * Describes a contact as an EntityView whose type is always EntityType.Contact and whose display
 * name is built from the first and last names. Both overrides ignore assignments, so only
 * FirstName and LastName carry state here. Equality and hashing add those two strings to the
 * inherited comparison and hash, with Equals(object) restricted to the exact runtime type and the
 * operator overloads routing into it.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// This class provides methods for data encapsulation whereby it can serve as an information carriers for ContactView
    /// </summary>
    [DataContract]
    [Serializable]
    public class ContactView : EntityView, IEquatable<ContactView>
    {
        #region Data Member properties

        private string firstName;
        [DataMember]
        public string FirstName
        {
            get { return this.firstName; }
            set { this.firstName = value; }
        }

        private string lastName;
        [DataMember]
        public string LastName
        {
            get { return this.lastName; }
            set { this.lastName = value; }
        }

        /// <summary>
        /// Fixed value; the empty setter discards any assignment, so setting Type never changes
        /// what is read back.
        /// </summary>
        public override EntityType Type
        {
            get { return EntityType.Contact; }
            set { }
        }

        /// <summary>
        /// Computed on every read from FirstName and LastName; nothing is stored, and the empty
        /// setter discards assignments.
        /// </summary>
        public override string Name
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                // Null, empty or whitespace-only parts are skipped. For example, "Ann" and "Lee"
                // give "Ann Lee", "  " and "Lee" give "Lee", and two blank names give an empty
                // string, never null.
                if (!string.IsNullOrWhiteSpace(this.FirstName))
                {
                    // Non-blank values are appended untrimmed, so surrounding spaces in FirstName
                    // stay in the result.
                    builder.Append(this.FirstName);
                }
                if (!string.IsNullOrWhiteSpace(this.LastName))
                {
                    // The space is added only between two present parts, so a lone last name has
                    // no leading space.
                    if (builder.Length > 0)
                    {
                        builder.Append(' ');
                    }
                    builder.Append(this.LastName);
                }

                return builder.ToString();
            }
            set { }
        }

        #endregion

        #region Business Methods

        #region Equality Methods

        public bool Equals(ContactView other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            // String == is an ordinal, case-sensitive value comparison in which null equals null,
            // so "ann" and "Ann" differ.
            return (this.FirstName == other.FirstName
                && this.LastName == other.LastName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            { return true; }
            if (obj == null)
            { return false; }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ContactView obj1 = (ContactView)obj;

            return this.Equals(obj1);
        }

        #region Operator ==

        public static bool operator ==(ContactView obj1, ContactView obj2)
        {
            if ((object)obj1 == (object)obj2)
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(ContactView obj1, ContactView obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(ContactView obj1, object obj2)
        {
            if ((object)obj1 == obj2)
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            // Because obj2 is typed object, this binds to the Equals(object) override with its
            // exact type check.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(ContactView obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, ContactView obj2)
        {
            if (obj1 == (object)obj2)
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, ContactView obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        public override int GetHashCode()
        {
            // Hashes the same two strings that Equals compares, keeping equal views at equal
            // hashes.
            int hash = (base.GetHashCode() * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.FirstName);
            hash = (hash * 397) ^ EquatableUtils.GetObjectHashCode<string>(this.LastName);
            return hash;
        }

        #endregion

        #endregion
    }
}
