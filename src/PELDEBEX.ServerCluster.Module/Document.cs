/*
 * Describes a serializable document entity by name and size, plus six lists of views of linked
 * calendar, invoice, email, note, task and opportunity records. The constructor gives every list
 * an empty instance, so RelatedItems can concatenate them on a fresh object; a list later set to
 * null makes AddRange throw ArgumentNullException. Equality adds Name and Size to the base entity
 * comparison, and the operators and GetHashCode route through it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class Document : EntityBase, IEquatable<Document>
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public long Size { get; set; }

        [DataMember]
        public IList<EntityView> Calendars { get; set; }

        [DataMember]
        public IList<EntityView> Invoices { get; set; }

        [DataMember]
        public IList<EntityView> Emails { get; set; }

        [DataMember]
        public IList<EntityView> Notes { get; set; }

        [DataMember]
        public IList<EntityView> Tasks { get; set; }

        [DataMember]
        public IList<EntityView> Opportunities { get; set; }

        /// <summary>
        /// Builds a new list on every read, in the order calendars, emails, invoices, notes, tasks,
        /// opportunities, which differs from the declaration order. It is not a DataMember, so it
        /// is not serialized, and edits to the returned list do not reach the document. For
        /// example, two calendars and one note give three items with the calendars first.
        /// </summary>
        public IList<EntityView> RelatedItems
        {
            get
            {
                var relatedItems = new List<EntityView>();
                relatedItems.AddRange(Calendars);
                relatedItems.AddRange(Emails);
                relatedItems.AddRange(Invoices);
                relatedItems.AddRange(Notes);
                relatedItems.AddRange(Tasks);
                relatedItems.AddRange(Opportunities);
                return relatedItems;
            }
        }

        public Document()
        {
            Calendars = new List<EntityView>();
            Emails = new List<EntityView>();
            Invoices = new List<EntityView>();
            Notes = new List<EntityView>();
            Tasks = new List<EntityView>();
            Opportunities = new List<EntityView>();

        }
        /// <summary>
        /// The base comparison decides first; Name then uses string ==, which is ordinal and
        /// case-sensitive, and two null names count as equal.
        /// </summary>
        public bool Equals(Document other)
        {
            if (!base.Equals(other))
                return false;
            return this.Name == other.Name && this.Size == other.Size;
        }
        #region IEquatable
        public override bool Equals(object obj)
        {
            //Check for null and compare run-time types.
            if (ReferenceEquals(obj, this))
                return true;

            // base.GetType() still returns this object's run-time type, so a DocumentHistory
            // compared with a plain Document is unequal here. The typed overload below does no
            // such type check.
            if (obj == null || obj.GetType() != base.GetType())
                return false;
            var other = (Document)obj;
            return Equals(other);
        }
        /// <summary>
        /// Two nulls or the same reference give true, and exactly one null gives false, so Equals
        /// is never called on a null left side.
        /// </summary>
        public static bool operator ==(Document obj1, Document obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(Document obj1, Document obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// The object-typed right side goes to the Equals(object) override, so the run-time types
        /// must match exactly.
        /// </summary>
        public static bool operator ==(Document obj1, object obj2)
        {
            //Check for null and compare run-time types.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(Document obj1, object obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(object obj1, Document obj2)
        {
            //Check for null and compare run-time types.
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            // Sides are swapped so that the Document side runs the check.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Document obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Hashes the same fields that Equals compares, multiplying by 397 and XOR-ing each term.
        /// unchecked lets the multiplication wrap instead of throwing. For example, if the base
        /// hash is 1 and the name term is 0, the first step gives 397, and with Size 5 the result
        /// is 157609 ^ 5 = 157612.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ EquatableUtils.GetObjectHashCode(this.Name);
                return (hashCode * 397) ^ Size.GetHashCode();
            }
        }
        #endregion
    }
}
