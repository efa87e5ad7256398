/*
 * EmailAddress stores one e-mail entry (address, label and an IsDefault flag) on top of
 * ObjectBase, with value equality and a hand-written binary form. Equality and hashing cover the
 * three local properties after ObjectBase's own checks, and only objects of the same runtime type
 * can be equal. WriteDataTo and SetDataFrom handle four ObjectBase members followed by the three
 * local ones in one fixed order, so the two methods form a pair that must change together.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Property
{
    [Serializable]
    [Item("EmailAddress", true)]
    [DataContract]
    [BinaryClass]
    public class EmailAddress : ObjectBase, IEquatable<EmailAddress>, ICustomBinarySerializable
    {
        #region Protected fields
        private string m_email;
        private string m_label;
        private bool m_isDefault;
        #endregion

        #region Public properties
        [Field("Email")]
        [DataMember]
        public string Email
        {
            get
            {
                return m_email;
            }
            set
            {
                m_email = value;
            }
        }

        [Field("Label")]
        [DataMember]
        public string Label
        {
            get
            {
                return m_label;
            }
            set
            {
                m_label = value;
            }
        }

        [Field("IsDefault")]
        [DataMember]
        public bool IsDefault
        {
            get
            {
                return m_isDefault;
            }
            set
            {
                m_isDefault = value;
            }
        }

        #endregion

        #region Equal/Hash/ToString

        public bool Equals(EmailAddress other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            // The comparison is ordinal and case-sensitive, so addresses differing only in letter
            // case are different entries. Label and IsDefault also count, so the same address
            // under another label is unequal.
            return Email == other.Email && Label == other.Label && IsDefault == other.IsDefault;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            var other = (EmailAddress)obj;

            return Equals(other);
        }

        /// <summary>
        /// The same 397 multiply-and-XOR scheme as the other property types, over the same three
        /// local fields Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return (((base.GetHashCode() * 397 ^ Email.GetObjectHashCode()) * 397 ^ Label.GetObjectHashCode()) * 397) ^ IsDefault.GetHashCode();
        }

        public static bool operator ==(EmailAddress obj1, EmailAddress obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailAddress obj1, EmailAddress obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(EmailAddress obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(EmailAddress obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Arguments are swapped so the EmailAddress operand's Equals runs, receiving the object as
        /// its argument.
        /// </summary>
        public static bool operator ==(object obj1, EmailAddress obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, EmailAddress obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        #region ICustomBinarySerializable Members

        /// <summary>
        /// This field order is the binary layout: Id, Timestamp, Version, IsRemoved, then Email,
        /// Label, IsDefault. Each Write overload is chosen by the property's static type, which has
        /// to match the Read call used for that slot in SetDataFrom.
        /// </summary>
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(Id);
            writer.Write(Timestamp);
            writer.Write(Version);
            writer.Write(IsRemoved);
            writer.Write(Email);
            writer.Write(Label);
            writer.Write(IsDefault);
        }

        /// <summary>
        /// Reads each slot in exactly the order WriteDataTo wrote it. Inserting, removing or
        /// reordering a field on one side only shifts every later read onto data meant for another
        /// field.
        /// </summary>
        public void SetDataFrom(CustomBinaryReader reader)
        {
            Id = reader.ReadGuid();
            Timestamp = reader.ReadDateTime();
            Version = reader.ReadInt32();
            IsRemoved = reader.ReadBoolean();
            Email = reader.ReadString();
            Label = reader.ReadString();
            IsDefault = reader.ReadBoolean();
        }

        #endregion
    }
}
