namespace PELDEBEX.Client.Panel
{
    public partial class FrmEditor<TViewModel, TEntity>
    {
        /// <summary>The view model the form is bound to.</summary>
        protected TViewModel ViewModel => m_bdsViewModel.DataSource as TViewModel;
    }
}
