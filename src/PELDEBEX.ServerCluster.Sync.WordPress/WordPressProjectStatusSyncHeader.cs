/*
 * Extends LongIdSyncHeader with a Name and gives it value equality. The typed Equals passes the
 * base comparison first and then compares Name through EquatableUtils.IsObjectEqual.
 * Equals(object) requires the exact runtime type, and the operator pairs resolve identity and
 * nulls before delegating, with GetHashCode folding the base hash with Name's hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressProjectStatusSyncHeader : LongIdSyncHeader
    {
        private string name;



        /// <summary>
        /// Name is marked DataMember, so it travels with the header under data contract
        /// serialization.
        /// </summary>
        [DataMember]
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



        /// <summary>
        /// Returns false without looking at Name whenever the LongIdSyncHeader comparison fails.
        /// </summary>
        public bool Equals(WordPressProjectStatusSyncHeader other)
        {
            bool result;
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                // Unlike the entity classes, which use string ==, this header compares Name
                // through EquatableUtils.IsObjectEqual.
                result = EquatableUtils.IsObjectEqual(this.Name, other.Name);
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
                    // base.GetType() still reports this instance's runtime type, so only headers
                    // of exactly this class pass.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        WordPressProjectStatusSyncHeader o = (WordPressProjectStatusSyncHeader)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        public static bool operator ==(WordPressProjectStatusSyncHeader obj1, WordPressProjectStatusSyncHeader obj2)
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
                    // Both operands are non-null and distinct here, and static typing picks the
                    // typed Equals overload.
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(WordPressProjectStatusSyncHeader obj1, WordPressProjectStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(WordPressProjectStatusSyncHeader obj1, object obj2)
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



        public static bool operator !=(WordPressProjectStatusSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, WordPressProjectStatusSyncHeader obj2)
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
                    // The typed header's override makes the decision, whatever the left operand's
                    // type.
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, WordPressProjectStatusSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }



        public override int GetHashCode()
        {
            // The base hash is multiplied by 397 and XOR-ed with Name's hash from
            // EquatableUtils.GetObjectHashCode, mirroring the fields Equals compares.
            return base.GetHashCode() * 397 ^ EquatableUtils.GetObjectHashCode(this.Name);
        }
    }
}
