/*
 * Defines custom JWT claim type names as constants, and nameof makes each value equal its field
 * name, so UserId is "UserId".
 */
namespace PELDEBEX.Utils.WebApi.IdentityServer
{
  public static class CustomJwtClaimsTypes
  {
    public const string ClientRole = nameof(ClientRole);
    public const string UserRole = nameof(UserRole);
    public const string UserId = nameof(UserId);
    public const string BusinessUnitId = nameof(BusinessUnitId);
  }
}
