/*
 * Links one invoice Guid to one calendar Guid and carries Item and Field attributes alongside
 * DataMember. Equality requires the ObjectBase state and both Guids to match. The typed Equals
 * checks these after Equals(object) has filtered identity, null and exact type. The == and !=
 * overloads route into these two methods, and GetHashCode mixes both Guids into the base hash.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Refs

    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;
    #endregion

    [Serializable]
    [Item("InvoiceToCalendar")]
    [DataContract]
    public class InvoiceToCalendar : ObjectBase, IEquatable<InvoiceToCalendar>
    {
        /// <summary>
        /// Both ids are Guid.Empty until set; nothing here rejects an empty id or a repeated
        /// pairing.
        /// </summary>
        private Guid _invoiceId;
        private Guid _calendarId;

        [Field("InvoiceId")]
        [DataMember]
        public Guid InvoiceId
        {
            get
            {
                return this._invoiceId;
            }

            set
            {
                this._invoiceId = value;
            }
        }

        [Field("CalendarId")]
        [DataMember]
        public Guid CalendarId
        {
            get
            {
                return this._calendarId;
            }

            set
            {
                this._calendarId = value;
            }
        }

        #region Operators

        public bool Equals(InvoiceToCalendar other)
        {
            // ObjectBase state is compared first, so links with equal Guids but different base
            // state are unequal.
            if (!base.Equals((ObjectBase)other))
            {
                return false;
            }

            // Guid == compares values, so separately created Guids with identical contents match.
            return this.InvoiceId == other.InvoiceId && this.CalendarId == other.CalendarId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // InvoiceToCalendarHistory instances fail this check, so a link never equals one of
            // its history entries through Equals(object).
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            var target = (InvoiceToCalendar)obj;
            return this.Equals(target);
        }

        public static bool operator ==(InvoiceToCalendar obj1, InvoiceToCalendar obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Goes straight to the typed Equals, skipping the runtime-type check that
            // Equals(object) makes.
            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCalendar obj1, InvoiceToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(InvoiceToCalendar obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // obj2 is typed object, so this is a reference null test that keeps a null from
            // reaching Equals(object).
            if (ReferenceEquals(obj1, null) || (obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(InvoiceToCalendar obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, InvoiceToCalendar obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (obj1 == null || ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, InvoiceToCalendar obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // InvoiceId passes through one more multiply by 397 than CalendarId, so swapping the
            // two Guids generally changes the hash; both are settable, so leave them unchanged
            // while the link is a key in a hash-based collection.
            return (base.GetHashCode() * 397 ^ this.InvoiceId.GetHashCode()) * 397 ^ this.CalendarId.GetHashCode();
        }

        #endregion
    }
}
