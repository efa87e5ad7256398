/*
 * Wraps a Roster for display and takes the view's title from the roster's name.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class RosterViewModel : ViewModelBase<Roster>
    {
        #region Public Constructors

        public RosterViewModel(Roster roster)
            : base(roster)
        { }

        #endregion
        
        #region Public Properties

        /// <summary>
        /// Null when no roster is held, because of the null-conditional access.
        /// </summary>
        public override string Title => Entity?.Name;

        #endregion
    }
}
