using IdentityServer4.Models;

namespace PELDEBEX.ServerCluster.Core
{
    /// <summary>
    /// The scopes the token server's clients may ask for: the two APIs that JalneLixResourceStore
    /// serves, and the user's basic profile, which is its "profile" identity resource.
    /// </summary>
    public static class IdentityServerConfig
    {
        public static class Scopes
        {
            // The names that the account services ask for (DrataLorUserAccountService, JalneLixUserAccountService).
            public static readonly Scope FloApi = new Scope("healthbabytemperature.example");
            public static readonly Scope Fantasy = new Scope("jalnelix.ticket.service");
            public static readonly Scope BasicUserProfile = new Scope(new IdentityResources.Profile().Name);
        }
    }
}
