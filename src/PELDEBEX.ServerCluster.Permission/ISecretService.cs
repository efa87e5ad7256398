/*
 * Issues tokens and signs them, giving both the current signature and the previous one, and has a
 * Start call.
 */
namespace PELDEBEX.ServerCluster.Permission
{
    public interface ISecretService
    {
        string GetSignature(string token);
        string GetSignaturePrev(string token);
        string GetToken();
        void Start();
    }
}
