using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;

namespace PELDEBEX.Utils.WebApi
{
    /// <summary>
    /// Serves the pipeline below the path of the host's URL (Kestrel has no URL paths of its own);
    /// an empty path leaves the pipeline as it is.
    /// </summary>
    public class PathBaseStartupFilter : IStartupFilter
    {
        private readonly string _pathBase;

        public PathBaseStartupFilter(string pathBase)
        {
            _pathBase = pathBase;
        }

        public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next)
        {
            return app =>
            {
                if (_pathBase.Length > 0)
                {
                    app.UsePathBase(_pathBase);
                }
                next(app);
            };
        }
    }
}
