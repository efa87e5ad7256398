/*
 * Decides which claims IdentityServer issues for a request and whether the subject counts as
 * active. Selected client and subject claims are gathered, in a fixed order, into one list and
 * then appended to the issued claims.
 */
using External.Wrapper;
using IdentityServer4.Extensions;
using IdentityServer4.Models;
using IdentityServer4.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
	public class ProfileService : IProfileService
	{
		public async Task GetProfileDataAsync(ProfileDataRequestContext context)
		{
			List<Claim> actualClaims = new List<Claim>();
			// Only client claims of type ConstantValue.ClientId are copied; all other client
			// claims are dropped.
			List<Claim> clientClaims = context.Client.Claims.Where(m => m.Type == ConstantValue.ClientId).ToList();
			actualClaims.AddRange(clientClaims);
			string subjectId = context.Subject.GetSubjectId();
			actualClaims.Add(new Claim(ConstantValue.SubjectId, subjectId));
			List<Claim> subjectClaims = context.Subject.Claims.Where(m => m.Type == ConstantValue.ClientClientName).ToList();
			actualClaims.AddRange(subjectClaims);
			List<Claim> issuerClaims = context.Subject.Claims.Where(m => m.Type == ConstantValue.Issuer).ToList();
			actualClaims.AddRange(issuerClaims);
			context.IssuedClaims.AddRange(actualClaims);
			await Task.CompletedTask;
		}

		public async Task IsActiveAsync(IsActiveContext context)
		{
			// A subject is active whenever it has an identity; a null subject or identity makes it
			// inactive, with no user lookup.
			context.IsActive = context.Subject?.Identity != null;
			await Task.CompletedTask;
		}
	}
}
