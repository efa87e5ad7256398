using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Class ContactHeaderLong
    /// </summary>
    [Serializable]
    [Object.Item]
    public class ClipadContactHeaderLong : JalneLixClipadSyncHeader
    {
        #region Constructors
        /// <summary>
        /// Constructor of a new contact header
        /// </summary>
        public ClipadContactHeaderLong()
        { }

        /// <summary>
        /// Constructor of a minimal contact header
        /// </summary>
        /// <param name="contactHeader">Standard version of the header</param>
        public ClipadContactHeaderLong(ClipadContactHeader contactHeader)
        {
            // Assign values without clone
            this.Id = contactHeader.ContactId;
            // Only references are assigned, so the string ClipadId is shared with the source
            // header.
            this.UserId = contactHeader.UserId;
            this.ClipadId = contactHeader.ClipadId;
            this.LastSync = contactHeader.LastSync;
            this.LastSyncExternal = contactHeader.LastSyncExternal;
            this.IsDeleted = contactHeader.IsDeleted;
        }
        #endregion

        #region Public members
        /// <summary>
        /// UserId is declared here because the base sync header does not carry it, and
        /// SetContactHeader reads it back.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Guid _UserId;
        /// <summary>
        /// Id of the user the header belongs to
        /// </summary>
        public Guid UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        #endregion
        /// <summary>
        /// Creates a clone of the object
        /// </summary>
        /// <returns>The clone of the object</returns>
        public new ClipadContactHeaderLong Clone()
        {
            // The new modifier hides the base Clone to return the derived type. A call through a
            // base reference still gets the base method's return type.
            return (ClipadContactHeaderLong)base.Clone();
        }
    }
}
