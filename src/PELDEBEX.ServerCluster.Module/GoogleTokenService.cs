/*
 * Object service for GoogleToken, built on the token DAO and adding no members of its own.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class GoogleTokenService : ObjectService<GoogleToken>, IGoogleTokenService
    {
        public GoogleTokenService(IGoogleTokenDao googleTokenDao)
            : base(googleTokenDao)
        {

        }
    }
}
