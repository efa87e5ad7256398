/*
 * Adds a ticket number to the long-id sync header and gives the class value equality. Two headers
 * are equal when the inherited header comparison passes and their TicketId values match.
 * Equals(object) passes work to the typed Equals, and each == and != overload reaches Equals after
 * reference and null checks. GetHashCode mixes TicketId into the inherited hash, so headers that
 * compare equal produce the same hash.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Concurrent;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Interface;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressTicketSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public int TicketId { get; set; }
        public bool Equals(WordPressTicketSyncHeader other)
        {
            // The inherited fields are compared first, and TicketId is compared only if they
            // match.
            if (!base.Equals(other)) return false;
            return TicketId == other.TicketId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) return true;
            if (obj == null) return false;
            // This needs the exact runtime type, so an instance of a derived class never equals a
            // plain WordPressTicketSyncHeader.
            if (obj.GetType() != GetType()) return false;
            WordPressTicketSyncHeader o = (WordPressTicketSyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressTicketSyncHeader obj1, WordPressTicketSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            // The object casts make these plain reference null tests instead of calls back into
            // this operator. Two nulls were already caught by ReferenceEquals and give true.
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTicketSyncHeader obj1, WordPressTicketSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressTicketSyncHeader obj1, object obj2)
        {
            // This overload lets a header compared against an object-typed value go through Equals
            // instead of a bare reference comparison.
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressTicketSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressTicketSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if (obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressTicketSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR. With an inherited hash of 1 and TicketId 5, this
            // gives 397 ^ 5 = 392.
            return base.GetHashCode() * 397 ^ TicketId.GetHashCode();
        }
    }
}
