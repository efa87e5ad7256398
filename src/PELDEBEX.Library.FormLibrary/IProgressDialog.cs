using System;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>A progress dialog as its users see it: a status line and a cancel button.</summary>
    public interface IProgressDialog
    {
        event EventHandler CancelButtonClicked;

        string Status { set; }

        void Step(string msg);

        void close();
    }

    /// <summary>Page a navigator moves to, zero-based.</summary>
    public class NavigatingEventArgs : EventArgs
    {
        public NavigatingEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; }
    }
}
