  /*
   * Static shortcuts that open named modules in the main form: each resolves the module's primary
   * instance or creates one, optionally sends it an action carrying an entity or parameters, then
   * calls ShowUI with Global.FrmMain as owner.
   */
  using System;
  using System.Collections.Generic;
  using PELDEBEX.Client.Framework.Contracts;
  using PELDEBEX.Client.Framework.Default.EventArgs;
  using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
  using PELDEBEX.Client.Global;
  using PELDEBEX.ServerCluster.Object;
  
  namespace PELDEBEX.Client.Framework;
  
  public static class Views
  {
      public static IModule ShowContactForm()
      {
          var module = GetModule("ContactModule");
          module.ShowUI(false, Global.Global.FrmMain, true);
          return module;
      }
  
      public static IModule ShowContactForm(Guid contactId)
      {
          var module = GetModule("ContactModule");
          // The LoadForm action runs before ShowUI, so the module has its contact entity before it
          // is displayed.
          var e = new LoadFormArgs(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact, contactId));
          module.PerformAction(ActionConstants.LoadForm, null, e);
      
          module.ShowUI(false, Global.Global.FrmMain, true);
          return module;
      }
  
      public static IModule ShowCompanyForm()
      {
          // Opens CompanyModule.
          var module = GetModule("CompanyModule");
          module.ShowUI(false, Global.Global.FrmMain, true);
          return module;
      }
  
      public static IModule ShowCompanyForm(Guid companyId)
      {
          var module = GetModule("CompanyModule");
          var e = new LoadFormArgs(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Company, companyId));
          module.PerformAction(ActionConstants.LoadForm, null, e);
  
          module.ShowUI(false, Global.Global.FrmMain, true);
          return module;
      }
  
      private static IModule GetModule(string moduleName)
      {
          // Reuses an existing primary module; otherwise CreateModule(true) makes a new one. An
          // unregistered name gets ModuleInfo.Empty from the indexer.
          return ModuleInfoCollection.InstanceOf()[moduleName].PrimaryModule ??
                 ModuleInfoCollection.InstanceOf()[moduleName].CreateModule(true);
      }
  
      public static IModule ShowBulkEmailAnalysis(IEnumerable<Guid> categoryIDs)
      {
          var module = GetModule("BulkEmailAnalysisModule");
          // categoryIDs is passed as-is in the event args and is not enumerated here.
          var e = new ParameterEventArgs<IEnumerable<Guid>>(categoryIDs);
          module.PerformAction(ActionConstants.SetParameter, null, e);
  
          module.ShowUI(false, Global.Global.FrmMain, true);
          return module;
      }
  
      public static IModule ShowPostureDocForm()
      {
          var module = GetModule("PostureDocModule");
  
          // Unlike the other shortcuts, this passes true as ShowUI's first argument.
          module.ShowUI(true, Global.Global.FrmMain, true);
          return module;
      }
  }
