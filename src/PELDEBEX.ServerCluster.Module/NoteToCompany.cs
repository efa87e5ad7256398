/*
 * Holds a note id and a company id as a serializable record. Alongside it are a history subclass
 * that adds OriginalId and Operation, and a GuidIdSyncHeader-based header with the same pair.
 * Equality is layered: Equals(object) checks reference, null and exact runtime type, then calls
 * the typed Equals. The typed Equals first calls the base class's Equals and then compares the two
 * ids. Operators wrap Equals with reference and null shortcuts, and GetHashCode multiplies by 397
 * and XORs in the fields that Equals compares.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Item and Field take their names through nameof, so renaming the class or a property renames
    /// the strings these attributes carry.
    /// </summary>
    [Serializable]
    [Item(nameof(NoteToCompany), false, new string[] { })]
    [DataContract]
    public class NoteToCompany : ObjectBase, IEquatable<NoteToCompany>
    {
        private Guid _noteId;
        private Guid _companyId;

        // Only [DataMember] properties go through data-contract serialization, while
        // [Serializable] formatters read the private backing fields directly.
        [DataMember]
        [Field(nameof(NoteId))]
        public Guid NoteId
        {
            get { return _noteId; }
            set { _noteId = value; }
        }

        [Field(nameof(CompanyId))]
        [DataMember]
        public Guid CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        // Returns false at once when the base class reports a difference, and only then compares
        // NoteId and CompanyId. Being non-virtual, it ignores the extra fields of a
        // NoteToCompanyHistory passed in or called through a NoteToCompany reference.
        public bool Equals(NoteToCompany other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return NoteId == other.NoteId && CompanyId == other.CompanyId;
        }

        // Requires the exact same runtime type, so a NoteToCompanyHistory and a NoteToCompany with
        // identical ids are unequal through this override.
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (NoteToCompany)obj;
            return Equals(o);
        }

        // Checking identity first makes two nulls equal and avoids calling Equals on a null
        // operand. A lone null yields false.
        public static bool operator ==(NoteToCompany obj1, NoteToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCompany obj1, NoteToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        // With an object operand, obj1.Equals binds to the virtual Equals(object), so the
        // exact-type rule applies to whatever obj2 is.
        public static bool operator ==(NoteToCompany obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCompany obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToCompany obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToCompany obj2)
        {
            return !(obj1 == obj2);
        }

        // Example: base hash 0, NoteId hash 1 and CompanyId hash 1 give (0*397)^1 = 1, then 1*397
        // = 397, then 397^1 = 396. unchecked keeps larger products wrapping rather than throwing.
        // The ids are mutable, so an instance must not change them while it is used as a hash key.
        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ NoteId.GetHashCode()) * 397) ^ CompanyId.GetHashCode();
            }
        }

        public NoteToCompany()
        {
        }

    }

    /// <summary>
    /// A NoteToCompany with OriginalId and Operation added. Equality needs the inherited link
    /// fields and these two to match.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteToCompanyHistory : NoteToCompany, IHistoryBase
    {
        private Guid _originalId;
        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }
        private AccessOperation _operation;
        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        /// <summary>
        /// Casting to NoteToCompany binds the base typed Equals, which checks base state and both
        /// ids before the history fields are compared.
        /// </summary>
        public bool Equals(NoteToCompanyHistory other)
        {
            if (!base.Equals((NoteToCompany)other))
            {
                return false;
            }
            return OriginalId == other.OriginalId && Operation == other.Operation;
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (NoteToCompanyHistory)obj;
            return Equals(o);
        }

        /// <summary>
        /// Declared again here because the inherited operators would call the non-virtual
        /// NoteToCompany.Equals and miss OriginalId and Operation.
        /// </summary>
        public static bool operator ==(NoteToCompanyHistory obj1, NoteToCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCompanyHistory obj1, NoteToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToCompanyHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCompanyHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToCompanyHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToCompanyHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ OriginalId.GetHashCode()) * 397) ^ Operation.GetHashCode();
            }
        }

        public NoteToCompanyHistory()
        {
        }
    }

    /// <summary>
    /// Same id pair as NoteToCompany but built on GuidIdSyncHeader, so Equals(object) across the
    /// two types is false.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteToCompanySyncHeader : GuidIdSyncHeader
    {
        private Guid _companyId;
        [DataMember]
        public Guid CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }
        private Guid _noteId;
        [DataMember]
        public Guid NoteId
        {
            get { return _noteId; }
            set { _noteId = value; }
        }

        /// <summary>
        /// The cast chooses GuidIdSyncHeader's typed Equals, so the inherited header state is
        /// compared before CompanyId and NoteId.
        /// </summary>
        public bool Equals(NoteToCompanySyncHeader other)
        {
            if (!base.Equals((GuidIdSyncHeader)other))
            {
                return false;
            }
            return CompanyId == other.CompanyId && NoteId == other.NoteId;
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (NoteToCompanySyncHeader)obj;
            return Equals(o);
        }

        public static bool operator ==(NoteToCompanySyncHeader obj1, NoteToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCompanySyncHeader obj1, NoteToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(NoteToCompanySyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj1.Equals(obj2);
        }

        public static bool operator !=(NoteToCompanySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, NoteToCompanySyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;

            if ((ReferenceEquals(obj1, null)) || (ReferenceEquals(obj2, null))) return false;

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, NoteToCompanySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Example: base hash 2, CompanyId hash 0 and NoteId hash 5 give 2*397 = 794, then 794^0 =
        /// 794, then 794*397 = 315218, then 315218^5 = 315223. CompanyId is mixed in first here,
        /// whereas NoteToCompany mixes in NoteId first.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return (((base.GetHashCode() * 397) ^ CompanyId.GetHashCode()) * 397) ^ NoteId.GetHashCode();
            }
        }

        public NoteToCompanySyncHeader()
        {
        }
    }
}
