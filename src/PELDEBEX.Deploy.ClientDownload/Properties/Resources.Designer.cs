namespace PELDEBEX.Deploy.ClientDownload.Properties
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  [System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  internal class Resources
  {
    private static System.Resources.ResourceManager resourceMan;
    private static System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(Resources.resourceMan, null))
          Resources.resourceMan = new System.Resources.ResourceManager("PELDEBEX.Deploy.ClientDownload.Properties.Resources", typeof (Resources).Assembly);
        return Resources.resourceMan;
      }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture
    {
      get => Resources.resourceCulture;
      set => Resources.resourceCulture = value;
    }

    internal static System.Drawing.Bitmap checkmark => (System.Drawing.Bitmap) Resources.ResourceManager.GetObject(nameof (checkmark), Resources.resourceCulture);

    internal static System.Drawing.Icon client_download => (System.Drawing.Icon) Resources.ResourceManager.GetObject(nameof (client_download), Resources.resourceCulture);

    internal static string Log4net => Resources.ResourceManager.GetString(nameof (Log4net), Resources.resourceCulture);

    internal static System.Drawing.Bitmap Logo => (System.Drawing.Bitmap) Resources.ResourceManager.GetObject(nameof (Logo), Resources.resourceCulture);

    internal static System.Drawing.Bitmap wizard_icon => (System.Drawing.Bitmap) Resources.ResourceManager.GetObject(nameof (wizard_icon), Resources.resourceCulture);
  }
}
