/*
 * Groups the records that a two-way sync must add, update or delete on each side, and compares two
 * such groups list by list.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    public class ChangeList<THeaderSrc, THeaderDest, THeaderPair>
    {
        /// <summary>
        /// Additions carry the header type of the side they come from, while updates and deletions
        /// carry pairs that link both sides.
        /// </summary>
        public List<THeaderDest> AddToSrcList { get; set; }
        public List<THeaderPair> UpdateToSrcList { get; set; }

        public List<THeaderPair> DeleteFromSrcList { get; set; }

        public List<THeaderSrc> AddToDestList { get; set; }
        public List<THeaderPair> UpdateToDestList { get; set; }

        public List<THeaderPair> DeleteFromDestList { get; set; }

        public bool IsEqual(ChangeList<THeaderSrc, THeaderDest, THeaderPair> obj)
        {
            if (obj == this) return true;

            // obj must not be null, because GetType is called on it. The exact-type test rejects
            // subclasses even when every list matches.
            if (obj.GetType() != typeof(ChangeList<THeaderSrc, THeaderDest, THeaderPair>)) return false;

            var tmpObj = obj;

            if (!EquatableUtils.IsListEqual(AddToSrcList, tmpObj.AddToSrcList)) return false;

            if (!EquatableUtils.IsListEqual(UpdateToSrcList, tmpObj.UpdateToSrcList)) return false;

            if (!EquatableUtils.IsListEqual(DeleteFromSrcList, tmpObj.DeleteFromSrcList)) return false;

            if (!EquatableUtils.IsListEqual(AddToDestList, tmpObj.AddToDestList)) return false;

            if (!EquatableUtils.IsListEqual(UpdateToDestList, tmpObj.UpdateToDestList)) return false;

            return EquatableUtils.IsListEqual(DeleteFromDestList, tmpObj.DeleteFromDestList);
        }
    }
}
