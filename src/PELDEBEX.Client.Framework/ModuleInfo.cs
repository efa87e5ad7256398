/*
 * Describes one registered module type by name and tracks the live instances created from it.
 * CreateModule builds an instance by reflection, initializes it, links it under a parent module,
 * records it in a ModuleList and then raises MODULE_CREATED on the default module. RemoveModule
 * and CloseAllModules take instances back out. Every access to the instance list goes through one
 * static lock object shared by all ModuleInfo objects, so work on one module type waits behind
 * work on any other. The gadget values are plain settable properties carried alongside for
 * callers.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Framework
{
    public class ModuleInfo
    {
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Static, so there is one lock for every ModuleInfo, not one per instance.
        /// </summary>
        private static readonly object mMultithreadingLock = new object();
        /// <summary>
        /// When false, CreateModule refuses to build a second instance while one is still in the
        /// list.
        /// </summary>
        private readonly bool mAllowMultipleInstances;
        private readonly ModuleList mModules;
        private readonly string mName;
        private readonly Type mType;

        #region Gadget  Properties
        /// <summary>
        /// The gadget values are stored as given and are not read anywhere in this class.
        /// </summary>
        private bool _isGadgetControl = false;
        public bool IsGadgetControl
        {
            get { return _isGadgetControl; }
            set { _isGadgetControl = value; }
        }

        private string _gadgetTitle;
        public string GadgetTitle
        {
            get { return _gadgetTitle; }
            set { _gadgetTitle = value; }
        }

        private string _gadgetDescription;
        public string GadgetDescription
        {
            get { return _gadgetDescription; }
            set { _gadgetDescription = value; }
        }

        private PELDEBEX.ServerCluster.Object.ItemType _itemType;
        public PELDEBEX.ServerCluster.Object.ItemType ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        private string _gadgetImage;
        public string GadgetImage
        {
            get { return _gadgetImage; }
            set { _gadgetImage = value; }
        }
        #endregion

        public ModuleInfo(string name, Type type,
                          bool allowMultipleInstances,
                          bool isGadgetControl = false,
                          string gadgetTitle = null,
                          string gadgetDescription = null,
                          string gadgetImage = null,
                          PELDEBEX.ServerCluster.Object.ItemType itemType = PELDEBEX.ServerCluster.Object.ItemType.Leaf)
        {
            // A type is accepted when it is BaseForm, BaseUserControl or BaseClass, or derives
            // from one of them; any other type throws before anything is stored. A null type
            // passes the equality checks and then throws a NullReferenceException on IsSubclassOf.
            if (
                !(type == typeof(BaseForm) || type.IsSubclassOf(typeof(BaseForm))) &&
                !(type == typeof(BaseUserControl) || type.IsSubclassOf(typeof(BaseUserControl))) &&
                !(type == typeof(BaseClass) || type.IsSubclassOf(typeof(BaseClass)))
                )
            {
                throw new ArgumentException("Only support PELDEBEX.Client.Framework.BaseForm, PELDEBEX.Client.Framework.BaseUserControl and PELDEBEX.Client.Framework.PlugInModuleBase");
            }

            mName = name;
            mType = type;

            mAllowMultipleInstances = allowMultipleInstances;

            IsGadgetControl = isGadgetControl;
            GadgetTitle = gadgetTitle;
            GadgetDescription = gadgetDescription;
            GadgetImage = gadgetImage;
            ItemType = itemType;
            mModules = new ModuleList();
        }

        public IModule PrimaryModule
        {
            get
            {
                using (Utils.Common.TimedLock.Lock(mMultithreadingLock))
                {
                    // Returns the first instance marked primary in list order, or null when the
                    // list is empty or none is primary.
                    for (int i = 0; i < mModules.Count; ++i)
                    {
                        if (mModules[i].IsPrimary)
                        {
                            return mModules[i];
                        }
                    }

                    return null;
                }
            }
        }

        public IModule this[int index]
        {
            get
            {
                // An out-of-range index throws a plain Exception from ModuleList rather than
                // ArgumentOutOfRangeException.
                using (Utils.Common.TimedLock.Lock(mMultithreadingLock))
                {
                    return mModules[index];
                }
            }
        }

        public string Name => mName;

        public Type Type => mType;

        public int NumItems
        {
            get
            {
                using (Utils.Common.TimedLock.Lock(mMultithreadingLock))
                {
                    // The count is read under the lock but can change as soon as the lock is
                    // released.
                    return mModules.Count;
                }
            }
        }

        public bool AllowMultipleInstances => mAllowMultipleInstances;

        //---- static methods ----
        public static ModuleInfo Empty => new ModuleInfo(string.Empty, typeof(PELDEBEX.Client.Framework.BaseClass), false);

        //---- instance methods ----
        public IModule CreateModule()
        {
            // The overloads without a parent use ModuleInfoCollection.DefaultModule as parent, and
            // those without isPrimary pass false.
            return CreateModule(ModuleInfoCollection.DefaultModule, false);
        }

        public IModule CreateModule(IModule parent)
        {
            return CreateModule(parent, false);
        }

        public IModule CreateModule(bool isPrimary)
        {
            return CreateModule(ModuleInfoCollection.DefaultModule, isPrimary);
        }

        public IModule CreateModule(IModule parent, bool isPrimary)
        {
            // A null param makes the full overload use the parameterless constructor.
            return CreateModule(parent, null, isPrimary);
        }

        public IModule CreateModule(object param, bool isPrimary)
        {
            return CreateModule(ModuleInfoCollection.DefaultModule, param, isPrimary);
        }

        /// <summary>
        /// The single-instance check is made under the lock, but the lock is released before
        /// construction, so the check is repeated under the lock before the instance is added.
        /// </summary>
        public IModule CreateModule(IModule parent, object param, bool isPrimary)
        {
            // This check sits outside the try, so its ApplicationException reaches the caller. The
            // same failure found by the later check is caught instead and turned into a null
            // result.
            using (TimedLock mConstructionLock = TimedLock.Lock(mMultithreadingLock))
            {
                if (mModules.Count != 0 && !mAllowMultipleInstances)
                {
                    throw new System.ApplicationException(mType.FullName + " doesn't allow multiple instances.");
                }
            }

            try
            {
                logger.LogInformation("Constructing instance of {Name}...", Name);
                object instance;

                // With a param, the type must have a public constructor taking one
                // ConstructorParam, which wraps param; without one, it needs a public
                // parameterless constructor. A missing constructor throws, and the catch below
                // turns that into a logged null.
                if (param == null)
                {
                    System.Reflection.ConstructorInfo constructor = mType.GetConstructor(Type.EmptyTypes);
                    if (constructor == null)
                    {
                        throw new System.ApplicationException(mType.FullName + " doesn't provide the compatible constructor.");
                    }

                    instance = constructor.Invoke(Array.Empty<object>());
                }
                else
                {
                    System.Reflection.ConstructorInfo constructor = mType.GetConstructor(new Type[] { typeof(ConstructorParam) });
                    if (constructor == null)
                    {
                        throw new System.ApplicationException(mType.FullName + " doesn't provide the compatible constructor.");
                    }

                    var constructorParam = new ConstructorParam(param);
                    instance = constructor.Invoke(new object[] { constructorParam });
                }

                if (instance == null)
                {
                    return null;
                }

                // A type that does not implement IModule fails this cast, which is also caught and
                // returns null. Initialize runs before ParentModule, IsPrimary and ModuleInfo are
                // set, so it cannot rely on them.
                var module = (IModule)instance;
                module.Initialize();
                module.ParentModule = parent;
                module.IsPrimary = isPrimary;
                module.ModuleInfo = this;

                using (TimedLock.Lock(mMultithreadingLock))
                {
                    // Repeated because two callers may both pass the first check while
                    // constructing outside the lock. Only the first one to get here is added; the
                    // other's instance is not recorded and its call returns null.
                    if (mModules.Count != 0 && !mAllowMultipleInstances)
                    {
                        throw new System.ApplicationException(mType.FullName + " doesn't allow multiple instances.");
                    }

                     // link the current module into parent module
                    parent.AddChildModule(module);

                    // The parent link is made before the instance is recorded here, both under the
                    // lock. A null parent throws at that link, so the instance is not added and
                    // null is returned.
                    mModules.AddItem(module);
                }

                // Raised after the lock is released, with this ModuleInfo as sender and the name
                // and new instance in the arguments.
                ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("MODULE_CREATED", this, new ModuleCreatedEventArgs(Name, module));
                return module;
            }
            catch (Exception exp)
            {
                // Every failure after the first check ends here, so callers must test for null
                // rather than catch.
                logger.LogError(exp, "Error constructing instance of {Name}", Name);
                return null;
            }
        }

        public void RemoveModule(IModule module)
        {
            logger.LogInformation("Removing instance of {Name}...", Name);

            using (TimedLock.Lock(mMultithreadingLock))
            {
                try
                {
                    // An instance that is not in the list is only logged, so a second call for the
                    // same instance does nothing more.
                    if (!mModules.Contains(module))
                    {
                        logger.LogInformation("Skipped removing instance of {Name} because the instance was not found (maybe it's already removed )...", Name);
                    }
                    else
                    {
                        // The instance is taken out of this list and out of its parent's children,
                        // but it is not closed or disposed here.
                        mModules.RemoveItem(module);
                        if (module.ParentModule != null)
                        {
                            module.ParentModule.RemoveChildModule(module);
                        }
                    }
                }
                catch (Exception exp)
                {
                    logger.LogError(exp, "Error removing instance of {Name}", Name);
                }
            }
        }

        public void CloseAllModules()
        {
            logger.LogInformation("Closing all instances of {Name}...", Name);

            using (TimedLock.Lock(mMultithreadingLock))
            {
                try
                {
                    // Walks from the last instance to the first, closing the UI and then disposing
                    // each instance not yet disposed. A failure in one is logged and the loop
                    // moves on to the next.
                    for (int i = mModules.Count - 1; i >= 0; --i)
                    {
                        IModule module = mModules[i];

                        if (!module.IsModuleDisposed)
                        {
                            logger.LogInformation("Closing {Index} instance of {Name}...", i, Name);

                            try
                            {
                                //---- close user interface
                                module.CloseUI(); 
                                //---- finalize the module
                                module.Dispose();
                            }
                            catch (Exception exp)
                            {
                                logger.LogError(exp, "Error finalizing {Index} instance of {Name}", i, Name);
                            }
                        }
                    }

                    // The list is emptied even when some instances failed to close. Parent child
                    // links are not touched here, unlike in RemoveModule.
                    mModules.Clear();
                }
                catch (Exception exp)
                {
                    logger.LogError(exp, "Error closing all instances of {Name}", Name);
                }
            }
        }

        public bool Contains(IModule module)
        {
            using (TimedLock.Lock(mMultithreadingLock))
            {
                return mModules.Contains(module);
            }
        }

        /// <summary>Names of the modules that the call screens hand their actions to.</summary>
        public const string CalendarModule = "Calendar.Modules.Main", PhoneModule = "Phone.Modules.Editor", MediaPlayerModule = "Phone.Modules.Previewer";
    }
}
