// Stand-in for IdentityServer4's model types (IdentityServer4.Models): only the members the
// project calls, written from its calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;

namespace IdentityServer4.Models
{
    public class PersistedGrant
    {
        public string Key { get; set; }
        public string Type { get; set; }
        public string SubjectId { get; set; }
        public string ClientId { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime? Expiration { get; set; }
        public string Data { get; set; }
    }

    public enum TokenUsage { ReUse, OneTimeOnly }

    public enum AccessTokenType { Jwt, Reference }

    public static class GrantTypes
    {
        public static ICollection<string> ResourceOwnerPasswordAndClientCredentials =>
            new List<string> { "password", "client_credentials" };
    }

    public class Secret
    {
        public Secret(string value) { Value = value; }
        public string Value { get; set; }
    }

    public class Client
    {
        public string ClientId { get; set; }
        public ICollection<string> AllowedGrantTypes { get; set; } = new List<string>();
        public bool AllowOfflineAccess { get; set; }
        public bool AlwaysIncludeUserClaimsInIdToken { get; set; }
        /// <summary>
        /// Left unset, this is ReUse, the first enum value. IdentityServer4's Client defaults it to
        /// OneTimeOnly.
        /// </summary>
        public TokenUsage RefreshTokenUsage { get; set; }
        public int AccessTokenLifetime { get; set; } = 3600;
        public AccessTokenType AccessTokenType { get; set; }
        public ICollection<Secret> ClientSecrets { get; set; } = new List<Secret>();
        public ICollection<Claim> Claims { get; set; } = new List<Claim>();
        public ICollection<string> AllowedScopes { get; set; } = new List<string>();
    }

    public class Scope
    {
        public Scope(string name) { Name = name; }
        public string Name { get; set; }
    }

    public class IdentityResource
    {
        public IdentityResource(string name) { Name = name; }
        public string Name { get; set; }
    }

    public static class IdentityResources
    {
        public class OpenId : IdentityResource { public OpenId() : base("openid") { } }
        public class Profile : IdentityResource { public Profile() : base("profile") { } }
    }

    /// <summary>An API built from a name alone carries one scope of that name.</summary>
    public class ApiResource
    {
        public ApiResource(string name)
        {
            Name = name;
            Scopes = new List<Scope> { new Scope(name) };
        }
        public string Name { get; set; }
        public ICollection<Scope> Scopes { get; set; }
    }

    public class Resources
    {
        public Resources(IEnumerable<IdentityResource> identityResources, IEnumerable<ApiResource> apiResources)
        {
            IdentityResources = identityResources.ToList();
            ApiResources = apiResources.ToList();
        }
        public ICollection<IdentityResource> IdentityResources { get; }
        public ICollection<ApiResource> ApiResources { get; }
    }

    public class ProfileDataRequestContext
    {
        public ClaimsPrincipal Subject { get; set; }
        public Client Client { get; set; }
        public List<Claim> IssuedClaims { get; set; } = new List<Claim>();
    }

    public class IsActiveContext
    {
        public ClaimsPrincipal Subject { get; set; }
        public bool IsActive { get; set; }
    }

    public static class HashExtensions
    {
        /// <summary>Base64 of the SHA-256 of the UTF-8 text; null or empty stays empty.</summary>
        public static string Sha256(this string input)
        {
            if (string.IsNullOrEmpty(input)) return string.Empty;
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(input)));
        }
    }
}
