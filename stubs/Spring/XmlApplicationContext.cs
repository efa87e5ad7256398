// Stand-in for Spring.NET's XML application context (Spring.Core: Spring.Context.Support):
// reads <objects> definitions (object, constructor-arg, property, ref, value, list, dictionary,
// import, tx:attribute-driven) from files, embedded resources or the app.config section
// "spring/objects", and ContextRegistry hands out the first context made, else builds the one that
// the app.config section "spring/context" names.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using Castle.DynamicProxy;
using Spring.Collections;
using Spring.Context.Attributes;
using Spring.Objects.Factory.Config;
using Spring.Objects.Factory.Support;
using Spring.Transaction;
using Spring.Transaction.Interceptor;

namespace Spring.Context.Support
{
    public class XmlApplicationContext : IApplicationContext, IDisposable
    {
        private static readonly ProxyGenerator ProxyGenerator = new ProxyGenerator();
        private readonly DefaultListableObjectFactory _factory = new DefaultListableObjectFactory();
        private string _transactionManagerName;
        private int _anonymous;

        /// <param name="configurationLocations">
        /// "config://spring/objects", "assembly://Assembly/Namespace/File.xml", "file://path" or a path.
        /// </param>
        public XmlApplicationContext(params string[] configurationLocations)
        {
            _factory.Context = this;
            foreach (var location in configurationLocations)
            {
                Load(location);
            }
            if (_transactionManagerName != null)
            {
                _factory.PostProcess = ApplyTransactionProxy;
            }
            ContextRegistry.RegisterContext(this);
            _factory.PreInstantiateSingletons();
        }

        public object GetObject(string name) => _factory.GetObject(name);

        public T GetObject<T>(string name) => (T)_factory.GetObject(name);

        public T GetObject<T>()
        {
            var objects = GetObjectsOfType(typeof(T));
            if (objects.Count != 1)
            {
                throw new InvalidOperationException(objects.Count + " objects of type " + typeof(T).FullName + " are defined; one was expected.");
            }
            return (T)objects.Values.Single();
        }

        public IDictionary<string, object> GetObjectsOfType(Type type) => _factory.GetObjectsOfType(type);

        public IDictionary<string, T> GetObjects<T>() => GetObjectsOfType(typeof(T)).ToDictionary(e => e.Key, e => (T)e.Value);

        public void Dispose()
        {
            ContextRegistry.Clear(this);
            _factory.Dispose();
        }

        /// <summary>
        /// With &lt;tx:attribute-driven/&gt;, an object with [Transaction] methods is handed out as a
        /// proxy of all its interfaces that runs those methods in a transaction of the named manager.
        /// </summary>
        private object ApplyTransactionProxy(object target, ObjectDefinition definition)
        {
            var type = target.GetType();
            var interfaces = type.GetInterfaces().Where(IsPublic).ToArray();
            if (interfaces.Length == 0 || !TransactionAttributeSource.IsTransactional(type))
            {
                return target;
            }
            var interceptor = new TransactionInterceptor { TransactionManager = (IPlatformTransactionManager)_factory.GetObject(_transactionManagerName) };
            return ProxyGenerator.CreateInterfaceProxyWithTarget(interfaces[0], interfaces.Skip(1).ToArray(), target, interceptor);
        }

        private static bool IsPublic(Type type)
        {
            return (type.IsPublic || type.IsNestedPublic) && (!type.IsGenericType || type.GetGenericArguments().All(IsPublic));
        }

        private void Load(string location)
        {
            var document = new XmlDocument();
            if (location.StartsWith("config://"))
            {
                var section = (XmlNode)ConfigurationManager.GetSection(location.Substring("config://".Length))
                    ?? throw new ConfigurationErrorsException("No configuration section " + location + ".");
                ReadObjects((XmlElement)section);
                return;
            }
            if (location.StartsWith("assembly://"))
            {
                var parts = location.Substring("assembly://".Length).Split('/');
                using (var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1] + "." + parts[2])
                    ?? throw new FileNotFoundException("No embedded resource " + location + "."))
                {
                    document.Load(stream);
                }
            }
            else
            {
                var path = location.StartsWith("file://") ? location.Substring("file://".Length) : location;
                document.Load(Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            }
            ReadObjects(document.DocumentElement);
        }

        private void ReadObjects(XmlElement root)
        {
            var defaultAutowire = Attribute(root, "default-autowire") ?? "no";
            var defaultLazy = Attribute(root, "default-lazy-init") == "true";
            foreach (var element in root.ChildNodes.OfType<XmlElement>())
            {
                switch (element.LocalName)
                {
                    case "object":
                        _factory.Register(ReadObject(element, defaultAutowire, defaultLazy));
                        break;
                    case "import":
                        Load(element.GetAttribute("resource"));
                        break;
                    case "attribute-driven":
                        _transactionManagerName = Attribute(element, "transaction-manager") ?? "transactionManager";
                        break;
                    default:
                        throw new XmlException("Unknown element <" + element.Name + "> in the object definitions.");
                }
            }
        }

        private ObjectDefinition ReadObject(XmlElement element, string defaultAutowire, bool defaultLazy)
        {
            var definition = new ObjectDefinition
            {
                ObjectType = TypeResolution.ResolveType(element.GetAttribute("type")),
                IsSingleton = Attribute(element, "singleton") != "false",
                IsLazyInit = (Attribute(element, "lazy-init") ?? (defaultLazy ? "true" : "false")) == "true",
                Autowire = Attribute(element, "autowire") ?? defaultAutowire,
                InitMethod = Attribute(element, "init-method"),
            };
            var names = (Attribute(element, "name") ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            definition.Name = Attribute(element, "id") ?? names.FirstOrDefault() ?? definition.ObjectType.FullName + "#" + _anonymous++;
            definition.Aliases.AddRange(names.Where(n => n != definition.Name));
            foreach (var child in element.ChildNodes.OfType<XmlElement>())
            {
                var value = ReadValue(child, defaultAutowire);
                if (child.LocalName == "constructor-arg")
                {
                    definition.ConstructorArgs.Add(new KeyValuePair<string, object>(Attribute(child, "index") ?? Attribute(child, "name"), value));
                }
                else if (child.LocalName == "property")
                {
                    definition.Properties.Add(new KeyValuePair<string, object>(child.GetAttribute("name"), value));
                }
            }
            return definition;
        }

        /// <summary>The value of a constructor-arg, property, entry or list item: ref/value attributes or one child element.</summary>
        private object ReadValue(XmlElement element, string defaultAutowire)
        {
            if (Attribute(element, "ref") is string reference)
            {
                return new RuntimeObjectReference(reference);
            }
            if (Attribute(element, "value") is string value)
            {
                return value;
            }
            switch (element.LocalName)
            {
                case "ref":
                    return new RuntimeObjectReference(Attribute(element, "object") ?? element.GetAttribute("local"));
                case "value":
                    return element.InnerText;
                case "null":
                    return null;
                case "object":
                    return ReadObject(element, defaultAutowire, true);
                case "list":
                    var list = new ManagedList();
                    list.AddRange(element.ChildNodes.OfType<XmlElement>().Select(e => ReadValue(e, defaultAutowire)));
                    return list;
                case "dictionary":
                    var dictionary = new ManagedDictionary();
                    foreach (var entry in element.ChildNodes.OfType<XmlElement>())
                    {
                        dictionary.Add(new KeyValuePair<object, object>(entry.GetAttribute("key"), ReadValue(entry, defaultAutowire)));
                    }
                    return dictionary;
                default:
                    var inner = element.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                    return inner == null ? element.InnerText : ReadValue(inner, defaultAutowire);
            }
        }

        private static string Attribute(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : null;
        }
    }

    /// <summary>
    /// The application's context: the first one made (its init-methods already find it here), else one built on
    /// first use from the app.config section "spring/context".
    /// </summary>
    public static class ContextRegistry
    {
        private static IApplicationContext _context;
        private static readonly object Lock = new object();

        public static IApplicationContext GetContext()
        {
            lock (Lock)
            {
                if (_context == null)
                {
                    var section = (XmlElement)ConfigurationManager.GetSection("spring/context")
                        ?? throw new ConfigurationErrorsException("The configuration has no section spring/context.");
                    _context = new XmlApplicationContext(section.ChildNodes.OfType<XmlElement>()
                        .Where(e => e.LocalName == "resource").Select(e => e.GetAttribute("uri")).ToArray());
                }
                return _context;
            }
        }

        public static void RegisterContext(IApplicationContext context)
        {
            lock (Lock)
            {
                // A context made while another is registered is ignored here, and GetContext keeps
                // handing out the first one. Spring.NET's registry keys contexts by name instead,
                // and throws when a second context with an already registered name is added.
                _context = _context ?? context;
            }
        }

        internal static void Clear(IApplicationContext context)
        {
            lock (Lock)
            {
                _context = _context == context ? null : _context;
            }
        }
    }

    /// <summary>Section handler of "spring/context": hands the section's XML to ContextRegistry.</summary>
    public class ContextHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// Returns the section's raw XML, and ContextRegistry.GetContext builds the context from
        /// its resource elements. Spring.NET's ContextHandler builds and registers the context
        /// itself and returns that context instead.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section) => section;
    }

    /// <summary>Section handler of "spring/objects": hands the section's XML to the context.</summary>
    public class DefaultSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section) => section;
    }
}
