/*
 * Extends LongIdSyncHeader with ProjectId and CategoryId and gives the header value equality. The
 * typed Equals checks the base header first and then both ids. Equals(object) admits only the
 * exact runtime type, and the operator pairs resolve identity and nulls before delegating, with
 * GetHashCode folding base hash, ProjectId and CategoryId in that order.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressProjectToCategorySyncHeader : LongIdSyncHeader
    {
        /// <summary>
        /// The ids are plain longs, so a header that never had them set compares and hashes with 0.
        /// </summary>
        private long projectId;
        private long categoryId;



        [DataMember]
        public long ProjectId
        {
            get
            {
                return this.projectId;
            }
            set
            {
                this.projectId = value;
            }
        }



        [DataMember]
        public long CategoryId
        {
            get
            {
                return this.categoryId;
            }
            set
            {
                this.categoryId = value;
            }
        }



        /// <summary>
        /// Any mismatch in the LongIdSyncHeader comparison returns false before the ids are read.
        /// </summary>
        public bool Equals(WordPressProjectToCategorySyncHeader other)
        {
            bool result;
            if (!base.Equals(other))
            {
                result = false;
            }
            else
            {
                // Both ids must match position by position, so ProjectId 4 with CategoryId 8
                // differs from ProjectId 8 with CategoryId 4.
                result = (this.ProjectId == other.ProjectId && this.CategoryId == other.CategoryId);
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
                    // Runtime types must match exactly, so a subclass header returns false even
                    // with identical ids.
                    if (obj.GetType() != base.GetType())
                    {
                        result = false;
                    }
                    else
                    {
                        WordPressProjectToCategorySyncHeader o = (WordPressProjectToCategorySyncHeader)obj;
                        result = this.Equals(o);
                    }
                }
            }
            return result;
        }



        public static bool operator ==(WordPressProjectToCategorySyncHeader obj1, WordPressProjectToCategorySyncHeader obj2)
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



        public static bool operator !=(WordPressProjectToCategorySyncHeader obj1, WordPressProjectToCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(WordPressProjectToCategorySyncHeader obj1, object obj2)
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
                    // With an object-typed right operand, the call binds to Equals(object), so
                    // non-header values yield false.
                    result = obj1.Equals(obj2);
                }
            }
            return result;
        }



        public static bool operator !=(WordPressProjectToCategorySyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }



        public static bool operator ==(object obj1, WordPressProjectToCategorySyncHeader obj2)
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
                    // The header's override is used, so the left operand's own Equals plays no
                    // part.
                    result = obj2.Equals(obj1);
                }
            }
            return result;
        }



        public static bool operator !=(object obj1, WordPressProjectToCategorySyncHeader obj2)
        {
            return !(obj1 == obj2);
        }



        public override int GetHashCode()
        {
            // Follows the same field order as Equals, each step multiplying by 397 and XOR-ing the
            // next value. With base hash 1, ProjectId 5 and CategoryId 7: 397 ^ 5 = 392, 392 * 397
            // = 155624, and 155624 ^ 7 = 155631.
            return (base.GetHashCode() * 397 ^ this.ProjectId.GetHashCode()) * 397 ^ this.CategoryId.GetHashCode();
        }
    }
}
