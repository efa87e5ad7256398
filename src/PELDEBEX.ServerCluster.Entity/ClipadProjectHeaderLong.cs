using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
	/// <summary>
	/// ClipadProjectHeader entity in the domain object model. 
	/// 
	/// This is project details and the clipad id of the project in the clipad system
	/// </summary>
	[Serializable]
	[Item]
	public class ClipadProjectHeaderLong : JalneLixClipadSyncHeader
	{
        public ClipadProjectHeaderLong() { }

        /// <summary>
        /// Name is not copied, so it stays null until set, and GetAdditionalKeys then yields no
        /// keys.
        /// </summary>
        public ClipadProjectHeaderLong(ClipadProjectHeader projectHeader)
        {
            Id = projectHeader.ProjectId;
            UserId = projectHeader.UserId;
            ClipadId = projectHeader.ClipadId;
            LastSync = projectHeader.LastSync;
            LastSyncExternal = projectHeader.LastSyncExternal;
            IsDeleted = projectHeader.IsDeleted;
        }
        
        /// <summary>
        /// UserId of the entity.
        /// </summary>
        public Guid UserId { get; set; } = default(Guid);

        /// <summary>
        /// Name of the project
        /// </summary>
        [Field("Name")]
		public string Name { get; set; } = default(string);
        
        /// <summary>
        /// Hides the base Clone so callers get the typed copy without casting.
        /// </summary>
        public new ClipadProjectHeaderLong Clone()
        {
            return (ClipadProjectHeaderLong)base.Clone();
        }

        protected override IList<string> GetAdditionalKeys()
        {
            List<string> additionalKeys = new List<string>();

            // Null or empty names add no key, so the list may be empty but is never null.
            if (!string.IsNullOrEmpty(Name))
                additionalKeys.Add(Name);

            return additionalKeys;
        }
	}
}
