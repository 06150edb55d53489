namespace GameAccountant.Domain;

/// <summary>
/// A saving throw riding along with a cast or an attack.
/// </summary>
public static class SaveMode
{
    public const string Make = "Make";

    /// <summary>
    /// Impose sets the DC the target has to beat.
    /// </summary>
    public const string Impose = "Impose";
}
