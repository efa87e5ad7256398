/*
 * Models a named item over a base class parameterized by WordPressProjectType, with equality and
 * hashing built on top of the base comparison. Equals(object) admits only the exact runtime type
 * and then delegates to the typed Equals. The three operator pairs resolve identity and nulls
 * themselves and pass everything else to Equals.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    [Item("JalneLixWordPressProjectType", false, new string[] { })]
    public class JalneLixWordPressProjectType : JalneLixWordPressObject<WordPressProjectType>, IEquatable<JalneLixWordPressProjectType>
    {
        private string name;



        [DataMember]
        [Field("Name")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }



        // Name is compared only after the base comparison succeeds, so two objects with the same
        // Name but different base state are unequal.
        public bool Equals(JalneLixWordPressProjectType other)
        {
            bool result;
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                // String == is ordinal and case-sensitive, so "News" and "news" differ. Two null
                // names are equal, but null against an empty string is not.
                result = (this.Name == other.Name);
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
                    // Uses the runtime type, so any subclass instance is rejected here even when
                    // Name matches.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        JalneLixWordPressProjectType o = (JalneLixWordPressProjectType)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        public static bool operator ==(JalneLixWordPressProjectType obj1, JalneLixWordPressProjectType obj2)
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



        public static bool operator !=(JalneLixWordPressProjectType obj1, JalneLixWordPressProjectType obj2)
        {
            return !(obj1 == obj2);
        }



        // Selected for an object-typed right operand, which routes through Equals(object) and its
        // exact-type check.
        public static bool operator ==(JalneLixWordPressProjectType obj1, object obj2)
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



        public static bool operator !=(JalneLixWordPressProjectType obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, JalneLixWordPressProjectType obj2)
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
                    // The call is made on the typed operand so this class's override decides the
                    // outcome.
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, JalneLixWordPressProjectType obj2)
        {
            return !(obj1 == obj2);
        }



        public override int GetHashCode()
        {
            // Name is not dereferenced on this line; its hash comes from
            // EquatableUtils.GetObjectHashCode and is XOR-ed into the base hash multiplied by 397.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(this.Name);
        }
    }
}
