// Stand-in for the Auth0.OidcClient library's options class, which no registry here serves:
// only the members the sign-in library sets. Auth0ClientBase hands them on to Duende's OidcClient.
using Duende.IdentityModel.OidcClient.Browser;

namespace Auth0.OidcClient;

/// <summary>What a sign-in is made against: the tenant, this program's client, and the redirect.</summary>
public sealed class Auth0ClientOptions
{
    /// <summary>The tenant's host name; the authority is <c>https://{Domain}</c> unless the setting points elsewhere.</summary>
    public string Domain { get; set; } = string.Empty;

    public string ClientId { get; set; } = string.Empty;

    public string Scope { get; set; } = string.Empty;

    public string RedirectUri { get; set; } = string.Empty;

    /// <summary>Opens the authorize URL and brings back the redirect the sign-in ends with.</summary>
    public IBrowser? Browser { get; set; }
}
