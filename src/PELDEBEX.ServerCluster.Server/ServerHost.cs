using System;
using System.IO;
using Microsoft.Extensions.Configuration;
using MySql.Data.MySqlClient;
using PELDEBEX.Utils.SpringDependencyInjection;
using PELDEBEX.Utils.WebApi;
using Spring.Context;
using Spring.Context.Support;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The server after the licence: the schema (Schema.sql) on the connection string "PELDEBEX" of the program's
    /// config, the object graph of objects.xml (its startup jobs as init-methods), and the web API at
    /// the setting "Port".
    /// </summary>
    public sealed class ServerHost : IDisposable
    {
        private readonly XmlApplicationContext _context;
        private readonly WebApp _webApp;

        private ServerHost(IConfiguration configuration)
        {
            CreateSchema();
            _context = new XmlApplicationContext("assembly://PELDEBEX.ServerCluster.Server/PELDEBEX.ServerCluster.Server/objects.xml");
            _webApp = new WebApp(new SpringServiceProvider(_context), "http://*:" + configuration["Port"]);
            _webApp.Start<ServerStartup>();
        }

        /// <summary>Creates the tables of Schema.sql that the database lacks.</summary>
        private static void CreateSchema()
        {
            using (var reader = new StreamReader(typeof(ServerHost).Assembly.GetManifestResourceStream("PELDEBEX.ServerCluster.Server.Schema.sql")))
            using (var connection = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PELDEBEX"].ConnectionString))
            using (var command = new MySqlCommand(reader.ReadToEnd(), connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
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
