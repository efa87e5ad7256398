/*
 * Holds a named status with an integer IconIndex, serializable through both serializer families
 * and labelled for mapping by WordPressMapping attributes. Equality checks the WordPressEntity
 * base first, then Name and IconIndex. Equals(object) requires the exact runtime type, and the
 * operator pairs handle identity and nulls before delegating.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressProjectStatus : WordPressEntity, IEquatable<WordPressProjectStatus>
    {
        private string name;
        private int iconIndex;



        /// <summary>
        /// The AdminLabel value is given as a separate string and is not derived from the property
        /// name.
        /// </summary>
        [DataMember]
        [PELDEBEX.ServerCluster.Sync.WordPress.WordPressMapping(AdminLabel = "Name")]
        public string Name { get => name; set => name = value; }



        [DataMember]
        [PELDEBEX.ServerCluster.Sync.WordPress.WordPressMapping(AdminLabel = "IconIndex")]
        public int IconIndex { get => iconIndex; set => iconIndex = value; }



        /// <summary>
        /// The base WordPressEntity comparison runs first; Name and IconIndex are examined only
        /// when it reports a match.
        /// </summary>
        public bool Equals(WordPressProjectStatus other)
        {
            bool result;
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                // Name uses ordinal, case-sensitive string ==, and IconIndex must match exactly,
                // so index 0 and index 1 with the same name are unequal.
                result = (this.Name == other.Name && this.IconIndex == other.IconIndex);
            }
            return result;
        }



        public override bool Equals(object obj)
        {
            bool result;
            if (obj == (object)this)
            {
                result = true;
            }
            else
            {
                if (obj == null)
                {
                    result = false;
                }
                else
                {
                    // Requires exactly this runtime type; a subclass instance with the same values
                    // returns false.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        WordPressProjectStatus o = (WordPressProjectStatus)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        public static bool operator ==(WordPressProjectStatus obj1, WordPressProjectStatus obj2)
        {
            bool result;
            if ((object)obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(WordPressProjectStatus obj1, WordPressProjectStatus obj2)
        {
            return !(obj1 == obj2);
        }



        /// <summary>
        /// Handles an object-typed right operand by binding to Equals(object), so a value of
        /// another type simply yields false.
        /// </summary>
        public static bool operator ==(WordPressProjectStatus obj1, object obj2)
        {
            bool result;
            if ((object)obj1 == obj2)
            {
                result = true;
            }
            else
            {
                if ((object)obj1 == null || obj2 == null)
                {
                    result = false;
                }
                else
                {
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(WordPressProjectStatus obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, WordPressProjectStatus obj2)
        {
            bool result;
            if (obj1 == (object)obj2)
            {
                result = true;
            }
            else
            {
                if (obj1 == null || (object)obj2 == null)
                {
                    result = false;
                }
                else
                {
                    // The typed operand's override is used so this class's rules decide the
                    // result.
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, WordPressProjectStatus obj2)
        {
            return !(obj1 == obj2);
        }



        public override int GetHashCode()
        {
            // The fold is base hash times 397 XOR the Name hash, then times 397 XOR IconIndex,
            // which hashes to itself. For example, with base hash 0, Name hash 1 and IconIndex 2:
            // (0 ^ 1) * 397 = 397, and 397 ^ 2 = 399.
            return ((base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(this.Name)) * 397 ^ this.IconIndex.GetHashCode());
        }
    }
}
