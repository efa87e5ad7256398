using System;
using Microsoft.Extensions.Configuration;
using PELDEBEX.Utils.SpringDependencyInjection;
using PELDEBEX.Utils.WebApi;
using Spring.Context;
using Spring.Context.Support;

namespace PELDEBEX.ServerCluster.Server
{
    /// <summary>
    /// The server after the licence: the object graph of objects.xml (session factory on the connection string
    /// "PELDEBEX" of the program's config, schema brought up to the mappings, the startup jobs as init-methods), and
    /// the web API at
    /// the setting "Port".
    /// </summary>
    public sealed class ServerHost : IDisposable
    {
        private readonly XmlApplicationContext _context;
        private readonly WebApp _webApp;

        private ServerHost(IConfiguration configuration)
        {
            _context = new XmlApplicationContext("assembly://PELDEBEX.ServerCluster.Server/PELDEBEX.ServerCluster.Server/objects.xml");
            _webApp = new WebApp(new SpringServiceProvider(_context), "http://*:" + configuration["Port"]);
            _webApp.Start<ServerStartup>();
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
