namespace AuthGameAccountant;

/// <summary>
/// The tenant this program signs in against, and where it receives the answer.
/// </summary>
/// <remarks>
/// Auth0 keeps <b>no secret</b> for a Native application — <c>Domain</c> and
/// <c>ClientId</c> are public identifiers, the same on every build, so they live in
/// source rather than env-vars. <c>ClientSecret</c> deliberately does not appear: this
/// program is a public client and uses PKCE.
/// </remarks>
public static class Auth0Config
{
    public const string Domain = "tenant.auth0.example";

    public const string ClientId = "YOUR_AUTH0_CLIENT_ID";

    /// <summary>
    /// What is asked for at sign-in. <c>offline_access</c> is what brings back the
    /// refresh token kept in <see cref="AuthSession.RefreshToken"/>.
    /// </summary>
    public const string Scope = "openid profile email offline_access";

    /// <summary>
    /// Where the redirect is listened <i>for</i>. Tried in order until one opens: two
    /// fixed ports rather than a random one, so either can be allowed-listed once as a
    /// callback URL.
    /// </summary>
    public static readonly int[] CallbackPorts = { 47602, 47603 };

    /// <summary>
    /// Both values are non-empty constants, so this is always true as written; an empty Domain or
    /// ClientId would make sign-in stop before any port is opened.
    /// </summary>
    public static bool Configured => Domain.Length > 0 && ClientId.Length > 0;
}
