/*
 * Carries the zero-based page index that a PageChanging handler receives.
 */
using System;

namespace PELDEBEX.Library.FormLibrary
{
    public class PageChangingEventArgs : EventArgs
    {
        public PageChangingEventArgs(int pageNumber)
        {
            PageNumber = pageNumber;
        }

        public int PageNumber { get; set; }
    }
}
