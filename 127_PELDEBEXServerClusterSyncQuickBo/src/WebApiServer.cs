using Spring.Context;

using PELDEBEX.Utils.SpringDependencyInjection;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class WebApiServer
    {
        private readonly WebApp _webApp;
        public WebApiServer(IApplicationContext ctx)
        {
            var quickBooksDesktopWebConfigService = ctx.GetObject<IQuickBooksDesktopWebConfigService>();
            var quickBooksDesktopWebConfig = quickBooksDesktopWebConfigService.Get();
            // Builds the listening prefix from Schema and Port, and hands Spring-registered
            // services to the server.
            _webApp = new WebApp(new SpringServiceProvider(ctx), string.Format("http://*:{0}/{1}/", quickBooksDesktopWebConfig.Schema, quickBooksDesktopWebConfig.Port));
        }

        public void Start()
        {
            _webApp.Start();
        }

        public void Stop()
        {
            _webApp.Stop();
        }
    }
}
