/*
 * Extends the shared SyncConfig with a WordPressConfig and gives the combined type value equality.
 * Equals(WordPressSyncConfig) lets the base class judge its own state first and then compares
 * WordPressConfig. The operator overloads and Equals(object) handle reference, null and exact-type
 * cases before reaching that method. GetHashCode mixes the base hash with the WordPressConfig
 * hash.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    public class WordPressSyncConfig : SyncConfig, IEquatable<WordPressSyncConfig>
    {
        private WordPressConfig _wordPressConfig;
        public WordPressConfig WordPressConfig
        {
            get
            {
                return _wordPressConfig;
            }
            set
            {
                _wordPressConfig = value;
            }
        }

        /// <summary>
        /// The base comparison runs first, and a false result ends the check. WordPressConfig is
        /// then compared with its == operator, which is reference equality unless WordPressConfig
        /// overloads it.
        /// </summary>
        public bool Equals(WordPressSyncConfig other)
        {
            if(!base.Equals(other))
            {
                return false;
            }
            return
                WordPressConfig == other.WordPressConfig
                ;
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
            // An exact runtime type match is required, so a SyncConfig that is not a
            // WordPressSyncConfig, or a subclass of it, is never equal here.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            var o = (WordPressSyncConfig)obj;
            return Equals(o);
        }

        public static bool operator ==(WordPressSyncConfig obj1, WordPressSyncConfig obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }
            // The casts to object make these null tests reference comparisons instead of calls
            // back into this operator.
            if ((object)obj1 == null || (object)obj2 == null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressSyncConfig obj1, WordPressSyncConfig obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The object-typed right operand routes to Equals(object), so values of other types return
        /// false through its type check.
        /// </summary>
        public static bool operator ==(WordPressSyncConfig obj1, object obj2)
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

        public static bool operator !=(WordPressSyncConfig obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressSyncConfig obj2)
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

        public static bool operator !=(object obj1, WordPressSyncConfig obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // * binds tighter than ^, so this is (base * 397) ^ config hash. For example, a base
            // hash of 2 and a config hash of 5 give 794 ^ 5 = 799. The multiplication is unchecked
            // by default and wraps on overflow rather than throwing.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(WordPressConfig);
        }
    }
}
