namespace AuthGameAccountant;

/// <summary>
/// A sign-in this machine remembers: who signed in, and the refresh token that came
/// back with the sign-in.
/// </summary>
public sealed record AuthSession(
    string Subject,
    string Name,
    string Email,
    string RefreshToken,
    DateTime LastValidatedUtc)
{
    /// <summary>How a human is most likely to recognise the account on the home page.</summary>
    public string Display => Name.Length > 0
        ? (Email.Length > 0 && !string.Equals(Email, Name, StringComparison.OrdinalIgnoreCase)
              ? $"{Name} ({Email})"
              : Name)
        : Email.Length > 0 ? Email : Subject;
}
