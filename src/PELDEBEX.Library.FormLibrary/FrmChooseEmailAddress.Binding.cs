namespace PELDEBEX.Library.FormLibrary
{
    public partial class FrmChooseEmailAddress
    {
        /// <summary>The list is filled by the EmailAddresses setter, so the form binds no data source.</summary>
        private void InitializeBinding()
        {
        }
    }
}
