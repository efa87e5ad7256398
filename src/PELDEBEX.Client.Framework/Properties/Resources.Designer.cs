  #pragma warning disable 1591
  
  namespace PELDEBEX.Client.Framework.Properties;
  
  
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  internal class Resources
  {
      private static global::System.Resources.ResourceManager resourceMan;
      private static global::System.Globalization.CultureInfo resourceCulture;
  
      [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
      internal Resources()
      {
      }
  
      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Resources.ResourceManager ResourceManager
      {
          get
          {
              if (object.ReferenceEquals(resourceMan, null))
              {
                  var temp = new global::System.Resources.ResourceManager("PELDEBEX.Client.Framework.Properties.Resources", typeof(Resources).Assembly);
                  resourceMan = temp;
              }
  
              return resourceMan;
          }
      }
  
      [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
      internal static global::System.Globalization.CultureInfo Culture
      {
          get
          {
              return resourceCulture;
          }
  
          set
          {
              resourceCulture = value;
          }
      }
  }
