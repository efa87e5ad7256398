/*
 * Tests for several small libraries: ZipService archiving and extraction, DotNetUtils reading a
 * release number through IRegistry, the JSON-backed column type, HTTP response helpers, the
 * Autofac-backed service provider and XmlRegistry. Each class stands alone. The file tests work
 * under a random temp folder or file and delete it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using Autofac;
using Microsoft.Extensions.DependencyInjection;
using PELDEBEX.Library.Registry;
using PELDEBEX.Utils.Data;
using PELDEBEX.Utils.DependencyInjection;
using PELDEBEX.Utils.Web;
using PELDEBEX.Utils.Win32;
using PELDEBEX.Utils.Zip;
using Xunit;

namespace PELDEBEX.Utils.Tests
{
    public class ZipTests
    {
        [Fact]
        public void ArchivedFolderExtractsToTheSameFiles()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "in", "sub"));
            File.WriteAllText(Path.Combine(root, "in", "sub", "a.txt"), "hello");
            var zip = Path.Combine(root, "a.zip");
            var service = new ZipService();

            // Entries keep their path relative to "in", so extraction recreates sub/a.txt under
            // "out".
            service.ArchiveFiles(Path.Combine(root, "in"), zip);
            service.ExtractToDirectory(zip, Path.Combine(root, "out"));

            Assert.Equal("hello", File.ReadAllText(Path.Combine(root, "out", "sub", "a.txt")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void AnEntryLeadingOutOfTheFolderIsRefused()
        {
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            var zip = Path.Combine(root, "evil.zip");
            // System.IO.Compression writes the entry name as given, so the archive holds an entry
            // that starts with "../".
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                using (var writer = new StreamWriter(archive.CreateEntry("../evil.txt").Open()))
                {
                    writer.Write("x");
                }
            }

            // Extraction must throw IOException, and nothing may be written beside the target
            // folder.
            Assert.Throws<IOException>(() => new ZipService().ExtractToDirectory(zip, Path.Combine(root, "out")));
            Assert.False(File.Exists(Path.Combine(root, "evil.txt")));
            Directory.Delete(root, true);
        }
    }

    public class Win32Tests
    {
        /// <summary>
        /// Every subkey opens to this same key and every value name returns Release, so one number
        /// decides each check.
        /// </summary>
        private class Key : IRegistryKey
        {
            public int? Release;

            public IRegistryKey OpenSubKey(string key) => this;

            public object GetValue(string name) => Release;

            public void Dispose()
            {
            }
        }

        private class Registry : IRegistry
        {
            public Key Key = new Key();

            public IRegistryKey GetBaseKey(RegistryKeyType registryKeyType, RegistryScope registryScope = RegistryScope.Default) => Key;

            public bool IsKeyExists(RegistryKeyType registryKeyType, string key) => true;
        }

        [Fact]
        public void DotNet48NeedsItsReleaseNumber()
        {
            var registry = new Registry();
            var utils = new DotNetUtils(Common.AppLogger.LoggerFactory, registry);

            // With 528040, 4.8 counts as installed; with 461808 it does not, though 472 does; with
            // no value, nothing does.
            registry.Key.Release = 528040;
            Assert.True(utils.IsInstalled(DotNetVersion.V48));
            registry.Key.Release = 461808;
            Assert.False(utils.IsInstalled(DotNetVersion.V48));
            Assert.True(utils.IsInstalled(472));
            registry.Key.Release = null;
            Assert.False(utils.IsInstalled(472));
        }
    }

    public class DataTests
    {
        public class Settings
        {
            public List<string> Folders { get; set; }
        }

        [Fact]
        public void JsonColumnTypeCopiesAndComparesByItsJson()
        {
            var type = new JsonSerializableType<Settings>();
            var value = new Settings { Folders = new List<string> { "Inbox" } };

            // DeepCopy gives a separate object that still compares equal, and Disassemble followed
            // by Assemble rebuilds the value.
            var copy = (Settings)type.DeepCopy(value, null);
            var cached = (Settings)type.Assemble(type.Disassemble(value, null, null), null, null);

            Assert.NotSame(value, copy);
            Assert.True(type.IsEqual(value, copy));
            Assert.Equal("Inbox", cached.Folders[0]);
            // Changing the copy's list makes the two unequal, so the copy does not share its list
            // with the original.
            copy.Folders.Add("Sent");
            Assert.False(type.IsEqual(value, copy));
        }

    }

    public class WebTests
    {
        [Fact]
        public void AFailedResponseThrowsWithItsStatusAndBody()
        {
            var response = new HttpResponseMessage(HttpStatusCode.Forbidden) { Content = new StringContent("no licence") };

            // A non-success status throws with the response body as its message and the status
            // kept; an OK response does not throw.
            var ex = Assert.Throws<HttpRequestWithStatusCodeException>(() => response.EnsureSuccessResponse());
            Assert.Equal("no licence", ex.Message);
            Assert.Equal(HttpStatusCode.Forbidden, ex.HttpStatusCode);
            new HttpResponseMessage(HttpStatusCode.OK).EnsureSuccessResponse();
            // A header with several values yields the first one.
            Assert.Equal("b", new Dictionary<string, IList<string>> { ["Token"] = new List<string> { "b", "c" } }.GetHeaderFromDictionary("Token"));
        }
    }

    public class AutoFacTests
    {
        private class Counter
        {
        }

        [Fact]
        public void ServiceProviderResolvesByTypeByNameAndPerScope()
        {
            var builder = new ContainerBuilder();
            // Resolves to whatever the static ServiceProvider holds at resolve time, so after the
            // assignment below the provider returns itself.
            builder.Register<IExtendServiceProvider>(context => ApplicationDependencyInjection.ServiceProvider).As<IExtendServiceProvider>();
            // One instance per lifetime scope: the same within a scope and different across
            // scopes.
            builder.RegisterType<Counter>().InstancePerLifetimeScope();
            builder.RegisterType<Counter>().Named<Counter>("other");
            ApplicationDependencyInjection.ServiceProvider = new PELDEBEX.Utils.AutoFacDependencyInjection.ServiceProvider(builder);
            var provider = ApplicationDependencyInjection.ServiceProvider;

            Assert.Same(provider, provider.GetService<IExtendServiceProvider>());
            Assert.NotNull(provider.GetService<Counter>("other"));
            using (var scope1 = provider.GetService<IServiceScopeFactory>().CreateScope())
            using (var scope2 = provider.GetService<IServiceScopeFactory>().CreateScope())
            {
                var counter = scope1.ServiceProvider.GetService<Counter>();
                Assert.Same(counter, scope1.ServiceProvider.GetService<Counter>());
                Assert.NotSame(counter, scope2.ServiceProvider.GetService<Counter>());
            }
        }
    }

    public class RegistryTests
    {
        [Fact]
        public void StoredValuesAreReadBackFromTheFile()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            var registry = new XmlRegistry();
            // Loads a path that does not yet exist; a second instance reading the stored values
            // proves the stores wrote them to the file.
            registry.Load(file);
            registry.StoreInt(@"Window\Main", "Width", 640);
            registry.StoreBool(@"Window\Main", "Maximized", true);

            var reloaded = new XmlRegistry();
            reloaded.Load(file);

            Assert.Equal(640, reloaded.LoadInt(@"Window\Main", "Width"));
            Assert.True(reloaded.LoadBool(@"Window\Main", "Maximized"));
            // A value never stored reads as null.
            Assert.Null(reloaded.LoadNullableInt(@"Window\Main", "Height"));
            File.Delete(file);
        }
    }
}
