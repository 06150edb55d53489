using System.Security.Cryptography;
using System.Text.Json;

namespace AuthGameAccountant;

/// <summary>
/// Reads and writes <c>auth.session</c> in the given directory.
///
/// <para>Sealed with DPAPI, scoped to the current user, where the OS has it. Elsewhere it
/// is stored readable rather than half-protected — mode 0600 is the best a user-level
/// file can really say, and pretending a chmod is at-rest encryption would be worse than
/// admitting plainly what it is.</para>
/// </summary>
public static class AuthSessionStore
{
    public const string FileName = "auth.session";

    public static string PathIn(string directory) => Path.Combine(directory, FileName);

    /// <summary>
    /// <c>null</c> when there is nothing to remember — no file, or one that no longer
    /// opens (another OS user's DPAPI blob, an older layout, a truncated write). A
    /// session that cannot be read is a session that is not there: that is the honest
    /// reason to ask for sign-in again, and an exception would only make the launcher
    /// unable to start over a file it can simply overwrite.
    /// </summary>
    public static AuthSession? Read(string directory)
    {
        string path = PathIn(directory);
        if (!File.Exists(path))
        {
            return null;
        }

        try
        {
            byte[] body = File.ReadAllBytes(path);
            if (OperatingSystem.IsWindows())
            {
                // Unprotect only succeeds for the same user who wrote the file; a blob from anyone
                // else throws and falls through to null below.
                body = ProtectedData.Unprotect(body, null, DataProtectionScope.CurrentUser);
            }
            return JsonSerializer.Deserialize<AuthSession>(body);
        }
        catch (Exception)
        {
            // Any failure, including an unreadable file or JSON that does not fit the record, is
            // treated as no session rather than an error.
            return null;
        }
    }

    public static void Write(string directory, AuthSession session)
    {
        string path = PathIn(directory);
        byte[] body = JsonSerializer.SerializeToUtf8Bytes(session);

        if (OperatingSystem.IsWindows())
        {
            // On Windows only the encrypted bytes reach disk, and Read must take the same platform
            // branch to open them.
            File.WriteAllBytes(path, ProtectedData.Protect(body, null, DataProtectionScope.CurrentUser));
        }
        else
        {
            File.WriteAllBytes(path, body);
            // The mode is set after the write, so the file briefly exists with the default
            // permissions before being narrowed to owner read and write.
            File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite);
        }
    }

    public static void Forget(string directory)
    {
        string path = PathIn(directory);
        // Forgetting an absent file is a no-op, so signing out twice does not throw.
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
