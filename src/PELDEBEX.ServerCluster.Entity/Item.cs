/*
 * Defines three storable entity types: categories, companies, and a small record pairing a company
 * id with a modification time. Category and Company extend EntityBase with their own data fields,
 * which are mapped to storage columns through Field attributes and exposed to data-contract
 * serialization. Category also has a hand-written binary format whose write and read orders must
 * match field for field. Both entities set IndexUpdate to KeepModifiedDate when constructed. Their
 * value equality first defers to the base class and then compares their own fields, with hash
 * codes built over the same fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Category carries a path, name, comment, parent id and index update mode, and can be stored
    /// through Field mappings, data contracts or the custom binary writer and reader below.
    /// </summary>
    [Serializable]
    [Item("Category", true)]
    [BinaryClass]
    [DataContract]
    public class Category : EntityBase<Category>, ICustomBinarySerializable, IIndexItem
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_path;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_comment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Guid m_referenceId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        DBIndexUpdateMethod m_indexUpdate;
        /// <summary>
        /// Default constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Category()
        {
            // KeepModifiedDate is the starting mode for every new Category; SetDataFrom later
            // overwrites it with the stored byte.
            this.IndexUpdate = DBIndexUpdateMethod.KeepModifiedDate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Category(Guid categoryId)
        {
            // Id is inherited from EntityBase; IndexUpdate is still set so this constructor
            // matches the default one.
            this.Id = categoryId;
            this.IndexUpdate = DBIndexUpdateMethod.KeepModifiedDate;
        }
        /// <summary>
        /// Collection path
        /// </summary>
        [Field("Path")]
        [DataMember]
        public string Path
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_path; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_path = value; }
        }
        /// <summary>
        /// Category name
        /// </summary>
        [Field("Name")]
        [DataMember]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_name = value; }
        }
        /// <summary>
        /// Category comment
        /// </summary>
        [Field("Comment")]
        [DataMember]
        public string Comment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_comment; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_comment = value; }
        }
        /// <summary>
        /// The id of objects referencing in database. For example, Vehicles object will have parent id as CategoryId.
        /// </summary>
        [Field("ParentId")]
        [DataMember]
        public Guid ParentId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_referenceId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_referenceId = value; }
        }
        /// <summary>
        /// Used for update the the index table loaded in memory when new data is inserted into database.
        /// </summary>
        [Field("IndexUpdate", Type = typeof(DBIndexUpdateMethod))]
        [DataMember]
        public DBIndexUpdateMethod IndexUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_indexUpdate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_indexUpdate = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Returns Name unchanged, so a Category whose name was never set formats as null
            // rather than as its type name.
            return Name;
        }

        #region ICustomBinarySerializable Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            // The write order is Id, Version, Timestamp, IsRemoved, Path, Name, Comment, ParentId,
            // ModifiedOn, IndexUpdate, OwnerId, CreatedOn, and SetDataFrom reads in exactly this
            // order; a new field must be added at the same position in both methods, or every
            // later field is read from the wrong bytes.
            writer.Write(Id);
            writer.Write(this.Version);
            writer.Write(Timestamp);
            writer.Write(IsRemoved);
            writer.Write(Path);
            writer.Write(Name);
            writer.Write(Comment);
            writer.Write(ParentId);
            writer.Write(ModifiedOn);
            // IndexUpdate is written as a single byte, so only enum values from 0 to 255
            // round-trip; the reader casts that byte back to the enum.
            writer.Write((byte)IndexUpdate);
            writer.Write(OwnerId);
            writer.Write(CreatedOn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDataFrom(CustomBinaryReader reader)
        {
            // Each read consumes one value of a fixed type in WriteDataTo's order, so a single
            // mismatch shifts every field after it.
            this.Id = reader.ReadGuid();
            this.Version = reader.ReadInt32();
            this.Timestamp = reader.ReadDateTime();
            this.IsRemoved = reader.ReadBoolean();
            this.Path = reader.ReadString();
            this.Name = reader.ReadString();
            this.Comment = reader.ReadString();
            this.ParentId = reader.ReadGuid();
            this.ModifiedOn = reader.ReadDateTime();
            // The byte is cast straight to the enum, so the enum's numeric values must stay fixed
            // for stored data to keep its meaning.
            this.IndexUpdate = (DBIndexUpdateMethod)reader.ReadByte();
            this.OwnerId = reader.ReadGuid();
            this.CreatedOn = reader.ReadDateTime();
        }
        #endregion
        #region IEquatable<Category> Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Category other)
        {
            // Base-class equality is checked first; Category's own five fields are compared only
            // when it succeeds, and string comparison here is by value.
            if (!base.Equals(other)) return false;
            return this.Path == other.Path && this.Name == other.Name && this.Comment == other.Comment && this.ParentId == other.ParentId && this.IndexUpdate == other.IndexUpdate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Checks run in this order: same reference, then null, then exact runtime type. A
            // subclass instance with identical fields is therefore never equal to a Category
            // through this method.
            if (obj == (object)this)
                return true;
            else if ((object)obj == null)
                return false;
            else if (obj.GetType() != GetType())
                return false;
            // The cast cannot fail, because the type check above guarantees obj is exactly a
            // Category.
            var other = (Category)obj;
            return this.Equals(other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Category obj1, Category obj2)
        {
            // The casts to object force reference comparison; comparing the typed operands
            // directly would call this operator again and recurse.
            if ((object)obj1 == (object)obj2)
                return true;
            else if ((object)obj1 == null || (object)obj2 == null)
                return false;
            else return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Category obj1, Category obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Lets a Category be compared with an object-typed value under Category's rules;
        /// obj1.Equals(obj2) resolves to Equals(object), which demands an exact type match, so
        /// comparing a Category with a string gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Category obj1, object obj2)
        {
            if ((object)obj1 == obj2)
                return true;
            else if ((object)obj1 == null || obj2 == null)
                return false;
            else return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Category obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, Category obj2)
        {
            // Mirrors the overload above with the operands swapped, and calls obj2.Equals(obj1) so
            // that the Category side decides.
            if (obj1 == (object)obj2)
                return true;
            else if (obj1 == null || (object)obj2 == null)
                return false;
            else return obj2.Equals(obj1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, Category obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Each step multiplies the running hash by 397 and XORs in the next field, covering
            // the same fields Equals compares. For example, a base hash of 1 and a Path hash of 5
            // give 1 * 397 ^ 5 = 392.
            int result = base.GetHashCode();
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(this.Path);
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(this.Name);
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(this.Comment);
            result = (result * 397) ^ this.ParentId.GetHashCode();
            result = (result * 397) ^ this.IndexUpdate.GetHashCode();
            return result;
        }
        #endregion
    }

    /// <summary>
    /// Company has no custom binary format; it is stored through its Field mappings and serialized
    /// through its DataMember properties.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("Company", true)]
    public class Company : EntityBase<Company>, IIndexItem
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_companyName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_comment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_homepage;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DBIndexUpdateMethod m_indexUpdate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_isDisabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_isPurchased;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal m_priority;

        /// <summary>
        /// Default constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Company()
        {
            // KeepModifiedDate is the starting mode for every new Company, the same as for
            // Category.
            this.IndexUpdate = DBIndexUpdateMethod.KeepModifiedDate;
        }

        /// <summary>
        /// Company name
        /// </summary>
        [DataMember]
        [Field("Name")]
        public string CompanyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_companyName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_companyName = value; }
        }
        /// <summary>
        /// Company comment
        /// </summary>
        [DataMember]
        [Field("Comment")]
        public string Comment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_comment; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_comment = value; }
        }
        /// <summary>
        /// Company home page
        /// </summary>
        [DataMember]
        [Field("Homepage")]
        public string Homepage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_homepage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_homepage = value; }
        }
        /// <summary>
        /// Used for update the the index table loaded in memory when new data is inserted into database.
        /// </summary>        
        [Field("IndexUpdate", Type = typeof(DBIndexUpdateMethod))]
        [DataMember]
        public DBIndexUpdateMethod IndexUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_indexUpdate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_indexUpdate = value; }
        }

        [DataMember]
        [Field("IsDisabled")]
        public bool IsDisabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_isDisabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_isDisabled = value; }
        }
        [Field("IsPurchased")]
        [DataMember]
        public bool IsPurchased
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_isPurchased; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_isPurchased = value; }
        }
        [Field("Priority")]
        [DataMember]
        public decimal Priority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_priority; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_priority = value; }
        }

        [Field("LastActivityTime")]
        [DataMember]
        public DateTime LastActivityTime { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Returns CompanyName unchanged, so it formats as null when no name was set.
            return CompanyName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Company other)
        {
            // After base equality, seven fields are compared; LastActivityTime is not among them.
            if (!base.Equals(other)) return false;
            return this.CompanyName == other.CompanyName && this.Comment == other.Comment && this.Homepage == other.Homepage && this.IsDisabled == other.IsDisabled && this.IsPurchased == other.IsPurchased && this.Priority == other.Priority && this.IndexUpdate == other.IndexUpdate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Same ordering as in Category: a reference check, then null, then an exact runtime
            // type match, so subclasses never compare equal here.
            if (obj == (object)this)
                return true;
            else if ((object)obj == null)
                return false;
            else if (obj.GetType() != GetType())
                return false;
            var other = (Company)obj;
            return this.Equals(other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Company obj1, Company obj2)
        {
            // The casts to object keep these checks as reference comparisons and avoid re-entering
            // this operator.
            if ((object)obj1 == (object)obj2)
                return true;
            else if ((object)obj1 == null || (object)obj2 == null)
                return false;
            else return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Company obj1, Company obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Company obj1, object obj2)
        {
            if ((object)obj1 == obj2)
                return true;
            else if ((object)obj1 == null || obj2 == null)
                return false;
            else return obj1.Equals(obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Company obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(object obj1, Company obj2)
        {
            // The arguments are swapped so that Company.Equals decides, which gives the same
            // result as the Company-first overload.
            if (obj1 == (object)obj2)
                return true;
            else if (obj1 == null || (object)obj2 == null)
                return false;
            else return obj2.Equals(obj1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(object obj1, Company obj2)
        {
            return !(obj1 == obj2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashes the same seven fields that Equals compares, so objects that are equal get
            // equal hashes, provided the base hash follows base equality. Decimal hashing agrees
            // with decimal equality, so 1.0m and 1.00m hash alike.
            int result = base.GetHashCode();
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(this.CompanyName);
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(this.Comment);
            result = (result * 397) ^ EquatableUtils.GetObjectHashCode(this.Homepage);
            result = (result * 397) ^ this.IsDisabled.GetHashCode();
            result = (result * 397) ^ this.IsPurchased.GetHashCode();
            result = (result * 397) ^ this.Priority.GetHashCode();
            result = (result * 397) ^ this.IndexUpdate.GetHashCode();
            return result;
        }
    }

    /// <summary>
    /// Pairs a company id with a modification time and holds no other fields. It has no equality
    /// override, so instances compare by reference.
    /// </summary>
    [Serializable]
    [Item]
    public class CompanyModificationDate
    {
        /// <summary>
        /// Unlike the other classes, this class puts its Field attributes on the private fields
        /// rather than the properties; the Id and ModifiedOn columns fill m_companyId and
        /// m_lastModifiedTime directly.
        /// </summary>
        [Field("Id")]
        Guid m_companyId;
        [Field("ModifiedOn")]
        DateTime m_lastModifiedTime;

        public Guid CompanyId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_companyId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_companyId = value; }
        }
        public DateTime LastModifiedDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_lastModifiedTime; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_lastModifiedTime = value; }
        }
    }
}
