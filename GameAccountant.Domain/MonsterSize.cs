namespace GameAccountant.Domain;

/// <summary>
/// The size values stored on <see cref="Monster.Size"/>.
/// </summary>
public static class MonsterSize
{
    /// <summary>
    /// Values rise with size, so comparing numbers compares sizes.
    /// </summary>
    public const int Tiny = 1;

    public const int Small = 2;

    public const int Medium = 3;

    public const int Large = 4;

    public const int Huge = 5;

    public const int Gargantuan = 6;
}
