using System.Security.Claims;
using Auth0.OidcClient;
using Duende.IdentityModel.OidcClient;

namespace AuthGameAccountant;

/// <summary>
/// Drives the Authorization Code + PKCE dance against the embedded tenant: open the
/// system browser, catch the redirect on the loopback door, trade the code, keep what
/// came back.
/// </summary>
public static class Auth0Login
{
    public static AuthSession? Current(string directory) => AuthSessionStore.Read(directory);

    /// <summary>
    /// Runs a full sign-in. <paramref name="openBrowser"/> defaults to launching the
    /// system browser; tests substitute a callback and drive the redirect themselves, so
    /// no browser ever opens and no port is left waiting.
    /// </summary>
    public static async Task<(AuthSession? Session, string Message)> SignInAsync(
        string directory,
        Action<string>? openBrowser = null,
        TimeSpan? timeout = null)
    {
        if (!Auth0Config.Configured)
        {
            return (null, "Auth0 is not set up yet: mint the tenant, then state its Domain "
                          + "and ClientId in Auth0Config.");
        }
        // The port is claimed before the client is built because the redirect URI it is given
        // names whichever port actually opened.
        if (!LoopbackBrowser.TryStart(out LoopbackBrowser browser, out string failure,
            openBrowser, timeout))
        {
            return (null, failure);
        }

        // Disposing closes the listener on every path out, including an error result or a thrown
        // exception from the login call.
        using (browser)
        {
            var client = new LoopbackAuth0Client(new Auth0ClientOptions
            {
                Domain = Auth0Config.Domain,
                ClientId = Auth0Config.ClientId,
                Scope = Auth0Config.Scope,
                RedirectUri = browser.RedirectUri,
                Browser = browser,
            });

            LoginResult result = await client.LoginAsync().ConfigureAwait(false);
            if (result.IsError)
            {
                return (null, $"Sign-in did not finish: {result.Error.TrimEnd('.')}.");
            }

            // The timestamp is taken once here and stored as LastValidatedUtc, so it marks when
            // this sign-in completed.
            AuthSession session = FromClaims(result.User, result.RefreshToken, DateTime.UtcNow);
            // The session is written only after a successful login; an error result leaves any
            // earlier file untouched.
            AuthSessionStore.Write(directory, session);
            return (session, $"Signed in as {session.Display}.");
        }
    }

    public static string SignOut(string directory)
    {
        AuthSessionStore.Forget(directory);
        return "Signed out on this machine.";
    }

    /// <summary>
    /// Builds a session from the verified claims. Split out so the claim mapping — the
    /// part most likely to go subtly wrong on a provider change — is tested without a
    /// browser or a tenant. For each field the first non-empty claim wins.
    /// </summary>
    public static AuthSession FromClaims(ClaimsPrincipal user, string? refreshToken, DateTime nowUtc)
    {
        // Claims are tried in the order listed, so "sub" beats NameIdentifier and "name" beats
        // "nickname"; a missing refresh token becomes an empty string rather than null.
        return new(
            Subject: First("sub", ClaimTypes.NameIdentifier),
            Name: First("name", "nickname", "preferred_username"),
            Email: First("email", ClaimTypes.Email),
            RefreshToken: refreshToken ?? string.Empty,
            LastValidatedUtc: nowUtc);

        string First(params string[] types)
        {
            foreach (string type in types)
            {
                string? value = user.FindFirst(type)?.Value;
                if (value != null && value.Length > 0)
                {
                    return value;
                }
            }
            // No matching non-empty claim yields an empty string, never null, which Display relies
            // on when it checks lengths.
            return string.Empty;
        }
    }

    private sealed class LoopbackAuth0Client(Auth0ClientOptions options)
        : Auth0ClientBase(options, "loopback");
}
