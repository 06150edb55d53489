using Avalonia.Platform;
using Avalonia.Styling;

namespace GameAccountant;

/// <summary>
/// The app's theme variants - the standard light/dark pair plus a high-contrast pair - and the
/// resolution of the system's colour preferences down to one of those.
/// </summary>
public static class AppThemes
{
    /// <summary>
    /// The base variant lets lookups fall back to Light or Dark resources wherever no high-contrast
    /// value is defined.
    /// </summary>
    public static readonly ThemeVariant HighContrastLight = new("HighContrastLight", ThemeVariant.Light);
    public static readonly ThemeVariant HighContrastDark = new("HighContrastDark", ThemeVariant.Dark);

    public static ThemeVariant ForSystem(PlatformColorValues colors)
    {
        // High contrast takes precedence. Light or dark only picks which half of the pair is used.
        var highContrast = colors.ContrastPreference == ColorContrastPreference.High;
        var dark = colors.ThemeVariant == PlatformThemeVariant.Dark;
        return highContrast
            ? (dark ? HighContrastDark : HighContrastLight)
            : (dark ? ThemeVariant.Dark : ThemeVariant.Light);
    }
}
