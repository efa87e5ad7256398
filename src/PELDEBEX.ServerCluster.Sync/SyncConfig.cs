/*
 * Holds the settings for syncing between JalneLix and an external system: the mode, an enabled
 * flag, and add, update and delete switches for each direction. It also holds the last synced
 * times of each side, the user the SyncManager runs as, and category targets. Equality and the
 * hash code cover only the mode, the six direction switches, UserId and UserName. IsEnabled, both
 * last synced times and the category fields are left out, so two configs that differ only in those
 * compare equal.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    [Serializable]
    public class SyncConfig : IEquatable<SyncConfig>
    {
        #region Properties

        public SyncMode SyncMode { get; set; }

        public bool IsEnabled { get; set; }

        public bool IsSyncAddFromExternal { get; set; }

        public bool IsSyncUpdateFromExternal { get; set; }

        public bool IsSyncDeleteFromExternal { get; set; }

        public bool IsSyncAddFromJalneLix { get; set; }

        public bool IsSyncUpdateFromJalneLix { get; set; }

        public bool IsSyncDeleteFromJalneLix { get; set; }
        
        public DateTime LastSyncedJalneLixDateTime { get; set; }
        
        public DateTime LastSyncedExternalDateTime { get; set; }

        /// <summary>
        /// User Id which the SyncManager will use.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// User name which the SyncManager will use.
        /// </summary>
        public string UserName { get; set; }


        public List<Guid> CategoryIds { get; set; }

        /// <summary>
        /// This is the specific category where the events from the connecting system should land into.
        /// This can be empty if the user only wants it to fall under the generic category just for that connecting system.
        /// </summary>
        public Guid DefaultCategoryId { get; set; }
        #endregion

        #region Constructor(s)

        public SyncConfig()
        {
            // CategoryIds starts as an empty list, so after default construction callers can add
            // to it without a null check; the setter can still replace it.
            this.CategoryIds = new List<Guid>();
        }

        #endregion

        #region Implement IEquatable

        public bool Equals(SyncConfig other)
        {
            if (other == null)
                return false;

            // && binds tighter than ||, so a reference match returns true at once; otherwise every
            // listed field must match, with SyncMode compared through the static object.Equals.
            return ReferenceEquals(this, other)
                   || Equals(other.SyncMode, SyncMode) &&
                    other.IsSyncAddFromExternal.Equals(IsSyncAddFromExternal) &&
                    other.IsSyncUpdateFromExternal.Equals(IsSyncUpdateFromExternal) &&
                    other.IsSyncDeleteFromExternal.Equals(IsSyncDeleteFromExternal) &&
                    other.IsSyncAddFromJalneLix.Equals(IsSyncAddFromJalneLix) &&
                    other.IsSyncUpdateFromJalneLix.Equals(IsSyncUpdateFromJalneLix) &&
                    other.IsSyncDeleteFromJalneLix.Equals(IsSyncDeleteFromJalneLix) &&
                    UserId == other.UserId &&
                    UserName == other.UserName;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Only an exact SyncConfig matches; an instance of a derived type returns false even
            // when its fields are equal.
            if (obj.GetType() != typeof(SyncConfig))
                return false;

            return Equals((SyncConfig)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes the same nine fields that Equals compares, multiplying by 397 at each step
                // with wrap-around allowed, so equal configs hash alike.
                var result = SyncMode.GetHashCode();
                result = (result * 397) ^ IsSyncAddFromExternal.GetHashCode();
                result = (result * 397) ^ IsSyncUpdateFromExternal.GetHashCode();
                result = (result * 397) ^ IsSyncDeleteFromExternal.GetHashCode();
                result = (result * 397) ^ IsSyncAddFromJalneLix.GetHashCode();
                result = (result * 397) ^ IsSyncUpdateFromJalneLix.GetHashCode();
                result = (result * 397) ^ IsSyncDeleteFromJalneLix.GetHashCode();
                result = (result * 397) ^ UserId.GetHashCode();
                result = (result * 397) ^ EquatableUtils.GetObjectHashCode(UserName);

                return result;
            }
        }

        #endregion
    }
}
