using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using Auth0.OidcClient;
using AuthGameAccountant;
using SignInServer;

namespace GameAccountant.Tests.Auth;

/// <summary>
/// Sign-in through <see cref="Auth0Login"/> against the stand-in sign-in server, the "browser" being
/// this test's own request to the authorize URL. All in one class because the callback ports
/// 47602/47603 are fixed in <see cref="Auth0Config"/>, and xunit never runs one class's tests side by side.
/// </summary>
public sealed class Auth0LoginTests : IClassFixture<Auth0LoginTests.LocalServer>, IDisposable
{
    private readonly string _directory = Directory.CreateTempSubdirectory("auth-test-").FullName;

    public void Dispose() => Directory.Delete(_directory, recursive: true);

    /// <summary>
    /// Starts the server on a free loopback port and points sign-in at it, so no test ever reaches the
    /// tenant named in <see cref="Auth0Config.Domain"/>.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        private readonly StandInSignInServer _server = StandInSignInServer.Start(Loopback.FreePort(),
            "Test Player", "player@example.test");

        // Put back afterwards, so a run-wide setting (.ci/run) still keeps later sign-ins on this machine.
        private readonly string? _before = Environment.GetEnvironmentVariable(Auth0ClientBase.AuthorityVariable);

        public LocalServer() => Environment.SetEnvironmentVariable(Auth0ClientBase.AuthorityVariable, _server.Authority);

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(Auth0ClientBase.AuthorityVariable, _before);
            _server.Dispose();
        }
    }

    /// <summary>The whole job: sign in, find the session again on the next start, sign out.</summary>
    [Fact]
    public async Task SignIn_RemembersTheSession_UntilSignOut()
    {
        // No proxy: the authorize redirect must land on the loopback callback of this process.
        using var browser = new HttpClient(new HttpClientHandler { UseProxy = false });
        Task<HttpResponseMessage>? visit = null;

        // The visit is not awaited inside the callback: the callback door only starts answering after
        // the browser has been opened, so waiting here would wait forever.
        var (session, message) = await Auth0Login.SignInAsync(_directory,
            url => visit = browser.GetAsync(url, TestContext.Current.CancellationToken),
            TimeSpan.FromSeconds(20));

        Assert.Equal("Signed in as Test Player (player@example.test).", message);
        Assert.NotNull(session);
        Assert.Equal("Test Player (player@example.test)", session.Display);
        Assert.NotEmpty(session.RefreshToken);
        Assert.Equal(HttpStatusCode.OK, (await visit!).StatusCode);

        string path = AuthSessionStore.PathIn(_directory);
        if (!OperatingSystem.IsWindows())
        {
            // The file holds a refresh token, so only its owner may read it.
            Assert.Equal(UnixFileMode.UserRead | UnixFileMode.UserWrite, File.GetUnixFileMode(path));
        }
        Assert.Equal(session, Auth0Login.Current(_directory));

        Auth0Login.SignOut(_directory);
        Assert.False(File.Exists(path));
        Assert.Null(Auth0Login.Current(_directory));
    }

    /// <summary>A browser that never comes back must end the wait with a message, not hang.</summary>
    [Fact]
    public async Task SignIn_BrowserNeverReturns_TimesOut()
    {
        var (session, message) = await Auth0Login.SignInAsync(_directory, _ => { }, TimeSpan.FromMilliseconds(300));

        Assert.Null(session);
        Assert.Equal("Sign-in did not finish: The browser never came back to the app.", message);
        Assert.False(File.Exists(AuthSessionStore.PathIn(_directory)));
    }

    /// <summary>Both callback ports taken is an ordinary message, not a thrown exception.</summary>
    [Fact]
    public async Task SignIn_BothCallbackPortsBusy_SaysSo()
    {
        var held = Auth0Config.CallbackPorts.Select(port => new TcpListener(IPAddress.Loopback, port)).ToList();
        held.ForEach(listener => listener.Start());
        try
        {
            var (session, message) = await Auth0Login.SignInAsync(_directory, _ => { }, TimeSpan.FromSeconds(5));

            Assert.Null(session);
            Assert.Equal("Sign-in could not open its callback door: ports 47602 and 47603 are both in use.", message);
        }
        finally
        {
            held.ForEach(listener => listener.Stop());
        }
    }

    /// <summary>Empty claims are passed over and the earlier claim type wins over a later one.</summary>
    [Fact]
    public void FromClaims_TakesTheFirstNonEmptyClaimInOrder()
    {
        var user = new ClaimsPrincipal(new ClaimsIdentity(new[]
        {
            new Claim("sub", ""),
            new Claim(ClaimTypes.NameIdentifier, "id-2"),
            new Claim("preferred_username", "pref"),
            new Claim("nickname", "nick"),
            new Claim(ClaimTypes.Email, "second@example.test"),
            new Claim("email", "first@example.test"),
        }));
        var now = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        AuthSession session = Auth0Login.FromClaims(user, refreshToken: null, now);

        Assert.Equal(new AuthSession("id-2", "nick", "first@example.test", "", now), session);
    }
}
