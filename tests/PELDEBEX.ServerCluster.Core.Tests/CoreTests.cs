using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using IdentityServer4.Models;
using IdentityServer4.Validation;
using Microsoft.Extensions.Configuration;
using Moq;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Core.Tests
{
    /// <summary>
    /// Checks the identity server parts. The client store builds its client from encrypted
    /// configuration secrets and finds it only by its fixed id, matched regardless of case. The
    /// resource store matches API and identity resources by scope name. The password validator
    /// signs a user in only with the stored password, putting the user id and role name into the
    /// subject's claims.
    /// </summary>
    public class CoreTests
    {
        /// <summary>
        /// The fixed id the client store must recognise. The test looks it up in upper case.
        /// </summary>
        private const string PostmanClientId = "c862f5dc-6032-1048-b693-82a3bc4132b4";

        [Fact]
        public void ClientStoreFindsOnlyItsFixedClients()
        {
            var encrypt = new EncryptService();
            // The secrets are encrypted with the same EncryptService instance the store receives.
            // The resulting client secret must equal the Sha256 of the plain text.
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["Constants:ClientSecretPostman"] = encrypt.Encrypt("postman-secret"),
                ["Constants:ClientSecretFantasy"] = encrypt.Encrypt("fantasy-secret"),
            }).Build();
            var store = new JalneLixClientStore(configuration, encrypt);

            var client = store.FindClientByIdAsync(PostmanClientId.ToUpperInvariant()).Result;
            Assert.Equal(PostmanClientId, client.ClientId);
            Assert.Equal("postman-secret".Sha256(), client.ClientSecrets.Single().Value);
            Assert.Equal(new[] { "healthbabytemperature.example", "profile" }, client.AllowedScopes);
            // Whitespace, an unknown Guid and a non-Guid name each yield null rather than an
            // exception.
            Assert.Null(store.FindClientByIdAsync(" ").Result);
            Assert.Null(store.FindClientByIdAsync(Guid.NewGuid().ToString()).Result);
            Assert.Null(store.FindClientByIdAsync("postman").Result);
        }

        [Fact]
        public void ResourceStoreMatchesApisByTheirScopes()
        {
            var store = new JalneLixResourceStore();

            var apis = store.FindApiResourcesByScopeAsync(new[] { "healthbabytemperature.example", "openid" }).Result;
            Assert.Equal("healthbabytemperature.example", apis.Single().Name);
            // "OPENID" in capitals still finds the openid identity resource. The API scope in the
            // same list adds no identity resource.
            var identities = store.FindIdentityResourcesByScopeAsync(new[] { "OPENID", "healthbabytemperature.example" }).Result;
            Assert.Equal("openid", identities.Single().Name);
        }

        [Fact]
        public void PasswordValidatorSignsInOnlyWithTheStoredPassword()
        {
            var role = new Role { Id = Guid.NewGuid(), Name = "Sales" };
            // The password is stored through EncryptRegistry, and the validator compares what the
            // user typed against that stored value.
            var user = new SystemUser { Id = Guid.NewGuid(), RoleId = role.Id, Password = "secret".EncryptRegistry() };
            var users = new Mock<ISystemUserService>();
            users.Setup(s => s.GetByName("ann")).Returns(user);
            var roles = new Mock<IRoleService>();
            roles.Setup(s => s.Get(role.Id)).Returns(role);
            var validator = new JalneLixResourceOwnerPasswordValidator(users.Object, roles.Object);

            var wrong = new ResourceOwnerPasswordValidationContext { UserName = "ann", Password = "guess" };
            validator.ValidateAsync(wrong).Wait();
            // A wrong password leaves Result null, with no error result set.
            Assert.Null(wrong.Result);

            var right = new ResourceOwnerPasswordValidationContext { UserName = "ann", Password = "secret" };
            validator.ValidateAsync(right).Wait();
            Assert.Equal(user.Id.ToString(), right.Result.Subject.FindFirst("sub").Value);
            Assert.Equal("Sales", right.Result.Subject.FindFirst("RoleName").Value);
        }
    }
}
