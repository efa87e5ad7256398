  /*
   * Keeps a process-wide, name-keyed registry of plugin modules and the shell's default module,
   * all held in static state shared by every accessor. Init must run first: it builds the default
   * module and the empty dictionary, and hooks the app-domain and Windows Forms error handlers
   * plus the assembly-resolve handler. RegisterPlugins then reads assembly names from
   * plugins.config, loads each assembly and registers each type that carries ModuleAttribute and
   * derives from one of three framework base classes. Reads and writes of the dictionary go
   * through TimedLock on syncLock, and CloseAllModules disposes the default module and detaches
   * the handlers.
   */
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Reflection;
  using System.Threading;
  using System.Windows.Forms;
  using Microsoft.Extensions.Logging;
  using PELDEBEX.Client.Framework.Attributes;
  using PELDEBEX.Client.Framework.Contracts;
  using PELDEBEX.Library.FormLibrary;
  using PELDEBEX.Utils.Common;
  
  namespace PELDEBEX.Client.Framework;
  
  public partial class ModuleInfoCollection
  {
      /// <summary>
      /// The logger is named after the declaring type found by reflection.
      /// </summary>
      private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
      /// <summary>
      /// Working directory captured by Init; OnAssemblyResolve puts it back if it has changed.
      /// </summary>
      private static string _startupPath;
      private static AppDomain domain;
      private static IModule _defaultModule;
      /// <summary>
      /// Registered module infos keyed by ModuleInfo.Name; null until Init runs, so members that
      /// read it throw NullReferenceException before then.
      /// </summary>
      private static Dictionary<string, ModuleInfo> modules;
      private static readonly object syncLock = new();
      private static ModuleInfoCollection instance;
  
      internal ModuleInfoCollection()
      {
      }
  
      public static void Init()
      {
          // InstanceOf returns null until this line has run.
          instance = new ModuleInfoCollection();
          // The "Shell" default module is primary with no parent and is never added to the
          // dictionary, so the indexer and the counts do not see it.
          _defaultModule = new DefaultModule
          {
              IsPrimary = true,
              ParentModule = null!,
              ModuleInfo = new ModuleInfo(
                  "Shell",
                  typeof(DefaultModule),
                  false,
                  false,
                  null,
                  null,
                  null,
                  default)
          };
  
          modules = new Dictionary<string, ModuleInfo>();
          domain = AppDomain.CurrentDomain;
          // These subscriptions are removed in CloseAllModules; calling Init twice without it
          // would attach each handler twice.
          domain.UnhandledException += domain_UnhandledException;
          domain.AssemblyResolve += OnAssemblyResolve;
          System.Windows.Forms.Application.ThreadException += application_ThreadException;
          _startupPath = Environment.CurrentDirectory;
      }
  
      public static ModuleInfoCollection InstanceOf()
      {
          return instance;
      }
  
      private static void domain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
      {
          // Shows the error dialog, then logs; when IsTerminating is true the runtime ends the
          // process after the handlers return.
          PELDEBEX.Library.FormLibrary.frmError.ShowError("Application", args.ExceptionObject.ToString());
          Logger.LogError((Exception)args.ExceptionObject, "ModuleInfoCollection.domain_UnhandledException");
          if (args.IsTerminating)
          {
              Logger.LogError("Terminating process!");
          }
      }
  
      private static void application_ThreadException(object sender, ThreadExceptionEventArgs args)
      {
          Logger.LogError(args.Exception, "ModuleInfoCollection.application_ThreadException");
          PELDEBEX.Library.FormLibrary.frmError.ShowError("Application", args.Exception.ToString());
      }
  
      private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
      {
          try
          {
              // Restores the startup directory if something changed it; if the comparison or
              // assignment throws, the catch logs and tries the assignment once more.
              if (Environment.CurrentDirectory != _startupPath)
              {
                  Environment.CurrentDirectory = _startupPath;
              }
          }
          catch (Exception ex)
          {
              Logger.LogError(ex, "OnAssemblyResolve(object sender, ResolveEventArgs args)");
              Environment.CurrentDirectory = _startupPath;
          }
  
          // No lookup is attempted: the name is logged and null is returned, so the load that
          // raised the event still fails.
          Logger.LogError("Failed to load assembly | {Assembly}", Path.GetFileName(args.Name));
  
          return null;
      }
  
      public static event ModuleEventDelegate ModuleInitializing;
  
      /// <summary>
      /// Each of the four On* raisers logs a non-empty message at Debug level, then raises its
      /// event; with no subscribers the null-conditional call does nothing, and an empty message
      /// still raises the event.
      /// </summary>
      public static void OnModuleInitializing(object sender, string message)
      {
          if (!string.IsNullOrEmpty(message))
          {
              Logger.LogDebug(message);
          }
  
          ModuleInitializing?.Invoke(sender, message);
      }
  
      public static event ModuleEventDelegate ModuleInitialized;
  
      public static void OnModuleInitialized(object sender, string message)
      {
          if (!string.IsNullOrEmpty(message))
          {
              Logger.LogDebug(message);
          }
  
          ModuleInitialized?.Invoke(sender, message);
      }
  
      public static event ModuleEventDelegate ModuleDisposing;
  
      public static void OnModuleDisposing(object sender, string message)
      {
          if (!string.IsNullOrEmpty(message))
          {
              Logger.LogDebug(message);
          }
  
          ModuleDisposing?.Invoke(sender, message);
      }
  
      public static event ModuleEventDelegate ModuleDisposed;
  
      public static void OnModuleDisposed(object sender, string message)
      {
          if (!string.IsNullOrEmpty(message))
          {
              Logger.LogDebug(message);
          }
  
          ModuleDisposed?.Invoke(sender, message);
      }
  
      public static IModule DefaultModule => _defaultModule;
  
      /// <summary>
      /// Disposes only the default module; the dictionary keeps its entries.
      /// </summary>
      public static void CloseAllModules()
      {
          Logger.LogInformation("CloseAllModules()");
          _defaultModule.Dispose();
          domain.UnhandledException -= domain_UnhandledException;
          domain.AssemblyResolve -= OnAssemblyResolve;
          System.Windows.Forms.Application.ThreadException -= application_ThreadException;
      }
  
      public static int CountAllModules()
      {
          var count = 0;
          using var @lock = TimedLock.Lock(syncLock);
          // Sums each info's NumItems, e.g. two infos with 2 and 3 give 5, whereas the static
          // NumItems counts infos and gives 2.
          foreach (var info in modules.Values) count += info.NumItems;
  
          return count;
      }
  
      public ModuleInfo this[string name]
      {
          get
          {
              using var @lock = TimedLock.Lock(syncLock);
              // An unknown name yields ModuleInfo.Empty instead of throwing KeyNotFoundException.
              return modules.TryGetValue(name, out var mi) ? mi : ModuleInfo.Empty;
          }
      }
  
      public List<ModuleInfo> GetAllModuleInfos()
      {
          using var @lock = TimedLock.Lock(syncLock);
          // Copies into a new list while the lock is held, so callers can enumerate it after the
          // lock is released.
          var list = new List<ModuleInfo>();
          foreach (var info in modules.Values)
              list.Add(info);
  
          return list;
      }
  
      public static int NumItems
      {
          get
          {
              using var @lock = TimedLock.Lock(syncLock);
              return modules.Count;
          }
      }
  
      public static void RegisterPlugins()
      {
          // Plugins is a List<string> of assembly names, so the loaded file is passed straight to
          // RegisterPluginsFrom.
          var plugins = XmlDataClass.FromXmlFile<Plugins>("plugins.config");
          RegisterPluginsFrom(plugins);
      }
  
      private static void Register(ModuleInfo info)
      {
          using var @lock = TimedLock.Lock(syncLock);
          // Duplicate names throw; RegisterPluginsFrom catches this per type and reports it, so
          // the first registration for a name wins.
          if (modules.ContainsKey(info.Name))
          {
              throw new ArgumentException(info.Name + " already registered");
          }
  
          modules[info.Name] = info;
      }
  
      private static void RegisterPluginsFrom(IList<string> assemblies)
      {
          // The lock spans the whole load loop, and Register takes it again inside.
          using var @lock = TimedLock.Lock(syncLock);
          for (var i = 0; i < assemblies.Count; i++)
          {
              Type[] types;
              try
              {
                  // GetTypes sits in the same try, so a type-load failure skips the whole assembly
                  // just as a load failure does.
                  types = Assembly.Load(assemblies[i]).GetTypes();
              }
              catch (Exception e)
              {
                  Logger.LogError("Failed to load plugin assembly | {Assembly}", assemblies[i]);
                  PELDEBEXMessageBox.Show($"Failed to load plugin assembly: {Path.GetFileName(assemblies[i])} : {e}", "Plugin Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  continue;
              }
  
              foreach (var type in types)
              {
                  // With inherit set to false, only attributes declared on the type itself count.
                  var attrs = type.GetCustomAttributes(typeof(ModuleAttribute), false);
                  if (attrs.Length == 0)
                  {
                      continue;
                  }
  
                  // Attributed types that derive from none of BaseClass, BaseForm or
                  // BaseUserControl are skipped without a message.
                  if (!type.IsSubclassOf(typeof(BaseClass)) && !type.IsSubclassOf(typeof(BaseForm)) && !type.IsSubclassOf(typeof(BaseUserControl)))
                  {
                      continue;
                  }
  
                  // Only the first ModuleAttribute is used.
                  var attribute = (ModuleAttribute)attrs[0];
                  try
                  {
                      var mi = new ModuleInfo(attribute.ModuleName, type, attribute.AllowMultipleInstances,
                          attribute.IsGadgetControl, attribute.GadgetTitle,
                          attribute.GadgetDescription, attribute.GadgetImage, attribute.ItemType);
                      Register(mi);
                      // Creates one instance at once; GC.KeepAlive only keeps the returned
                      // reference reachable up to this call.
                      if (attribute.InstantiateOnRegistration)
                          GC.KeepAlive(mi.CreateModule());
                  }
                  catch (Exception exc)
                  {
                      Logger.LogError(exc, "RegisterPluginsFrom(IList<string> assemblies)");
                      // A failure here affects only this type; the loop goes on with the next one.
                      PELDEBEXMessageBox.Show(attribute.ModuleName + " module in: " + type.Name + " module in: " + exc.Message);
                  }
              }
          }
      }
  }
