using System.Diagnostics;
using System.Net;
using System.Text;
using Duende.IdentityModel.OidcClient.Browser;

namespace AuthGameAccountant;

/// <summary>
/// The "browser" the library hands its authorize URL to — which is not a browser at all.
///
/// <para><c>Auth0Client.LoginAsync()</c> calls <see cref="InvokeAsync"/> with the URL it
/// has built, and expects the redirect the sign-in ends with to come back through it:
/// the authorization code the library then trades for tokens travels in that one
/// redirect. So this opens the URL in the user's <i>real</i> browser and then holds the
/// loopback door until that one redirect lands on it.</para>
///
/// <para>It answers first and reports after, and reads only the request target: a browser
/// hitting the door with a <c>favicon.ico</c> or a preconnect is not the sign-in finishing,
/// and treating it as one would hand the library a truncated URL to fail on.</para>
/// </summary>
public sealed class LoopbackBrowser : IBrowser, IDisposable
{
    private readonly HttpListener _listener;
    private readonly Action<string> _open;
    private readonly TimeSpan _timeout;
    private readonly int _port;

    private LoopbackBrowser(HttpListener listener, int port, Action<string>? open, TimeSpan? timeout)
    {
        _listener = listener;
        _port = port;
        // Tests pass their own opener here; the default hands the URL to the shell so the user's
        // registered browser handles it.
        _open = open ?? OpenSystemBrowser;
        // With no timeout given, the wait for the redirect ends after five minutes.
        _timeout = timeout ?? TimeSpan.FromMinutes(5);
    }

    /// <summary>
    /// The redirect the tenant must also list, e.g.
    /// <c>http://127.0.0.1:47602/callback</c> — registered in the Native app's
    /// <i>Allowed Callback URLs</i>.
    /// </summary>
    public string RedirectUri => $"http://127.0.0.1:{_port}/callback";

    /// <summary>
    /// Opens the door. Returns <c>false</c> with <paramref name="message"/> when no
    /// callback port is free — never a thrown exception for an ordinary busy port.
    /// </summary>
    public static bool TryStart(out LoopbackBrowser browser, out string message,
        Action<string>? open = null, TimeSpan? timeout = null)
    {
        foreach (int port in Auth0Config.CallbackPorts)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            try
            {
                // A port that fails to start leaves this listener unstarted and it is simply
                // abandoned while the next port is tried.
                listener.Start();
            }
            catch (HttpListenerException)
            {
                // Busy or forbidden — the next door in the list.
                continue;
            }

            browser = new LoopbackBrowser(listener, port, open, timeout);
            message = string.Empty;
            return true;
        }

        // The null is never read by callers because they only use browser when this returns true.
        browser = null!;
        message = "Sign-in could not open its callback door: ports "
                  + string.Join(" and ", Auth0Config.CallbackPorts)
                  + " are both in use.";
        return false;
    }

    public async Task<BrowserResult> InvokeAsync(BrowserOptions options,
        CancellationToken cancellationToken = default)
    {
        // The browser is launched before the deadline starts, so the timeout counts from just
        // after the launch call returns.
        _open(options.StartUrl);

        using var deadline = new CancellationTokenSource(_timeout);
        using CancellationTokenSource watch =
            CancellationTokenSource.CreateLinkedTokenSource(deadline.Token, cancellationToken);

        // GetContextAsync does not honour a CancellationToken, so the only way to end the
        // wait early is to stop the listener under it — which then rethrows, and is the
        // signal rather than a fault.
        using CancellationTokenRegistration registration =
            watch.Token.Register(_listener.Stop);

        try
        {
            while (true)
            {
                HttpListenerContext context = await _listener.GetContextAsync().ConfigureAwait(false);
                string url = context.Request.Url?.ToString() ?? string.Empty;
                // Only the path is compared, so the query string carrying the code and state does
                // not affect the match; any other path, such as a favicon request, is answered and
                // ignored.
                bool isCallback = context.Request.Url?.AbsolutePath == "/callback";

                // The page is written before returning so the browser tab gets a response even
                // though the listener is closed right after.
                await RespondAsync(context.Response, isCallback).ConfigureAwait(false);

                if (isCallback)
                {
                    // The full URL including its query is passed back, since the library reads the
                    // code and state from it.
                    return new BrowserResult { ResultType = BrowserResultType.Success, Response = url };
                }
                // Not ours to keep: a stray request, so the door stays open for it.
            }
        }
        catch (Exception) when (watch.IsCancellationRequested)
        {
            // Stopping the listener forces the wait above to throw, and that is how an
            // expired deadline looks from inside it — so it is caught here rather than
            // being mistaken for the HTTP pipeline having failed.
            return new BrowserResult
            {
                ResultType = cancellationToken.IsCancellationRequested
                    ? BrowserResultType.UserCancel
                    : BrowserResultType.Timeout,
                Error = "The browser never came back to the app.",
            };
        }
    }

    private static async Task RespondAsync(HttpListenerResponse response, bool isCallback)
    {
        string body = isCallback
            ? "<!doctype html><meta charset=\"utf-8\"><title>Game Accountant</title>"
              + "<body style=\"font-family:sans-serif;margin:3rem\">Returning you to <b>Game Accountant</b>"
              + " — this tab can be closed.</body>"
            : string.Empty;

        byte[] bytes = Encoding.UTF8.GetBytes(body);
        // Stray requests get an empty 404, so nothing the browser fetches by itself looks like a
        // finished sign-in page.
        response.StatusCode = isCallback ? (int)HttpStatusCode.OK : (int)HttpStatusCode.NotFound;
        response.ContentType = "text/html; charset=utf-8";
        response.ContentLength64 = bytes.Length;
        await response.OutputStream.WriteAsync(bytes).ConfigureAwait(false);
        // Closing the output stream ends the response; without it the browser could keep waiting
        // on the connection.
        response.OutputStream.Close();
    }

    private static void OpenSystemBrowser(string url)
        => Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });

    public void Dispose()
    {
        try
        {
            // Close can be reached after the cancellation path already stopped the listener, so a
            // disposed listener is tolerated here.
            _listener.Close();
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
