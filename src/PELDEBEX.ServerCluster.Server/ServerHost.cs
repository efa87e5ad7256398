using System;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Configuration;
using MySql.Data.MySqlClient;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Personal;
using PELDEBEX.Utils.SpringDependencyInjection;
using PELDEBEX.Utils.WebApi;
using Spring.Context;
using Spring.Context.Support;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The server after the licence: the schema (Schema.sql, then Schema/*.sql) on the connection string "PELDEBEX"
    /// of the program's config, the schema upgrades after its SCHEMAVERSION (Personal.Update), the object graph of objects.xml and Objects/*.xml (its startup jobs as
    /// init-methods), and the web API at the setting "Port".
    /// </summary>
    public sealed class ServerHost : IDisposable
    {
        private readonly XmlApplicationContext _context;
        private readonly WebApp _webApp;

        private ServerHost(IConfiguration configuration)
        {
            var connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["PELDEBEX"];
            CreateSchema(connectionString.ConnectionString);
            Connect.InstanceOf().Config(AppDomain.CurrentDomain.BaseDirectory, "", connectionString.ConnectionString, connectionString.ProviderName);
            new Update(new DBAccess(true), new UpdateDataFactory()).Run();
            _context = new XmlApplicationContext(Resources("objects.xml", "Objects.", ".xml")
                .Select(name => "assembly://PELDEBEX.ServerCluster.Server/PELDEBEX.ServerCluster.Server/" + name).ToArray());
            _webApp = new WebApp(new SpringServiceProvider(_context), "http://*:" + configuration["Port"]);
            _webApp.Start<ServerStartup>();
        }

        /// <summary>The embedded file <paramref name="first"/>, then those of one folder, by name.</summary>
        private static string[] Resources(string first, string folder, string extension)
        {
            const string prefix = "PELDEBEX.ServerCluster.Server.";
            return new[] { first }.Concat(typeof(ServerHost).Assembly.GetManifestResourceNames()
                .Where(name => name.StartsWith(prefix + folder) && name.EndsWith(extension) && name != prefix + first)
                .Select(name => name.Substring(prefix.Length)).OrderBy(name => name, StringComparer.Ordinal)).ToArray();
        }

        /// <summary>Creates the tables of Schema.sql and Schema/*.sql that the database lacks.</summary>
        private static void CreateSchema(string connectionString)
        {
            using (var connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                foreach (var name in Resources("Schema.sql", "Schema.", ".sql"))
                {
                    using (var reader = new StreamReader(typeof(ServerHost).Assembly.GetManifestResourceStream("PELDEBEX.ServerCluster.Server." + name)))
                    using (var command = new MySqlCommand(reader.ReadToEnd(), connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        public static ServerHost Start(IConfiguration configuration) => new ServerHost(configuration);

        /// <summary>The server's object graph.</summary>
        public IApplicationContext Context => _context;

        public void Dispose()
        {
            _webApp.Stop();
            _context.Dispose();
        }
    }
}
