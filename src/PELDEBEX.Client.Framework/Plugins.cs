  /*
   * Assembly names listed in plugins.config, read by ModuleInfoCollection.RegisterPlugins.
   */
  using System;
  using System.Collections.Generic;
  
  namespace PELDEBEX.Client.Framework;
  
  [Serializable]
  public class Plugins : List<string>;
