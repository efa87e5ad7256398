/*
 * Contract for starting a web app configured by a startup class type, and for stopping it.
 */
namespace PELDEBEX.Utils.WebApi {
    public interface IWebApp
    {
        void Start<TStartUp>() where TStartUp : class;
        void Stop();
    }
}
