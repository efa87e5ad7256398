/*
 * Contract for a form shown through ShowForm, with settable ConfirmText and read-only Exclude and
 * NoPrompt flags for callers to inspect.
 */
namespace PELDEBEX.Library.FormLibrary
{
    public interface IFrmConfirmExclusion
    {
        #region Properties
        string ConfirmText { get; set; }

        bool Exclude { get; }

        bool NoPrompt { get; } 
        #endregion Properties

        #region Methods
        bool ShowForm(); 
        #endregion Methods
    }
}
