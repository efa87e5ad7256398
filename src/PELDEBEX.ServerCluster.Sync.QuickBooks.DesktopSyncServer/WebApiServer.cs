/*
 * Hosts the web service at the port and path taken from the stored config, resolving its services
 * through the Spring context. The config is read once in the constructor, so later changes take
 * effect only in a new instance.
 */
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
            _webApp = new WebApp(new SpringServiceProvider(ctx), string.Format("http://*:{0}/{1}/", quickBooksDesktopWebConfig.Port, quickBooksDesktopWebConfig.Schema));
        }

        public void Start()
        {
            _webApp.Start<Startup>();
        }

        public void Stop()
        {
            _webApp.Stop();
        }
    }
}
