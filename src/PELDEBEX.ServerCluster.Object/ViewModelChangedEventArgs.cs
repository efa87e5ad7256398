using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// View model changed eventargs
    /// </summary>
    public class ViewModelChangedEventArgs : EventArgs
    {
        /// <summary>
        /// IsChanged
        /// </summary>
        public bool IsChanged { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelChangedEventArgs"/> class.
        /// </summary>
        /// <param name="isChanged">isChanged</param>
        public ViewModelChangedEventArgs(bool isChanged)
        {
            // Holds the new value of the flag, which can be true or false.
            IsChanged = isChanged;
        }
    }
}
