using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Two callers are equal when both Name and Number match by ordinal string comparison; a null
    /// Name only equals another null Name.
    /// </summary>
    [Serializable]
    public class Caller : IEquatable<Caller>
    {
        #region Fields

        private string _Name;

        private string _Number;

        #endregion

        #region Ctor

        /// <summary>
        /// Create a default instance of the class
        /// </summary>
        public Caller()
            : base()
        {

        }

        /// <summary>
        /// Create an instance of the caller using given name and number
        /// </summary>
        public Caller(string name, string number)
            : base()
        {
            this.Name = name;
            this.Number = number;
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Get or set the caller's optional name
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        /// <summary>
        /// Get or set the caller's number
        /// </summary>
        public string Number
        {
            get { return this._Number; }
            set { this._Number = value; }
        }

        #endregion

        #region IEquatable Members

        /// <summary>
        /// Does not check runtime type, so a subclass instance can equal a base Caller here, unlike
        /// Equals(object).
        /// </summary>
        public bool Equals(Caller other)
        {
            if (object.ReferenceEquals(other, this)) return true;
            if ((object)other == null) return false;
            // String == is ordinal and case-sensitive, so "Bob" and "bob" differ.
            return this.Name == other.Name && this.Number == other.Number;
        }

        #endregion

        #region object Overloaders

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this)) return true;
            if ((object)obj == null) return false;
            // Exact type match required, so a derived type never equals a base Caller through this
            // overload.
            if (obj.GetType() != this.GetType()) return false;
            Caller otherCaller = (Caller)obj;
            return this.Equals(otherCaller);
        }

        /// <summary>
        /// Must stay consistent with Equals: hash only Name and Number. Changing either property
        /// after insertion into a hash set or dictionary key loses the entry.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiply by 397 before XOR so swapped Name and Number values usually hash
            // differently.
            return
                (this.Name != null ? this.Name.GetHashCode() : 0) * 397
                ^ (this.Number != null ? this.Number.GetHashCode() : 0);
        }

        #endregion

        #region Operator Overloaders

        /// <summary>
        /// Compares the two and returns a value indicating whether they're equal
        /// </summary>
        public static bool operator ==(Caller obj1, Caller obj2)
        {
            // Covers both null, returning true without dereferencing.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Casts to object avoid recursing into this operator.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Compares the two and returns a value indicating whether they're not equal
        /// </summary>
        public static bool operator !=(Caller obj1, Caller obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Compares the two and returns a value indicating whether they're equal
        /// </summary>
        public static bool operator ==(Caller obj1, object obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // Compares obj2 against null as an object; the (object) cast on obj1 avoids calling
            // this overload again.
            if ((object)obj1 == null || obj2 == null)
            {
                return false;
            }
            // Resolves to Equals(object), so a non-Caller obj2 returns false by the type check.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Compares the two and returns a value indicating whether they're not equal
        /// </summary>
        public static bool operator !=(Caller obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Compares the two and returns a value indicating whether they're equal
        /// </summary>
        public static bool operator ==(object obj1, Caller obj2)
        {
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            if (obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            // Operands are swapped so the Caller instance runs the comparison.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Compares the two and returns a value indicating whether they're not equal
        /// </summary>
        public static bool operator !=(object obj1, Caller obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
