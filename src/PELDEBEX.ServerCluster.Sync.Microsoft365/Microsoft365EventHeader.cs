/*
 * Header for a Microsoft 365 event, built on DefaultEntityHeaderBase with a String id and adding
 * the event's UId. Equality compares the inherited header data and then UId. The object overload
 * requires the exact same runtime type, and it and the six operators all end in that comparison.
 * GetHashCode folds the same UId into the base hash, so equal headers hash alike.
 */
using System;

using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class Microsoft365EventHeader : DefaultEntityHeaderBase<String>, IEquatable<Microsoft365EventHeader>
    {
        #region Properties...

        #region External properties...

        public String UId { get; set; }

        #endregion

        #endregion

        #region Methods...

        public bool Equals(Microsoft365EventHeader other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            return EquatableUtils.EqualTo(this.UId, other.UId);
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

            // An exact GetType match keeps Equals symmetric: a subclass instance never equals a
            // plain Microsoft365EventHeader, even with the same values.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            Microsoft365EventHeader other = (Microsoft365EventHeader)obj;
            return Equals(other);
        }

        /// <summary>
        /// Same reference or both null gives true and one null gives false, so the typed Equals is
        /// reached only with two non-null headers.
        /// </summary>
        public static bool operator ==(Microsoft365EventHeader obj1, Microsoft365EventHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365EventHeader obj1, Microsoft365EventHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// With obj2 typed as object, obj1.Equals binds to the Equals(object) overload, so a value
        /// of another type compares false.
        /// </summary>
        public static bool operator ==(Microsoft365EventHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (((object)obj1 == null) || (object)obj2 == null)
            {
                return false;
            }

            return obj1.Equals(obj2);
        }

        public static bool operator !=(Microsoft365EventHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, Microsoft365EventHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            if (((object)obj1 == null) || ((object)obj2) == null)
            {
                return false;
            }

            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, Microsoft365EventHeader obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Mixes UId into the base hash, the same values Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hash = base.GetHashCode();
            hash = EquatableUtils.GetObjectHashCode(this.UId, hash);
            return hash;
        }

        #endregion
    }
}
