// Stand-in sign-in server, not the real sign-in service: a plain local OpenID Connect provider that
// signs every visitor in as the one user it was started with, so the sign-in library's Authorization
// Code + PKCE flow runs end to end on this machine. It listens on 127.0.0.1 only.
//   dotnet run --project stubs/SignInServer -- 47700 ["Test Player"] [player@example.test]
//   GAMEACCOUNTANT_AUTH_AUTHORITY=http://127.0.0.1:47700
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Web;

namespace SignInServer;

/// <summary>
/// Serves the discovery document, its key set, the authorize redirect and the token endpoint; the
/// id_token it issues is signed RS256 with a key made at start and published in the key set.
/// </summary>
public sealed class StandInSignInServer : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly RSA _key = RSA.Create(2048);
    private readonly string _keyId = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
    // Codes handed out by the authorize redirect and not yet traded; each can be traded once.
    private readonly ConcurrentDictionary<string, Grant> _grants = new();
    private readonly string _name;
    private readonly string _email;

    private sealed record Grant(string ClientId, string RedirectUri, string Challenge, string? Nonce);

    private StandInSignInServer(int port, string name, string email)
    {
        Authority = $"http://127.0.0.1:{port}";
        _name = name;
        _email = email;
    }

    /// <summary>What GAMEACCOUNTANT_AUTH_AUTHORITY is set to, and the issuer of every token.</summary>
    public string Authority { get; }

    /// <summary>Starts serving on 127.0.0.1:<paramref name="port"/> and returns at once.</summary>
    public static StandInSignInServer Start(int port, string name = "Test Player", string email = "player@example.test")
    {
        var server = new StandInSignInServer(port, name, email);
        server._listener.Prefixes.Add(server.Authority + "/");
        server._listener.Start();
        _ = server.ServeAsync();
        return server;
    }

    /// <summary>Arguments: port, then optionally the user's name and email. Runs until Ctrl+C.</summary>
    public static int Main(string[] args)
    {
        if (args.Length == 0 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SignInServer <port> [name] [email]");
            return 2;
        }
        using StandInSignInServer server = Start(port,
            args.Length > 1 ? args[1] : "Test Player", args.Length > 2 ? args[2] : "player@example.test");
        Console.WriteLine($"Stand-in sign-in server on {server.Authority}; "
                          + $"set GAMEACCOUNTANT_AUTH_AUTHORITY={server.Authority}. Ctrl+C stops it.");
        using var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
        stop.Wait();
        return 0;
    }

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync().ConfigureAwait(false);
            }
            catch (Exception) when (!_listener.IsListening)
            {
                // Dispose stopped the listener under the wait: that is the way out.
                return;
            }
            try
            {
                await HandleAsync(context).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // One bad request must not end the server for the next one.
                await WriteAsync(context.Response, 500, "text/plain", ex.Message).ConfigureAwait(false);
            }
        }
    }

    private Task HandleAsync(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        HttpListenerResponse response = context.Response;
        return (request.HttpMethod, request.Url!.AbsolutePath) switch
        {
            ("GET", "/.well-known/openid-configuration") => WriteJsonAsync(response, 200, new Dictionary<string, object>
            {
                ["issuer"] = Authority,
                ["authorization_endpoint"] = Authority + "/authorize",
                ["token_endpoint"] = Authority + "/oauth/token",
                ["jwks_uri"] = Authority + "/.well-known/jwks.json",
                ["response_types_supported"] = new[] { "code" },
                ["subject_types_supported"] = new[] { "public" },
                ["id_token_signing_alg_values_supported"] = new[] { "RS256" },
                ["code_challenge_methods_supported"] = new[] { "S256" },
                ["scopes_supported"] = new[] { "openid", "profile", "email", "offline_access" },
            }),
            ("GET", "/.well-known/jwks.json") => WriteJsonAsync(response, 200, new { keys = new[] { PublicKey() } }),
            ("GET", "/authorize") => AuthorizeAsync(request, response),
            ("POST", "/oauth/token") => TokenAsync(request, response),
            _ => WriteAsync(response, 404, "text/plain", "Not found."),
        };
    }

    /// <summary>
    /// Signs the visitor straight in (there is no login page) and sends the browser back to the
    /// loopback callback with a one-time code and the client's state.
    /// </summary>
    private Task AuthorizeAsync(HttpListenerRequest request, HttpListenerResponse response)
    {
        var query = request.QueryString;
        string? redirect = query["redirect_uri"];
        // The code only ever goes back to this machine.
        if (!Uri.TryCreate(redirect, UriKind.Absolute, out Uri? target) || target.Host != "127.0.0.1")
        {
            return WriteAsync(response, 400, "text/plain", "redirect_uri must be a http://127.0.0.1 address.");
        }
        if (query["response_type"] != "code" || query["code_challenge_method"] != "S256"
            || string.IsNullOrEmpty(query["code_challenge"]) || string.IsNullOrEmpty(query["client_id"]))
        {
            return WriteAsync(response, 400, "text/plain",
                "Expected response_type=code, client_id and an S256 code_challenge.");
        }

        string code = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));
        _grants[code] = new Grant(query["client_id"]!, redirect!, query["code_challenge"]!, query["nonce"]);
        string state = query["state"] is { } s ? "&state=" + Uri.EscapeDataString(s) : string.Empty;
        response.Redirect($"{redirect}{(redirect!.Contains('?') ? '&' : '?')}code={code}{state}");
        response.Close();
        return Task.CompletedTask;
    }

    /// <summary>Trades a code for tokens once its client, redirect and PKCE verifier match the grant.</summary>
    private async Task TokenAsync(HttpListenerRequest request, HttpListenerResponse response)
    {
        string body;
        using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
        {
            body = await reader.ReadToEndAsync().ConfigureAwait(false);
        }
        var form = HttpUtility.ParseQueryString(body);

        if (form["grant_type"] != "authorization_code")
        {
            await WriteErrorAsync(response, "unsupported_grant_type", "Only authorization_code is served.").ConfigureAwait(false);
            return;
        }
        if (form["code"] is not { } code || !_grants.TryRemove(code, out Grant? grant))
        {
            await WriteErrorAsync(response, "invalid_grant", "Unknown or already used code.").ConfigureAwait(false);
            return;
        }
        string verifier = form["code_verifier"] ?? string.Empty;
        string challenge = Base64Url.EncodeToString(SHA256.HashData(Encoding.ASCII.GetBytes(verifier)));
        if (form["client_id"] != grant.ClientId || form["redirect_uri"] != grant.RedirectUri
            || challenge != grant.Challenge)
        {
            await WriteErrorAsync(response, "invalid_grant", "client_id, redirect_uri or code_verifier does not match.")
                .ConfigureAwait(false);
            return;
        }

        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var claims = new Dictionary<string, object>
        {
            ["iss"] = Authority,
            ["aud"] = grant.ClientId,
            ["sub"] = "local|" + _email,
            ["iat"] = now,
            ["exp"] = now + 3600,
            ["name"] = _name,
            ["email"] = _email,
        };
        if (grant.Nonce != null)
        {
            claims["nonce"] = grant.Nonce;
        }

        await WriteJsonAsync(response, 200, new Dictionary<string, object>
        {
            ["access_token"] = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32)),
            ["token_type"] = "Bearer",
            ["expires_in"] = 3600,
            ["id_token"] = SignedJwt(claims),
            ["refresh_token"] = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32)),
        }).ConfigureAwait(false);
    }

    private string SignedJwt(Dictionary<string, object> claims)
    {
        string header = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(new { alg = "RS256", typ = "JWT", kid = _keyId }));
        string payload = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(claims));
        byte[] signature = _key.SignData(Encoding.ASCII.GetBytes($"{header}.{payload}"),
            HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return $"{header}.{payload}.{Base64Url.EncodeToString(signature)}";
    }

    private object PublicKey()
    {
        RSAParameters p = _key.ExportParameters(false);
        return new { kty = "RSA", use = "sig", alg = "RS256", kid = _keyId, n = Base64Url.EncodeToString(p.Modulus!), e = Base64Url.EncodeToString(p.Exponent!) };
    }

    private static Task WriteErrorAsync(HttpListenerResponse response, string error, string description)
        => WriteJsonAsync(response, 400, new { error, error_description = description });

    private static Task WriteJsonAsync(HttpListenerResponse response, int status, object body)
        => WriteAsync(response, status, "application/json", JsonSerializer.Serialize(body));

    private static async Task WriteAsync(HttpListenerResponse response, int status, string type, string text)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        response.StatusCode = status;
        response.ContentType = type + "; charset=utf-8";
        response.ContentLength64 = bytes.Length;
        await response.OutputStream.WriteAsync(bytes).ConfigureAwait(false);
        response.Close();
    }

    public void Dispose()
    {
        _listener.Close();
        _key.Dispose();
    }
}
