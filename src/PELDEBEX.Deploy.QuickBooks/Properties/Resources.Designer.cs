namespace PELDEBEX.Deploy.QuickBooks.Properties
{
    /// <summary>
    /// The images FrmSummary shows for each row's result.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new System.Resources.ResourceManager("PELDEBEX.Deploy.QuickBooks.Properties.Resources", typeof(Resources).Assembly));

        internal static System.Drawing.Bitmap Successful => (System.Drawing.Bitmap) ResourceManager.GetObject(nameof(Successful));

        internal static System.Drawing.Bitmap Failed => (System.Drawing.Bitmap) ResourceManager.GetObject(nameof(Failed));
    }
}
