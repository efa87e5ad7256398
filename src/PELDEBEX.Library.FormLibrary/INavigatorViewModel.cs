/*
 * Navigation state contract: position and record count are read-only here and can be changed
 * through this interface only by Update.
 */
using System;

namespace PELDEBEX.Library.FormLibrary
{
    public interface INavigatorViewModel
    {
        #region Properties
        public int Position { get; } 

        int RecordCount { get; }
        #endregion Properties

        #region Methods
        void Update(int position, int recordCount); 
        #endregion Methods
        /// <summary>
        /// Subscribers get NavigatingEventArgs when a page change is signalled.
        /// </summary>
        event EventHandler<NavigatingEventArgs>? PageChanging;

    }
}
