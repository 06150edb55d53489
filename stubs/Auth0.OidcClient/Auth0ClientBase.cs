// Stand-in for the Auth0.OidcClient library's client base class, which no registry here serves:
// only the members the sign-in library calls. The Authorization Code + PKCE work is done by the
// served Duende.IdentityModel.OidcClient.
using Duende.IdentityModel.OidcClient;

namespace Auth0.OidcClient;

/// <summary>
/// Signs in against the tenant named by <see cref="Auth0ClientOptions.Domain"/>, or against the
/// authority the <c>GAMEACCOUNTANT_AUTH_AUTHORITY</c> environment variable names, such as a
/// stand-in sign-in server on <c>http://127.0.0.1:47700</c>.
/// </summary>
public abstract class Auth0ClientBase
{
    /// <summary>The setting that points sign-in away from the tenant, at this machine in runs and tests.</summary>
    public const string AuthorityVariable = "GAMEACCOUNTANT_AUTH_AUTHORITY";

    private readonly Auth0ClientOptions _options;

    /// <param name="platformName">Which kind of client this is; unused, as the stand-in sends no telemetry.</param>
    protected Auth0ClientBase(Auth0ClientOptions options, string platformName) => _options = options;

    /// <summary>
    /// Runs the whole sign-in through the options' browser. Every failure, an authority that can't
    /// be reached included, comes back as an error result rather than an exception, so a caller has
    /// one path to report it.
    /// </summary>
    public async Task<LoginResult> LoginAsync(CancellationToken cancellationToken = default)
    {
        string? setting = Environment.GetEnvironmentVariable(AuthorityVariable);
        string authority = string.IsNullOrWhiteSpace(setting) ? $"https://{_options.Domain}" : setting.Trim();

        var client = new Duende.IdentityModel.OidcClient.OidcClient(new OidcClientOptions
        {
            Authority = authority,
            ClientId = _options.ClientId,
            Scope = _options.Scope,
            RedirectUri = _options.RedirectUri,
            Browser = _options.Browser,
            // The id_token already carries name and email; a userinfo call would be a second trip.
            LoadProfile = false,
        });

        try
        {
            return await client.LoginAsync(new LoginRequest(), cancellationToken).ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // Duende throws when the discovery document can't be loaded; the caller expects a result.
            return new LoginResult(ex.Message);
        }
    }
}
