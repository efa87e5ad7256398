/*
 * Checks resource owner password grants against stored users and, on a match, issues a successful
 * result carrying the user's role as the RoleId and RoleName claims that GetProfileDataAsync later
 * copies from the subject. The supplied password is run through Encryption.EncryptRegistry and
 * compared with the stored value. With no user or a mismatched password, context.Result is left as
 * it was.
 */
using IdentityServer4.Validation;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Permission;
using System;

namespace PELDEBEX.ServerCluster.Core
{
    public class JalneLixResourceOwnerPasswordValidator : IResourceOwnerPasswordValidator
    {
        private readonly ISystemUserService _systemUserService;
        private readonly IRoleService _roleService;
        public JalneLixResourceOwnerPasswordValidator(ISystemUserService systemUserService, IRoleService roleService)
        {
            _systemUserService = systemUserService;
            _roleService = roleService;
        }

        public async Task ValidateAsync(ResourceOwnerPasswordValidationContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            string userName = context.UserName; string password = context.Password;
            SystemUser systemUser = _systemUserService.GetByName(userName);

            // The null check comes first, so an unknown user name never reaches the password
            // comparison.
            if (systemUser != null && systemUser.Password == Encryption.EncryptRegistry(password))
            {
                Role role = _roleService.Get(systemUser.RoleId);
                List<Claim> claims = new List<Claim>() { new Claim("RoleId", systemUser.RoleId.ToString()), new Claim("RoleName", role.Name) };

                // The user's Id becomes the subject id, with "password" as the authentication
                // method and "Local" as the identity provider.
                context.Result = new GrantValidationResult(systemUser.Id.ToString(), "password", claims, "Local", null);
            }
            // Nothing else is awaited, so the method completes synchronously.
            await Task.CompletedTask;
        }
    }
}
