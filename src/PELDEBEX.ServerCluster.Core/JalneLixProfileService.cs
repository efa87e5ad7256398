/*
 * Supplies IdentityServer4 with the claims issued for a subject and decides whether that subject
 * counts as active. GetProfileDataAsync gathers the client's "url" claims, the subject id as
 * "sub", and the subject's RoleId and RoleName claims, then appends them all to the issued claims
 * without checking which claim types were requested. IsActiveAsync treats any subject that has an
 * identity as active.
 */
using IdentityServer4.Extensions;
using IdentityServer4.Models;
using IdentityServer4.Services;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Core
{
    public class JalneLixProfileService : IProfileService
    {
        public Task GetProfileDataAsync(ProfileDataRequestContext context)
        {
            //Default claims
            var claims = new System.Collections.Generic.List<Claim>();


            //client claims
            System.Collections.Generic.IList<Claim> clientClaims = context.Client.Claims.Where(m => m.Type == "url").ToList();
            claims.AddRange(clientClaims);


            var sub = context.Subject.GetSubjectId();
            claims.Add(new Claim("sub", sub));

            System.Collections.Generic.IList<Claim> roleIdClaims = context.Subject.Claims.Where(m => m.Type == "RoleId").ToList();
            claims.AddRange(roleIdClaims);

            System.Collections.Generic.IList<Claim> roleNameClaims = context.Subject.Claims.Where(m => m.Type == "RoleName").ToList();
            claims.AddRange(roleNameClaims);

            // Claims are appended, so anything already issued stays and duplicates are not
            // removed.
            context.IssuedClaims.AddRange(claims);

            return Task.CompletedTask;
        }

        public Task IsActiveAsync(IsActiveContext context)
        {
            // A null subject or a subject without an identity yields false.
            context.IsActive = (context.Subject?.Identity != null);
            return Task.CompletedTask;
        }
    }
}
