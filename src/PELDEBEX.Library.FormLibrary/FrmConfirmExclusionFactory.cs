/*
 * Creates a new exclusion confirmation dialog on each call, returned as its interface.
 */
namespace PELDEBEX.Library.FormLibrary
{
    public class FrmConfirmExclusionFactory
    {
        public IFrmConfirmExclusion Create()
        {
            return new FrmConfirmExclusion();
        }
    }
}
