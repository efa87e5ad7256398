/*
 * Holds the token endpoint path, relative and without a leading slash, so it can be appended to an
 * identity server base address.
 */
namespace PELDEBEX.Utils.WebApi.IdentityServer
{
  public class IdentityServerEndPointUrl
  {
    public const string TokenUrl = "connect/token";
  }
}
