/*
 * Validates IdentityServer resource owner password requests by checking the user name and password
 * through the injected user service. For an enabled user, it sets a successful grant result.
 */
using External.Wrapper;
using IdentityServer4;
using IdentityServer4.Validation;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
	public class DefaultResourceOwnerPasswordValidator : IResourceOwnerPasswordValidator
	{
		private readonly IUserService mUserService;

		public DefaultResourceOwnerPasswordValidator(IUserService userService)
		{
			mUserService = userService;
		}

		public async Task ValidateAsync(ResourceOwnerPasswordValidationContext context)
		{
			IUser user = await mUserService.ValidateCredentials(context.UserName, context.Password);
			// A null user, or an IsEnabled of false or null, leaves context.Result unset here, so
			// no success result is issued.
			if (user != null && user.IsEnabled == true)
			{
				context.Result = new GrantValidationResult(
					subject: user.Id.ToString(),
					authenticationMethod: ConstantValue.FormPassword,
					claims: (IEnumerable<Claim>)user.Claims,
					identityProvider: IdentityServerConstants.LocalIdentityProvider,
					customResponse: null
				);
			}
		}
	}
}
