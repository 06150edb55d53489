namespace GameAccountant;

/// <summary>The three sizes the whole app can be drawn at (see <see cref="UiScale"/>).</summary>
public enum UiSize
{
    Compact,
    Normal,
    LargePrint
}
